/*
 * Holds a data view header's search action name, a settings-config flag, and printing and charting
 * flags, with a copy constructor used by ControlSettingsHelper.Copy and by DataViewSettings.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.ui
{
	public class DataViewHeaderSettings : ControlSettings
	{
		private string _searchAction;
		private bool _showSettingsConfig;
		private BooleanType _allowPrinting;
		private BooleanType _allowCharting;


		public string SearchAction
		{
			get
			{
				return _searchAction;
			}
			set
			{
				_searchAction = value;
			}
		}

		public bool ShowSettingsConfig
		{
			get
			{
				return _showSettingsConfig;
			}
			set
			{
				_showSettingsConfig = value;
			}
		}

		public BooleanType AllowPrinting
		{
			get
			{
				return _allowPrinting;
			}
			set
			{
				_allowPrinting = value;
			}
		}

		public BooleanType AllowCharting
		{
			get
			{
				return _allowCharting;
			}
			set
			{
				_allowCharting = value;
			}
		}

		/// <summary>
		/// Leaves SearchAction null; DataViewSettings creates its own headers with an empty string
		/// instead.
		/// </summary>
		public DataViewHeaderSettings()
		{
		}

		/// <summary>
		/// Copies all four values by assignment, so a null SearchAction stays null.
		/// </summary>
		public DataViewHeaderSettings(DataViewHeaderSettings dataViewHeaderSettings)
		{
			SearchAction = dataViewHeaderSettings.SearchAction;
			ShowSettingsConfig = dataViewHeaderSettings.ShowSettingsConfig;
			AllowPrinting = dataViewHeaderSettings.AllowPrinting;
			AllowCharting = dataViewHeaderSettings.AllowCharting;
		}
	}
}
