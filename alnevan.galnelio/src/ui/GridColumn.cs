/*
 * Describes one grid column: a label, a minimum and maximum width, a visibility mode, the
 * conditions under which it is visible, and a position. The copy constructor copes with missing
 * parts of the source. A null VisibleWhen becomes an empty list, and Position stays null when the
 * source has none.
 */
using alnevan.galnelio.condition;
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
  public class GridColumn
  {
    private string _label;

    private long _minWidth;

    private long _maxWidth;

    private VisibilityMode _visibilityMode;

    private List<Conditional> _visibleWhen;

    private Position _position;

    public string Label
    {
      get { return _label; }
      set { _label = value; }
    }

    public long MinWidth
    {
      get { return _minWidth; }
      set { _minWidth = value; }
    }

    public long MaxWidth
    {
      get { return _maxWidth; }
      set { _maxWidth = value; }
    }

    public VisibilityMode VisibilityMode
    {
      get { return _visibilityMode; }
      set { _visibilityMode = value; }
    }

    public List<Conditional> VisibleWhen
    {
      get { return _visibleWhen; }
      set { _visibleWhen = value; }
    }

    public Position Position
    {
      get { return _position; }
      set { _position = value; }
    }

    public GridColumn()
    {
      VisibleWhen = new List<Conditional>();
    }

    public GridColumn(GridColumn gridColumn)
    {
      Label = gridColumn.Label;
      // Widths are copied as given; nothing in this class compares MinWidth with MaxWidth.
      MinWidth = gridColumn.MinWidth;
      MaxWidth = gridColumn.MaxWidth;
      VisibilityMode = gridColumn.VisibilityMode;
      VisibleWhen = new List<Conditional>();
      if (gridColumn.VisibleWhen != null)
      {
        foreach (Conditional condition in gridColumn.VisibleWhen)
        {
          VisibleWhen.Add(new Conditional(condition));
        }
      }
      // Position is rebuilt through its own copy constructor, so the copy holds a different
      // Position instance from the source.
      if (gridColumn.Position != null)
      {
        Position = new Position(gridColumn.Position);
      }
    }
  }
}
