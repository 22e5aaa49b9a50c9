/*
 * Describes a query to run: the query text, an optional partition id, paging values and a list of
 * explicit entries. Scalar values live in Properties. The explicits are held in an
 * ExplicitCollection over a child property collection; it is created when the first explicit is
 * added, and onPropertiesSet rebuilds it from a stored tree. Paging is read through methods that
 * take the caller's default.
 */
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.query
{
    public class QueryReference : Propertied
    {
        private ExplicitCollection _explicits;

        public QueryReference() : base(Names.Reference) { }

        public QueryReference(PropertyCollection properties) : base(properties) { }

        public string Query()
        {
            return Properties.String(Names.Query);
        }

        public QueryReference Query(string query)
        {
            Properties.String(Names.Query, query);
            return this;
        }

        public long? PartitionId()
        {
            // Unlike the id accessors elsewhere, this default is null, so a missing partition id
            // reads as null rather than 0.
            return Properties.LongOrDefault(Names.PartitionId, null);
        }

        public QueryReference PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        /// <summary>
        /// The caller supplies the fallback; for example, SkipOrDefault(0) returns 0 when no Skip
        /// is stored and the stored value otherwise. TakeOrDefault works the same way.
        /// </summary>
        public int SkipOrDefault(int defaultSkip)
        {
            return Properties.IntOrDefault(Names.Skip, defaultSkip).Value;
        }

        public QueryReference Skip(int skip)
        {
            Properties.Int(Names.Skip, skip);
            return this;
        }

        public int TakeOrDefault(int defaultTake)
        {
            return Properties.IntOrDefault(Names.Take, defaultTake).Value;
        }

        public QueryReference Take(int take)
        {
            Properties.Int(Names.Take, take);
            return this;
        }

        /// <summary>
        /// Null until an explicit is added or read from properties.
        /// </summary>
        public IEnumerable<Explicit> Explicits()
        {
            return _explicits;
        }

        public QueryReference DataExplicits(params string[] paths)
        {
            // The cast sends the array to the IEnumerable overload instead of calling this method
            // again.
            return DataExplicits((IEnumerable<string>)paths);
        }

        public QueryReference DataExplicits(IEnumerable<string> paths)
        {
            // Adds one DataExplicit per path in the given order; an empty sequence adds nothing
            // and creates no Explicits child.
            foreach (var path in paths)
            {
                var dataExplicit = new DataExplicit(path);
                addExplicit(dataExplicit);
            }
            return this;
        }

        private void addExplicit(Explicit @explicit)
        {
            // The stored Explicits child is created only when the first explicit is added.
            if (_explicits == null)
                _explicits = new ExplicitCollection(Properties.New(Names.Explicits));

            _explicits.Add(@explicit);
        }

        /// <summary>
        /// Rebuilds the explicit list from a stored Explicits child. Entries are typed by
        /// Explicit.createExplicit, so an unrecognised entry name fails here.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var propertiedExplicits = Properties.Properties(Names.Explicits);
            if (propertiedExplicits != null)
                _explicits = new ExplicitCollection(propertiedExplicits);
        }

        #region ProtocolProperties

        private static class Names
        {
            public const string Reference = "Reference";
            public const string Query = "Query";
            public const string PartitionId = "PartitionId";
            public const string Skip = "Skip";
            public const string Take = "Take";
            public const string Explicits = "Explicits";
        }

        #endregion
    }
}
