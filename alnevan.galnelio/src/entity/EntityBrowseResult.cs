/*
 * Holds the Entity that EntityBrowseController loads from the browse command's XML; it is null
 * until set.
 */
namespace alnevan.galnelio.entity
{
    public class EntityBrowseResult
    {
        private Entity _entity = null;
        public Entity Entity
        {
            get
            {
                return _entity;
            }
            set
            {
                _entity = value;
            }
        }

    }
}
