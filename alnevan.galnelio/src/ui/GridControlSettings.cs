/*
 * Grid settings made of a list of row strings and a list of GridColumn definitions; the
 * parameterless constructor creates both lists empty.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
  public class GridControlSettings : ControlSettings
  {
    private List<string> _rows;

    private List<GridColumn> _columns;

    public List<string> Rows
    {
      get { return _rows; }
      set { _rows = value; }
    }

    public List<GridColumn> Columns
    {
      get { return _columns; }
      set { _columns = value; }
    }

    public GridControlSettings()
    {
      Rows = new List<string>();
      Columns = new List<GridColumn>();
    }

    public GridControlSettings(GridControlSettings gridControlSettings)
    {
      // A null Rows or Columns on the source gives an empty list here. For example, a source with
      // null Rows and two columns yields an empty Rows list and two new GridColumn objects built
      // by GridColumn's copy constructor.
      Rows = new List<string>();
      if (gridControlSettings.Rows != null)
      {
        foreach (string row in gridControlSettings.Rows)
        {
          Rows.Add(row);
        }
      }
      Columns = new List<GridColumn>();
      if (gridControlSettings.Columns != null)
      {
        foreach (GridColumn gridColumn in gridControlSettings.Columns)
        {
          Columns.Add(new GridColumn(gridColumn));
        }
      }
    }
  }
}
