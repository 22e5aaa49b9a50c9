/*
 * Models one entry of a menu tree. Each entry holds display data, an Action with optional
 * PreActions, a Permission, enabled and visible flags with their Conditional lists, and child
 * MenuItems that form the tree below it. The parameterless constructor starts with empty child and
 * condition lists and marks the item enabled and visible. The copy constructor walks the source
 * tree recursively and builds new children, conditions, actions and permission through their own
 * copy constructors; other values are assigned directly. Every property is a plain get/set over a
 * private field with no validation, so rules about how the fields combine live in the code that
 * reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.condition;
using alnevan.galnelio.permission;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.account.preferences;
using Action = alnevan.galnelio.ui.action.Action;

namespace alnevan.galnelio.ui 
{
    [Serializable()]
	public class MenuItem
	{
		/// <summary>
		/// The item starts enabled and visible, which overrides the false field initializers below,
		/// with empty MenuItems, EnabledWhen and VisibleWhen lists. PreActions, Action and
		/// Permission stay null, so code that reads them must allow for null.
		/// </summary>
		public MenuItem()
		{
            this.MenuItems = new List<MenuItem>();
            this.EnabledWhen = new List<Conditional>();
            this.VisibleWhen = new List<Conditional>();
            this.Enabled = true;
            this.Visible = true;
		}

		/// <summary>
		/// menuItem must not be null, because its members are read without a guard. The copy gets
		/// its own lists, so adding or removing children, conditions or pre-actions on the copy
		/// leaves the source's lists as they were.
		/// </summary>
		public MenuItem(MenuItem menuItem)
        {
            // A null Action stays null on the copy and is not passed to the Action copy
            // constructor; Permission below follows the same rule.
            if (menuItem.Action != null)
            {
                this.Action = new Action(menuItem.Action);
            }
            Enabled = menuItem.Enabled;
            HasPermission = menuItem.HasPermission;
            if (menuItem.Permission != null)
            {
                Permission = new Permission(menuItem.Permission);
            }
            Image = menuItem.Image;
            Key = menuItem.Key;
            Label = menuItem.Label;
            // Children are copied depth-first through this same constructor, so a tree three
            // levels deep yields three levels of new MenuItem objects. A null source list becomes
            // an empty list.
            MenuItems = new List<MenuItem>();
            if (menuItem.MenuItems != null)
            {
                foreach (MenuItem i in menuItem.MenuItems)
                {
                    MenuItems.Add(new MenuItem(i));
                }
            }
            this.AppName = menuItem.AppName;
            Name = menuItem.Name;
            Opacity = menuItem.Opacity;
            Parameters = menuItem.Parameters;
            ParentMenu = menuItem.ParentMenu;
            Type = menuItem.Type;
            Visible = menuItem.Visible;
            Ref = menuItem.Ref;
            // EnabledWhen and VisibleWhen are enumerated without a null check, unlike MenuItems
            // and PreActions. A source whose EnabledWhen or VisibleWhen is null therefore makes
            // this constructor throw NullReferenceException.
            EnabledWhen = new List<Conditional>();
            foreach (Conditional c in menuItem.EnabledWhen)
            {
                EnabledWhen.Add(new Conditional(c));
            }
            VisibleWhen = new List<Conditional>();
            foreach (Conditional c in menuItem.VisibleWhen)
            {
                VisibleWhen.Add(new Conditional(c));
            }
            this.EntityActionListName = menuItem.EntityActionListName;
            this.EntityActionListSource = menuItem.EntityActionListSource;
            this.ValidateOnSubmit = menuItem.ValidateOnSubmit;
            // A source with null PreActions yields an empty list here. So copying a freshly
            // constructed item gives an empty PreActions list, while the original's PreActions is
            // still null.
            this.PreActions = new List<Action>();
            if (menuItem.PreActions != null)
            {
                foreach (Action preAction in menuItem.PreActions)
                {
                    this.PreActions.Add(new Action(preAction));
                }
            }
            this.FlyoutSettings = menuItem.FlyoutSettings;
            this.AutomationId = menuItem.AutomationId;
        }

        /// <summary>
        /// Null until it is assigned, because the parameterless constructor does not create this
        /// list.
        /// </summary>
        private List<Action> _preActions = null;

        public List<Action> PreActions
        {
            get
            {
                return _preActions;
            }
            set
            {
                _preActions = value;
            }
        }

        private Action _action = null;

        public Action Action
        {
            get
            {
                return _action;
            }
            set
            {
                _action = value;
            }
        }
        
        private string _appName = null;

        public string AppName
		{
			get
			{
				return _appName;
			}
			set
			{
				_appName = value;
			}
		}
		
        /// <summary>
        /// The false initializer only holds until a constructor runs. The parameterless constructor
        /// sets true, and the copy constructor takes the source's value.
        /// </summary>
        private bool _enabled = false;

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        /// <summary>
        /// Both constructors create this list empty; in a copy it holds new Conditional objects
        /// built from the source's entries.
        /// </summary>
        private List<Conditional> _enabledWhen = null;

        public List<Conditional> EnabledWhen
        {
            get
            {
                return _enabledWhen;
            }
            set
            {
                _enabledWhen = value;
            }
        }

        private bool _hasPermission = false;

        public bool HasPermission
        {
            get
            {
                return _hasPermission;
            }
            set
            {
                _hasPermission = value;
            }
        }

        private string _image = null;

        public string Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }

        private string _key = null;

        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        private string _label = null;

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

        private List<MenuItem> _menuItems = null;

        public List<MenuItem> MenuItems
        {
            get
            {
                return _menuItems;
            }
            set
            {
                _menuItems = value;
            }
        }

        private string _name = null;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Starts at 0, and nothing here checks its range.
        /// </summary>
        private double _opacity = 0;

        public double Opacity
        {
            get
            {
                return _opacity;
            }
            set
            {
                _opacity = value;
            }
        }
        
		private string _parameters = null;

		public string Parameters
		{
			get
			{
				return _parameters;
			}
			set
			{
				_parameters = value;
			}
		}

		private string _parentMenu = null;

        public string ParentMenu
        {
            get
            {
                return _parentMenu;
            }
            set
            {
                _parentMenu = value;
            }
        }

        private Permission _permission = null;

        public Permission Permission
        {
            get
            {
                return _permission;
            }
            set
            {
                _permission = value;
            }
        }

        private string _ref = null;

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
        /// The parameterless constructor leaves this at the enum's default value.
        /// </summary>
        private MenuItemType _type;

        public MenuItemType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// As with Enabled, the false initializer is replaced by true in the parameterless
        /// constructor and by the source's value in the copy constructor.
        /// </summary>
        private bool _visible = false;

        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }

        private List<Conditional> _visibleWhen = null;

        public List<Conditional> VisibleWhen
        {
            get
            {
                return _visibleWhen;
            }
            set
            {
                _visibleWhen = value;
            }
        }

        private bool _validateOnSubmit = false;

        public bool ValidateOnSubmit
        {
            get
            {
                return _validateOnSubmit;
            }
            set
            {
                _validateOnSubmit = value;
            }
        }

        private string _entityActionListName = null;
        /// <summary>
        /// This is the entity action list name that should override the one passed from the client. This only gets considered for workflow menu
        /// </summary>
        public string EntityActionListName
        {
            get
            {
                return _entityActionListName;
            }
            set
            {
                _entityActionListName = value;
            }
        }

        private string _entityActionListSource = null;
        /// <summary>
        /// This is the datasource where we can retrieve the entity action list. This gets considered only for workflow menu
        /// </summary>
        public string EntityActionListSource
        {
            get
            {
                return _entityActionListSource;
            }
            set
            {
                _entityActionListSource = value;
            }
        }

        private ActionFlyoutControlSettings _flyoutSettings = null;
        /// <summary>
        /// This saves the flyout settings that should be used to render the control when the corresponding action is executed . Maps only when the action type is ControlFlyout
        /// </summary>
        public ActionFlyoutControlSettings FlyoutSettings
        {
            get
            {
                return _flyoutSettings;
            }
            set { _flyoutSettings = value; }
        }

        private string _automationId = null;

        public string AutomationId
        {
            get { return _automationId; }
            set { _automationId = value; }
        }
	}
}
