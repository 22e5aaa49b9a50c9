/*
 * Ordered list of LaunchContainerInfo entries. Its factory wraps each nested property collection
 * in a new LaunchContainerInfo, with no subtype selection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.launch
{
    public class LaunchContainerInfoCollection : PropertiedCollection<LaunchContainerInfo>
    {
        public LaunchContainerInfoCollection(string name) : base(name, createLaunchContainerInfo) { }
        public LaunchContainerInfoCollection(PropertyCollection properties) : base(properties, createLaunchContainerInfo) { }

        private static LaunchContainerInfo createLaunchContainerInfo(PropertyCollection properties)
        {
            return new LaunchContainerInfo(properties);
        }
    }
}
