using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    /// <summary>
    /// T is the concrete event type, so these setters hide the base ones and return the subclass,
    /// keeping chained calls typed.
    /// </summary>
    public abstract class HubEvent<T> : HubEvent where T : HubEvent<T>
    {
        /// <summary>
        /// Set or override partitionId and mark as updated.
        /// </summary>
        /// <param name="partitionId">Partition id to set.</param>
        /// <returns>Event being built.</returns>
        public new T PartitionId(long? partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            // Yields null if this instance is not itself a T.
            return this as T;
        }

        /// <summary>
        /// Set or override domainPartitionId and mark as updated.
        /// </summary>
        /// <param name="domainPartitionId">Domain partition id to set.</param>
        /// <returns>Event being built.</returns>
        public new T DomainPartitionId(long? domainPartitionId)
        {
            Properties.Long("DomainPartitionId", domainPartitionId);
            return this as T;
        }

        /// <summary>
        /// Set or override hub path.
        /// </summary>
        /// <param name="hubPath">Hub path to set.</param>
        /// <returns>Event being built.</returns>
        public new T Path(HubPath hubPath)
        {
            // The field and the stored HubPath property are set together so the in-memory path and
            // the properties stay in step.
            _hubPath = hubPath;
            // A null path passes null for HubPath rather than skipping the call.
            Properties.Properties("HubPath", _hubPath == null ? null : _hubPath.Properties);
            return this as T;
        }

        /// <summary>
        /// Construct event entity and set event name.
        /// </summary>
        /// <param name="name">Simple (non-namespaced) event name.</param>
        public HubEvent(string name) : base(name) { }

        /// <summary>
        /// Construct event entity and set event name and hub path.
        /// </summary>
        /// <param name="name">Simple (non-namespaced) event name.</param>
        public HubEvent(string name, HubPath hubPath) : base(name, hubPath) { }

        /// <summary>
        /// Construct event entity in loading state.
        /// </summary>
        /// <param name="properties">Event properties backing this entity.</param>
        public HubEvent(PropertyCollection properties) : base(properties) { }
    }
}
