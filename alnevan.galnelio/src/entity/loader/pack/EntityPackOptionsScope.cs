using alnevan.galnelio.threading;

namespace alnevan.galnelio.entity.loader.pack
{
    /// <summary>
    /// Chooses, for the current thread while the scope lives, the format version EntityPacker
    /// writes.
    /// </summary>
    public class EntityPackOptionsScope : ThreadContext<EntityPackOptionsScope>
    {
        public Version Version { get; set; }

        public EntityPackOptionsScope()
        {
            Version = Version.Two;
        }

        public EntityPackOptionsScope(Version version)
        {
            Version = version;
        }
    }
}
