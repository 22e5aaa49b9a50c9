/*
 * A list of LoadAction entries that also carries an execution mode and an action for when loading
 * completes.
 */
using alnevan.galnelio.ui.action;
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
  public class LoadActions : List<LoadAction>
  {
    private Action _loadCompleteAction;

    private ActionExecutionMode _executionMode;

    public Action LoadCompleteAction
    {
      get { return _loadCompleteAction; }
      set { _loadCompleteAction = value; }
    }

    public ActionExecutionMode ExecutionMode
    {
      get { return _executionMode; }
      set { _executionMode = value; }
    }

    public LoadActions()
    {
      // The parameterless constructor gives LoadCompleteAction a new Action, so it starts
      // non-null.
      LoadCompleteAction = new Action();
    }

    public LoadActions(LoadActions loadActions)
    {
      // This constructor does not chain to the parameterless one, so LoadCompleteAction stays null
      // when the source's is null; each entry is rebuilt by LoadAction's copy constructor.
      ExecutionMode = loadActions.ExecutionMode;
      foreach (LoadAction loadAction in loadActions)
      {
        Add(new LoadAction(loadAction));
      }
      if (loadActions.LoadCompleteAction != null)
      {
        LoadCompleteAction = new Action(loadActions.LoadCompleteAction);
      }
    }


  }
}
