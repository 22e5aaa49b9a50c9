/*
 * Reads and writes a BoxConfiguration as XML through the LoaderBase hooks, which get the element
 * and a target object. createFromXml fills the object from named child values, and createXml
 * appends the key and the same values to the element. The base class is given the element names
 * BoxConfiguration and BoxConfigurations.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class BoxConfigurationLoader : LoaderBase<BoxConfiguration>
    {
        public BoxConfigurationLoader() : base("BoxConfiguration", "BoxConfigurations") { }

        protected override void createFromXml(XElement boxConfigurationXml, BoxConfiguration boxConfiguration)
        {
            // When no Key element is present, a new EntityKey is assigned, so Key is set after
            // every load.
            if (boxConfigurationXml.Element("Key") != null)
            {
                var keyLoader = new alnevan.galnelio.entity.loader.EntityKeyLoader();
                boxConfiguration.Key = keyLoader.CreateFromXml(boxConfigurationXml.Element("Key"));
            }
            else
                boxConfiguration.Key = new alnevan.galnelio.entity.EntityKey();

            boxConfiguration.BoxFolderId = boxConfigurationXml.GetString("BoxFolderId");
            boxConfiguration.BoxSyncAccountDomainKey = boxConfigurationXml.GetString("BoxSyncAccountDomainKey");
            boxConfiguration.BoxSyncEnabled = boxConfigurationXml.GetBool("BoxSyncEnabled");
            boxConfiguration.IsBoxInstalled = boxConfigurationXml.GetBool("IsBoxInstalled");
           
            boxConfiguration.BoxSyncAccountId = boxConfigurationXml.GetLong("BoxSyncAccountId");
           
        }

        protected override void createXml(BoxConfiguration boxConfiguration, XElement boxConfigurationXml)
        {
            var keyLoader = new alnevan.galnelio.entity.loader.EntityKeyLoader();
            // The key goes through EntityKeyLoader on every write, including a key that was
            // created empty during load.
            boxConfigurationXml.Add(keyLoader.CreateXml(boxConfiguration.Key));
            boxConfigurationXml.SetValue("BoxFolderId", boxConfiguration.BoxFolderId);
            boxConfigurationXml.SetValue("BoxSyncAccountDomainKey", boxConfiguration.BoxSyncAccountDomainKey);
            boxConfigurationXml.SetValue("BoxSyncEnabled", boxConfiguration.BoxSyncEnabled);
            boxConfigurationXml.SetValue("IsBoxInstalled", boxConfiguration.IsBoxInstalled);
            boxConfigurationXml.SetValue("BoxSyncAccountId", boxConfiguration.BoxSyncAccountId);
        }
    }
}
