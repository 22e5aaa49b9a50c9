/*
 * Holds a data view's settings: a show-header flag, header settings, an optional nested
 * DataGridSettings, and a grid style list of its own that is kept apart from the nested grid's
 * styles. Both constructors leave HeaderSettings non-null, with an empty SearchAction when there
 * is nothing to copy.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
	public class DataViewSettings : ControlSettings
	{
		private bool _showHeader;
		private DataGridSettings _dataGridSettings;
		private DataViewHeaderSettings _headerSettings;
		private List<GridStyle> _gridStyles;

		public bool ShowHeader
		{
			get
			{
				return _showHeader;
			}
			set
			{
				_showHeader = value;
			}
		}

		public DataGridSettings DataGridSettings
		{
			get
			{
				return _dataGridSettings;
			}
			set
			{
				_dataGridSettings = value;
			}
		}

		public DataViewHeaderSettings HeaderSettings
		{
			get
			{
				return _headerSettings;
			}
			set
			{
				_headerSettings = value;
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

		/// <summary>
		/// DataGridSettings stays null and ShowHeader false until assigned.
		/// </summary>
		public DataViewSettings()
			: base()
		{
			HeaderSettings = new DataViewHeaderSettings()
			{
				SearchAction = ""
			};
			GridStyles = new List<GridStyle>();
		}

		public DataViewSettings(DataViewSettings dataViewSettings)
		{
			ShowHeader = dataViewSettings.ShowHeader;
			// A source without header settings gets the same fresh header as the parameterless
			// constructor, so the copy's HeaderSettings is never null.
			if (dataViewSettings.HeaderSettings != null)
			{
				HeaderSettings = new DataViewHeaderSettings(dataViewSettings.HeaderSettings);
			}
			else
			{
				HeaderSettings = new DataViewHeaderSettings()
				{
					SearchAction = ""
				};
			}

			// The nested grid is copied only when present, through DataGridSettings' copy
			// constructor, which also copies that grid's own styles.
			if (dataViewSettings.DataGridSettings != null)
			{
				DataGridSettings = new DataGridSettings(dataViewSettings.DataGridSettings);
			}

			GridStyles = new List<GridStyle>();
			if (dataViewSettings.GridStyles != null)
			{
				foreach (GridStyle style in dataViewSettings.GridStyles)
				{
					GridStyles.Add(new GridStyle(style));
				}
			}
		}
	}
}
