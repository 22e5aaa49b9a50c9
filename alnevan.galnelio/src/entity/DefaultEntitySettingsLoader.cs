/*
 * Reads and writes DefaultEntitySettings as XML through the LoaderBase hooks, with
 * DefaultEntitySetting and DefaultEntitySettings as the singular and plural element names. Scalar
 * settings go through the utility getters and setters, and the nested DefaultEntity element goes
 * through the one EntityLoader that the constructor creates.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace  alnevan.galnelio.entity
{
    public class DefaultEntitySettingsLoader : LoaderBase<DefaultEntitySettings >
    {
        readonly EntityLoader _entityLoader;
        public DefaultEntitySettingsLoader()
            : base("DefaultEntitySetting", "DefaultEntitySettings")
        {
            _entityLoader = new EntityLoader();
        }

        protected override void createFromXml(XElement appResourceXml, DefaultEntitySettings appResource)
        {
            appResource.DataSourceName = appResourceXml.GetString("DataSourceName");
            // DefaultEntitySettingsType.Default is passed to the parser as the fallback value for
            // the Type setting.
            appResource.Type = EnumHelper<DefaultEntitySettingsType>.Parse(appResourceXml.GetString("Type"), DefaultEntitySettingsType.Default);
            var entityXml = appResourceXml.Element("DefaultEntity");
            // A missing DefaultEntity element gives an empty Entity, not null, so a loaded setting
            // always has a DefaultEntity, and createXml will then write it back out.
            appResource.DefaultEntity = (entityXml == null) ? new Entity() : _entityLoader.CreateFromXml(entityXml);
            appResource.InitialDefaultCount = appResourceXml.GetInt("InitialDefaultCount");
            appResource.RemoveUnmodifiedInserts = appResourceXml.GetBool("RemoveUnmodifiedInserts");
        }

        protected override void createXml(DefaultEntitySettings  appResource, XElement appResourceXml)
        {
            appResourceXml.SetValue("DataSourceName", appResource.DataSourceName);
            appResourceXml.SetValue("Type", appResource.Type);
            appResourceXml.SetValue("InitialDefaultCount", appResource.InitialDefaultCount);
            appResourceXml.SetValue("RemoveUnmodifiedInserts", appResource.RemoveUnmodifiedInserts);
            // The DefaultEntity element is written only when DefaultEntity is non-null, so an
            // absent entity leaves no element behind.
            if(appResource.DefaultEntity != null)
                appResourceXml.Add(_entityLoader.CreateXml(appResource.DefaultEntity, "DefaultEntity"));
        }
    }
}
