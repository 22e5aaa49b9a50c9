/*
 * Describes a start entry: the step to begin at, the actors and label as strings, and an optional
 * Permission block. Strings live only in Properties. The permission is also cached in _permission,
 * which is set by the Permission setter or rebuilt by onPropertiesSet from the stored Permission
 * sub-collection.
 */
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class Start : Propertied
    {
        private static class Names
        {
            public const string Start = "Start";
            public const string Step = "Step";
            public const string Actors = "Actors";
            public const string Label = "Label";
            public const string Permission = "Permission";
        }

        /// <summary>
        /// Cached wrapper over the stored Permission block; the Permission getter returns this
        /// field rather than rereading Properties.
        /// </summary>
        private Permission _permission;

        //
        // Step
        //
        public string Step()
        {
            return Properties.String(Names.Step);
        }
        public Start Step(string step)
        {
            Properties.String(Names.Step, step);
            return this;
        }

        //
        // Actors
        //
        public string Actors()
        {
            return Properties.String(Names.Actors);
        }
        public Start Actors(string actors)
        {
            Properties.String(Names.Actors, actors);
            return this;
        }

        //
        // Label
        //
        public string Label()
        {
            return Properties.String(Names.Label);
        }
        public Start Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        //
        // Permission
        //
        public Permission Permission()
        {
            return _permission;
        }
        /// <summary>
        /// Updates the field and the stored sub-collection together. Passing null sets the field to
        /// null and hands null to Properties.Properties through the null-conditional.
        /// </summary>
        public Start Permission(Permission permission)
        {
            _permission = permission;
            Properties.Properties(Names.Permission, _permission?.Properties);
            return this;
        }

        //
        // ctors
        //
        public Start(Start start) : base(new PropertyCollection(start.Properties)) { }

        public Start() : base(Names.Start) { }
        public Start(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Calls the base first, then rewraps a stored Permission block. If no block is stored, the
        /// field keeps whatever it held.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection props = Properties.Properties(Names.Permission);
            if (props != null)
                _permission = new Permission(props);
        }
    }
}
