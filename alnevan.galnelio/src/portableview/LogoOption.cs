/*
 * Describes a logo choice for a portable view as an app resource with a key, label, logo type and
 * attribute path, and is mapped by LogoOptionLoader.
 */
using System;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.portableview.loader;

namespace alnevan.galnelio.portableview
{
    [Loader(typeof(LogoOptionLoader))]
    public class LogoOption : AppResourceBase
    {
        public LogoOption()
        {
            Key = new EntityKey();
        }

        public LogoOption(LogoOption logoOption, bool copyKeys)
        {
            // Shares the source key by reference when copyKeys is true and the source has a key;
            // otherwise the copy gets a new EntityKey.
            Key = copyKeys && logoOption.Key != null ? logoOption.Key : new EntityKey();

            Name = logoOption.Name;
            Label = logoOption.Label;
            Type = logoOption.Type;
            AttributePath = logoOption.AttributePath;
        }

        public EntityKey Key { get; set; }

        public string Label { get; set; }

        public PortableViewLogoType Type { get; set; }

        public string AttributePath { get; set; }

        public const string InheritOptionName = "InheritOption";
        public const string InheritOptionLabel = "[InheritLabel]";
    }
}
