/*
 * Ordered list of LaunchContainer entries. The factory turns every nested property collection into
 * a plain LaunchContainer, with no subtype to choose.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.launch
{
    public class LaunchContainerCollection : PropertiedCollection<LaunchContainer>
    {
        public LaunchContainerCollection(string name) : base(name, createLaunchContainer) { }
        public LaunchContainerCollection(PropertyCollection properties) : base(properties, createLaunchContainer) { }

        private static LaunchContainer createLaunchContainer(PropertyCollection properties)
        {
            return new LaunchContainer(properties);
        }
    }
}
