/*
 * Holds one task mapping entry of a migration: a step index, a source form, a target, entity
 * definition targets, reparenting options, an optional RemapTo block and nested TaskMap children.
 * Scalar values sit in the inherited PropertyCollection. RemapTo and TaskMaps are kept both as
 * property sub-collections and as wrapper fields. The wrappers are set by the fluent calls that
 * add them, or rebuilt from the stored sub-collections in onPropertiesSet, so the getters return
 * the same content as the properties.
 */
namespace alnevan.galnelio.workflow.migration
{
    using hub.condition;
    using property;
    using System.Collections.Generic;
    using System.Linq;

    public class TaskMap : Propertied
    {
        public TaskMapCollection _taskMaps;

        private ConditionCollection _remapConditions;
        private RemapTo _remapTo;

        public TaskMap() : base(Names.TaskMap)
        {
        }

        public TaskMap(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// A missing StepIndex reads as 0 through the default given to IntOrDefault. As a result, a
        /// stored 0 and an absent entry cannot be told apart.
        /// </summary>
        public int StepIndex()
        {
            return Properties.IntOrDefault(Names.StepIndex, 0).GetValueOrDefault();
        }

        public TaskMap StepIndex(int stepIndex)
        {
            Properties.Int(Names.StepIndex, stepIndex);
            return this;
        }

        public string FromForm()
        {
            return Properties.String(Names.FromForm);
        }

        public TaskMap FromForm(string fromForm)
        {
            Properties.String(Names.FromForm, fromForm);
            return this;
        }

        public string To()
        {
            return Properties.String(Names.To);
        }

        public TaskMap To(string to)
        {
            Properties.String(Names.To, to);
            return this;
        }

        public string EntityDefTo()
        {
            return Properties.String(Names.EntityDefTo);
        }

        public TaskMap EntityDefTo(string to)
        {
            Properties.String(Names.EntityDefTo, to);
            return this;
        }

        public string EntityDefToOriginal()
        {
            return Properties.String(Names.EntityDefToOriginal);
        }

        public TaskMap EntityDefToOriginal(string to)
        {
            Properties.String(Names.EntityDefToOriginal, to);
            return this;
        }

        public string ReparentTo()
        {
            return Properties.String(Names.ReparentTo);
        }

        public TaskMap ReparentTo(string to)
        {
            Properties.String(Names.ReparentTo, to);
            return this;
        }

        /// <summary>
        /// Reads false when no ReparentToStep entry is stored.
        /// </summary>
        public bool ReparentToStep()
        {
            return Properties.BoolOrDefault(Names.ReparentToStep, false).Value;
        }

        public TaskMap ReparentToStep(bool to)
        {
            Properties.Bool(Names.ReparentToStep, to);
            return this;
        }

        /// <summary>
        /// Returns the cached wrapper, which stays null until RemapTo(RemapTo) is called or a
        /// stored RemapTo entry is loaded.
        /// </summary>
        public RemapTo RemapTo()
        {
            return _remapTo;
        }

        /// <summary>
        /// Keeps the given object as the cached wrapper and also stores its Properties under the
        /// RemapTo key, so a later rebuild in onPropertiesSet finds it. The argument's Properties
        /// is read, so a null argument is not accepted.
        /// </summary>
        public TaskMap RemapTo(RemapTo remapTo)
        {
            _remapTo = remapTo;
            
            Properties.Properties(Names.RemapTo, remapTo.Properties);
            return this;
        }

        /// <summary>
        /// Nested maps go into a TaskMaps child collection created on first use. This is the same
        /// layout Conversion uses for its own maps, so the mappings can nest to any depth.
        /// </summary>
        public TaskMap AddTaskMap(TaskMap taskMap)
        {
            if (_taskMaps == null)
            {
                _taskMaps = new TaskMapCollection(Properties.New(Names.TaskMaps));
            }

            _taskMaps.Add(taskMap);
            return this;
        }

        /// <summary>
        /// Returns an empty sequence, never null, when there are no nested maps.
        /// </summary>
        public IEnumerable<TaskMap> TaskMaps()
        {
            return _taskMaps as IEnumerable<TaskMap> ?? Enumerable.Empty<TaskMap>();
        }

        /// <summary>
        /// Rebuilds both wrappers from their stored sub-collections. A missing entry leaves the
        /// matching field unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection taskMaps = Properties.Properties(Names.TaskMaps);
            if (taskMaps != null)
            {
                _taskMaps = new TaskMapCollection(taskMaps);
            }

            PropertyCollection remapTo = Properties.Properties(Names.RemapTo);
            if (remapTo != null)
            {
                _remapTo = new RemapTo(remapTo);
            }
        }

        static class Names
        {
            public const string TaskMap = "TaskMap";
            public const string TaskMaps = "TaskMaps";

            public const string StepIndex = "StepIndex";
            public const string FromForm = "FromForm";
            public const string To = "To";

            public const string EntityDefTo = "EntityDefTo";
            public const string EntityDefToOriginal = "EntityDefToOriginal";
            public const string ReparentTo = "ReparentTo";
            public const string ReparentToStep = "ReparentToStep";

            public const string RemapTo = "RemapTo";

            public const string Condition = "RemapMatch";
        }
    }
}
