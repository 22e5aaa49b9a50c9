/*
 * Reads and writes the item width and height of wrap panel settings as doubles. It plugs into
 * LoaderBase through the createFromXml and createXml overrides, and the WrapPanelSettings name is
 * given twice to the base constructor.
 */
using alnevan.galnelio.loader;
using System;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class WrapPanelControlSettingsLoader : LoaderBase<WrapPanelControlSettings>
    {
        public WrapPanelControlSettingsLoader()
            : base(WrapPanelControlSettingsXml.WrapPanelSettings, WrapPanelControlSettingsXml.WrapPanelSettings)
        {
        }

        protected override void createFromXml(XElement wrapPanelControlSettingsXml, WrapPanelControlSettings wrapPanelControlSettings)
        {
            // An absent value reads as NaN, the same marker createXml skips, so unset sizes
            // survive a round trip. For example, ItemWidth 120 with ItemHeight NaN writes only
            // ItemWidth and reads back as 120 and NaN.
            wrapPanelControlSettings.ItemWidth = wrapPanelControlSettingsXml.GetDouble(WrapPanelControlSettingsXml.ItemWidth, Double.NaN);
            wrapPanelControlSettings.ItemHeight = wrapPanelControlSettingsXml.GetDouble(WrapPanelControlSettingsXml.ItemHeight, Double.NaN);
        }

        protected override void createXml(WrapPanelControlSettings wrapPanelControlSettings, XElement wrapPanelControlSettingsXml)
        {
            // NaN marks an unset size and is never written, while 0 is passed as the default for
            // SetValue; a missing value is read back as NaN.
            if (!Double.IsNaN(wrapPanelControlSettings.ItemWidth))
            {
                wrapPanelControlSettingsXml.SetValue(WrapPanelControlSettingsXml.ItemWidth, wrapPanelControlSettings.ItemWidth, 0d);
            }
            if (!Double.IsNaN(wrapPanelControlSettings.ItemHeight))
            {
                wrapPanelControlSettingsXml.SetValue(WrapPanelControlSettingsXml.ItemHeight, wrapPanelControlSettings.ItemHeight, 0d);
            }
        }
    }

    /// <summary>
    /// Names used for the settings element and its two values by both directions of the loader.
    /// </summary>
    public class WrapPanelControlSettingsXml
    {
        public const String WrapPanelSettings = "WrapPanelSettings";
        public const String ItemWidth = "ItemWidth";
        public const String ItemHeight = "ItemHeight";
    }
}
