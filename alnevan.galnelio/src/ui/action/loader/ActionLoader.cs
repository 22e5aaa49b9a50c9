/*
 * Reads and writes Action definitions as XML for the appresource loader framework. Both directions
 * call the base class first for shared fields, then handle Action's own scalar values. Each nested
 * part goes to its own loader: confirmation and notification messages, events, conditions,
 * parameters, host script, host hooks and command actions. An Action may also appear in shorthand,
 * as just a Ref string under a parent: CreateFromParentXml reads that form, and CreateInParentXml
 * writes it whenever nothing but Ref is set. CommandActionLoader uses an ActionLoader for its own
 * Action, so nested command actions are read and written recursively.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.hook;
using alnevan.galnelio.hook.loader;
using alnevan.galnelio.message.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.action.loader
{
    public class ActionLoader : AppResourceLoaderBase<Action>
    {
        public ActionLoader ()
            : base ("Action", "Actions")
        {
        }

        /// <summary>
        /// Passes "PreActions" instead of "Actions" to the base as the collection name.
        /// </summary>
        public ActionLoader (bool isPreaction)
            : base ("Action", "PreActions")
        {
        }

        /// <summary>
        /// Tries the shorthand first: a non-empty string for elementName yields an Action with only
        /// Ref set, and any child element of that name is then not read. Otherwise a child element
        /// is parsed in full. If neither is present, a new default Action is returned, so callers
        /// never get null.
        /// </summary>
        public Action CreateFromParentXml (XElement parentXml, string elementName)
        {
            if (!String.IsNullOrEmpty (parentXml.GetString (elementName)))
            {
                return new Action () { Ref = parentXml.GetString (elementName) };
            }

            if (parentXml.Element (elementName) != null)
            {
                return CreateFromXml (parentXml.Element (elementName));
            }

            return new Action ();
        }

        public void CreateInParentXml (XElement parentXml, Action action, string xmlName)
        {
            // Shorthand test: every listed member must be null, empty or Default. Parameters is
            // read without a null check, so it must be non-null here. Name is tested but Ref is
            // not, so an Action with only Ref set is written as a single value, which
            // CreateFromParentXml reads back into Ref.
            if (action.Confirmation == null && 
                string.IsNullOrEmpty(action.Name) && 
                action.Operation == Operation.Default &&
                action.Parameters.Count == 0 &&
                action.Scope == TargetType.Default &&
                string.IsNullOrEmpty(action.ScopeTarget) &&
                action.TargetResolutionType == TargetResolutionType.Default &&
                action.TargetType == TargetType.Default &&
                string.IsNullOrEmpty(action.Target) &&
                (action.TargetWhere == null || action.TargetWhere.Count == 0) &&
                action.CompleteNotification == null &&
                (action.Events == null || action.Events.Count == 0) &&
                (action.HostScript == null || string.IsNullOrEmpty(action.HostScript.Script)) &&
                (action.HostHooks == null || !action.HostHooks.Any ()) &&
                (action.CommandActions == null || action.CommandActions.Count == 0))
            {
                // Every other field is at its default here, so only Ref needs to be written.
                parentXml.SetValue (xmlName, action.Ref);
            }
            else
            {
                // Need to add this first due to the order they need to be written in
                parentXml.AddFirst (CreateXml (action, xmlName));
            }
        }

        /// <summary>
        /// Runs the base reader first, then sets Ref and the scalar fields, with every enum read
        /// passing Default as its fallback. Optional children are read only when their element
        /// exists, so a missing Confirmation or Events element leaves that property as the new
        /// Action had it. Parameters and HostScript are always assigned, through their loaders'
        /// CreateFromParentXml.
        /// </summary>
        protected override void createFromXml (XElement actionXml, Action action)
        {
            base.createFromXml (actionXml, action);

            action.Ref = actionXml.GetString ("Ref");
            action.TargetType = EnumHelper<TargetType>.Parse (actionXml.GetString ("TargetType"), TargetType.Default);
            action.TargetResolutionType = EnumHelper<TargetResolutionType>.Parse (actionXml.GetString ("TargetResolutionType"), TargetResolutionType.Default);
            action.Target = actionXml.GetString ("Target");
            action.Operation = EnumHelper<Operation>.Parse (actionXml.GetString ("Operation"), Operation.Default);
            // Scope is parsed as the same TargetType enum that the TargetType field uses.
            action.Scope = EnumHelper<TargetType>.Parse (actionXml.GetString ("Scope"), TargetType.Default);
            action.ScopeTarget = actionXml.GetString ("ScopeTarget");

            XElement confirmationXml = actionXml.Element ("Confirmation");
            if (confirmationXml != null)
            {
                ConfirmationMessageLoader confirmationMessageLoader = new ConfirmationMessageLoader ();
                action.Confirmation = confirmationMessageLoader.CreateFromXml (confirmationXml);
            }

            XElement completeNotificationXml = actionXml.Element ("CompleteNotification");
            if (completeNotificationXml != null)
            {
                NotificationMessageLoader completeNotificationLoader = new NotificationMessageLoader ();
                action.CompleteNotification = completeNotificationLoader.CreateFromXml (completeNotificationXml);
            }

            XElement eventNameElement = actionXml.Element ("Events");
            if (eventNameElement != null)
            {
                EventLoader loader = new EventLoader ();
                action.Events = loader.CreateListFromXml (eventNameElement).ToList ();
            }

            XElement targetWhereElement = actionXml.Element ("TargetWhere");
            if (targetWhereElement != null)
            {
                ConditionalLoader loader = new ConditionalLoader ();
                // TargetWhere keeps the loader's result as returned, while Events, HostHooks and
                // CommandActions are copied into new lists with ToList.
                action.TargetWhere = loader.CreateListFromXml (targetWhereElement);
            }

            ParameterCollectionLoader parametersLoader = new ParameterCollectionLoader ();
            action.Parameters = parametersLoader.CreateFromParentXml (actionXml, "Parameters");

            ScriptSettingsLoader hostScriptLoader = new ScriptSettingsLoader ();
            action.HostScript = hostScriptLoader.CreateFromParentXml (actionXml, "HostScript");

            XElement hostHooksElement = actionXml.Element ("HostHooks");
            if (hostHooksElement != null)
            {
                HostHookLoader loader = new HostHookLoader ();
                action.HostHooks = loader.CreateListFromXml (hostHooksElement).ToList ();
            }

            XElement commandActionElement = actionXml.Element ("CommandActions");
            if (commandActionElement != null)
            {
                CommandActionLoader loader = new CommandActionLoader ();
                action.CommandActions = loader.CreateListFromXml (commandActionElement).ToList ();
            }
        }

        /// <summary>
        /// Writes the inverse of createFromXml. Ref is always written; each enum is written only
        /// when it is not Default and each string only when it is non-empty, so omitted values read
        /// back as Default or empty. Child elements follow in a fixed order: Confirmation,
        /// CompleteNotification, Events, TargetWhere, Parameters, HostScript, HostHooks,
        /// CommandActions. Null or empty collections add no element, while Parameters and
        /// HostScript are handed to their loaders as they are.
        /// </summary>
        protected override void createXml (Action action, XElement actionXml)
        {
            base.createXml (action, actionXml);

            actionXml.SetValue ("Ref", action.Ref);
            if (action.TargetType != TargetType.Default)
            {
                actionXml.SetValue ("TargetType", action.TargetType.ToString ());
            }
            if (!string.IsNullOrEmpty (action.Target))
            {
                actionXml.SetValue ("Target", action.Target);
            }
            if (action.Operation != Operation.Default)
            {
                actionXml.SetValue ("Operation", action.Operation.ToString ());
            }
            if (action.Scope != TargetType.Default)
            {
                actionXml.SetValue ("Scope", action.Scope.ToString ());
            }
            if (!string.IsNullOrEmpty (action.ScopeTarget))
            {
                actionXml.SetValue ("ScopeTarget", action.ScopeTarget);
            }
            if (action.TargetResolutionType != TargetResolutionType.Default)
            {
                // Only TargetResolutionType is written through EnumHelper.ToString rather than the
                // enum's own ToString; it is read back with EnumHelper.Parse.
                actionXml.SetValue ("TargetResolutionType", EnumHelper<TargetResolutionType>.ToString(action.TargetResolutionType));
            }

            if (action.Confirmation != null)
            {
                ConfirmationMessageLoader loader = new ConfirmationMessageLoader ();
                actionXml.Add (loader.CreateXml (action.Confirmation, "Confirmation"));
            }

            if (action.CompleteNotification != null)
            {
                NotificationMessageLoader loader = new NotificationMessageLoader ();
                actionXml.Add (loader.CreateXml (action.CompleteNotification, "CompleteNotification"));
            }

            if (action.Events != null && action.Events.Count > 0)
            {
                EventLoader loader = new EventLoader ();
                actionXml.Add (loader.CreateListXml (action.Events));
            }

            if (action.TargetWhere != null && action.TargetWhere.Count > 0)
            {
                ConditionalLoader loader = new ConditionalLoader ();
                actionXml.Add (loader.CreateXmlFromList (action.TargetWhere, "TargetWhere"));
            }

            ParameterCollectionLoader parametersLoader = new ParameterCollectionLoader ();
            parametersLoader.CreateInParentXml (actionXml, "Parameters", action.Parameters);

            ScriptSettingsLoader hostScriptLoader = new ScriptSettingsLoader ();
            hostScriptLoader.CreateInParentXml (actionXml, "HostScript", action.HostScript);

            if (action.HostHooks != null && action.HostHooks.Any ())
            {
                HostHookLoader loader = new HostHookLoader ();
                XElement hostHooksElement = loader.CreateListXml (action.HostHooks);
                actionXml.Add (hostHooksElement);
            }

            if (action.CommandActions != null && action.CommandActions.Count > 0)
            {
                CommandActionLoader loader = new CommandActionLoader ();
                // Each CommandAction holds its own Action, so this call re-enters ActionLoader
                // through CommandActionLoader at every nested level.
                actionXml.Add (loader.CreateListXml (action.CommandActions, "CommandActions"));
            }
        }
    }
}
