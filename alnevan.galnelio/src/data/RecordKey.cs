using System.Runtime.Serialization;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.data
{
    /// <summary>
    /// The RecordKey allows us to do updates on a particular instance.
    /// </summary>
    [DataContract]
    public class RecordKey
    {
        /// <summary>
        /// Construct a new RecordKey
        /// </summary>
        public RecordKey()
        {
        }

        /// <summary>
        /// Construct a new RecordKey with values from another RecordKey.
        /// </summary>
        /// <param name="recordKey"></param>
        public RecordKey(RecordKey recordKey)
        {
            // Id, Instance and InstanceId are longs, so they are copied by value.
            Id = recordKey.Id;
            Instance = recordKey.Instance;
            InstanceId = recordKey.InstanceId;
            // The community key is copied only when present, so a null stays null and never
            // becomes an empty EntityKey.
            if (null != recordKey.CommunityKey)
            {
                // A new EntityKey is built so the copy does not share its community key with the
                // source.
                CommunityKey = new EntityKey(recordKey.CommunityKey);
            }
        }

        /// <summary>
        /// Construct a new RecordKey with provided values.
        /// </summary>
        /// <param name="communityKey">The Community key.</param>
        /// <param name="id">The key of the Entity.</param>
        /// <param name="instance">The instance of the Entity.</param>
        public RecordKey(EntityKey communityKey, long id, long instance, long instanceId)
        {
            // The community key is stored as passed, not copied, so the caller and this key share
            // the same EntityKey.
            CommunityKey = communityKey;
            Id = id;
            Instance = instance;
            InstanceId = instanceId;
        }

        /// <summary>
        /// Construct a new RecordKey with provided values.
        /// </summary>
        /// <param name="id">The key of the Entity.</param>
        /// <param name="instance">The instance of the Entity.</param>
        public RecordKey(long id, long instance, long instanceId)
            : this(null, id, instance, instanceId)
        {
        }

        /// <summary>
        /// Returns a boolean indicating whether or not the EntityKey is in a Community.
        /// </summary>
        /// <returns>A boolean indicating whether or not the EntityKey is in a Community.</returns>
        public bool IsInCommunity()
        {
            // A key counts as in a community only if CommunityKey is not null and its Id is
            // positive. An Id of 0 or less means no community.
            return (null != CommunityKey && 0 < CommunityKey.Id);
        }

        /// <summary>
        /// The Key of the Community this EntityKey is found in.  If the EntityKey is not a
        /// member of a Community, this value is 0.
        /// </summary>
        [DataMember]
        public EntityKey CommunityKey { get; set; }

        /// <summary>
        /// The Key of the Community this EntityKey is found in.  If the EntityKey is not a
        /// member of a Community, this value is 0.
        /// </summary>
        public EntityKey GetCommunityKey()
        {
            return CommunityKey;
        }

        /// <summary>
        /// The Key of the Community this EntityKey is found in.  If the EntityKey is not a
        /// member of a Community, this value is 0.
        /// </summary>
        public void SetCommunityKey(EntityKey value)
        {
            CommunityKey = value;
        }

        /// <summary>
        /// The key of the Entity.
        /// </summary>
        [DataMember]
        public long Id { get; set; }

        /// <summary>
        /// The key of the Entity.
        /// </summary>
        public long GetId()
        {
            return Id;
        }

        /// <summary>
        /// The key of the Entity.
        /// </summary>
        public void SetId(long value)
        {
            Id = value;
        }

        /// <summary>
        /// The instance of the Entity.  This represents the instance of the Entity and is incremented by
        /// some service call.
        /// </summary>
        [DataMember]
        public long Instance { get; set; }

        /// <summary>
        /// The instance of the Entity.  This represents the instance of the Entity and is incremented by
        /// some service call.
        /// </summary>
        public long GetInstance()
        {
            return Instance;
        }

        /// <summary>
        /// The instance of the Entity.  This represents the instance of the Entity and is incremented by
        /// some service call.
        /// </summary>
        public void SetInstance(long value)
        {
            Instance = value;
        }

        /// <summary>
        /// The instance of the Entity.  This represents the instance of the Entity and is incremented by
        /// some service call.
        /// </summary>
        [DataMember]
        public long InstanceId { get; set; }

        /// <summary>
        /// The instance of the Entity.  This represents the instance of the Entity and is incremented by
        /// some service call.
        /// </summary>
        public long GetInstanceId()
        {
            return InstanceId;
        }

        /// <summary>
        /// The instance of the Entity.  This represents the instance of the Entity and is incremented by
        /// some service call.
        /// </summary>
        public void SetInstanceId(long value)
        {
            InstanceId = value;
        }

        /// <summary>
        /// Copies all four parts from an EntityKey into this key. The community key is shared by
        /// reference, not copied. A null entityKey throws NullReferenceException.
        /// </summary>
        public void SetRecordKey(EntityKey entityKey)
        {
            SetCommunityKey(entityKey.CommunityKey);
            SetId(entityKey.Id);
            SetInstance(entityKey.Instance);
            SetInstanceId(entityKey.InstanceId);
        }

    }
}
