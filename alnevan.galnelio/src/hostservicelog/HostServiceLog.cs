/*
 * Stores figures for one host service call in a named property collection: a string request id and
 * five long values (total, platform and UI durations, a partition id and a response size). Each
 * getter reads its key from the inherited Properties, and each setter writes that key and returns
 * the same instance, so calls chain, e.g. new HostServiceLog().RequestId(id).TotalDuration(120).
 * The parameterless constructor starts a new collection named HostServiceLog, while the other
 * constructor wraps a collection that has already been read back.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hostservicelog
{
    public class HostServiceLog : Propertied
    {
        public string RequestId()
        {
            return Properties.String(Names.RequestId);
        }

        public HostServiceLog RequestId(string requestId)
        {
            Properties.String(Names.RequestId, requestId);
            return this;
        }

        public long TotalDuration()
        {
            // A missing key reads as 0, because LongOrDefault gets 0 as its fallback and
            // GetValueOrDefault also maps a null result to 0, so callers cannot tell an absent
            // value from a stored zero.
            return Properties.LongOrDefault(Names.TotalDuration, 0L).GetValueOrDefault();
        }

        public HostServiceLog TotalDuration(long totalDuration)
        {
            Properties.Long(Names.TotalDuration, totalDuration);
            return this;
        }

        public long PlatformDuration()
        {
            return Properties.LongOrDefault(Names.PlatformDuration, 0L).GetValueOrDefault();
        }

        public HostServiceLog PlatformDuration(long platformDuration)
        {
            Properties.Long(Names.PlatformDuration, platformDuration);
            return this;
        }

        public long UIDuration()
        {
            return Properties.LongOrDefault(Names.UIDuration, 0L).GetValueOrDefault();
        }

        public HostServiceLog UIDuration(long uiDuration)
        {
            Properties.Long(Names.UIDuration, uiDuration);
            return this;
        }

        public long PartitionId()
        {
            return Properties.LongOrDefault(Names.PartitionId, 0L).GetValueOrDefault();
        }

        public HostServiceLog PartitionId(long partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        public long ResponseSize()
        {
            return Properties.LongOrDefault(Names.ResponseSize, 0L).GetValueOrDefault();
        }

        public HostServiceLog ResponseSize(long responseSize)
        {
            Properties.Long(Names.ResponseSize, responseSize);
            return this;
        }

        public HostServiceLog() : base(Names.HostServiceLog) { }

        public HostServiceLog(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// These are the key strings each value is stored under; renaming one changes both the key
        /// written and the key read, so collections stored under the old key would no longer be
        /// found by these accessors.
        /// </summary>
        private static class Names
        {
            public const string RequestId = "RequestId";
            public const string HostServiceLog = "HostServiceLog";
            public const string TotalDuration = "TotalDuration";
            public const string PlatformDuration = "PlatformDuration";
            public const string UIDuration = "UIDuration";
            public const string PartitionId = "PartitionId";
            public const string ResponseSize = "ResponseSize";
        }
    }
}
