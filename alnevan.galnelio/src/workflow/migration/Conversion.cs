/*
 * Describes one conversion within a workflow definition migration: From and To names, a
 * TaskMapOnly flag and a list of TaskMap entries. All values live in the PropertyCollection
 * inherited from Propertied, and the getters and fluent setters use the keys in Names. The
 * _taskMaps wrapper over the nested TaskMaps collection is created on the first TaskMap call. It
 * is also rebuilt in onPropertiesSet from an existing TaskMaps entry.
 */
namespace alnevan.galnelio.workflow.migration
{
    using hub.definition.directive;
    using property;
    using System.Collections.Generic;
    using System.Linq;

    public class Conversion : Propertied
    {
        private TaskMapCollection _taskMaps;

        /// <summary>
        /// Creates the object under the name Conversion, while the other constructor wraps an
        /// existing property collection.
        /// </summary>
        public Conversion() : base(Names.Conversion)
        {
        }

        public Conversion(PropertyCollection properties) : base(properties)
        {
        }

        public string From()
        {
            return Properties.String(Names.From);
        }

        public Conversion From(string from)
        {
            Properties.String(Names.From, from);
            return this;
        }

        public string To()
        {
            return Properties.String(Names.To);
        }

        public Conversion To(string to)
        {
            Properties.String(Names.To, to);
            return this;
        }

        public bool TaskMapOnly()
        {
            // Reads false when no TaskMapOnly entry is stored, going by the default passed to
            // BoolOrDefault.
            return Properties.BoolOrDefault(Names.TaskMapOnly, false).Value;
        }

        public Conversion TaskMapOnly(bool taskMapOnly)
        {
            Properties.Bool(Names.TaskMapOnly, taskMapOnly);
            return this;
        }

        /// <summary>
        /// The first call creates the TaskMaps child collection through Properties.New, and later
        /// calls add to that same wrapper. Each call returns this for chaining.
        /// </summary>
        public Conversion TaskMap(TaskMap taskMap)
        {
            if (_taskMaps == null)
            {
                _taskMaps = new TaskMapCollection(Properties.New(Names.TaskMaps));
            }

            _taskMaps.Add(taskMap);
            return this;
        }

        public IEnumerable<TaskMap> TaskMaps()
        {
            // Returns an empty sequence, not null, while no task map has been added or loaded.
            return _taskMaps as IEnumerable<TaskMap> ?? Enumerable.Empty<TaskMap>();
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Reattaches the wrapper to a stored TaskMaps entry, so that maps held in the
            // properties appear in TaskMaps(). With no entry, _taskMaps keeps its prior value.
            PropertyCollection taskMaps = Properties.Properties(Names.TaskMaps);
            if (taskMaps != null)
            {
                _taskMaps = new TaskMapCollection(taskMaps);
            }
        }

        static class Names
        {
            public const string Conversion = "Conversion";
            public const string From = "From";
            public const string To = "To";
            public const string TaskMaps = "TaskMaps";
            public const string TaskMapOnly = "TaskMapOnly";
        }
    }
}
