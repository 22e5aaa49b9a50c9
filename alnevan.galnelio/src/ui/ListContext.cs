/*
 * Holds a label and a parent app name, both null until set; unlike the other types here, it has no
 * copy constructor.
 */
namespace alnevan.galnelio.ui
{
  public class ListContext
  {
    private string _label;

    public string Label
    {
      get { return _label; }
      set { _label = value; }
    }

    private string _parentAppName;

    public string ParentAppName
    {
      get { return _parentAppName; }
      set { _parentAppName = value; }
    }

    public ListContext()
    {
    }
  }
}
