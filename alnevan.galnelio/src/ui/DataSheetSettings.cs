/*
 * Holds the settings for a data sheet control: add, delete and command flags, an edit view, record
 * number and selected item id field names, add, edit and view panels, two permissions, default
 * entity settings, and lists of parameters, row templates, columns and column groups. The default
 * constructor starts all four lists empty and turns AutoAddNew on. The copy constructor, which
 * ControlSettingsHelper.Copy uses for this type, assigns plain values directly and rebuilds every
 * list and present nested object through its element's copy constructor, leaving absent nested
 * objects null.
 */
using System.Collections.Generic;
using System.Collections.Generic;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.permission;
using alnevan.galnelio.common;

namespace alnevan.galnelio.ui
{
	public class DataSheetSettings : ControlSettings
	{
		private Panel _addPanel;
		private bool _autoAddNew;
		private BooleanType _canAdd;
		private bool _canDelete;
		private bool _hasCommands;
		private bool _canDeleteOnPanel;
		private List<GridColumnGroup> _columnGroups;
		private List<GridColumn> _columns;
		private DefaultEntitySettings _defaultEntitySettings;
		private Panel _editPanel;
		private string _editView;
		private ParameterCollection _parameters;
		private string _recordNumberField;
		private List<RowTemplate> _rowTemplates;
		private string _selectedItemIdField;
		private Panel _viewPanel;
		private Permission _newPermission;
		private Permission _deletePermission;

		/// <summary>
		/// Panels, permissions and DefaultEntitySettings stay null here; CanAdd, CanDelete,
		/// CanDeleteOnPanel and HasCommands keep their type defaults.
		/// </summary>
		public DataSheetSettings()
			: base()
		{
			Parameters = new ParameterCollection();
			RowTemplates = new List<RowTemplate>();
			Columns = new List<GridColumn>();
			ColumnGroups = new List<GridColumnGroup>();
			// AutoAddNew is the only flag this constructor turns on; a copy takes the source's
			// value instead.
			AutoAddNew = true;
		}

		/// <summary>
		/// This constructor does not chain to the parameterless one, so it creates each of the four
		/// lists itself, and AutoAddNew comes from the source rather than being forced to true.
		/// </summary>
		public DataSheetSettings(DataSheetSettings dataSheetSettings)
		{
			EditView = dataSheetSettings.EditView;
			AutoAddNew = dataSheetSettings.AutoAddNew;
			RecordNumberField = dataSheetSettings.RecordNumberField;
			// Parameters and RowTemplates must exist before the loops below add to them, or the
			// first Add would throw; a null source list leaves them empty.
			Parameters = new ParameterCollection();
			RowTemplates = new List<RowTemplate>();
			SelectedItemIdField = dataSheetSettings.SelectedItemIdField;
			CanAdd = dataSheetSettings.CanAdd;
			CanDelete = dataSheetSettings.CanDelete;
			CanDeleteOnPanel = dataSheetSettings.CanDeleteOnPanel;
			HasCommands = dataSheetSettings.HasCommands;
			if (dataSheetSettings.Parameters != null)
			{
				// Each parameter and row template is copied in source order, so a source with
				// three row templates gives three new RowTemplate objects.
				foreach (Parameter parameter in dataSheetSettings.Parameters)
				{
					Parameters.Add(new Parameter(parameter));
				}
			}
			if (dataSheetSettings.RowTemplates != null)
			{
				foreach (RowTemplate rowTemplate in dataSheetSettings.RowTemplates)
				{
					RowTemplates.Add(new RowTemplate(rowTemplate));
				}
			}
			// A null panel, entity setting or permission on the source stays null on the copy; one
			// that is present is rebuilt, not shared.
			if (dataSheetSettings.AddPanel != null)
			{
				AddPanel = new Panel(dataSheetSettings.AddPanel);
			}
			if (dataSheetSettings.EditPanel != null)
			{
				EditPanel = new Panel(dataSheetSettings.EditPanel);
			}
			if (dataSheetSettings.ViewPanel != null)
			{
				ViewPanel = new Panel(dataSheetSettings.ViewPanel);
			}
			if (dataSheetSettings.DefaultEntitySettings != null)
			{
				DefaultEntitySettings = new DefaultEntitySettings(dataSheetSettings.DefaultEntitySettings);
			}
			if (dataSheetSettings.NewPermission != null)
			{
				NewPermission = new Permission(dataSheetSettings.NewPermission);
			}
			if (dataSheetSettings.DeletePermission != null)
			{
				DeletePermission = new Permission(dataSheetSettings.DeletePermission);
			}
			// Columns and ColumnGroups are created just before their loops, so both are non-null
			// on the copy even when the source lists are null.
			Columns = new List<GridColumn>();
			if (dataSheetSettings.Columns != null)
			{
				foreach (GridColumn gridColumn in dataSheetSettings.Columns)
				{
					Columns.Add(new GridColumn(gridColumn));
				}
			}
			ColumnGroups = new List<GridColumnGroup>();
			if (dataSheetSettings.ColumnGroups != null)
			{
				foreach (GridColumnGroup gridColumnGroup in dataSheetSettings.ColumnGroups)
				{
					ColumnGroups.Add(new GridColumnGroup(gridColumnGroup));
				}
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

		public bool HasCommands
		{
			get
			{
				return _hasCommands;
			}
			set
			{
				_hasCommands = value;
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

		/// <summary>
		/// Starts as an empty list in both constructors, but the setter accepts null, which the
		/// copy constructor checks for on its source.
		/// </summary>
		public List<GridColumnGroup> ColumnGroups
		{
			get
			{
				return _columnGroups;
			}
			set
			{
				_columnGroups = value;
			}
		}

		public List<GridColumn> Columns
		{
			get
			{
				return _columns;
			}
			set
			{
				_columns = value;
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


		public ParameterCollection Parameters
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

		public List<RowTemplate> RowTemplates
		{
			get
			{
				return _rowTemplates;
			}
			set
			{
				_rowTemplates = value;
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

		/// <summary>
		/// Null unless assigned; the copy constructor gives the copy its own Permission only when
		/// the source has one.
		/// </summary>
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

	}
}
