using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  public class StyleLoader : LoaderBase<Style>
  {
    /// <summary>
    /// Styles are read and written as Style elements, and lists of them as Styles.
    /// </summary>
    public StyleLoader() : base(StyleXml.Style, StyleXml.Styles) { }

    /// <summary>
    /// Map a child element of the parent to an instance.  If the element is not present, create an instance with defaults.
    /// </summary>
    /// <param name="parentXml">Parent xml</param>
    /// <param name="elementName">Child element name to use</param>
    /// <returns>Created instance</returns>
    public Style CreateFromParentXml(XElement parentXml, string elementName)
    {
      // A non-empty value under elementName is treated as a reference only. Any child element with
      // the same name is ignored, and only Ref is set.
      if (!string.IsNullOrEmpty(parentXml.GetString(elementName)))
      {
        return new Style
        {
          Ref = parentXml.GetString(elementName)
        };
      }
      else if (parentXml.Element(elementName) != null)
      {
        return CreateFromXml(parentXml.Element(elementName));
      }
      else
      {
        // If neither form is present, a default Style is returned instead of null, so callers
        // never get null here.
        return new Style();
      }
    }

    /// <summary>
    /// Map the xml to a model instance
    /// </summary>
    protected override void createFromXml(XElement styleXml, Style style)
    {
      style.Ref = styleXml.GetString(StyleXml.Ref);
      style.Name = styleXml.GetString(StyleXml.Name);
      style.TargetControlType = styleXml.GetString(StyleXml.TargetControlType);
      style.Foreground = styleXml.GetString(StyleXml.Foreground);
      style.Background = styleXml.GetString(StyleXml.Background);

      XElement fontXml = styleXml.Element(FontXml.Font);
      if (fontXml != null)
      {
        var loader = new FontLoader();
        style.Font = loader.CreateFromXml(fontXml);
      }

      // The style is shown only under the VisibleWhen conditions. Without this element the
      // property keeps its initial value.
      XElement supportedRowsXml = styleXml.Element(StyleXml.VisibleWhen);
      if (supportedRowsXml != null)
      {
        var loader = new ConditionalLoader();
        style.VisibleWhen = loader.CreateListFromXml(supportedRowsXml);
      }
    }

    /// <summary>
    /// Map a model instnace to xml
    /// </summary>
    protected override void createXml(Style style, XElement styleXml)
    {
      styleXml.SetValue(StyleXml.Ref, style.Ref);
      styleXml.SetValue(StyleXml.Name, style.Name);
      styleXml.SetValue(StyleXml.TargetControlType, style.TargetControlType);
      styleXml.SetValue(StyleXml.Foreground, style.Foreground);
      styleXml.SetValue(StyleXml.Background, style.Background);

      var loader = new FontLoader();
      // AddIfDefined lets the font loader's result be skipped, for example when there is no font.
      styleXml.AddIfDefined(loader.CreateXml(style.Font));

      if (style.VisibleWhen != null && style.VisibleWhen.Any())
      {
        var conditionalLoader = new ConditionalLoader();
        styleXml.Add(conditionalLoader.CreateXmlFromList(style.VisibleWhen, StyleXml.VisibleWhen));
      }
    }
  }
}
