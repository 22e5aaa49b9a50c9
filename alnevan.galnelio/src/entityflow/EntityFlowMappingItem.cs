/*
 * App resource, loaded through EntityFlowMappingItemLoader, that adds one Transform string to what
 * AppResourceBase holds; the copy constructor sets it after the base copy.
 */
namespace alnevan.galnelio.entityflow
{
    using alnevan.galnelio.entityflow.loader;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.appresource;

    [Loader(typeof(EntityFlowMappingItemLoader))]
    public class EntityFlowMappingItem : AppResourceBase
    {
        public EntityFlowMappingItem()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="entityFlowMappingItem">original EntityFlowMappingItem to copy</param>
        public EntityFlowMappingItem(EntityFlowMappingItem entityFlowMappingItem)
            : base(entityFlowMappingItem)
        {
            // Strings are immutable, so assigning the reference gives an independent value.
            this.Transform = entityFlowMappingItem.Transform;
        }

        private string _transform;
        public string Transform
        {
            get { return _transform; }
            set { _transform = value; }
        }
    }
}
