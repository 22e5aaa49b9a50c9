/*
 * A display summary of a launch target that holds app, app group, icon and label as flat
 * properties. Unlike LaunchTarget it keeps no host, container or permission data, so it has no
 * onPropertiesSet override and every getter reads straight from the property collection.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.launch
{
    public class LaunchTargetInfo : Propertied
    {
        private static class Names
        {
            public const string LaunchTargetInfo = "LaunchTargetInfo";
            public const string App = "App";
            public const string AppGroup = "AppGroup";
            public const string Icon = "Icon";
            public const string Label = "Label";
        }

        public LaunchTargetInfo() : base(Names.LaunchTargetInfo) { }
        public LaunchTargetInfo(PropertyCollection properties) : base(properties) { }

        public string App()
        {
            return Properties.String(Names.App);
        }

        public LaunchTargetInfo App(string app)
        {
            Properties.String(Names.App, app);
            return this;
        }

        public string AppGroup()
        {
            return Properties.String(Names.AppGroup);
        }

        public LaunchTargetInfo AppGroup(string appGroup)
        {
            Properties.String(Names.AppGroup, appGroup);
            return this;
        }

        public LaunchTargetIcon Icon()
        {
            // Returns LaunchTargetIcon.Default when no icon has been stored, so a freshly built
            // info reports the default icon.
            return Properties.EnumOrDefault<LaunchTargetIcon>(Names.Icon, LaunchTargetIcon.Default);
        }

        public LaunchTargetInfo Icon(LaunchTargetIcon icon)
        {
            // Written through Properties.Enum, the counterpart of the EnumOrDefault read in the
            // getter.
            Properties.Enum(Names.Icon, icon);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public LaunchTargetInfo Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }
    }
}
