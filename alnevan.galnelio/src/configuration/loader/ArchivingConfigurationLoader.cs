/*
 * Maps an ArchivingConfiguration to and from XML by filling in the two hooks that LoaderBase
 * calls: createFromXml reads PartitionId and IsArchived from the element, and createXml writes
 * them back under the same names.
 */
using alnevan.galnelio.utility;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.configuration.loader
{
    public class ArchivingConfigurationLoader : LoaderBase<ArchivingConfiguration>
    {
        public ArchivingConfigurationLoader()
            : base("ArchivingConfiguration", "ArchivingConfigurations")
        {
        }

        protected override void createFromXml(XElement archivingConfigurationXml, ArchivingConfiguration archivingConfiguration)
        {
            archivingConfiguration.PartitionId = archivingConfigurationXml.GetLong("PartitionId");
            archivingConfiguration.IsArchived = archivingConfigurationXml.GetBool("IsArchived");
        }

        protected override void createXml(ArchivingConfiguration archivingConfiguration, XElement archivingConfigurationXml)
        {
            // The third argument, 0L here and false on the next line, is the default handed to
            // SetValue, while the read side passes no default for either field.
            archivingConfigurationXml.SetValue("PartitionId", archivingConfiguration.PartitionId, 0L);
            archivingConfigurationXml.SetValue("IsArchived", archivingConfiguration.IsArchived, false);
        }
    }
}
