using alnevan.galnelio.app;
using alnevan.galnelio.group.loader;
using alnevan.galnelio.loader;
using System.Collections.Generic;

namespace alnevan.galnelio.group
{
	/// <summary>
    /// The Group.Apps class is used in the following Node operations to:
    ///   - GetGroup (uses hostservicecore/GroupView)
    /// </summary>
	[Loader(typeof(GroupAppLoader))]
	public class GroupApp
	{
        #region Private Members

        private long _groupId;
        private bool _isInherited;
        private string _label;
        private string _name;
        private long _partitionId;
        private string _ref;
        private List<AppRole> _roles;
        private AppScope _appScope;

        #endregion

        /// <summary>
        /// Initializes a new instance of the GroupApp class.
        /// </summary>
        public GroupApp()
        {
            // Roles starts empty so that callers can add to it without a null check.
            Roles = new List<AppRole>();
        }

        /// <summary>
        /// Initializes a new instance of the GroupApp class given an instance.
        /// </summary>
        public GroupApp(GroupApp groupApp)
        {
            // The constructor reads groupApp without checking it, so passing null fails at once.
            GroupId = groupApp.GroupId;
            IsInherited = groupApp.IsInherited;
            Label = groupApp.Label;
            Name = groupApp.Name;
            PartitionId = groupApp.PartitionId;
            Ref = groupApp.Ref;
            // AppScope is assigned as is, not copied, so the copy and the source share any
            // reference it holds.
            AppScope = groupApp.AppScope;

            // Roles are copied element by element, so role changes on the copy stay separate from
            // the source. A null source list gives an empty list.
            Roles = new List<AppRole>();
            if (groupApp.Roles != null)
            {
                foreach (AppRole appRole in groupApp.Roles)
                {
                    Roles.Add(new AppRole(appRole));
                }
            }
        }

        /// <summary>
        /// The numeric group ID.
        /// </summary>
        public long GroupId
        {
            get
            {
                return _groupId;
            }

            set
            {
                _groupId = value;
            }
        }

        /// <summary>
        /// True if this application is inherited.
        /// </summary>
        public bool IsInherited
        {
            get
            {
                return _isInherited;
            }

            set
            {
                _isInherited = value;
            }
        }

        /// <summary>
        /// The user readable display string for this app.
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
        /// The name property of this app (this is often the same as the App.Label of its parent app).
        /// Note that some apps may be represented at multiple scopes (Palm was used for an example), 
        /// in which case each instance may have a different label, but the same name. The 
        /// name is NOT the UID which should be used for app uniqueness.
        /// </summary>
        public string Name
        {
            get
            {
                // Several instances of the same app at different scopes may share this name, so it
                // must not be used as a uniqueness key; per the remarks above, the UID serves that
                // purpose.
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// The numeric partition ID.
        /// </summary>
        public long PartitionId
        {
            get
            {
                return _partitionId;
            }

            set
            {
                _partitionId = value;
            }
        }

        /// <summary>
        /// The GIUD associated with the app definition.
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
        /// A collection of AppRoles that are associated with this application.
        /// </summary>
        public List<AppRole> Roles
        {
            get
            {
                // A setter may store null here, and then the copy constructor treats it as an
                // empty list.
                return _roles;
            }

            set
            {
                _roles = value;
            }
        }

        /// <summary>
        /// The app scope type of this app
        /// </summary>
        public AppScope AppScope
        {
            get
            {
                return _appScope;
            }

            set
            {
                _appScope = value;
            }
        }
    }
}
