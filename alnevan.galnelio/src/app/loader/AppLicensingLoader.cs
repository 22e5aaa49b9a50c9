using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.app.loader
{
  /// <summary>
  /// Loader for transferring data to/from the AppLicensing object and xml schema
  /// </summary>
  public class AppLicensingLoader : alnevan.galnelio.loader.LoaderBase<AppLicensing>
  {
    /// <summary>
    /// XML element names
    /// </summary>
    public static class Xml
    {
      /// <summary>
      /// AppLicensing
      /// </summary>
      public const string Licensing = "Licensing";
      /// <summary>
      /// AppLicensings
      /// </summary>
      public const string Licensings = "Licensings";
      /// <summary>
      /// App
      /// </summary>
      public const string App = "App";
      /// <summary>
      /// Apps
      /// </summary>
      public const string Apps = "Apps";
      /// <summary>
      /// Ref
      /// </summary>
      public const string Ref = "Ref";
    }

    /// <summary>
    /// Default constructor
    /// </summary>
    public AppLicensingLoader() : base(Xml.Licensing, Xml.Licensings) { }

    /// <summary>
    /// Creates an AppLicensing from the specified XML document
    /// </summary>
    protected override void createFromXml(XElement appLicensingXml, AppLicensing appLicensing)
    {
      // Apps
      XElement appsXml = appLicensingXml.Element(Xml.Apps);
      // A missing Apps element leaves the list as it is, so an empty licensing reads back the same
      // as one with no apps.
      if (appsXml != null)
      {
        // Only direct App children are read; each contributes its Ref value, and duplicates are
        // kept in document order.
        foreach (XElement appXml in appsXml.Elements(Xml.App))
        {
          string appRef = appXml.GetString(Xml.Ref);
          // Apps is assumed to be created by the object itself, since it is added to without a
          // null check.
          appLicensing.Apps.Add(appRef);
        }
      }
    }

    /// <summary>
    /// Creates an XML document from the specified AppLicensing
    /// </summary>
    protected override void createXml(AppLicensing appLicensing, XElement appLicensingXml)
    {
      // Apps
      if ((appLicensing.Apps != null) && (appLicensing.Apps.Count > 0))
      {
        // The Apps wrapper is written only when there is at least one ref, so an empty list
        // round-trips as no element at all.
        XElement appsXml = new XElement(Xml.Apps);
        foreach (string appRef in appLicensing.Apps)
        {
          XElement appXml = new XElement(Xml.App);
          // Ref is written through SetValue, the same helper GetString reads back on load.
          appXml.SetValue(Xml.Ref, appRef);
          appsXml.Add(appXml);
        }
        appLicensingXml.Add(appsXml);
      }
    }
  }
}
