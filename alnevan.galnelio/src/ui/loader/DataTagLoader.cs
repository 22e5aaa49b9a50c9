/*
 * Reads and writes a DataTag element on top of AppResourceLoaderBase, which handles the shared
 * resource values before the tag's key, labels and three-state flags. The entity key is delegated
 * to EntityKeyLoader. One static instance serves all reads, while each write creates its own
 * loader.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity.loader;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
  public class DataTagLoader : AppResourceLoaderBase<DataTag>
  {
    #region Private members

    /// <summary>
    /// Created once by the static constructor and shared by every DataTagLoader when reading keys.
    /// </summary>
    private static EntityKeyLoader _entityKeyLoader;

    #endregion

    #region Constructor

    static DataTagLoader()
    {
      _entityKeyLoader = new EntityKeyLoader();
    }

    public DataTagLoader()
      : base("DataTag", "DataTags")
    { }

    #endregion

    #region Protected Methods

    protected override void createFromXml(XElement dataTagXml, DataTag dataTag)
    {
      base.createFromXml(dataTagXml, dataTag);

      // Key is assigned only when a Key child exists; otherwise the tag keeps its existing value.
      if (dataTagXml.Element("Key") != null)
        dataTag.Key = _entityKeyLoader.CreateFromXml(dataTagXml.Element("Key"));

      dataTag.Label = dataTagXml.GetString("Label");
      dataTag.CultureLabelKey = dataTagXml.GetString("CultureLabelKey");
      // IsRequired, IsRequiredLocked and IsVisible are BooleanType values that fall back to
      // Default when absent.
      dataTag.IsRequired = dataTagXml.GetEnum<BooleanType>("IsRequired", BooleanType.Default);
      dataTag.IsRequiredLocked = dataTagXml.GetEnum<BooleanType>("IsRequiredLocked", BooleanType.Default);
      dataTag.IsVisible = dataTagXml.GetEnum<BooleanType>("IsVisible", BooleanType.Default);
      dataTag.ConfigDisplayLabel = dataTagXml.GetString("ConfigDisplayLabel");
    }

    protected override void createXml(DataTag dataTag, XElement dataTagXml)
    {
      // Base values are written first, then the key element, then labels and flags, matching the
      // order used when reading.
      base.createXml(dataTag, dataTagXml);

      var keyLoader = new EntityKeyLoader();
      dataTagXml.Add(keyLoader.CreateXml(dataTag.Key));

      dataTagXml.SetValue("Label", dataTag.Label);
      dataTagXml.SetValue("CultureLabelKey", dataTag.CultureLabelKey);
      dataTagXml.SetValue("IsRequired", dataTag.IsRequired);
      dataTagXml.SetValue("IsRequiredLocked", dataTag.IsRequiredLocked);
      dataTagXml.SetValue("IsVisible", dataTag.IsVisible);
      dataTagXml.SetValue("ConfigDisplayLabel", dataTag.ConfigDisplayLabel);
    }

    #endregion
  }
}
