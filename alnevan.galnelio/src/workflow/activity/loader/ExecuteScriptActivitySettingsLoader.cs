/*
 * Reads and writes execute-script settings against their XML element: createFromXml fills the
 * object from the element and createXml writes it back. The platform script goes through
 * ScriptSettingsLoader and the conditions through ConditionalLoader, so this class only chooses
 * the child names and when a child is skipped.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.script.loader;

namespace alnevan.galnelio.workflow.activity.loader
{
    /// <summary>
    /// Maps execute-script step settings, a platform script and optional "When" conditions, to and
    /// from an "ExecuteScriptSettings" element.
    /// </summary>
    public class ExecuteScriptActivitySettingsLoader : LoaderBase<ExecuteScriptActivitySettings>
    {
        public ExecuteScriptActivitySettingsLoader()
            : base(ActivitySettingsXml.ExecuteScriptSettings, ActivitySettingsXml.ExecuteScriptSettings)
        {
        }

        /// <summary>
        /// Reads the script under the PlatformScript name first. The conditions are read only when
        /// a "When" child exists; without one, Conditions keeps whatever value the object already
        /// had.
        /// </summary>
        protected override void createFromXml(XElement executeScriptXml, ExecuteScriptActivitySettings executeScript)
        {
            executeScript.PlatformScript = new ScriptSettingsLoader().CreateFromParentXml(executeScriptXml, ActivitySettingsXml.PlatformScript);

            var activityConditionsXml = executeScriptXml.Element("When");
            if (activityConditionsXml != null)
            {
                executeScript.Conditions = new ConditionalLoader().CreateListFromXml(activityConditionsXml);
            }
        }

        /// <summary>
        /// Uses the same child names as createFromXml. A null script writes nothing, and a null or
        /// empty condition list writes no "When" element, so reading it back leaves Conditions
        /// untouched.
        /// </summary>
        protected override void createXml(ExecuteScriptActivitySettings executeScript, XElement executeScriptXml)
        {
            if (executeScript.PlatformScript != null)
            {
                new ScriptSettingsLoader().CreateInParentXml(executeScriptXml, ActivitySettingsXml.PlatformScript, executeScript.PlatformScript);
            }

            if (executeScript.Conditions != null && executeScript.Conditions.Any())
            {
                executeScriptXml.Add(new ConditionalLoader().CreateXmlFromList(executeScript.Conditions, "When"));
            }
        }
    }
}
