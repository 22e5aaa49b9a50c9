/*
 * Describes a log as a property bag. It holds the log's id, partition and domain contact entity,
 * its labels and a Source of Definition or User. It also holds optional show flags for printing,
 * charting, search and settings, plus field definitions, sorts and a filter condition. Scalar
 * values go straight to the PropertyCollection. The three lists are wrapped in typed collections,
 * which onPropertiesSet builds from loaded data and the adders create on first use. Through
 * IBuild, the Prepare step makes sure a sorts collection exists.
 */
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub
{
    public class LogInfo : Propertied, IBuild
    {
        private static class Names
        {
            public const string LogInfo = "LogInfo";

            public const string Condition = "Condition";

            public const string FieldDefs = "FieldDefs";

            public const string Sorts = "Sorts";

            public const string Label = "Label";

            public const string ScopedLabel = "ScopedLabel";

            public const string Id = "Id";

            public const string PartitionId = "PartitionId";

            public const string DomainContactEntityId = "DomainContactEntityId";

            public const string Source = "Source";

            public const string ShowPrinting = "ShowPrinting";

            public const string ShowCharting = "ShowCharting";

            public const string ShowSearch = "ShowSearch";

            public const string ShowSettingsConfig = "ShowSettingsConfig";
        }

        /// <summary>
        /// Returns null when no field definitions were loaded or added; unlike Sorts, there is no
        /// empty fallback.
        /// </summary>
        public FieldDefCollection FieldDefs()
        {
            return _fieldDefs;
        }

        public LogInfo FieldDef(FieldDef fieldDef)
        {
            if (_fieldDefs == null)
            {
                _fieldDefs = new FieldDefCollection(Properties.New("FieldDefs"));
            }
            _fieldDefs.Add(fieldDef);
            return this;
        }

        /// <summary>
        /// Id, PartitionId and DomainContactEntityId all read as null when unset; their setters
        /// take plain longs.
        /// </summary>
        public long? Id()
        {
            return Properties.LongOrDefault("Id", null);
        }

        public LogInfo Id(long id)
        {
            Properties.Long("Id", id);
            return this;
        }

        public long? PartitionId()
        {
            return Properties.LongOrDefault("PartitionId", null);
        }

        public LogInfo PartitionId(long id)
        {
            Properties.Long("PartitionId", id);
            return this;
        }

        public long? DomainContactEntityId()
        {
            return Properties.LongOrDefault("DomainContactEntityId", null);
        }

        public LogInfo DomainContactEntityId(long id)
        {
            Properties.Long("DomainContactEntityId", id);
            return this;
        }

        public string Label()
        {
            return Properties.String("Label");
        }

        public LogInfo Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }

        public string ScopedLabel()
        {
            return Properties.String("ScopedLabel");
        }

        public LogInfo ScopedLabel(string label)
        {
            Properties.String("ScopedLabel", label);
            return this;
        }

        /// <summary>
        /// Reads as Definition when unset.
        /// </summary>
        public SourceType Source()
        {
            return Properties.EnumOrDefault("Source", SourceType.Definition);
        }

        public LogInfo Source(SourceType source)
        {
            Properties.Enum("Source", source);
            return this;
        }

        /// <summary>
        /// The show flags have three states: null means not set, and the setters accept null, so
        /// unset and false stay distinct.
        /// </summary>
        public bool? ShowPrinting()
        {
            return Properties.BoolOrDefault("ShowPrinting", null);
        }

        public LogInfo ShowPrinting(bool? show)
        {
            Properties.Bool("ShowPrinting", show);
            return this;
        }

        public bool? ShowCharting()
        {
            return Properties.BoolOrDefault("ShowCharting", null);
        }

        public LogInfo ShowCharting(bool? show)
        {
            Properties.Bool("ShowCharting", show);
            return this;
        }

        public bool? ShowSearch()
        {
            return Properties.BoolOrDefault("ShowSearch", null);
        }

        public LogInfo ShowSearch(bool? show)
        {
            Properties.Bool("ShowSearch", show);
            return this;
        }

        public bool? ShowSettingsConfig()
        {
            return Properties.BoolOrDefault("ShowSettingsConfig", null);
        }

        public LogInfo ShowSettingsConfig(bool? show)
        {
            Properties.Bool("ShowSettingsConfig", show);
            return this;
        }

        /// <summary>
        /// Returns OrderedHelper's Empty value when there are no sorts, so callers can enumerate
        /// without a null check.
        /// </summary>
        public IOrdered<Sort> Sorts()
        {
            IOrdered<Sort> sorts = _sorts;
            return sorts ?? OrderedHelper<Sort>.Empty;
        }

        /// <summary>
        /// Appends to the sorts, creating the sub-collection first through createSorts when needed.
        /// </summary>
        public LogInfo Sort(Sort sort)
        {
            createSorts();
            _sorts.Add(sort);
            return this;
        }

        private void createSorts()
        {
            if (_sorts == null)
            {
                _sorts = new SortCollection(Properties.New("Sorts"));
            }
        }

        /// <summary>
        /// Returns only the first stored condition. The setter below appends instead of replacing,
        /// so after two calls this getter still returns the first condition.
        /// </summary>
        public Condition Condition()
        {
            var conditions = _conditions;
            return conditions == null ? null : conditions.FirstOrDefault();
        }

        public LogInfo Condition(Condition condition)
        {
            if (_conditions == null)
            {
                _conditions = new ConditionCollection(Properties.New("Condition"));
            }
            _conditions.Add(condition);
            return this;
        }

        public LogInfo()
            : base("LogInfo")
        {
        }

        public LogInfo(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Wraps each list found in the loaded properties; a list that is absent leaves its field
        /// as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var props = Properties.Properties("FieldDefs");
            if (props != null)
            {
                _fieldDefs = new FieldDefCollection(props);
            }

            props = Properties.Properties("Sorts");
            if (props != null)
            {
                _sorts = new SortCollection(props);
            }

            props = Properties.Properties("Condition");
            if (props != null)
            {
                _conditions = new ConditionCollection(props);
            }
        }

        /// <summary>
        /// Preparing for a build only guarantees that a "Sorts" sub-collection exists in the
        /// properties, even when no sort was added.
        /// </summary>
        void IBuild.Prepare()
        {
            createSorts();
        }

        private ConditionCollection _conditions;

        private FieldDefCollection _fieldDefs;

        private SortCollection _sorts;

        /// <summary>
        /// Where a log comes from, stored as an enum property; Definition is the value read when
        /// none is set.
        /// </summary>
        public enum SourceType
        {
            Definition,

            User,
        }
    }
}
