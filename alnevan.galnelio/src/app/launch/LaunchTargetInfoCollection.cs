/*
 * Ordered list of LaunchTargetInfo entries, used by LaunchContainerInfo. Each nested property
 * collection becomes a plain LaunchTargetInfo through the static factory.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.launch
{
    public class LaunchTargetInfoCollection : PropertiedCollection<LaunchTargetInfo>
    {
        public LaunchTargetInfoCollection(string name) : base(name, createLaunchTargetInfo) { }
        public LaunchTargetInfoCollection(PropertyCollection properties) : base(properties, createLaunchTargetInfo) { }

        private static LaunchTargetInfo createLaunchTargetInfo(PropertyCollection properties)
        {
            return new LaunchTargetInfo(properties);
        }
    }
}
