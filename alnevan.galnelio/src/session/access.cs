/*
 * A Propertied type: the parameterless constructor passes the constant name "Access" to the base
 * class, and the other constructor passes an existing PropertyCollection to the base class
 * instead.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.session
{
    public class Access : Propertied
    {
        //---------------------------------------------------------------------
        private static class Names
        {
            public const string AdminDomains = "AdminDomains";
            public const string Access = "Access";
        }

        //---------------------------------------------------------------------
        public Access() : base(Names.Access)
        {
        }
        
        //---------------------------------------------------------------------
        public Access(PropertyCollection properties) : base(properties)
        {
        }
    }
}
