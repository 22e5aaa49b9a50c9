/*
 * Reads and writes an Event element. After the base resource values it handles a Ref, a source
 * action, a TargetActions list, Where conditions, parent scope and target, an execution mode, and
 * a completion action. In each direction, one ActionLoader instance serves both the source and
 * completion actions. TargetActionLoader handles each TargetAction child, and ConditionalLoader
 * handles Where.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;

using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.condition.loader;
using System.Xml.Linq;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.ui.action;
using System.Linq;

namespace alnevan.galnelio.ui.loader
{
  public class EventLoader : AppResourceLoaderBase<Event>
  {
    #region Constructor

    public EventLoader()
      : base("Event", "Events")
    { }

    #endregion

    protected override void createFromXml(XElement eventXml, Event uiEvent)
    {
      base.createFromXml(eventXml, uiEvent);

      uiEvent.Ref = eventXml.GetString("Ref");

      // Source actions.
      var actionLoader = new ActionLoader();
      // CreateFromParentXml looks up the SourceAction child itself, so no presence check is made
      // here. The same loader later reads EventCompleteAction.
      uiEvent.SourceAction = actionLoader.CreateFromParentXml(eventXml, "SourceAction");

      // Target actions.
      var targetActionsXml = eventXml.Element("TargetActions");
      if (targetActionsXml != null)
      {
        var targetActionLoader = new TargetActionLoader();
        // Only children named TargetAction are read. They are appended to the existing
        // TargetActions collection, which has to be non-null.
        foreach (var targetActionXml in targetActionsXml.Elements("TargetAction"))
        {
          uiEvent.TargetActions.Add(targetActionLoader.CreateFromXml(targetActionXml));
        }                
      }

      // Where.
      var whereXml = eventXml.Element("Where");
      if (whereXml != null)
      {
        var condLoader = new alnevan.galnelio.condition.loader.ConditionalLoader();
        uiEvent.Where = condLoader.CreateListFromXml(whereXml);
      }

      // Parent scope.
      uiEvent.ParentScope = eventXml.GetEnum<TargetType>("ParentScope", TargetType.Default);

      // Parent target.
      uiEvent.ParentTarget = eventXml.GetString("ParentTaget");

      // Action Execution Mode.
      uiEvent.ActionExecutionMode = eventXml.GetEnum<ActionExecutionMode>("ActionExecutionMode", ActionExecutionMode.Default);

      // Event complete action.
      uiEvent.EventCompleteAction = actionLoader.CreateFromParentXml(eventXml, "EventCompleteAction");
    }

    /// <summary>
    /// Writes in a different order than it reads. TargetActions is built early but added only after
    /// the scalar values, and EventCompleteAction goes last. The reader looks up TargetActions and
    /// Where by name, so their position does not affect loading.
    /// </summary>
    protected override void createXml(Event uiEvent, XElement eventXml)
    {
      base.createXml(uiEvent, eventXml);

      var actionLoader = new ActionLoader();

      // Ref.
      eventXml.SetValue("Ref", uiEvent.Ref);

      // Source action.
      if (uiEvent.SourceAction != null)
      {
        eventXml.Add(actionLoader.CreateXml(uiEvent.SourceAction, "SourceAction"));
      }        

      // Target actions.
      var targetActionsXml = new XElement("TargetActions");
      // The TargetActions wrapper is always added, even with no entries. On reading, that yields
      // no added target actions.
      var targetActionLoader = new TargetActionLoader();
      foreach (TargetAction ta in uiEvent.TargetActions)
      {
        targetActionsXml.Add(targetActionLoader.CreateXml(ta));        
      }

      // Where.
      if (uiEvent.Where != null && uiEvent.Where.Count > 0)
      {
        // Where is written only when it holds at least one condition, so a null or empty list
        // produces no element.
        var condLoader = new alnevan.galnelio.condition.loader.ConditionalLoader();
        eventXml.Add(condLoader.CreateXmlFromList(uiEvent.Where, "Where"));
      }

      // Parent scope.
      eventXml.SetValue("ParentScope", uiEvent.ParentScope.ToString(), TargetType.Default.ToString());

      // Parent target.
      eventXml.SetValue("ParentTaget", uiEvent.ParentTarget);

      // Action Execution Mode.
      eventXml.SetValue("ActionExecutionMode", uiEvent.ActionExecutionMode);

      // Added here, after ParentScope, the ParentTaget value and ActionExecutionMode.
      eventXml.Add(targetActionsXml);

      // Event complete action.
      if (uiEvent.EventCompleteAction != null)
      {
        // The source action is added through CreateXml, but the completion action goes through
        // CreateInParentXml, which takes the parent element and the child name.
        actionLoader.CreateInParentXml(eventXml, uiEvent.EventCompleteAction, "EventCompleteAction");
      }
    }
  }
}
