/*
 * Describes a font by name, size and italic and bold flags; a new Font has a null name, size 0 and
 * both flags false, and the copy constructor copies all four values.
 */
namespace alnevan.galnelio.ui
{
  public class Font
  {
    private bool _isItalic;

    private bool _isBold;

    private string _name;

    private double _size;

    public bool IsItalic
    {
      get { return _isItalic; }
      set { _isItalic = value; }
    }

    public bool IsBold
    {
      get { return _isBold; }
      set { _isBold = value; }
    }

    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    public double Size
    {
      get { return _size; }
      set { _size = value; }
    }

    public Font()
    {
    }

    public Font(Font font)
    {
      IsItalic = font.IsItalic;
      IsBold = font.IsBold;
      Name = font.Name;
      Size = font.Size;
    }
  }
}
