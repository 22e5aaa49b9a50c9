using alnevan.galnelio.ui;
using alnevan.galnelio.common;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// This class provides a way to copy a passed in control settings class.
    /// As there are many derived classes, this was the best solution for copying
    /// control settings within kCenter.
    /// </summary>
    public static class ControlSettingsHelper
    {
        /// <summary>
        /// Makes a copy of a control setting based on it's type. When you call this method, you're
        /// guaranteed to get a copy back with the same type, but you need to cast it to what ever
        /// type you really want to work with.
        /// </summary>
        /// <param name="controlSettings">ControlSetting to copy</param>
        /// <returns>Copy of the setting</returns>
        public static ControlSettings Copy(ControlSettings controlSettings)
        {
            // A null input gives a null copy, so callers cannot tell it apart from an unrecognised
            // type below.
            if (controlSettings == null)
            {
                return null;
            }

            // Each branch calls the copy constructor of the exact type tested, so the result keeps
            // the concrete type of the input. The first matching test wins, so if one listed type
            // ever derives from another, the derived type must be tested before its base or it
            // will be copied as the base and lose its extra settings.
            // ActionFlyoutControlSettings derives from ActionControlSettings, so it is tested first.
            if (controlSettings is alnevan.galnelio.account.preferences.ActionFlyoutControlSettings)
            {
                return new alnevan.galnelio.account.preferences.ActionFlyoutControlSettings(controlSettings as alnevan.galnelio.account.preferences.ActionFlyoutControlSettings);
            }

            if (controlSettings is ActionControlSettings)
            {
                return new ActionControlSettings(controlSettings as ActionControlSettings);
            }

            if (controlSettings is AddressControlSettings)
            {
                return new AddressControlSettings(controlSettings as AddressControlSettings);
            }

            if (controlSettings is AutoCompleteBoxSettings)
            {
                return new AutoCompleteBoxSettings(controlSettings as AutoCompleteBoxSettings);
            }

            if (controlSettings is BorderControlSettings)
            {
                return new BorderControlSettings(controlSettings as BorderControlSettings);
            }

            if (controlSettings is DataGridSettings)
            {
                return new DataGridSettings(controlSettings as DataGridSettings);
            }

            if (controlSettings is DataListSettings)
            {
                return new DataListSettings(controlSettings as DataListSettings);
            }

            if (controlSettings is DataSheetSettings)
            {
                return new DataSheetSettings(controlSettings as DataSheetSettings);
            }

            if (controlSettings is DataViewHeaderSettings)
            {
                return new DataViewHeaderSettings(controlSettings as DataViewHeaderSettings);
            }

            if (controlSettings is DataViewSettings)
            {
                return new DataViewSettings(controlSettings as DataViewSettings);
            }

            if (controlSettings is FileControlSettings)
            {
                return new FileControlSettings(controlSettings as FileControlSettings);
            }

            if (controlSettings is FileSettings)
            {
                return new FileSettings(controlSettings as FileSettings);
            }

            if (controlSettings is GridControlSettings)
            {
                return new GridControlSettings(controlSettings as GridControlSettings);
            }

            if (controlSettings is VideoPreviewSettings)
            {
                return new VideoPreviewSettings(controlSettings as VideoPreviewSettings);
            }

            if (controlSettings is HistoryControlSettings)
            {
                return new HistoryControlSettings(controlSettings as HistoryControlSettings);
            }

            if (controlSettings is ImageControlSettings)
            {
                return new ImageControlSettings(controlSettings as ImageControlSettings);
            }

            if (controlSettings is MenuBarSettings)
            {
                return new MenuBarSettings(controlSettings as MenuBarSettings);
            }

            if (controlSettings is MultiSelectorControlSettings)
            {
                return new MultiSelectorControlSettings(controlSettings as MultiSelectorControlSettings);
            }

            if (controlSettings is PanelItemControlSettings)
            {
                return new PanelItemControlSettings(controlSettings as PanelItemControlSettings);
            }

            if (controlSettings is ReferenceControlSettings)
            {
                return new ReferenceControlSettings(controlSettings as ReferenceControlSettings);
            }

            if (controlSettings is StepPanelItemSettings)
            {
                return new StepPanelItemSettings(controlSettings as StepPanelItemSettings);
            }

            if (controlSettings is StepPanelSettings)
            {
                return new StepPanelSettings(controlSettings as StepPanelSettings);
            }

            if (controlSettings is TagBoxSettings)
            {
                return new TagBoxSettings(controlSettings as TagBoxSettings);
            }

            if (controlSettings is TextBoxSettings)
            {
                return new TextBoxSettings(controlSettings as TextBoxSettings);
            }

            if (controlSettings is TreeListViewControlSettings)
            {
                return new TreeListViewControlSettings(controlSettings as TreeListViewControlSettings);
            }

            if (controlSettings is TreeViewControlSettings)
            {
                return new TreeViewControlSettings(controlSettings as TreeViewControlSettings);
            }

            if (controlSettings is WrapPanelControlSettings)
            {
                return new WrapPanelControlSettings(controlSettings as WrapPanelControlSettings);
            }

            // Templates, assembles, selectors and radio lists are tested after the common
            // controls; the order matters only where one of these types derives from another
            // listed type.
            if (controlSettings is ControlTemplateSettings)
            {
                return new ControlTemplateSettings(controlSettings as ControlTemplateSettings);
            }

            if (controlSettings is AssembleSettings)
            {
                return new AssembleSettings(controlSettings as AssembleSettings);
            }

            if (controlSettings is PortableViewTemplateSelectorControlSettings)
            {
                return new PortableViewTemplateSelectorControlSettings(controlSettings as PortableViewTemplateSelectorControlSettings);
            }

            if (controlSettings is RadioListSettings)
            {
                return new RadioListSettings(controlSettings as RadioListSettings);
            }

			// A type from another namespace is handled here by its full name, so this helper
			// must be able to reference that library.
			if (controlSettings is alnevan.galnelio.stamp.StampSettings)
			{
				return new alnevan.galnelio.stamp.StampSettings(controlSettings as alnevan.galnelio.stamp.StampSettings);
			}

            // Any type not listed above is not copied and gives null. A new settings class needs
            // its own branch here, placed ahead of any listed base class it derives from.
            return null;
        }
    }
}
