/*
 * Describes a step as a hub event whose values live in its PropertyCollection. The action string
 * and two flags are read and written there directly, while the nested StepInfo is also cached in
 * _stepInfo. onPropertiesSet rebuilds that cache from the "StepInfo" node, so an event built from
 * existing properties and one built with the fluent setters give the same Info().
 */
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.step
{
    public class StepEvent : HubEvent<StepEvent>
    {
        #region Names

        private static class Names
        {
            public const string StepEvent = "StepEvent";
            public const string StepInfo = "StepInfo";
            public const string ShowTask = "ShowTask";
            public const string Action = "Action";
            public const string IsExternalView = "IsExternalView";
        }

        #endregion

        public override string EventName { get { return "Step"; } }

        private StepInfo _stepInfo;


        public StepInfo Info()
        {
            return _stepInfo;
        }

        public StepEvent Info(StepInfo info)
        {
            _stepInfo = info;
            // A null info stores null under the StepInfo name instead of failing, matching the
            // cleared field.
            Properties.Properties(Names.StepInfo, info != null ? info.Properties : null);
            return this;
        }

        public string Action()
        {
            return Properties.String(Names.Action);
        }

        public StepEvent Action(string action)
        {
            Properties.String(Names.Action, action);
            return this;
        }

        public bool IsExternalView()
        {
            // An unset flag reads as false; ShowTask follows the same rule.
            return Properties.BoolOrDefault(Names.IsExternalView, false).Value;
        }

        public StepEvent IsExternalView(bool isExternalView)
        {
            Properties.Bool(Names.IsExternalView, isExternalView);
            return this;
        }

        public bool ShowTask()
        {
            return Properties.BoolOrDefault(Names.ShowTask, false).Value;
        }

        public StepEvent ShowTask(bool showTask)
        {
            Properties.Bool(Names.ShowTask, showTask);
            return this;
        }

        public StepEvent() : base(Names.StepEvent)
        {
        }

        public StepEvent(HubPath hubPath) : base(Names.StepEvent, hubPath)
        {
        }

        public StepEvent(PropertyCollection properties) : base(properties)
        {
        }

        public override string GetEventLabel()
        {
            // With Action set to "Edit" this yields the path text followed by "-Edit"; with no
            // action string.Format renders the null as empty, so the label ends in a bare dash.
            return string.Format("{0}-{1}", HubPath(), Action());
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var stepInfoProperties = Properties.Properties(Names.StepInfo);
            if (stepInfoProperties != null)
                _stepInfo = new StepInfo(stepInfoProperties);
        }
    }
}
