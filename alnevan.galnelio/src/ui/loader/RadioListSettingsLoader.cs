/*
 * Loads and saves radio list settings: an orientation, and a list of options held under an Options
 * element, each option converted by ListItemOptionLoader.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.utility;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.ui.loader
{
    public class RadioListSettingsLoader : LoaderBase<RadioListSettings>
    {

        /// <summary>
        /// Used only on the write side; reading creates its own loader.
        /// </summary>
        protected ListItemOptionLoader _optionsLoader = new ListItemOptionLoader();

        public RadioListSettingsLoader() : base("RadioListSettings", "RadioListSettings") { }

        protected override void createFromXml(XElement radioListSettingsXml, RadioListSettings radioListSettings)
        {

            // Orientation falls back to Vertical, passed as the default to EnumHelper when the
            // text is missing.
            radioListSettings.Orientation = EnumHelper<Orientation>.Parse(radioListSettingsXml.GetString("Orientation"), Orientation.Vertical);

            var options = radioListSettingsXml.Elements("Options");

            if (options.Any())
            {
                var optionLoader = new ListItemOptionLoader();
                // Every child of every Options element is read as an option regardless of its
                // name. So Options holding an A and a B child gives two options in that order,
                // appended to the existing list.
                radioListSettings.Options.AddRange(options.Elements().Select(optionLoader.CreateFromXml));
            }
        }

        protected override void createXml(RadioListSettings radioListSettings, XElement radioListSettingsXml)
        {
            // Orientation is always written, with no default.
            radioListSettingsXml.SetValue("Orientation", radioListSettings.Orientation.ToString());

            // Options must be non-null here. No Options element is written for an empty list,
            // which reads back as no options.
            if (radioListSettings.Options.Any())
            {
                var options = new XElement("Options");
                foreach (var option in radioListSettings.Options)
                {
                    options.Add(_optionsLoader.CreateXml(option));
                }

                radioListSettingsXml.Add(options);
            }
        }
    }
}
