using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Xml/Model transformation - XAML, as defined by the <see cref="LoadAction"/> class.
    /// </summary>
    public class LoadActionLoader
    {
        protected ActionLoader _actionLoader = new ActionLoader();

        /// <summary>
        /// Create a LoadAction model from its Xml node representation.
        /// </summary>
        /// <param name="loadActionXml">LoadAction Xml node</param>
        /// <returns>LoadAction model</returns>
        public LoadAction CreateFromXml(XElement loadActionXml)
        {
            // The Action child is read with the shared ActionLoader under the element name
            // "Action".
            var loadAction = new LoadAction
            {
                Name = loadActionXml.GetString("Name"),
                Action = _actionLoader.CreateFromParentXml(loadActionXml, "Action")
            };

            var whereXml = loadActionXml.Element("Where");
            // Where keeps the model's default when the element is absent.
            if (whereXml != null)
            {
                var conditionalLoader = new ConditionalLoader();
                loadAction.Where = conditionalLoader.CreateListFromXml(whereXml);
            }

            return loadAction;
        }

        /// <summary>
        /// Create a LoadAction Xml node from its model representation.
        /// </summary>
        /// <param name="loadAction">LoadAction model</param>
        /// <returns>LoadAction Xml element</returns>
        public XElement CreateXml(LoadAction loadAction)
        {
            XElement loadActionXml = new XElement("LoadAction");

            // Name is written as an attribute and only when it is non-empty; reading uses
            // GetString, so an empty name is left out of the XML.
            if (!string.IsNullOrEmpty(loadAction.Name))
            {
                loadActionXml.Add(new XAttribute("Name", loadAction.Name));
            }

            _actionLoader.CreateInParentXml(loadActionXml, loadAction.Action, "Action");

            // This assumes Where is never null; an empty list writes no Where element.
            if (loadAction.Where.Count > 0)
            {
                var conditionalLoader = new ConditionalLoader();
                loadActionXml.Add(conditionalLoader.CreateXmlFromList(loadAction.Where, "Where"));
            }

            return loadActionXml;
        }
    }
}
