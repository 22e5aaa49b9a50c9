/*
 * Marker definition with no settings of its own. It only gives the base the RequireUser name or
 * wraps an existing property collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class RequireUser : Propertied
    {
        private static class Names
        {
            public const string RequireUser = "RequireUser";
        }

        public RequireUser() : base(Names.RequireUser) { }
        public RequireUser(PropertyCollection propertyCollection) : base(propertyCollection) { }
    }


}
