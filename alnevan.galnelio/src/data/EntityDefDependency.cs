using alnevan.galnelio.data.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.data
{
    /// <summary>
    /// An entity def whose changes a data source depends on.
    /// </summary>
    [Loader(typeof(EntityDefDependencyLoader))]
    public class EntityDefDependency
    {
        public string EntityDefName { get; set; }

        public EntityDefDependency()
        {
        }

        public EntityDefDependency(EntityDefDependency entityDefDependency)
        {
            EntityDefName = entityDefDependency.EntityDefName;
        }
    }
}
