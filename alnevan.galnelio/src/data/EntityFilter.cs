using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.data
{
    /// <summary>
    /// Which entities to take: active or inactive (and in which inactive state), recyclables,
    /// folders. Active by default.
    /// </summary>
    [Loader(typeof(EntityFilterLoader))]
    public class EntityFilter
    {
        public bool IsActive { get; set; }
        public bool ExcludeNonRecyclables { get; set; }
        public bool IncludeFileFolders { get; set; }
        public InactiveState InactiveState { get; set; }

        public EntityFilter()
        {
            IsActive = true;
        }
    }
}
