/*
 * Pairs a name with an Action and a list of Where conditions. The copy constructor rebuilds the
 * Action and each condition, and it accepts a source whose Action or Where is null.
 */
using alnevan.galnelio.condition;
using alnevan.galnelio.ui.action;
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
  public class LoadAction
  {
    private string _name;

    private Action _action;

    private List<Conditional> _where;
    
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    public Action Action
    {
      get { return _action; }
      set { _action = value; }
    }

    public List<Conditional> Where
    {
      get { return _where; }
      set { _where = value; }
    }
    
    /// <summary>
    /// Default constructor.
    /// </summary>
    public LoadAction()
    {
      Where = new List<Conditional>();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="loadAction">
    /// GALNELIO LoadAction. 
    /// Must be not-null.
    /// </param>
    public LoadAction(LoadAction loadAction)
    {
      Name = loadAction.Name;
      // A null Action on the source stays null in the copy.
      if (loadAction.Action != null)
      {
        Action = new Action(loadAction.Action);
      }
      // Where is created before the null check so the copy always has a list: a source with a null
      // Where gives an empty one.
      Where = new List<Conditional>();
      if (loadAction.Where != null)
      {
        foreach (Conditional where in loadAction.Where)
        {
          Where.Add(new Conditional(where));
        }
      }
    }
  }
}
