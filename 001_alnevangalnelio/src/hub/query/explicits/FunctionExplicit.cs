using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.explicits
{
    /// <summary>
    /// Explicit holding a function name and a path, stored under the property name "Function".
    /// </summary>
    public class FunctionExplicit : Explicit
    {
        private string _path { get { return Properties.String(Names.Path); } set { Properties.String(Names.Path, value); } }
        private string _name { get { return Properties.String(Names.Name); } set { Properties.String(Names.Name, value); } }

        /// <summary>
        /// Names.Data here holds "Function", so this explicit is written under that name.
        /// </summary>
        public FunctionExplicit(string name, string path) : base(Names.Data)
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
            public const string Data = "Function";
            public const string Path = "Path";
            public const string Name = "Name";
        }

        #endregion
    }
}
