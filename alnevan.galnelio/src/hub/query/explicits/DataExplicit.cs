/*
 * An explicit of kind "Data" that names a single path. The path is stored in Properties rather
 * than in a field, so it travels with the property tree and reads back the same after rebuilding
 * from properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.explicits
{
    public class DataExplicit : Explicit
    {
        /// <summary>
        /// The private property reads and writes straight through to Properties under the key
        /// "Path".
        /// </summary>
        private string _path { get { return Properties.String(Names.Path); } set { Properties.String(Names.Path, value); } }

        public DataExplicit(string path) : base(Names.Data)
        {
            Path(path);
        }

        public DataExplicit(PropertyCollection properties) : base(properties) { }

        public string Path()
        {
            return _path;
        }

        public void Path(string path)
        {
            _path = path;
        }

        #region ProtocolProperties

        private static class Names
        {
            public const string Data = "Data";
            public const string Path = "Path";
        }

        #endregion
    }
}
