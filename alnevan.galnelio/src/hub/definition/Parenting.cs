/*
 * Holds parenting settings: two attribute names as strings and two nullable flags, LinkInParent
 * and MatchHubDefEntityDef. Every value is read from and written to Properties directly, with no
 * cached fields. A Parenting built over an existing collection therefore reports whatever that
 * collection holds. Setters return the instance for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class Parenting : Propertied
    {
        private static class Names
        {
            public const string Parenting = "Parenting";
            public const string ParentAttribute = "ParentAttribute";
            public const string LinkInParent = "LinkInParent";
            public const string ParentLinkAttribute = "ParentLinkAttribute";
            public const string MatchHubDefEntityDef = "MatchHubDefEntityDef";
        }
        //
        // ParentAttribute
        //
        public string ParentAttribute()
        {
            return Properties.String(Names.ParentAttribute);
        }
        public Parenting ParentAttribute(string parentAttribute)
        {
            Properties.String(Names.ParentAttribute, parentAttribute);
            return this;
        }

        //
        // LinkInParent
        //
        public bool? LinkInParent()
        {
            // No default is passed, so the flag is tri-state: the getter can yield true, false or
            // null, and the setter accepts null.
            return Properties.BoolOrDefault(Names.LinkInParent);
        }
        /// <summary>
        /// Accepts bool?, so null can be written as a value distinct from false.
        /// </summary>
        public Parenting LinkInParent(bool? linkInParent)
        {
            Properties.Bool(Names.LinkInParent, linkInParent);
            return this;
        }

        //
        // MatchHubDefEntityDef
        //
        public bool? MatchHubDefEntityDef()
        {
            // Read the same way as LinkInParent; callers must handle a null result.
            return Properties.BoolOrDefault(Names.MatchHubDefEntityDef);
        }
        public Parenting MatchHubDefEntityDef(bool? matchHubDefEntityDef)
        {
            Properties.Bool(Names.MatchHubDefEntityDef, matchHubDefEntityDef);
            return this;
        }

        //
        // ParentLinkAttribute
        //
        public string ParentLinkAttribute()
        {
            return Properties.String(Names.ParentLinkAttribute);
        }
        /// <summary>
        /// ParentLinkAttribute is stored under its own key, separate from ParentAttribute, so
        /// setting one leaves the other unchanged.
        /// </summary>
        public Parenting ParentLinkAttribute(string parentLinkAttribute)
        {
            Properties.String(Names.ParentLinkAttribute, parentLinkAttribute);
            return this;
        }

        //
        // Constructors
        //
        public Parenting() : base(Names.Parenting) { }
        public Parenting(PropertyCollection properties) : base(properties) { }
    }
}
