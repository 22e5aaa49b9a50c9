/*
 * A directive named "Transport" whose many string and boolean settings sit directly in its
 * property collection behind chainable getter and setter pairs. It also holds four child
 * collections: assignments, mappings, source mappings and from mappings. These are rebuilt from
 * nested properties in onPropertiesSet or created up front by IBuild.Prepare, and this class
 * itself has no method that adds entries to them. Readers return an empty ordered set while a
 * collection does not exist, so they never return null.
 */
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;

namespace alnevan.galnelio.hub.definition.directive
{
    public class TransportDirective : Directive, IBuild
    {
        /// <summary>
        /// Each stays null until loaded from its own nested key or created by Prepare; one being
        /// present says nothing about the others.
        /// </summary>
        private AssignmentCollection _assignments;
        private MappingCollection _mappings;
        private MappingCollection _sourceMappings;
        private MappingCollection _fromMappings;

        public TransportDirective() : base(Names.Transport) { }
        public TransportDirective(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// The string getters return whatever Properties.String gives for an unset key; no default
        /// is applied.
        /// </summary>
        public String ItemsPath() {
            return Properties.String(Names.ItemsPath);
        }

        public TransportDirective ItemsPath(String itemsPath) {
            Properties.String(Names.ItemsPath, itemsPath);
            return this;
        }

        public String ItemsParentAttribute() {
            return Properties.String(Names.ItemsParentAttribute);
        }

        public TransportDirective ItemsParentAttribute(String itemsParentAttribute) {
            Properties.String(Names.ItemsParentAttribute, itemsParentAttribute);
            return this;
        }

        public String CompanyPath() {
            return Properties.String(Names.CompanyPath);
        }

        public TransportDirective CompanyPath(String companyPath) {
            Properties.String(Names.CompanyPath, companyPath);
            return this;
        }

        public String SourcePath() {
            return Properties.String(Names.SourcePath);
        }

        public TransportDirective SourcePath(String sourcePath) {
            Properties.String(Names.SourcePath, sourcePath);
            return this;
        }

        public String EntityDef() {
            return Properties.String(Names.EntityDef);
        }

        public TransportDirective EntityDef(String entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        public String HubDef() {
            return Properties.String(Names.HubDef);
        }

        public TransportDirective HubDef(String hubDef)
        {
            Properties.String(Names.HubDef, hubDef);
            return this;
        }

        public String Step() {
            return Properties.String(Names.Step);
        }

        public TransportDirective Step(String step)
        {
            Properties.String(Names.Step, step);
            return this;
        }

        public String PartitionPath() {
            return Properties.String(Names.PartitionPath);
        }

        public TransportDirective PartitionPath(String partitionPath) {
            Properties.String(Names.PartitionPath, partitionPath);
            return this;
        }

        public bool ToSource() {
            // An unset key reads as false, and ?? false also turns any null result into false so
            // the return type can be a plain bool.
            return Properties.BoolOrDefault(Names.ToSource, false) ?? false;
        }

        public TransportDirective ToSource(bool toSource) {
            Properties.Bool(Names.ToSource, toSource);
            return this;
        }

        public bool ToTarget() {
            // Same false default as ToSource; the two flags are stored separately, so both may be
            // true at once.
            return Properties.BoolOrDefault(Names.ToTarget, false) ?? false;
        }

        public TransportDirective ToTarget(bool toTarget) {
            Properties.Bool(Names.ToTarget, toTarget);
            return this;
        }

        public IOrdered<Assignment> Assignments()
        {
            // Reading never creates the collection, so a read writes nothing to the properties; an
            // empty ordered set is returned until one exists.
            return _assignments ?? OrderedHelper<Assignment>.Empty;
        }

        public IOrdered<Mapping> Mappings()
        {
            return _mappings ?? OrderedHelper<Mapping>.Empty;
        }

        /// <summary>
        /// Same rule as Mappings, under the SourceMappings key.
        /// </summary>
        public IOrdered<Mapping> SourceMappings()
        {
            return _sourceMappings ?? OrderedHelper<Mapping>.Empty;
        }

        public IOrdered<Mapping> FromMappings()
        {
            // Same rule again, under the FromMappings key.
            return _fromMappings ?? OrderedHelper<Mapping>.Empty;
        }

        public String PendingEvent()
        {
            return Properties.String(Names.PendingEvent);
        }

        public TransportDirective PendingEvent(String pendingEvent)
        {
            Properties.String(Names.PendingEvent, pendingEvent);
            return this;
        }

        public String CompleteEvent()
        {
            return Properties.String(Names.CompleteEvent);
        }

        public TransportDirective CompleteEvent(String completeEvent)
        {
            Properties.String(Names.CompleteEvent, completeEvent);
            return this;
        }

        /// <summary>
        /// The partition-mapping settings form their own group under PartitionMapping-prefixed
        /// keys, kept apart from the PendingEvent and CompleteEvent keys above.
        /// </summary>
        public String PartitionMappingTaskActor()
        {
            return Properties.String(Names.PartitionMappingTaskActor);
        }

        public TransportDirective PartitionMappingTaskActor(String taskActor)
        {
            Properties.String(Names.PartitionMappingTaskActor, taskActor);
            return this;
        }

        public String PartitionMappingTaskFromActor()
        {
            return Properties.String(Names.PartitionMappingTaskFromActor);
        }

        public TransportDirective PartitionMappingTaskFromActor(String fromActor)
        {
            Properties.String(Names.PartitionMappingTaskFromActor, fromActor);
            return this;
        }

        public bool PartitionMappingIsRequired()
        {
            // Reads as false when unset, the same as ToSource and ToTarget.
            return Properties.BoolOrDefault(Names.PartitionMappingIsRequired, false) ?? false;
        }

        public TransportDirective PartitionMappingIsRequired(bool isRequired)
        {
            Properties.Bool(Names.PartitionMappingIsRequired, isRequired);
            return this;
        }

        public String PartitionMappingPendingEvent()
        {
            return Properties.String(Names.PartitionMappingPendingEvent);
        }

        public TransportDirective PartitionMappingPendingEvent(String pendingEvent)
        {
            Properties.String(Names.PartitionMappingPendingEvent, pendingEvent);
            return this;
        }

        public String PartitionMappingDeclineEvent()
        {
            return Properties.String(Names.PartitionMappingDeclineEvent);
        }

        public TransportDirective PartitionMappingDeclineEvent(String declineEvent)
        {
            Properties.String(Names.PartitionMappingDeclineEvent, declineEvent);
            return this;
        }

        public String PartitionMappingCompleteEvent()
        {
            return Properties.String(Names.PartitionMappingCompleteEvent);
        }

        public TransportDirective PartitionMappingCompleteEvent(String completeEvent)
        {
            Properties.String(Names.PartitionMappingCompleteEvent, completeEvent);
            return this;
        }

        /// <summary>
        /// Runs the base handling first, then rebuilds each of the four collections whose nested
        /// properties exist. A missing key leaves that field as it was, so a collection already
        /// made by Prepare is kept.
        /// </summary>
        protected override void onPropertiesSet() {
            base.onPropertiesSet();

            PropertyCollection props = Properties.Properties(Names.Assignments);
            if (props != null) {
                _assignments = new AssignmentCollection(props);
            }

            props = Properties.Properties(Names.Mappings);
            if (props != null) {
                _mappings = new MappingCollection(props);
            }

            props = Properties.Properties(Names.SourceMappings);
            if (props != null) {
                _sourceMappings = new MappingCollection(props);
            }

            props = Properties.Properties(Names.FromMappings);
            if (props != null) {
                _fromMappings = new MappingCollection(props);
            }
        }

        /// <summary>
        /// Each create method makes its collection at most once through Properties.New under the
        /// matching key, and is called only from Prepare.
        /// </summary>
        private void createAssignments() {
            if (_assignments == null) {
                _assignments = new AssignmentCollection(Properties.New(Names.Assignments));
            }
        }

        private void createMappings() {
            if (_mappings == null) {
                _mappings = new MappingCollection(Properties.New(Names.Mappings));
            }
        }

        private void createSourceMappings() {
            if (_sourceMappings == null) {
                _sourceMappings = new MappingCollection(Properties.New(Names.SourceMappings));
            }
        }

        private void createFromMappings() {
            if (_fromMappings == null) {
                _fromMappings = new MappingCollection(Properties.New(Names.FromMappings));
            }
        }

        /// <summary>
        /// Explicit IBuild implementation. Afterwards all four readers return real collections
        /// instead of the empty set, and collections that were already loaded are kept.
        /// </summary>
        void IBuild.Prepare() {
            createAssignments();
            createMappings();
            createSourceMappings();
            createFromMappings();
        }

        /// <summary>
        /// These are the key names written into the property collection, so renaming one means
        /// stored definitions would no longer be found under it.
        /// </summary>
        private static class Names {
            public const String Transport = "Transport";
            public const String CompanyPath = "CompanyPath";
            public const String SourcePath = "SourcePath";
            public const String EntityDef = "EntityDef";
            public const String HubDef = "HubDef";
            public const String Step = "Step";
            public const String PartitionPath = "PartitionPath";
            public const String ItemsPath = "ItemsPath";
            public const String ItemsParentAttribute = "ItemsParentAttribute";
            public const String Assignments = "Assignments";
            public const String Mappings = "Mappings";
            public const String SourceMappings = "SourceMappings";
            public const String FromMappings = "FromMappings";
            public const String ToSource = "ToSource";
            public const String ToTarget = "ToTarget";
            public const String PendingEvent = "PendingEvent";
            public const String CompleteEvent = "CompleteEvent";
            public const String PartitionMappingTaskActor = "PartitionMappingTaskActor";
            public const String PartitionMappingTaskFromActor = "PartitionMappingTaskFromActor";
            public const String PartitionMappingIsRequired = "PartitionMappingIsRequired";
            public const String PartitionMappingDeclineEvent = "PartitionMappingDeclineEvent";
            public const String PartitionMappingPendingEvent = "PartitionMappingPendingEvent";
            public const String PartitionMappingCompleteEvent = "PartitionMappingCompleteEvent";
        }
    }
}
