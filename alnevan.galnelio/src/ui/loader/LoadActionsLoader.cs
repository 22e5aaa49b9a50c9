using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Xml/Model transformation - XAML, as defined by the <see cref="LoadActions"/> class.
    /// </summary>
    public class LoadActionsLoader
    {
        protected ActionLoader _actionLoader = new ActionLoader();

        /// <summary>
        /// Create a LoadActions model from its Xml node representation.
        /// </summary>
        /// <param name="loadActionsXml">LoadActions Xml node</param>
        /// <returns>LoadActions model</returns>
        public LoadActions CreateFromXml(XElement loadActionsXml)
        {
            // ExecutionMode falls back to Default when it is missing or unreadable by GetEnum.
            var loadActions = new LoadActions
            {
                LoadCompleteAction = _actionLoader.CreateFromParentXml(loadActionsXml, "LoadCompleteAction"),
                ExecutionMode = loadActionsXml.GetEnum<ActionExecutionMode>("ExecutionMode",
                                                                            ActionExecutionMode.Default)
            };

            var loadActionXmlCollection = loadActionsXml.Elements("LoadAction");

            // Only direct LoadAction children are read, and they are added in document order.
            if (loadActionXmlCollection.Any())
            {
                var loadActionLoader = new LoadActionLoader();
                loadActions.AddRange(loadActionXmlCollection.Select(loadActionLoader.CreateFromXml));
            }

            return loadActions;
        }

        /// <summary>
        /// Create a LoadActions Xml node from its model representation.
        /// </summary>
        /// <param name="loadActions">LoadActions model</param>
        /// <returns>LoadActions Xml node element</returns>
        public XElement CreateXml(LoadActions loadActions)
        {
            XElement loadActionsXml = new XElement("LoadActions");

            // Passing Default as the third argument is the same default-value form that
            // MenuItemLoader uses to leave out values equal to their default.
            loadActionsXml.SetValue("ExecutionMode", loadActions.ExecutionMode,
                ActionExecutionMode.Default);

            _actionLoader.CreateInParentXml(loadActionsXml, loadActions.LoadCompleteAction,
                "LoadCompleteAction");

            // Items are written after ExecutionMode and LoadCompleteAction, so child order in the
            // XML follows the order of these steps.
            if (loadActions.Any())
            {
                var loadActionLoader = new LoadActionLoader();

                foreach (var loadAction in loadActions)
                {
                    loadActionsXml.Add(loadActionLoader.CreateXml(loadAction));
                } 
            }

            return loadActionsXml;
        }
    }
}
