/*
 * Reads and writes the settings of a step panel item: four BooleanType flags named for Previous,
 * Cancel, Done and Next, plus an optional list of navigation menu items built by MenuItemLoader.
 * Reading fills the flags first and then appends the menu items. Writing emits the flags and adds
 * the menu list element only when the list has entries.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  public class StepPanelItemSettingsLoader : LoaderBase<StepPanelItemSettings>
  {
    /// <summary>
    /// The same name is given as both the element name and the list name.
    /// </summary>
    public StepPanelItemSettingsLoader() : base(StepPanelItemSettingsXml.StepPanelItemSettings, StepPanelItemSettingsXml.StepPanelItemSettings) { }

    /// <summary>
    /// Map the xml to step panel item settings
    /// </summary>
    /// <param name="stepPanelItemSettingsXml">StepPanelItemSettings xml</param>
    /// <param name="stepPanelItemSettings">StepPanelItemSettingsinstance</param>
    protected override void createFromXml(XElement stepPanelItemSettingsXml, StepPanelItemSettings stepPanelItemSettings)
    {
      // BooleanType.Default is passed to GetEnum as the default for each of the four flags.
      stepPanelItemSettings.AllowPrevious = stepPanelItemSettingsXml.GetEnum(StepPanelItemSettingsXml.AllowPrevious, common.BooleanType.Default);
      stepPanelItemSettings.AllowCancel = stepPanelItemSettingsXml.GetEnum(StepPanelItemSettingsXml.AllowCancel, common.BooleanType.Default);
      stepPanelItemSettings.AllowDone = stepPanelItemSettingsXml.GetEnum(StepPanelItemSettingsXml.AllowDone, common.BooleanType.Default);
      stepPanelItemSettings.AllowNext = stepPanelItemSettingsXml.GetEnum(StepPanelItemSettingsXml.AllowNext, common.BooleanType.Default);

      XElement navigationMenuItems = stepPanelItemSettingsXml.Element(StepPanelItemSettingsXml.NavigationMenuItems);
      if (navigationMenuItems != null)
      {
        var menuItemLoader = new MenuItemLoader();
        // AddRange appends onto the existing NavigationMenuItems list, so that list must already
        // be non-null here or the call throws. Loading into a list that already holds items keeps
        // the old items.
        stepPanelItemSettings.NavigationMenuItems.AddRange(menuItemLoader.CreateListFromXml(navigationMenuItems));
      }
    }

    protected override void createXml(StepPanelItemSettings stepPanelItemSettings, XElement stepPanelItemSettingsXml)
    {
      stepPanelItemSettingsXml.SetValue(StepPanelItemSettingsXml.AllowPrevious, stepPanelItemSettings.AllowPrevious);
      stepPanelItemSettingsXml.SetValue(StepPanelItemSettingsXml.AllowCancel, stepPanelItemSettings.AllowCancel);
      stepPanelItemSettingsXml.SetValue(StepPanelItemSettingsXml.AllowDone, stepPanelItemSettings.AllowDone);
      stepPanelItemSettingsXml.SetValue(StepPanelItemSettingsXml.AllowNext, stepPanelItemSettings.AllowNext);

      // An empty menu list writes no NavigationMenuItems element, so reading that output back
      // leaves the list unchanged.
      if (stepPanelItemSettings.NavigationMenuItems != null && stepPanelItemSettings.NavigationMenuItems.Any())
      {
        var menuItemLoader = new MenuItemLoader();
        stepPanelItemSettingsXml.Add(menuItemLoader.CreateListXml(stepPanelItemSettings.NavigationMenuItems, StepPanelItemSettingsXml.NavigationMenuItems));
      }
    }
  }
}
