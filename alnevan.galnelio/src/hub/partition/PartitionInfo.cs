/*
 * Describes one partition: its child count, domain key, id, label, number, path and an optional
 * parent. Scalar values go straight into Properties. The parent is itself a PartitionInfo whose
 * property collection is stored under Parent, so the stored tree can nest a chain of ancestors.
 * onPropertiesSet restores the typed parent from that child when reading.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
    public class PartitionInfo : Propertied
    {
        private PartitionInfo _parent;

        public long ChildCount()
        {
            // Returns 0 when no child count is stored; Id below behaves the same way.
            return Properties.LongOrDefault(Names.ChildCount, 0).Value;
        }

        public PartitionInfo ChildCount(long childCount)
        {
            Properties.Long(Names.ChildCount, childCount);
            return this;
        }

        public string DomainKey()
        {
            return Properties.String(Names.DomainKey);
        }

        public PartitionInfo DomainKey(string domainKey)
        {
            Properties.String(Names.DomainKey, domainKey);
            return this;
        }

        public long Id()
        {
            return Properties.LongOrDefault(Names.Id, 0).Value;
        }

        public PartitionInfo Id(long id)
        {
            Properties.Long(Names.Id, id);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public PartitionInfo Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string Number()
        {
            return Properties.String(Names.Number);
        }

        public PartitionInfo Number(string number)
        {
            Properties.String(Names.Number, number);
            return this;
        }

        public PartitionInfo Parent()
        {
            return _parent;
        }

        /// <summary>
        /// Keeps the typed parent and nests its properties under Parent; null clears both, and
        /// later changes to the parent object are reflected through the shared collection
        /// reference.
        /// </summary>
        public PartitionInfo Parent(PartitionInfo parent)
        {
            _parent = parent;
            Properties.Properties(Names.Parent, parent?.Properties);
            return this;
        }

        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public PartitionInfo Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        public PartitionInfo() : base(Names.PartitionInfo) { }

        public PartitionInfo(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Builds a new typed parent from the stored Parent child when it is present; otherwise the
        /// field is left as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var parent = Properties.Properties(Names.Parent);
            if (parent != null)
                _parent = new PartitionInfo(parent);
        }

        #region ProtocolProperties

        private static class Names
        {
            public const string PartitionInfo = "PartitionInfo";

            public const string ChildCount = "ChildCount";
            public const string DomainKey = "DomainKey";
            public const string Id = "Id";
            public const string Label = "Label";
            public const string Number = "Number";
            public const string Parent = "Parent";
            public const string Path = "Path";
        }

        #endregion
    }
}
