/*
 * Maps activity settings to and from XML by type. CreateFromXml picks a type-specific loader from
 * the element's name, and CreateXml picks one from the runtime type of the settings object; each
 * creates a fresh loader per call, and both return null when nothing matches. ActivityLoader wraps
 * this class, so a new settings type needs a case in both methods to survive a round trip.
 */
using System.Xml.Linq;
using alnevan.galnelio.workflow.activity;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class ActivitySettingsLoader
    {
        public ActivitySettings CreateFromXml(XElement activitySettingsXml)
        {
            // XName.ToString gives "{namespace}name" for a namespaced element, so such an element
            // matches no case and yields null; a null argument throws NullReferenceException here.
            switch (activitySettingsXml.Name.ToString())
            {
                case "CreateActivityNotificationSettings":
                    return new CreateActivityNotificationSettingsLoader().CreateFromXml(activitySettingsXml);

                case "CreateTaskSettings":
                    return new CreateTaskActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                case "EntityTransformSettings":
                    return new EntityTransformActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                case "InvokeMethodSettings":
                    return new InvokeMethodActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                case "SendForSignatureSettings":
                    return new SendForSignatureActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                case "CancelSignatureRequestSettings":
                    // The CancelSignatureRequestSettings element is handled by
                    // CancelSignatureAcititySettingsLoader, the same loader CreateXml uses for
                    // CancelSignatureRequestActivitySettings.
                    return new CancelSignatureAcititySettingsLoader().CreateFromXml(activitySettingsXml);

                case "StepTransitionSettings":
                    return new StepTransitionActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                case "UpdateTaskSettings":
                    return new UpdateTaskActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                case "ExecuteScriptSettings":
                    return new ExecuteScriptActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                case "CloseTaskSettings":
                    return new CloseTaskActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                // Unlike the other cases, this element name includes Activity. For settings
                // written by CreateXml to be read back, it must equal the name that
                // WebNotificationActivitySettingsLoader produces.
                case "WebNotificationActivitySettings":
                    return new WebNotificationActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                // Unknown names give null rather than an exception, and ActivityLoader stores that
                // null as the activity's Settings.
                default:
                    return null;

            }
        }

        /// <summary>
        /// The tests run in order and the first match wins. Because "is" also matches subclasses, a
        /// type derived from another listed type would have to be tested before its base. A null
        /// argument fails every test and returns null.
        /// </summary>
        public XElement CreateXml(ActivitySettings activitySettings)
        {
            if (activitySettings is CreateActivityNotificationSettings)
            {
                return new CreateActivityNotificationSettingsLoader().CreateXml(activitySettings as CreateActivityNotificationSettings);
            }
            else if (activitySettings is CreateTaskActivitySettings)
            {
                return new CreateTaskActivitySettingsLoader().CreateXml(activitySettings as CreateTaskActivitySettings);
            }
            else if (activitySettings is EntityTransformActivitySettings)
            {
                return new EntityTransformActivitySettingsLoader().CreateXml(activitySettings as EntityTransformActivitySettings);
            }
            else if (activitySettings is InvokeMethodActivitySettings)
            {
                return new InvokeMethodActivitySettingsLoader().CreateXml(activitySettings as InvokeMethodActivitySettings);
            }
            else if (activitySettings is StepTransitionActivitySettings)
            {
                return new StepTransitionActivitySettingsLoader().CreateXml(activitySettings as StepTransitionActivitySettings);
            }
            else if (activitySettings is SendForSignatureActivitySettings)
            {
                return new SendForSignatureActivitySettingsLoader().CreateXml(activitySettings as SendForSignatureActivitySettings);
            }
            else if (activitySettings is CancelSignatureRequestActivitySettings)
            {
                return new CancelSignatureAcititySettingsLoader().CreateXml(activitySettings as CancelSignatureRequestActivitySettings);
            }
            else if (activitySettings is UpdateTaskActivitySettings)
            {
                return new UpdateTaskActivitySettingsLoader().CreateXml(activitySettings as UpdateTaskActivitySettings);
            }
            else if (activitySettings is ExecuteScriptActivitySettings)
            {
                return new ExecuteScriptActivitySettingsLoader().CreateXml(activitySettings as ExecuteScriptActivitySettings);
            }
            else if (activitySettings is CloseTaskActivitySettings)
            {
                return new CloseTaskActivitySettingsLoader().CreateXml(activitySettings as CloseTaskActivitySettings);
            }
            else if (activitySettings is WebNotificationActivitySettings)
            {
                return new WebNotificationActivitySettingsLoader().CreateXml(activitySettings as WebNotificationActivitySettings);
            }
            // For an unmatched type, ActivityLoader still writes an empty Settings element,
            // because XContainer.Add ignores null. Reading that element back skips it because it
            // has no child elements.
            return null;
        }
    }
}
