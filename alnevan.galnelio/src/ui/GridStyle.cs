/*
 * Holds a font style name, a font size and a list of EnabledWhen conditions; the parameterless
 * constructor starts with an empty condition list.
 */
using alnevan.galnelio.condition;
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
  public class GridStyle
  {
    public GridStyle()
    {
      EnabledWhen = new List<Conditional>();
    }

    public GridStyle(GridStyle gridStyle)
    {
      FontStyle = gridStyle.FontStyle;
      FontSize = gridStyle.FontSize;
      // Each condition is rebuilt into a new list. The source's EnabledWhen must be non-null,
      // because it is enumerated without a check.
      EnabledWhen = new List<Conditional>();
      foreach (Conditional condition in gridStyle.EnabledWhen)
      {
        EnabledWhen.Add(new Conditional(condition));
      }
    }

    private string _fontStyle;

    public string FontStyle
    {
      get { return _fontStyle; }
      set { _fontStyle = value; }
    }

    private double _fontSize;

    public double FontSize
    {
      get { return _fontSize; }
      set { _fontSize = value; }
    }

    private List<Conditional> _enabledWhen;

    public List<Conditional> EnabledWhen
    {
      get { return _enabledWhen; }
      set { _enabledWhen = value; }
    }
  }
}
