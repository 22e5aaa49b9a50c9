/*
 * A single sort key: a path and a direction, both stored in the underlying property collection
 * through private pass-through properties. The setters return this for chaining. createSort lets
 * SortCollection rebuild a Sort from each stored entry.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.sort
{
    public class Sort : Propertied
    {
        #region Model

        private string _path { get { return Properties.String(Names.Path); } set { Properties.String(Names.Path, value); } }
        /// <summary>
        /// Reads SortDirection.Default when no direction is stored.
        /// </summary>
        private SortDirection _direction { get { return Properties.EnumOrDefault(Names.Direction, SortDirection.Default); } set { Properties.Enum(Names.Direction, value); } }

        #endregion

        public Sort(string path, SortDirection direction) : base(Names.Sort)
        {
            _path = path;
            _direction = direction;
        }

        public Sort(PropertyCollection properties) : base(properties) { }

        public string Path()
        {
            return _path;
        }

        public Sort Path(string path)
        {
            _path = path;
            return this;
        }

        public SortDirection Direction()
        {
            return _direction;
        }

        public Sort Direction(SortDirection direction)
        {
            _direction = direction;
            return this;
        }

        /// <summary>
        /// The factory SortCollection gives its base collection for reading stored entries.
        /// </summary>
        internal static Sort createSort(PropertyCollection properties)
        {
            return new Sort(properties);
        }

        #region ProtocolProperties

        private static class Names
        {
            public const string Sort = "Sort";
            public const string Path = "Path";
            public const string Direction = "Direction";
        }

        #endregion
    }
}
