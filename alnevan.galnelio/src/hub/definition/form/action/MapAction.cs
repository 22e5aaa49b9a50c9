/*
 * Defines an action named "Map" that pairs a source and a target, both described by Sourcing
 * objects, with an ordered list of assignments and an ordered list of mappings. Source, target and
 * the two lists each occupy a child collection of the action's properties, while store and mapping
 * excludes are plain strings. onPropertiesSet rebuilds every wrapper from existing children after
 * the inherited condition. Otherwise the lists are created by the first add or by IBuild.Prepare,
 * and the sourcings by their setters.
 */
namespace alnevan.galnelio.hub.definition.form.action
{
    using alnevan.galnelio.collection;
    using alnevan.galnelio.hub.definition.assignment;
    using alnevan.galnelio.hub.definition.mapping;
    using alnevan.galnelio.property;

    using alnevan.galnelio.resourcebuilder;

    public class MapAction : alnevan.galnelio.hub.definition.form.action.Action, IBuild
    {
        /// <summary>
        /// Cached wrappers over the From and To children, kept in step with the properties by the
        /// setters.
        /// </summary>
        Sourcing _from;
        Sourcing _to;

        /// <summary>
        /// Each list is null until its child collection is loaded or created; the accessors turn
        /// null into an empty list.
        /// </summary>
        AssignmentCollection _assignments;
        MappingCollection _mappings;

        #region Properties
        public Sourcing From()
        {
            return this._from;
        }
        /// <summary>
        /// Stores the sourcing's property collection, or null, under From and caches the object
        /// itself, so From() returns the same instance.
        /// </summary>
        public MapAction From(Sourcing mapData)
        {
            this.Properties.Properties(Names.From, mapData == null ? null : mapData.Properties);
            this._from = mapData;
            return this;
        }
        public Sourcing To()
        {
            return this._to;
        }
        public MapAction To(Sourcing mapData)
        {
            this.Properties.Properties(Names.To, mapData == null ? null : mapData.Properties);
            this._to = mapData;
            return this;
        }
        /// <summary>
        /// Plain string property read by key, with no child collection behind it.
        /// </summary>
        public string Store()
        {
            return this.Properties.String("Store");
        }
        public MapAction Store(string store)
        {
            this.Properties.String("Store", store);
            return this;
        }
        #endregion
        #region Assignments 
        public MapAction Assignment(Assignment assignment)
        {
            this.createAssignments();
            this._assignments.Add(assignment);
            return this;
        }

        /// <summary>
        /// Creates the Assignments child once; later calls reuse the existing wrapper, so earlier
        /// assignments stay.
        /// </summary>
        void createAssignments()
        {
            if (this._assignments == null)
                this._assignments = new AssignmentCollection(this.Properties.New(Names.Assignments));
        }

        public MapAction RemoveAssignment(Assignment assignment)
        {
            this._assignments.Remove(assignment);
            return this;
        }

        /// <summary>
        /// The cast gives both sides of ?? the interface type, so an unset list returns the shared
        /// empty instance.
        /// </summary>
        public IOrdered<Assignment> Assignments()
        {
            return (IOrdered<Assignment>)this._assignments ?? OrderedHelper<Assignment>.Empty;
        }
        #endregion
        #region Mappings 
        /// <summary>
        /// Follows the same lazy pattern as assignments: the Mappings child is created on the first
        /// add and reused afterwards.
        /// </summary>
        public MapAction Mapping(Mapping mapping)
        {
            this.createMappings();
            this._mappings.Add(mapping);
            return this;
        }

        void createMappings()
        {
            if (this._mappings == null)
                this._mappings = new MappingCollection(this.Properties.New(Names.Mappings));
        }

        public MapAction RemoveMapping(Mapping mapping)
        {
            this._mappings.Remove(mapping);
            return this;
        }

        public IOrdered<Mapping> Mappings()
        {
            return (IOrdered<Mapping>)this._mappings ?? OrderedHelper<Mapping>.Empty;
        }

        /// <summary>
        /// Kept as a single string rather than a list; the code here does not split or check its
        /// content.
        /// </summary>
        public string MappingExcludes()
        {
            return this.Properties.String("MappingExcludes");
        }
        public MapAction MappingExcludes(string excludes)
        {
            this.Properties.String("MappingExcludes", excludes);
            return this;
        }
        #endregion
        #region Construct 
        public MapAction()
            : base(Names.Map)
        {
        }

        public MapAction(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// The base runs first to restore the condition. Then mappings, assignments, From and To
        /// are each rebuilt only if their child exists, so a missing child leaves its field as
        /// before.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var mappingProperties = this.Properties.Properties(Names.Mappings);

            if (mappingProperties != null)
                this._mappings = new MappingCollection(mappingProperties);

            var assignmentProperties = this.Properties.Properties(Names.Assignments);

            if (assignmentProperties != null)
                this._assignments = new AssignmentCollection(assignmentProperties);

            var fromProperties = this.Properties.Properties(Names.From);

            if (fromProperties != null)
                this._from = new Sourcing(fromProperties);

            var toProperties = this.Properties.Properties(Names.To);

            if (toProperties != null)
                this._to = new Sourcing(toProperties);
        }
        #endregion
        #region IBuild Members
        /// <summary>
        /// Afterwards both lists are non-null, while the From and To sourcings are left as they
        /// are.
        /// </summary>
        void IBuild.Prepare()
        {
            this.createMappings();
            this.createAssignments();
        }
        #endregion

        static class Names
        {
            public const string Map = "Map";
            public const string Assignments = "Assignments";
            public const string Mappings = "Mappings";
            public const string MappingExcludes = "MappingExcludes";
            public const string From = "From";
            public const string To = "To";
            public const string Store = "Store";
        }
    }
}
