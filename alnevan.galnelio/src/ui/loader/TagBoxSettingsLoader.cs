/*
 * Converts tag box settings between the model and XML. The content is the AllowUnresolved flag, a
 * warning flag, the FilterParameter, LabelAttributeName and ValueAttribute strings, and an
 * optional unresolved entity. That entity is mapped by an EntityLoader built with the Session from
 * the base loader, both when reading and when writing.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  public class TagBoxSettingsLoader : LoaderBase<TagBoxSettings>
  {
    public TagBoxSettingsLoader() : base(TagBoxSettingsXml.TagBoxSettings, TagBoxSettingsXml.TagBoxSettings) { }

    /// <summary>
    /// Map the xml to model
    /// </summary>
    /// <param name="tagBoxSettingsXml">TagBoxSettings xml</param>
    /// <param name="tagBoxSettings">TagBoxSettings instance</param>
    protected override void createFromXml(XElement tagBoxSettingsXml, TagBoxSettings tagBoxSettings)
    {
      tagBoxSettings.AllowUnresolved = tagBoxSettingsXml.GetBool(TagBoxSettingsXml.AllowUnresolved);
      // Unlike AllowUnresolved, which is read with GetBool, this flag is a BooleanType parsed from
      // text with BooleanType.Default passed as its default. It is written back with ToString to
      // match.
      tagBoxSettings.DisplayWarningOnNoEmailExists = tagBoxSettingsXml
        .GetString(TagBoxSettingsXml.DisplayWarningOnNoEmailExists).Parse(common.BooleanType.Default);
      tagBoxSettings.FilterParameter = tagBoxSettingsXml.GetString(TagBoxSettingsXml.FilterParameter);
      tagBoxSettings.LabelAttributeName = tagBoxSettingsXml.GetString(TagBoxSettingsXml.LabelAttributeName);
      tagBoxSettings.ValueAttribute = tagBoxSettingsXml.GetString(TagBoxSettingsXml.ValueAttribute);

      XElement unresolvedEntityXml = tagBoxSettingsXml.Element(TagBoxSettingsXml.UnresolvedEntity);
      if (unresolvedEntityXml != null)
      {
        // The whole UnresolvedEntity element is given to EntityLoader. The write side passes that
        // same name back, so reading and writing use one element name.
        var loader = new EntityLoader(Session);
        tagBoxSettings.UnresolvedEntity = loader.CreateFromXml(unresolvedEntityXml);
      }
    }

    /// <summary>
    /// Map model to xml
    /// </summary>
    /// <param name="tagBoxSettings">Tagbox instance</param>
    /// <param name="tagBoxSettingsXml">Xml to map to</param>
    protected override void createXml(TagBoxSettings tagBoxSettings, XElement tagBoxSettingsXml)
    {
      tagBoxSettingsXml.SetValue(TagBoxSettingsXml.AllowUnresolved, tagBoxSettings.AllowUnresolved);
      tagBoxSettingsXml.SetValue(TagBoxSettingsXml.DisplayWarningOnNoEmailExists
        , tagBoxSettings.DisplayWarningOnNoEmailExists.ToString());
      tagBoxSettingsXml.SetValue(TagBoxSettingsXml.FilterParameter, tagBoxSettings.FilterParameter);
      tagBoxSettingsXml.SetValue(TagBoxSettingsXml.LabelAttributeName, tagBoxSettings.LabelAttributeName);
      tagBoxSettingsXml.SetValue(TagBoxSettingsXml.ValueAttribute, tagBoxSettings.ValueAttribute);

      // A null entity writes no UnresolvedEntity element, so reading that output leaves
      // UnresolvedEntity unset.
      if (tagBoxSettings.UnresolvedEntity != null)
      {
        var loader = new EntityLoader(Session);
        tagBoxSettingsXml.Add(loader.CreateXml(tagBoxSettings.UnresolvedEntity, TagBoxSettingsXml.UnresolvedEntity));
      }
    }
  }
}
