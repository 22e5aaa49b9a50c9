/*
 * Holds the state carried between hub flow steps as a property bag: the target app name, partition
 * id and entity data, plus a step event. Scalar values are read and written straight through the
 * underlying PropertyCollection. The step event is also cached as a StepEvent object, which
 * onPropertiesSet rebuilds from the "StepEvent" sub-collection whenever properties are loaded.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.step;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class HubFlowState : Propertied
    {
        private static class Names
        {
            public const string HubFlowState = "HubFlowState";

            public const string TargetAppName = "TargetAppName";

            public const string TargetPartitionId = "TargetPartitionId";

            public const string TargetEntityDataStrings = "TargetEntityDataStrings";

            public const string TargetEntityDataPack = "TargetEntityDataPack";

            public const string StepEvent = "StepEvent";
        }

        public HubFlowState()
            : base("HubFlowState")
        {
        }

        public HubFlowState(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // The cached StepEvent is rebuilt only when the loaded properties contain a StepEvent
            // entry; otherwise the field keeps its current value.
            var props = Properties.Properties("StepEvent");
            if (props != null)
            {
                _stepEvent = new StepEvent(props);
            }
        }

        public StepEvent StepEvent()
        {
            return _stepEvent;
        }

        /// <summary>
        /// Updates both the cached object and the stored sub-collection, so StepEvent() and a later
        /// reload of these properties return the same step event.
        /// </summary>
        public HubFlowState StepEvent(StepEvent stepEvent)
        {
            _stepEvent = stepEvent;
            Properties.Properties("StepEvent", stepEvent.Properties);
            return this;
        }

        public string TargetAppName()
        {
            return Properties.String("TargetAppName");
        }

        public HubFlowState TargetAppName(string targetAppName)
        {
            Properties.String("TargetAppName", targetAppName);
            return this;
        }

        public long TargetPartitionId()
        {
            return Properties.Long("TargetPartitionId");
        }

        public HubFlowState TargetPartitionId(long targetPartitionId)
        {
            Properties.Long("TargetPartitionId", targetPartitionId);
            return this;
        }

        public EntityData[] TargetEntityDatas()
        {
            // Both key names are passed to the EntityDatas helper, which reads the list back from
            // them; the setter below must use the same pair of keys or the data will not be found.
            return Properties.EntityDatas("TargetEntityDataStrings", "TargetEntityDataPack");
        }

        public HubFlowState TargetEntityDatas(EntityData[] entityDatas)
        {
            Properties.EntityDatas("TargetEntityDataStrings", "TargetEntityDataPack", entityDatas);
            return this;
        }

        private StepEvent _stepEvent;
    }
}
