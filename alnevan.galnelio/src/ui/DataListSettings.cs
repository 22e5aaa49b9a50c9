using System.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.permission;

namespace alnevan.galnelio.ui
{
	/// <summary>
	/// Settings for a data list that shows one template per item, with separate panels for adding,
	/// editing and viewing.
	/// </summary>
	public class DataListSettings : ControlSettings
	{
		private TemplateContainer _template;
		private Panel _addPanel;
		private bool _autoAddNew;
		private BooleanType _canAdd;
		private bool _canDelete;
		private bool _canDeleteOnPanel;
		private Panel _editPanel;
		private string _editView;
		private DefaultEntitySettings _defaultEntitySettings;
		private string _recordNumberField;
		private string _selectedItemIdField;
		private Panel _viewPanel;
		private Permission _newPermission;
		private Permission _deletePermission;
		private BooleanType _displayEmptyText;
		private string _emptyText;

		/// <summary>
		/// Base defaults for a new list: an empty template and AutoAddNew turned on.
		/// </summary>
		public DataListSettings()
			: base()
		{
			
			// the rational is if they are using data lists, they likely want this support. Stubs now allow
			// the ability to do this so when you flip the list from read only to editable due to state changes
			// the items in the list are switched to the editable version and list rows appear.
			Template = new TemplateContainer();
			AutoAddNew = true;
		}

		/// <summary>
		/// Chains to the default constructor, so a null source Template leaves the empty template
		/// from there in place instead of null.
		/// </summary>
		public DataListSettings(DataListSettings dataListSettings)
			: this()
		{
			if (dataListSettings.Template != null)
			{
				Template = new TemplateContainer(dataListSettings.Template);
			}
			EditView = dataListSettings.EditView;
			// AutoAddNew is always taken from the source and overwrites the true set by the
			// default constructor.
			AutoAddNew = dataListSettings.AutoAddNew;
			RecordNumberField = dataListSettings.RecordNumberField;
			SelectedItemIdField = dataListSettings.SelectedItemIdField;

			// CanAdd and DisplayEmptyText are BooleanType values, while CanDelete and
			// CanDeleteOnPanel are plain bools.
			CanAdd = dataListSettings.CanAdd;
			CanDelete = dataListSettings.CanDelete;
			CanDeleteOnPanel = dataListSettings.CanDeleteOnPanel;

			// Panels, default entity settings and permissions are copied only when present;
			// otherwise they stay null on the copy.
			if (dataListSettings.AddPanel != null)
			{
				AddPanel = new Panel(dataListSettings.AddPanel);
			}

			if (dataListSettings.EditPanel != null)
			{
				EditPanel = new Panel(dataListSettings.EditPanel);
			}

			if (dataListSettings.ViewPanel != null)
			{
				ViewPanel = new Panel(dataListSettings.ViewPanel);
			}
			if (dataListSettings.DefaultEntitySettings != null)
			{
				DefaultEntitySettings = new DefaultEntitySettings(dataListSettings.DefaultEntitySettings);
			}
			if (dataListSettings.NewPermission != null)
			{
				NewPermission = new Permission(dataListSettings.NewPermission);
			}
			if (dataListSettings.DeletePermission != null)
			{
				DeletePermission = new Permission(dataListSettings.DeletePermission);
			}

			DisplayEmptyText = dataListSettings.DisplayEmptyText;
			EmptyText = dataListSettings.EmptyText;
		}

		/// <summary>
		/// Gets or sets the DataList's template for each item or row to be created in the list.
		/// </summary>
		/// <value>
		/// The DataTemplate to be used by the DataList.
		/// </value>
		public TemplateContainer Template
		{
			get
			{
				return _template;
			}
			set
			{
				_template = value;
			}
		}

		public Panel AddPanel
		{
			get
			{
				return _addPanel;
			}
			set
			{
				_addPanel = value;
			}
		}

		/// <summary>
		/// When this setting is true, all data list on all platforms will
		/// put an empty item in the list so that it can be edited. This did
		/// not use to exist, so you need to be careful of existing kApps
		/// when using this key in newly authored logic.
		/// </summary>
		public bool AutoAddNew
		{
			get
			{
				return _autoAddNew;
			}
			set
			{
				_autoAddNew = value;
			}
		}

		public BooleanType CanAdd
		{
			get
			{
				return _canAdd;
			}
			set
			{
				_canAdd = value;
			}
		}

		public bool CanDelete
		{
			get
			{
				return _canDelete;
			}
			set
			{
				_canDelete = value;
			}
		}

		public bool CanDeleteOnPanel
		{
			get
			{
				return _canDeleteOnPanel;
			}
			set
			{
				_canDeleteOnPanel = value;
			}
		}

		public Panel EditPanel
		{
			get
			{
				return _editPanel;
			}
			set
			{
				_editPanel = value;
			}
		}

		public string EditView
		{
			get
			{
				return _editView;
			}
			set
			{
				_editView = value;
			}
		}

		public DefaultEntitySettings DefaultEntitySettings
		{
			get
			{
				return _defaultEntitySettings;
			}
			set
			{
				_defaultEntitySettings = value;
			}
		}

		public string RecordNumberField
		{
			get
			{
				return _recordNumberField;
			}
			set
			{
				_recordNumberField = value;
			}
		}

		public string SelectedItemIdField
		{
			get
			{
				return _selectedItemIdField;
			}
			set
			{
				_selectedItemIdField = value;
			}
		}
		public Panel ViewPanel
		{
			get
			{
				return _viewPanel;
			}
			set
			{
				_viewPanel = value;
			}
		}

		public Permission NewPermission
		{
			get
			{
				return _newPermission;
			}
			set
			{
				_newPermission = value;
			}
		}

		public Permission DeletePermission
		{
			get
			{
				return _deletePermission;
			}
			set
			{
				_deletePermission = value;
			}
		}

		public BooleanType DisplayEmptyText
		{
			get
			{
				return _displayEmptyText;
			}
			set
			{
				_displayEmptyText = value;
			}
		}

		public string EmptyText
		{
			get
			{
				return _emptyText;
			}
			set
			{
				_emptyText = value;
			}
		}
	}
}
