using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  /// <summary>
  /// Width and Height are kept as strings and copied through unchanged, with no unit or number
  /// parsing.
  /// </summary>
  public class SizeLoader
  {
    /// <summary>
    /// Map the size attributes of the parent to an instance
    /// </summary>
    /// <param name="parentXml">Parent xml</param>
    /// <returns>Created instance</returns>
    public Size CreateFromParentXml(XElement parentXml)
    {
      var size = new Size();
      size.Width = parentXml.GetString(SizeXml.Width);
      size.Height = parentXml.GetString(SizeXml.Height);
      return size;
    }

    /// <summary>
    /// This writes onto the parent element itself rather than into a child Size element, matching
    /// CreateFromParentXml.
    /// </summary>
    public void SetParentXml(XElement parentXml, Size size)
    {
      parentXml.SetValue(SizeXml.Width, size.Width);
      parentXml.SetValue(SizeXml.Height, size.Height);
    }
  }
}
