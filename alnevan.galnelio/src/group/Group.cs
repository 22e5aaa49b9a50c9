using alnevan.galnelio.app;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.group.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.group
{
	/// <summary>
    /// The Group class is used in the following Node operations:
    ///   - GetGroup (uses GroupView)
    /// </summary>
	[Loader(typeof(GroupLoader))]
	public class Group : AppResourceBase
	{
        #region Private Members

        private List<GroupApp> _apps;
        private string _description;
        private List<EntityActionList> _entityActionLists;
        private List<EntityAction> _entityActions;
        private List<EntityView> _entityViews;
        private bool _hasPermissions;
        private long _inheritedPartitionId;
        private long _memberPartitionId;
        private string _inviteMessageBody;
        private string _inviteMessageBodyKey;
        private string _inviteMessageSubject;
        private string _inviteMessageSubjectKey;
        private bool _isCore;
        private bool _isEditable;
        private EntityKey _key;
        private string _label;
        private long _memberCount;
        private string _partitionPath;
        private string _ref;
        private string _sourceAppName;
        private bool _moveToDomainPartition;
        private string _adminGroupName;
        private long _adminGroupId;
        #endregion

        /// <summary>
        /// Initializes a new instance of the Group class.
        /// </summary>
        public Group()
		{
            // All list properties and Key start non-null, so code reading a new group can
            // enumerate them without null checks.
            Apps = new List<GroupApp>();
            EntityActions = new List<EntityAction>();
            EntityActionLists = new List<EntityActionList>();
            EntityViews = new List<EntityView>();
            Key = new EntityKey();
		}

        /// <summary>
        /// Create an instance of Group based on the given group entity.
        /// </summary>
        /// <param name="group">Group entity.</param>
        public Group(Group group, bool copyKey)
            : base(group)
        {
            // Scalar and string members are copied directly, and string values are shared with the
            // source.
            Description = group.Description;
            HasPermissions = group.HasPermissions;
            // MemberPartitionId is not among the copied members, so a copy always starts with 0
            // for it.
            InheritedPartitionId = group.InheritedPartitionId;
            InviteMessageBody = group.InviteMessageBody;
            InviteMessageBodyKey = group.InviteMessageBodyKey;
            InviteMessageSubject = group.InviteMessageSubject;
            InviteMessageSubjectKey = group.InviteMessageSubjectKey;
            IsCore = group.IsCore;
            IsEditable = group.IsEditable;
            Label = group.Label;
            MemberCount = group.MemberCount;
            PartitionPath = group.PartitionPath;
            Ref = group.Ref;
            SourceAppName = group.SourceAppName;
            MoveToDomainPartition = group.MoveToDomainPartition;
            AdminGroupId = group.AdminGroupId;
            AdminGroupName = group.AdminGroupName;

            // Without copyKey, or when the source has no key, the copy gets a fresh empty key, so
            // it is treated as a distinct entity rather than the same one.
            if (copyKey && group.Key != null) { Key = new EntityKey(group.Key); }
            else { Key = new EntityKey(); }

            // Each list is rebuilt from element copies, so changing the copy's apps, actions or
            // views does not touch the source. A null list in the source gives an empty list here.
            Apps = new List<GroupApp>();
            if (group.Apps != null)
            {
                foreach (GroupApp groupApp in group.Apps)
                {
                    Apps.Add(new GroupApp(groupApp));
                }
            }

            EntityActionLists = new List<EntityActionList>();
            if (group.EntityActionLists != null)
            {
                foreach (EntityActionList entityActionList in group.EntityActionLists)
                {
                    EntityActionLists.Add(new EntityActionList(entityActionList));
                }
            }

            EntityActions = new List<EntityAction>();
            if (group.EntityActions != null)
            {
                foreach (EntityAction entityAction in group.EntityActions)
                {
                    EntityActions.Add(new EntityAction(entityAction));
                }
            }

            EntityViews = new List<EntityView>();
            if (group.EntityViews != null)
            {
                foreach (EntityView entityView in group.EntityViews)
                {
                    EntityViews.Add(new EntityView(entityView));
                }
            }
        }

        /// <summary>
        /// A collection of one or more AppId objects containing the apps that this group is assigned. Only core groups can have apps assigned.
        /// </summary>
        public List<GroupApp> Apps
        {
            get
            {
                // A setter may store null here, and then the copy constructor treats it as an
                // empty list.
                return _apps;
            }

            set
            {
                _apps = value;
            }
        }

        /// <summary>
        /// The description to display for this Group.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// A collection of EntityActionList objects representing the Action Lists provided for this Group by all applications.
        /// </summary>
        public List<EntityActionList> EntityActionLists
        {
            get
            {
                return _entityActionLists;
            }

            set
            {
                _entityActionLists = value;
            }
        }

        /// <summary>
        /// A collection of EntityAction objects representing the Actions provided for this Group defined by all applications.
        /// </summary>
        public List<EntityAction> EntityActions
        {
            get
            {
                return _entityActions;
            }

            set
            {
                _entityActions = value;
            }
        }

        /// <summary>
        /// A collection of EntityView objects representing the Entity Views provided for this Group by all applications.
        /// </summary>
        public List<EntityView> EntityViews
        {
            get
            {
                return _entityViews;
            }

            set
            {
                _entityViews = value;
            }
        }

        /// <summary>
        /// True if this user has any permissions on the Group.
        /// </summary>
        public bool HasPermissions
        {
            get
            {
                return _hasPermissions;
            }

            set
            {
                _hasPermissions = value;
            }
        }

        /// <summary>
        /// The numeric ID of the partition that this Group is ultimately managed within. This is retrieved by combining the partitionId and managerPartitionId of the generic Group response.
        /// </summary>
        public long InheritedPartitionId
        {
            get
            {
                // Per its description, this holds the partitionId and managerPartitionId already
                // combined from the group response. Nothing here recomputes it.
                return _inheritedPartitionId;
            }

            set
            {
                _inheritedPartitionId = value;
            }
        }

        /// <summary>
        /// The ID of the partition to add the user to if user is being added to the group.
        /// </summary>
        public long MemberPartitionId
        {
            get
            {
                // Not carried over by the copy constructor.
                return _memberPartitionId;
            }

            set
            {
                _memberPartitionId = value;
            }
        }

        /// <summary>
        /// The narrative to use as The default value for the invitation email body.
        /// </summary>
        public string InviteMessageBody
        {
            get
            {
                return _inviteMessageBody;
            }

            set
            {
                _inviteMessageBody = value;
            }
        }

        /// <summary>
        /// The message key to look up the value for the default value for the invitation email body.
        /// </summary>
        public string InviteMessageBodyKey
        {
            get
            {
                return _inviteMessageBodyKey;
            }

            set
            {
                _inviteMessageBodyKey = value;
            }
        }

        /// <summary>
        /// The narrative to use as The default value for the invitation email subject.
        /// </summary>
        public string InviteMessageSubject
        {
            get
            {
                return _inviteMessageSubject;
            }

            set
            {
                _inviteMessageSubject = value;
            }
        }

        /// <summary>
        /// The message key to look up the value for the default value for the invitation email subject.
        /// </summary>
        public string InviteMessageSubjectKey
        {
            get
            {
                return _inviteMessageSubjectKey;
            }

            set
            {
                _inviteMessageSubjectKey = value;
            }
        }

        /// <summary>
        /// Indicates whether or not this Group is a core Group.
        /// </summary>
        public bool IsCore
        {
            get
            {
                return _isCore;
            }

            set
            {
                _isCore = value;
            }
        }

        /// <summary>
        /// Indicates whether or not this Group can be modified.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return _isEditable;
            }

            set
            {
                _isEditable = value;
            }
        }

        /// <summary>
        /// An instance of EntityKey identifying the entity.
        /// </summary>
        public EntityKey Key
        {
            get
            {
                // Can be set to null; the copy constructor then gives the copy an empty key even
                // when copyKey is true.
                return _key;
            }

            set
            {
                _key = value;
            }
        }

        /// <summary>
        /// The label of the Group.
        /// </summary>
        public string Label
        {
            get
            {
                return _label;
            }

            set
            {
                _label = value;
            }
        }

        /// <summary>
        /// The number of members in this group.
        /// </summary>
        public long MemberCount
        {
            get
            {
                return _memberCount;
            }

            set
            {
                _memberCount = value;
            }
        }

        /// <summary>
        /// Identifies administration partions, for display purposes.
        /// </summary>
        public string PartitionPath
        {
            get
            {
                return _partitionPath;
            }

            set
            {
                _partitionPath = value;
            }
        }

        /// <summary>
        /// The GIUD of this Group.
        /// </summary>
        public string Ref
        {
            get
            {
                return _ref;
            }

            set
            {
                _ref = value;
            }
        }

        /// <summary>
        /// The name of the application that defines the Group. For core group, this will be hostservicecore.
        /// </summary>
        public string SourceAppName
        {
            get
            {
                return _sourceAppName;
            }

            set
            {
                _sourceAppName = value;
            }
        }

        /// <summary>
        /// True if the user shoud be added to the Domain Partition, false if the user should not be added to the domain partition.
        /// </summary>
        public bool MoveToDomainPartition
        {
            get
            {
                return _moveToDomainPartition;
            }

            set
            {
                _moveToDomainPartition = value;
            }
        }

        /// <summary>
        /// Gets or Sets the administrative group name of the group.
        /// </summary>
        public string AdminGroupName
        {
            get
            {
                return _adminGroupName;
            }

            set
            {
                _adminGroupName = value;
            }
        }

        /// <summary>
        /// Gets or Sets the adminstrative group ID of the group.
        /// </summary>
        public long AdminGroupId
        {
            get
            {
                return _adminGroupId;
            }

            set
            {
                _adminGroupId = value;
            }
        }
    }
}
