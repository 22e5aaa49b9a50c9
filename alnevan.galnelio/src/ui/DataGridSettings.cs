/*
 * Holds the settings for a data grid control: an edit view name, search and multi-select flags,
 * parameters, grid styles, default entity settings and three optional panels. The default
 * constructor creates only the style list and the parameter collection. The copy constructor,
 * which ControlSettingsHelper.Copy calls for this type, builds new style, parameter and panel
 * objects through each type's own copy constructor instead of holding the source's objects.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.ui
{
	public class DataGridSettings : ControlSettings
	{
		private string _editView;
		private BooleanType _searchable;
		private ParameterCollection _parameters;
		private bool _allowMultiSelect;
		private MultiSelectSettings _multiSelectSettings;
		private DefaultEntitySettings _defaultEntitySettings;
		private List<GridStyle> _gridStyles;
		private Panel _editPanel;
		private Panel _addPanel;
		private Panel _viewPanel;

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

		public BooleanType Searchable
		{
			get
			{
				return _searchable;
			}
			set
			{
				_searchable = value;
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

		public bool AllowMultiSelect
		{
			get
			{
				return _allowMultiSelect;
			}
			set
			{
				_allowMultiSelect = value;
			}
		}

		public MultiSelectSettings MultiSelectSettings
		{
			get
			{
				return _multiSelectSettings;
			}
			set
			{
				_multiSelectSettings = value;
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

		public List<GridStyle> GridStyles
		{
			get
			{
				return _gridStyles;
			}
			set
			{
				_gridStyles = value;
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
		/// Only GridStyles and Parameters are created; the panels, MultiSelectSettings and
		/// DefaultEntitySettings stay null until assigned.
		/// </summary>
		public DataGridSettings()
		{
			GridStyles = new List<GridStyle>();
			Parameters = new ParameterCollection();
		}

		public DataGridSettings(DataGridSettings dataGridSettings)
		{
			EditView = dataGridSettings.EditView;
			Searchable = dataGridSettings.Searchable;
			AllowMultiSelect = dataGridSettings.AllowMultiSelect;
			// A null MultiSelectSettings, panel or DefaultEntitySettings on the source stays null
			// on the copy instead of being passed to a copy constructor.
			if (dataGridSettings.MultiSelectSettings != null)
			{
				MultiSelectSettings = new MultiSelectSettings(dataGridSettings.MultiSelectSettings);
			}
			// The list is created even when the source's is null, so the copy's GridStyles is
			// never null; source styles are copied one by one in order.
			GridStyles = new List<GridStyle>();
			if (dataGridSettings.GridStyles != null)
			{
				foreach (GridStyle gridStyle in dataGridSettings.GridStyles)
				{
					GridStyles.Add(new GridStyle(gridStyle));
				}
			}

			// A source with two parameters gives two new Parameter objects in the same order, and
			// a null source collection gives an empty one.
			Parameters = new ParameterCollection();
			if (dataGridSettings.Parameters != null)
			{
				foreach (Parameter parameter in dataGridSettings.Parameters)
				{
					Parameters.Add(new Parameter(parameter));
				}
			}
			// Each panel is copied on its own, so if the source used one Panel object for both
			// EditPanel and AddPanel, the copy holds two separate Panel objects.
			if (dataGridSettings.EditPanel != null)
			{
				EditPanel = new Panel(dataGridSettings.EditPanel);
			}
			if (dataGridSettings.AddPanel != null)
			{
				AddPanel = new Panel(dataGridSettings.AddPanel);
			}
			if (dataGridSettings.ViewPanel != null)
			{
				ViewPanel = new Panel(dataGridSettings.ViewPanel);
			}
			if (dataGridSettings.DefaultEntitySettings != null)
			{
				DefaultEntitySettings = new DefaultEntitySettings(dataGridSettings.DefaultEntitySettings);
			}
		}
	}
}
