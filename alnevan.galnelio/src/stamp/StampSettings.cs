/*
 * Maps StampSettings to and from XML. The loader reads the ShowText value from an element into a
 * settings object and writes it back, using the names in StampSettingsXml. Its parameterless
 * constructor passes StampSettings as both the singular and the plural element name.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.stamp
{
    public class StampSettingsLoader : LoaderBase<StampSettings>
    {
        public StampSettingsLoader() : base(
            StampSettingsXml.StampSettings, StampSettingsXml.StampSettings)
        {
        }

        public StampSettingsLoader(string singularXmlName, string pluralXmlName)
            : base(singularXmlName, pluralXmlName)
        {
        }

        /// <summary>
        /// Only ShowText is read here; any other state on stampSettings keeps what it already had.
        /// </summary>
        protected override void createFromXml(XElement stampSettingXml, 
            StampSettings stampSettings)
        {
            stampSettings.ShowText = 
                stampSettingXml.GetBool(StampSettingsXml.ShowText);
        }

        protected override void createXml(StampSettings stampSettings, 
            XElement stampSettingsXml)
        {
            stampSettingsXml.SetValue(StampSettingsXml.ShowText, 
                stampSettings.ShowText);
        }
    }

    public class StampSettingsXml
    {
        public const string StampSettings = "StampSettings";
        public const string ShowText = "ShowText";
    }

    public class StampSettings : ControlSettings
    {
        public bool ShowText
        {
            get
            {
                return _showText;
            }
            set
            {
                _showText = value;
            }
        }
        private bool _showText;

        /// <summary>
        /// ShowText starts as true, so stamps show their text unless settings turn it off.
        /// </summary>
        public StampSettings()
        {
            ShowText = true;
        }

        /// <summary>
        /// Takes ShowText from the given settings; a null argument throws a NullReferenceException.
        /// </summary>
        public StampSettings(StampSettings settings)
        {
            ShowText = settings.ShowText;
        }
    }
}
