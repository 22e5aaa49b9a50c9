/*
 * Maps WorkflowAutoAction objects to and from XML, passing the element names AutoAction and
 * AutoActions to LoaderBase. Only the fields are filled here: the action name, the mode, and an
 * optional When list of conditions loaded and written through ConditionalLoader.
 */
namespace alnevan.galnelio.workflow.loader
{
    using condition.loader;
    using alnevan.galnelio.loader;
    using System;
    using System.Xml.Linq;
    using utility;

    public class WorkflowAutoActionLoader : LoaderBase<WorkflowAutoAction>
    {
        public WorkflowAutoActionLoader() : base("AutoAction", "AutoActions")
        {
        }

        protected override void createFromXml(XElement autoActionXml, WorkflowAutoAction autoAction)
        {
            autoAction.Action = autoActionXml.GetString("Action");
            // WorkflowAutoActionMode.Default is given to EnumHelper as the fallback for the Mode
            // text.
            autoAction.Mode = EnumHelper<WorkflowAutoActionMode>.Parse(autoActionXml.GetString("Mode"), WorkflowAutoActionMode.Default);

            XElement whenXml = autoActionXml.Element("When");
            if (whenXml != null)
            {
                var whenLoader = new ConditionalLoader();
                autoAction.When = whenLoader.CreateListFromXml(whenXml);
            }
        }

        protected override void createXml(WorkflowAutoAction autoAction, XElement autoActionXml)
        {
            autoActionXml.SetValue("Action", autoAction.Action);
            autoActionXml.SetValue("Mode", autoAction.Mode.ToString());

            // A When element is written only when the list holds conditions, so an empty list
            // leaves no When element in the output.
            if (autoAction.When.Count > 0)
            {
                var whenLoader = new ConditionalLoader();
                autoActionXml.Add(whenLoader.CreateXmlFromList(autoAction.When, "When"));
            }
        }
    }
}
