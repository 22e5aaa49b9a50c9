/*
 * A directive named "Map" whose scalar settings (direction, map definition, paths, exclusions,
 * source kind and a persistence flag) live directly in its property collection. Assignments and
 * mappings are kept in two child collections created lazily. They are rebuilt from nested
 * properties in onPropertiesSet, created on the first Assignment or Mapping call, or created up
 * front by IBuild.Prepare. Readers return an empty ordered set while a collection does not exist,
 * so callers need no null check.
 */
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.entity;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition.directive
{
    public class MapDirective : Directive, IBuild
    {
        /// <summary>
        /// Null until loaded from nested properties, added to, or created by Prepare; once created,
        /// each is made through Properties.New under its own key.
        /// </summary>
        private AssignmentCollection _assignments;
        private MappingCollection _mappings;

        public String Direction() {
            return Properties.String(Names.Direction);
        }

        public MapDirective Direction(String direction) {
            Properties.String(Names.Direction, direction);
            return this;
        }

        public String MapDef() {
            return Properties.String(Names.MapDef);
        }

        public MapDirective MapDef(String mapDef) {
            Properties.String(Names.MapDef, mapDef);
            return this;
        }

        public String FromPath() {
            return Properties.String(Names.FromPath);
        }

        public MapDirective FromPath(String fromPath) {
            Properties.String(Names.FromPath, fromPath);
            return this;
        }

        public String ToPath() {
            return Properties.String(Names.ToPath);
        }

        public MapDirective ToPath(String toPath) {
            Properties.String(Names.ToPath, toPath);
            return this;
        }

        public String TaskPath() {
            return Properties.String(Names.TaskPath);
        }

        public MapDirective TaskPath(String taskPath) {
            Properties.String(Names.TaskPath, taskPath);
            return this;
        }

        /// <summary>
        /// Unlike the other flags in these directives, this one returns null when unset, so callers
        /// can tell an unspecified value from false.
        /// </summary>
        public bool? DisablePersistence() {
            return Properties.BoolOrDefault(Names.DisablePersistence, null);
        }

        public MapDirective DisablePersistence(bool? disablePersistence) {
            Properties.Bool(Names.DisablePersistence, disablePersistence);
            return this;
        }

        public MapDirective Assignment(Assignment assignment) {
            createAssignments();
            _assignments.Add(assignment);
            return this;
        }

        private void createAssignments() {
            if (_assignments == null) {
                // Creates the collection at most once; later calls reuse it, so assignments
                // already added are kept.
                _assignments = new AssignmentCollection(Properties.New(Names.Assignments));
            }
        }

        public MapDirective RemoveAssignment(Assignment assignment) {
            // Requires the collection to exist, through loading, Assignment or Prepare; it is not
            // created here. RemoveMapping has the same requirement for mappings.
            _assignments.Remove(assignment);
            return this;
        }

        public IOrdered<Assignment> Assignments() {
            // Reading never creates the collection, so a read adds no Assignments entry; an empty
            // ordered set is returned instead.
            return _assignments ?? OrderedHelper<Assignment>.Empty;
        }

        public MapDirective Mapping(Mapping mapping) {
            createMappings();
            _mappings.Add(mapping);
            return this;
        }

        private void createMappings() {
            if (_mappings == null) {
                _mappings = new MappingCollection(Properties.New(Names.Mappings));
            }
        }

        public MapDirective RemoveMapping(Mapping mapping) {
            _mappings.Remove(mapping);
            return this;
        }

        public IOrdered<Mapping> Mappings() {
            return _mappings ?? OrderedHelper<Mapping>.Empty;
        }

        public String MappingExcludes() {
            return Properties.String(Names.MappingExcludes);
        }

        public MapDirective MappingExcludes(String excludes) {
            Properties.String(Names.MappingExcludes, excludes);
            return this;
        }

        public MapFrom From() {
            // Reads as MapFrom.Default when From is unset.
            return Properties.EnumOrDefault<MapFrom>(Names.From, MapFrom.Default);
        }

        public MapDirective From(MapFrom mapFrom) {
            Properties.Enum(Names.From, mapFrom);
            return this;
        }

        public MapDirective() : base(Names.Map) { }
        public MapDirective(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// A collection is replaced only when its nested properties exist; a missing key leaves the
        /// current field untouched.
        /// </summary>
        protected override void onPropertiesSet() {
            base.onPropertiesSet();

            var assignmentsProperties = Properties.Properties(Names.Assignments);
            if (assignmentsProperties != null) {
                _assignments = new AssignmentCollection(assignmentsProperties);
            }

            var mappingProperties = Properties.Properties(Names.Mappings);
            if (mappingProperties != null) {
                _mappings = new MappingCollection(mappingProperties);
            }
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IBuild reference.
        /// Afterwards both readers return real collections, and collections already present are
        /// kept.
        /// </summary>
        void IBuild.Prepare()
        {
            createAssignments();
            createMappings();
        }

        private static class Names
        {
            public const String Map = "Map";
            public const String MapDef = "MapDef";
            public const String Assignments = "Assignments";
            public const String Mappings = "Mappings";
            public const String MappingExcludes = "MappingExcludes";
            public const String Direction = "Direction";
            public const String TaskPath = "TaskPath";
            public const String From = "From";
            public const String DisablePersistence = "DisablePersistence";
            public const String FromPath = "FromPath";
            public const String ToPath = "ToPath";
        }
    }
}
