/*
 * Describes a menu request as a Propertied object. Each public property reads and writes an entry
 * of the inherited Properties collection under a key from the nested Names class; none uses a
 * field of its own. Long and Guid entries are read with explicit defaults of 0 and Guid.Empty, and
 * string entries are read without a default. A request is either built from scratch under the
 * collection name in Names.MenuRequest, or wrapped around an existing PropertyCollection, which
 * sets no values.
 */
using System;
using System.Runtime.Serialization;

using alnevan.galnelio.property;

namespace alnevan.galnelio.ui
{
    [Serializable()]
    [DataContract]
    public class MenuRequest : Propertied
    {
        /// <summary>
        /// These are the key strings used in the property collection. Changing a value changes the
        /// key under which existing collections must hold the data for these properties to find it.
        /// </summary>
        private static class Names
        {
            public const String MenuRequest = "MenuRequests";
            public const String PartitionId = "PartitionId";
            public const String MenuName = "MenuName";
            public const String WorkflowName = "WorkflowName";
            public const String EntityActionListName = "EntityActionListName";
            public const String EntityDefName = "EntityDefName";
            public const String EntityId = "EntityId";
            public const String DomainKey = "DomainKey";
            public const String CorrelationId = "CorrelationId";
        }

        public long PartitionId
        {
            // Passes 0 as the default value to LongOrDefault; EntityId below does the same.
            get { return Properties.LongOrDefault(Names.PartitionId, 0).Value; }
            set { Properties.Long(Names.PartitionId, value); }
        }

        public string MenuName
        {
            get { return Properties.String(Names.MenuName); }
            set { Properties.String(Names.MenuName, value); }
        }

        public string WorkflowName
        {
            get { return Properties.String(Names.WorkflowName); }
            set { Properties.String(Names.WorkflowName, value); }
        }

        public string EntityActionListName
        {
            get { return Properties.String(Names.EntityActionListName); }
            set { Properties.String(Names.EntityActionListName, value); }
        }

        public string EntityDefName
        {
            get { return Properties.String(Names.EntityDefName); }
            set { Properties.String(Names.EntityDefName, value); }
        }
        
        public Int64 EntityId
        {
            get { return Properties.LongOrDefault(Names.EntityId, 0).Value; }
            set { Properties.Long(Names.EntityId, value); }
        }

        public string DomainKey
        {
            get { return Properties.String(Names.DomainKey); }
            set { Properties.String(Names.DomainKey, value); }
        }

        public Guid CorrelationId
        {
            // Passes Guid.Empty as the default, the same value the constructors write.
            get { return Properties.GuidOrDefault(Names.CorrelationId, Guid.Empty).Value; }
            set { Properties.Guid(Names.CorrelationId, value); }
        }

        // Default Constructor
        public MenuRequest() : base(Names.MenuRequest)
        {
            // Writes CorrelationId explicitly as Guid.Empty. The PropertyCollection constructor
            // skips this step and keeps whatever the collection already holds.
            this.CorrelationId = Guid.Empty;
        }

        /// <summary>
        /// Wraps an existing collection as it is. No property is set here, so every value comes
        /// from what the collection already holds.
        /// </summary>
        public MenuRequest(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Sets only PartitionId, MenuName and CorrelationId; the workflow, entity and domain
        /// entries are never written.
        /// </summary>
        public MenuRequest(long partitionId, string menuName) : base(Names.MenuRequest)
        {
            this.PartitionId = partitionId;
            this.MenuName = menuName;
            this.CorrelationId = Guid.Empty;
        }

        /// <summary>
        /// Takes no correlation id. CorrelationId is set to Guid.Empty and has to be assigned
        /// afterwards by any caller that needs one.
        /// </summary>
        public MenuRequest(long partitionId, string menuName, string workflowName, string entityActionListName, string entityDefName, long entityId, string domainKey)
            : base(Names.MenuRequest)
        {
            this.PartitionId = partitionId;
            this.WorkflowName = workflowName;
            this.EntityActionListName = entityActionListName;
            this.MenuName = menuName;
            this.EntityId = entityId;
            this.EntityDefName = entityDefName;
            this.DomainKey = domainKey;
            this.CorrelationId = Guid.Empty;
        }
    }
}
