/*
 * Reads and writes invoke-method settings against their XML element. The class and method names
 * are plain string values, the platform script goes through ScriptSettingsLoader, and the
 * condition list goes through ConditionalLoader under a "When" child. createFromXml and createXml
 * use the same names, so an element written by one reads back in the other.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.activity.loader
{
    /// <summary>
    /// Maps invoke-method step settings, with their platform script and optional "When"
    /// conditions, to and from an "InvokeMethodSettings" element.
    /// </summary>
    public class InvokeMethodActivitySettingsLoader : LoaderBase<InvokeMethodActivitySettings>
    {
        public InvokeMethodActivitySettingsLoader()
            : base(ActivitySettingsXml.InvokeMethodSettings, ActivitySettingsXml.InvokeMethodSettings)
        {
        }

        /// <summary>
        /// Both names are read with GetString whatever the element holds. The conditions are set
        /// only when a "When" child is present; otherwise Conditions is left as it was.
        /// </summary>
        protected override void createFromXml(XElement invokeMethodXml, InvokeMethodActivitySettings invokeMethod)
        {
            invokeMethod.ClassName = invokeMethodXml.GetString(ActivitySettingsXml.ClassName);
            invokeMethod.MethodName = invokeMethodXml.GetString(ActivitySettingsXml.MethodName);
            invokeMethod.PlatformScript = new ScriptSettingsLoader().CreateFromParentXml(invokeMethodXml, ActivitySettingsXml.PlatformScript);

            var activityConditionsXml = invokeMethodXml.Element("When");
            if (activityConditionsXml != null)
            {
                invokeMethod.Conditions = new ConditionalLoader().CreateListFromXml(activityConditionsXml);
            }
        }

        protected override void createXml(InvokeMethodActivitySettings invokeMethod, XElement invokeMethodXml)
        {
            // The names are always written. The script and conditions below are skipped when null,
            // and the conditions also when empty, so an empty "When" element is never produced.
            invokeMethodXml.SetValue(ActivitySettingsXml.ClassName, invokeMethod.ClassName);
            invokeMethodXml.SetValue(ActivitySettingsXml.MethodName, invokeMethod.MethodName);
            if (invokeMethod.PlatformScript != null)
            {
                new ScriptSettingsLoader().CreateInParentXml(invokeMethodXml, ActivitySettingsXml.PlatformScript, invokeMethod.PlatformScript);
            }

            if (invokeMethod.Conditions != null && invokeMethod.Conditions.Any())
            {
                invokeMethodXml.Add(new ConditionalLoader().CreateXmlFromList(invokeMethod.Conditions, "When"));
            }
        }
    }
}
