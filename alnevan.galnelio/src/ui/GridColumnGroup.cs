/*
 * Holds a labelled group with a column span and a visibility mode; a new group has a null label
 * and span 0, and the copy constructor takes all three values across.
 */
namespace alnevan.galnelio.ui
{
  public class GridColumnGroup
  {
    private string _label;

    private int _columnSpan;

    private VisibilityMode _visibilityMode;

    public string Label
    {
      get { return _label; }
      set { _label = value; }
    }

    public int ColumnSpan
    {
      get { return _columnSpan; }
      set { _columnSpan = value; }
    }

    public VisibilityMode VisibilityMode
    {
      get { return _visibilityMode; }
      set { _visibilityMode = value; }
    }

    public GridColumnGroup()
    {
    }

    public GridColumnGroup(GridColumnGroup gridColumnGroup)
    {
      Label = gridColumnGroup.Label;
      ColumnSpan = gridColumnGroup.ColumnSpan;
      VisibilityMode = gridColumnGroup.VisibilityMode;
    }
  }
}
