/*
 * Converts a list option between its model and an XML element, reading and writing only the Label
 * and Value names, so both directions use the same two names.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Xml/Model Transformation - see <see cref="LoaderBase{TModel}"/> for information about model to/from xml transformations.
    /// </summary>
    public class ListItemOptionLoader : LoaderBase<ListItemOption>
    {
        /// <summary>
        /// The two names follow the pattern of the other loaders here: "Option" for one item and
        /// "Options" for the list.
        /// </summary>
        public ListItemOptionLoader() : base("Option", "Options") { }

        protected override void createFromXml(XElement optionsXml, ListItemOption option)
        {
            option.Label = optionsXml.GetString("Label");
            option.Value = optionsXml.GetString("Value");
        }

        protected override void createXml(ListItemOption option, XElement optionsXml)
        {
            optionsXml.SetValue("Label", option.Label);
            optionsXml.SetValue("Value", option.Value);
        }
    }
}
