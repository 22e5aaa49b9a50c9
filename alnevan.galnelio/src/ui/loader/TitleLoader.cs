using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  /// <summary>
  /// The base loader handles the shared app-resource fields, so each override calls it first.
  /// </summary>
  public class TitleLoader : AppResourceLoaderBase<Title>
  {
    public TitleLoader() : base(TitleXml.Title, TitleXml.Titles) { }

    /// <summary>
    /// Map the xml to title
    /// </summary>
    /// <param name="titleXml">Title xml</param>
    /// <param name="title">Title instance</param>
    protected override void createFromXml(XElement titleXml, Title title)
    {
      base.createFromXml(titleXml, title);
      title.Text = titleXml.GetString(TitleXml.Text);

      XElement whereXml = titleXml.Element(TitleXml.Where);
      if (whereXml != null)
      {
        var loader = new ConditionalLoader();
        title.Where = loader.CreateListFromXml(whereXml);
      }
    }

    /// <summary>
    /// Map the title to the xml
    /// </summary>
    /// <param name="title">Title instance</param>
    /// <param name="titleXml">Title xml</param>
    protected override void createXml(Title title, XElement titleXml)
    {
      // Where is passed on without a null or empty check, so an empty Where element may be written
      // even when there are no conditions.
      base.createXml(title, titleXml);
      titleXml.SetValue(TitleXml.Text, title.Text);

      var loader = new ConditionalLoader();
      titleXml.Add(loader.CreateXmlFromList(title.Where, TitleXml.Where));
    }
  }
}
