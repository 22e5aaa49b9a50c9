/*
 * Maps a Reuse between its XML element and the model in both directions. Reading sets the mode, an
 * optional When condition list and the parameter collection, and writing emits the same three
 * parts. Each nested part is handed to its own loader, which is created fresh on every call.
 */
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  public class ReuseLoader : LoaderBase<Reuse>
  {
    public ReuseLoader() : base(ReuseXml.Reuse, ReuseXml.Reuses) { }

    /// <summary>
    /// Map the xml to reuse instanse
    /// </summary>
    /// <param name="reuseXml">Reuse xml</param>
    /// <param name="reuse">Reuse instance</param>
    protected override void createFromXml(XElement reuseXml, Reuse reuse)
    {
      // ReuseMode.Default is the default handed to Parse for the Mode value.
      reuse.Mode = reuseXml.GetString(ReuseXml.Mode).Parse(ReuseMode.Default);

      XElement whenXml = reuseXml.Element(ReuseXml.When);
      if (whenXml != null)
      {
        var conditionalLoader = new ConditionalLoader();
        reuse.When = conditionalLoader.CreateListFromXml(whenXml);
      }

      var loader = new ParameterCollectionLoader();
      reuse.Parameters = loader.CreateFromParentXml(reuseXml, ParameterXml.Parameters);
    }

    protected override void createXml(Reuse reuse, XElement reuseXml)
    {
      reuseXml.SetValue(ReuseXml.Mode, reuse.Mode.ToString());

      // A null or empty When list writes no When element, so reading that output back leaves When
      // untouched.
      if (reuse.When != null && reuse.When.Count > 0)
      {
        var conditionalLoader = new ConditionalLoader();
        reuseXml.Add(conditionalLoader.CreateXmlFromList(reuse.When, ReuseXml.When));
      }

      var loader = new ParameterCollectionLoader();
      loader.CreateInParentXml(reuseXml, ParameterXml.Parameters, reuse.Parameters);
    }
  }
}
