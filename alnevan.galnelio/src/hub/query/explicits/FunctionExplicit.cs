/*
 * An explicit of kind "Function" that carries a name and a path. Both values are stored in
 * Properties and set only by the constructor. When rebuilt from properties, they read back through
 * the same keys.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.explicits
{
    public class FunctionExplicit : Explicit
    {
        /// <summary>
        /// Both private properties are views over Properties, keyed "Path" and "Name"; no value is
        /// held in a field.
        /// </summary>
        private string _path { get { return Properties.String(Names.Path); } set { Properties.String(Names.Path, value); } }
        private string _name { get { return Properties.String(Names.Name); } set { Properties.String(Names.Name, value); } }

        public FunctionExplicit(string name, string path) : base(Names.Function)
        {
            _name = name;
            _path = path;
        }

        public FunctionExplicit(PropertyCollection properties) : base(properties) { }

        public string Path()
        {
            return _path;
        }

        public string Name()
        {
            return _name;
        }

        #region ProtocolProperties

        private static class Names
        {
            public const string Function = "Function";
            public const string Path = "Path";
            public const string Name = "Name";
        }

        #endregion
    }
}
