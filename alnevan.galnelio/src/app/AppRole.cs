/*
 * Describes a role inside an app as a loadable app resource: flags, texts, a partition id, a type,
 * and six child lists. The lists hold entity action lists, entity actions, entity views, entity
 * configurations, operations and role dependencies. Both constructors fill the six lists with
 * empty lists. The copy constructor clones every child element through its own copy constructor,
 * so the copy can be changed apart from the source. AppInfo.IsLimitedViewRole compares role names
 * against VIEWONLYROLE.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using alnevan.galnelio.appresource;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.configuration;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.store;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.app
{
    [Loader(typeof(AppRoleLoader))]
    public class AppRole : AppResourceBase
    {
        /// <summary>
        /// Backing fields for the properties below. The list fields get their values in the
        /// constructors, not at declaration.
        /// </summary>
        private Boolean _allowDuplicate;
        private String _appName;
        private AppRoleCommand _command;
        private String _description;
        private List<EntityActionList> _entityActionLists;
        private List<EntityAction> _entityActions;
        private String _entityAttribute;
        private List<EntityView> _entityViews;
        private List<EntityConfiguration> _entityConfigurations;
        private Boolean _isCore;
        private String _label;
        private List<AppOperation> _operations;
        private Int64 _partitionId;
        private String _ref;
        private List<AppRoleDependency> _roleDependencies;
        private AppRoleType _type;

        /// <summary>
        /// Role name that AppInfo.IsLimitedViewRole looks for among an app's roles.
        /// </summary>
        public const String VIEWONLYROLE = "LimitedView";

        /// <summary>
        /// Starts every child list empty, so callers can add at once and the copy constructor's
        /// loops can run on a role built here.
        /// </summary>
        public AppRole()
        {
            EntityActions = new List<EntityAction>();
            EntityActionLists = new List<EntityActionList>();
            EntityViews = new List<EntityView>();
            Operations = new List<AppOperation>();
            RoleDependencies = new List<AppRoleDependency>();
            EntityConfigurations = new List<EntityConfiguration>();
        }

        /// <summary>
        /// Base state is copied first, then fresh lists are created before any loop fills them. The
        /// loops walk the source's lists without null checks, so each of the source's six lists
        /// must be non-null, or this constructor throws.
        /// </summary>
        public AppRole(AppRole appRole)
            : base(appRole)
        {
            EntityActions = new List<EntityAction>();
            EntityActionLists = new List<EntityActionList>();
            EntityViews = new List<EntityView>();
            Operations = new List<AppOperation>();
            RoleDependencies = new List<AppRoleDependency>();
            EntityConfigurations = new List<EntityConfiguration>();
            AllowDuplicate = appRole.AllowDuplicate;
            AppName = appRole.AppName;
            Command = appRole.Command;
            Description = appRole.Description;

            // Elements keep their source order. For example, a role with three actions yields a
            // copy with three new actions in the same order, and adding to one role's list leaves
            // the other's unchanged.
            foreach (EntityActionList entityActionList in appRole.EntityActionLists)
            {
                EntityActionLists.Add(new EntityActionList(entityActionList));
            }

            foreach (EntityAction entityAction in appRole.EntityActions)
            {
                EntityActions.Add(new EntityAction(entityAction));
            }

            EntityAttribute = appRole.EntityAttribute;

            foreach (EntityView entityView in appRole.EntityViews)
            {
                EntityViews.Add(new EntityView(entityView));
            }

            foreach (EntityConfiguration entityViewConfiguration in appRole.EntityConfigurations)
            {
                EntityConfigurations.Add(new EntityConfiguration(entityViewConfiguration, false));
            }

            IsCore = appRole.IsCore;
            Label = appRole.Label;

            foreach (AppOperation appOperation in appRole.Operations)
            {
                Operations.Add(new AppOperation(appOperation));
            }

            Ref = appRole.Ref;

            foreach (AppRoleDependency appRoleDependency in appRole.RoleDependencies)
            {
                RoleDependencies.Add(new AppRoleDependency(appRoleDependency));
            }

            // PartitionId and Type are assigned last. Their position among the assignments does
            // not matter, since no assignment reads another.
            PartitionId = appRole.PartitionId;
            Type = appRole.Type;
        }

        public Boolean AllowDuplicate
        {
            get { return _allowDuplicate; }
            set{_allowDuplicate = value;}
        }

        public String AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public AppRoleCommand Command
        {
            get { return _command; }
            set { _command = value; }
        }

        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// The list properties have plain setters, so a caller can replace a whole list or set it
        /// to null. The constructors only guarantee non-null lists at creation.
        /// </summary>
        public List<EntityActionList> EntityActionLists
        {
            get { return _entityActionLists; }
            set { _entityActionLists = value; }
        }

        public List<EntityAction> EntityActions
        {
            get { return _entityActions; }
            set { _entityActions = value; }
        }

        public String EntityAttribute
        {
            get { return _entityAttribute; }
            set { _entityAttribute = value; }
        }

        public List<EntityView> EntityViews
        {
            get { return _entityViews; }
            set { _entityViews = value; }
        }

        public List<EntityConfiguration> EntityConfigurations
        {
            get { return _entityConfigurations; }
            set { _entityConfigurations = value; }
        }

        public Boolean IsCore
        {
            get { return _isCore; }
            set { _isCore = value; }
        }

        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public List<AppOperation> Operations
        {
            get { return _operations; }
            set { _operations = value; }
        }

        public Int64 PartitionId
        {
            get { return _partitionId; }
            set { _partitionId = value; }
        }

        public String Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public List<AppRoleDependency> RoleDependencies
        {
            get { return _roleDependencies; }
            set { _roleDependencies = value; }
        }

        public AppRoleType Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
