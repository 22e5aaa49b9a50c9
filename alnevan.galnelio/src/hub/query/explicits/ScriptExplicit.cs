/*
 * An explicit of kind "Script" with no values of its own. Only its property name marks it, which
 * is enough for Explicit.createExplicit to recreate it.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.explicits
{
    public class ScriptExplicit : Explicit
    {
        public ScriptExplicit() : base(Names.Script) { }

        public ScriptExplicit(PropertyCollection properties) : base(properties) { }

        #region ProtocolProperties
        private static class Names
        {
            public const string Script = "Script";
        }
        #endregion
    }
}
