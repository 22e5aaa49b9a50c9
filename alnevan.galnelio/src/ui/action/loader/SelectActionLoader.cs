/*
 * Converts a SelectAction to and from XML: its base fields, one Action, and an optional When
 * condition list. The Action goes through ActionLoader and may use the Ref shorthand, but the
 * SelectAction itself has no shorthand form.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.action.loader
{
    public class SelectActionLoader : AppResourceLoaderBase<SelectAction>
    {
        /// <summary>
        /// The same name, SelectAction, is given for both the single element and the collection
        /// element.
        /// </summary>
        public SelectActionLoader () : base ("SelectAction", "SelectAction")
        {
        }

        /// <summary>
        /// Returns a new default SelectAction when the child element is missing, so the result is
        /// never null.
        /// </summary>
        public SelectAction CreateFromParentXml (XElement parentXml, string elementName)
        {
            if (parentXml.Element (elementName) != null)
            {
                return CreateFromXml (parentXml.Element (elementName));
            }

            return new SelectAction ();
        }

        public void CreateInParentXml (XElement parentXml, SelectAction selectAction, string xmlName)
        {
            // Always writes the full element and places it as the parent's first child.
            parentXml.AddFirst (CreateXml (selectAction, xmlName));
        }

        protected override void createFromXml (XElement selectActionXml, SelectAction selectAction)
        {
            base.createFromXml (selectActionXml, selectAction);

            ActionLoader actionLoader = new ActionLoader ();
            selectAction.Action = actionLoader.CreateFromParentXml (selectActionXml, "Action");

            XElement whenXml = selectActionXml.Element ("When");
            if (whenXml != null)
            {
                ConditionalLoader loader = new ConditionalLoader ();
                selectAction.When = loader.CreateListFromXml (whenXml);
            }
        }

        protected override void createXml (SelectAction selectAction, XElement selectActionXml)
        {
            base.createXml (selectAction, selectActionXml);

            ActionLoader actionLoader = new ActionLoader ();
            // The Action must be non-null and becomes either a Ref value or a full element placed
            // first among this element's children. The When list, if any, is appended after it.
            actionLoader.CreateInParentXml(selectActionXml, selectAction.Action, "Action");

            if (selectAction.When != null && selectAction.When.Count > 0)
            {
                ConditionalLoader loader = new ConditionalLoader ();
                selectActionXml.Add (loader.CreateXmlFromList (selectAction.When, "When"));
            }
        }
    }
}
