/*
 * Describes a UI event through a set of fields: a source action and its type, a parent scope and
 * target, the target actions, an execution mode, Where conditions and an action for when the event
 * completes. The parameterless constructor gives empty TargetActions and Where lists and leaves
 * both actions null. The copy constructor builds a new object for each action, target action and
 * condition it finds on the source. Adding to or removing from the copy's lists therefore leaves
 * the source's lists unchanged.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.action;
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
  [Loader(typeof(loader.EventLoader))]
  public class Event : AppResourceBase
  {
    private string _ref;

    private Action _sourceAction;

    private string _sourceActionType;

    private TargetType _parentScope;

    private string _parentTarget;


    private List<TargetAction> _targetActions;

    private ActionExecutionMode _actionExecutionMode;

    private List<Conditional> _where;

    private Action _eventCompleteAction;

    public string Ref
    {
      get { return _ref; }
      set { _ref = value; }
    }

    public Action SourceAction
    {
      get { return _sourceAction; }
      set { _sourceAction = value; }
    }

    public string SourceActionType
    {
      get { return _sourceActionType; }
      set { _sourceActionType = value; }
    }

    public TargetType ParentScope
    {
      get { return _parentScope; }
      set { _parentScope = value; }
    }

    public string ParentTarget
    {
      get { return _parentTarget; }
      set { _parentTarget = value; }
    }

    public List<TargetAction> TargetActions
    {
      get { return _targetActions; }
      set { _targetActions = value; }
    }

    public ActionExecutionMode ActionExecutionMode
    {
      get { return _actionExecutionMode; }
      set { _actionExecutionMode = value; }
    }

    public List<Conditional> Where
    {
      get { return _where; }
      set { _where = value; }
    }

    public Action EventCompleteAction
    {
      get { return _eventCompleteAction; }
      set { _eventCompleteAction = value; }
    }

    public Event()
    {
      TargetActions = new List<TargetAction>();
      Where = new List<Conditional>();
    }

    public Event(Event sourceEvent) : base(sourceEvent)
    {
      Ref = sourceEvent.Ref;
      // SourceAction and EventCompleteAction are rebuilt only when present; a null on the source
      // stays null here.
      if (sourceEvent.SourceAction != null)
      {
        SourceAction = new Action(sourceEvent.SourceAction);
      }
      SourceActionType = sourceEvent.SourceActionType;
      ParentScope = sourceEvent.ParentScope;
      ParentTarget = sourceEvent.ParentTarget;
      ActionExecutionMode = sourceEvent.ActionExecutionMode;
      // The source's TargetActions and Where must both be non-null, because each is enumerated
      // without a check.
      TargetActions = new List<TargetAction>();
      foreach (TargetAction targetAction in sourceEvent.TargetActions)
      {
        TargetActions.Add(new TargetAction(targetAction));
      }
      if (sourceEvent.EventCompleteAction != null)
      {
        EventCompleteAction = new Action(sourceEvent.EventCompleteAction);
      }
      Where = new List<Conditional>();
      foreach (Conditional conditional in sourceEvent.Where)
      {
        Where.Add(new Conditional(conditional));
      }
    }
  }
}
