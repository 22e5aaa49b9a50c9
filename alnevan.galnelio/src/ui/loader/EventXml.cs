/*
 * Holds name constants for event definitions: source and target actions, a completion action,
 * parent scope and target, a Where condition and execution mode.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class EventXml
    {
        public const string Event = "Event";
        public const string Events = "Events";
        public const string Name = "Name";
        public const string Ref = "Ref";
        public const string SourceAction = "SourceAction";
        public const string TargetActions = "TargetActions";
        public const string EventCompleteAction = "EventCompleteAction";
        public const string ParentScope = "ParentScope";
        public const string ParentTarget = "ParentTaget";
        public const string Where = "Where";
        /// <summary>
        /// Has the same text as the name of the ActionExecutionMode enum, but it holds only that
        /// string.
        /// </summary>
        public const string ActionExecutionMode = "ActionExecutionMode";
    }
}
