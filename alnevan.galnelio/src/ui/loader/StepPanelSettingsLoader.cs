/*
 * Maps step panel settings to and from XML. The only content is a cancel action and a done action,
 * each stored under its own named child and converted by ActionLoader.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  public class StepPanelSettingsLoader : LoaderBase<StepPanelSettings>
  {
    public StepPanelSettingsLoader() : base(StepPanelSettingsXml.StepPanelSettings, StepPanelSettingsXml.StepPanelSettings) { }

    /// <summary>
    /// Map the xml to step panel settings
    /// </summary>
    /// <param name="stepPanelSettingsXml">StepPanelSettings xml</param>
    /// <param name="stepPanelSettings">StepPanelSettings instance</param>
    protected override void createFromXml(XElement stepPanelSettingsXml, StepPanelSettings stepPanelSettings)
    {
      // One ActionLoader serves both actions. The element name passed to CreateFromParentXml
      // selects which child each action is read from.
      var actionLoader = new ActionLoader();

      stepPanelSettings.CancelAction = actionLoader.CreateFromParentXml(stepPanelSettingsXml, StepPanelSettingsXml.CancelAction);
      stepPanelSettings.DoneAction = actionLoader.CreateFromParentXml(stepPanelSettingsXml, StepPanelSettingsXml.DoneAction);
    }

    protected override void createXml(StepPanelSettings stepPanelSettings, XElement stepPanelSettingsXml)
    {
      var actionLoader = new ActionLoader();

      // A null action is not written at all, so the matching child is simply absent from the
      // output.
      if (stepPanelSettings.CancelAction != null)
      {
        actionLoader.CreateInParentXml(stepPanelSettingsXml, stepPanelSettings.CancelAction, StepPanelSettingsXml.CancelAction);
      }

      if (stepPanelSettings.DoneAction != null)
      {
        actionLoader.CreateInParentXml(stepPanelSettingsXml, stepPanelSettings.DoneAction, StepPanelSettingsXml.DoneAction);
      }
    }
  }
}
