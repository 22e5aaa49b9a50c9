/*
 * Base state for records that can be linked to a shared community copy. It holds a community key,
 * sync and publish flags, linked entities and a source domain id. Membership is derived:
 * IsInCommunity depends only on whether CommunityKey is present and not empty.
 * CommunitySearchRequest is a separate holder for search text.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.community
{
    public class CommunityEntity
    {
        #region Member Variables

        private EntityKey _communityKey;
        private bool _isInSyncWithCommunity;
        private bool _isPublished;
        private List<Entity> _communityLinkedEntities;
        private long _sourceDomainId;

        #endregion

        #region Constructors

        public CommunityEntity()
        {
            CommunityKey = new EntityKey();
            CommunityLinkedEntities = new List<Entity>();
        }

        /// <summary>
        /// Only IsPublished and IsInSyncWithCommunity are copied. The key and linked entities start
        /// new, and SourceDomainId keeps its default of 0. A null source gives the same state as
        /// the parameterless constructor.
        /// </summary>
        public CommunityEntity(CommunityEntity communityEntity)
        {
            CommunityKey = new EntityKey();
            CommunityLinkedEntities = new List<Entity>();

            if (communityEntity == null)
                return;

            IsPublished = communityEntity.IsPublished;
            IsInSyncWithCommunity = communityEntity.IsInSyncWithCommunity;
        }

        #endregion

        #region Properties

        public EntityKey CommunityKey
        {
            get { return _communityKey; }
            set { _communityKey = value; }
        }

        /// <summary>
        /// This returns false when the key has been set to null, instead of throwing. Emptiness
        /// itself is decided by EntityKey.IsEmpty.
        /// </summary>
        public bool IsInCommunity
        {
            get { return CommunityKey != null && !CommunityKey.IsEmpty(); }
        }

        public bool IsInSyncWithCommunity
        {
            get { return _isInSyncWithCommunity; }
            set { _isInSyncWithCommunity = value; }
        }

        public bool IsPublished
        {
            get { return _isPublished; }
            set { _isPublished = value; }
        }

        public List<Entity> CommunityLinkedEntities
        {
            get { return _communityLinkedEntities; }
            set { _communityLinkedEntities = value; }
        }

        /// <summary>
        /// This is false both for a null list and for an empty one.
        /// </summary>
        public bool HasCommunityLinkedEntities
        {
            get { return CommunityLinkedEntities != null && CommunityLinkedEntities.Any(); }
        }

        public long SourceDomainId
        {
            get { return _sourceDomainId; }
            set { _sourceDomainId = value; }
        }

        #endregion
    }

    public class CommunitySearchRequest
    {
        #region Public Properties

        public string SearchText { get; set; }

        #endregion
    }
}
