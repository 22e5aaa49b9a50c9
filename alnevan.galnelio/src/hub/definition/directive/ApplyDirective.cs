/*
 * Describes an apply directive holding a name, a map definition and an ordered list of
 * assignments, all kept in the directive's property collection. Scalar values go straight through
 * the property getters and setters. Assignments live in an AssignmentCollection bound to a child
 * collection under the Assignments key. That child is created lazily, on the first added
 * assignment or when Prepare is called through IBuild. It is reattached from existing properties
 * in onPropertiesSet.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
namespace alnevan.galnelio.hub.definition.directive
{
    public class ApplyDirective : Directive, IBuild
    {
        /// <summary>
        /// Stays null until an assignment is added, Prepare runs, or loaded properties already
        /// contain an Assignments child.
        /// </summary>
        private AssignmentCollection _assignments;

        public String Name()
        {
            return Properties.String(Names.Name);
        }

        public ApplyDirective Name(String name) 
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public String MapDef()
        {
            return Properties.String(Names.MapDef);
        }

        public ApplyDirective MapDef(String mapDef)
        {
            Properties.String(Names.MapDef, mapDef);
            return this;
        }
        
        /// <summary>
        /// When no assignment collection exists yet, this returns a shared empty ordered list
        /// rather than null, so callers can enumerate without a null check.
        /// </summary>
        public IOrdered<Assignment> Assignments()
        {
            return _assignments ?? OrderedHelper<Assignment>.Empty;
        }

        public ApplyDirective Assignment(Assignment assignment)
        {
            createAssignments();
            _assignments.Add(assignment);
            return this;
        }

        /// <summary>
        /// Creates the Assignments child only once. Later calls leave the existing collection and
        /// its items in place.
        /// </summary>
        void createAssignments()
        {
            if (_assignments == null)
            {
                _assignments = new AssignmentCollection(Properties.New(Names.Assignments));
            }
        }
        
        public ApplyDirective RemoveAssignment(Assignment assignment) 
        {
            _assignments.Remove(assignment);
            return this;
        }

        public ApplyDirective() : base(Names.Apply) {}

        public ApplyDirective(PropertyCollection properties)
        :
            base(properties) 
        {}
        
        /// <summary>
        /// Rebinds the assignment wrapper to a stored Assignments child if one exists. When the
        /// child is absent, the field keeps whatever value it already had.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var assignments = Properties.Properties(Names.Assignments);
            
            if (assignments != null)
            {
                _assignments = new AssignmentCollection(assignments);
            }
        }
        
        /// <summary>
        /// Forces the Assignments child to exist before building, so it is present even when no
        /// assignment was ever added.
        /// </summary>
        void IBuild.Prepare()
        {
            createAssignments();
        }

        static class Names
        {
            public const string Apply = "Apply";
            public const string Name = "Name";
            public const string MapDef = "MapDef";
            public const string Assignments = "Assignments";
        }
    }
}
