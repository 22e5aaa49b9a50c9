/*
 * A value and label pair for a list item, tied to ListItemOptionLoader by its Loader attribute;
 * the copy constructor copies both strings.
 */
using alnevan.galnelio.loader;

namespace alnevan.galnelio.ui
{
  [Loader(typeof(loader.ListItemOptionLoader))]
  public class ListItemOption
  {
    private string _value;

    private string _label;

    public string Value
    {
      get { return _value; }
      set { _value = value; }
    }

    public string Label
    {
      get { return _label; }
      set { _label = value; }
    }

    public ListItemOption()
    {
    }

    public ListItemOption(ListItemOption option)
    {
      Label = option.Label;
      Value = option.Value;
    }
  }
}
