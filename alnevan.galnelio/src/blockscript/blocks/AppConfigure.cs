using alnevan.galnelio.blockscript.blocks.loader;
using alnevan.galnelio.configuration;

namespace alnevan.galnelio.blockscript.blocks
{
    public class AppConfigure : Block
    {
        /// <summary>
        /// OutputId and PartitionIdInput are plain strings; nothing here checks that they are set.
        /// </summary>
        public string OutputId { get; set; }
        public string PartitionIdInput { get; set; }
        public AppConfiguration AppConfiguration { get; set; }

        public override string BlockName
        {
            get { return AppConfigureLoader.AppConfigureXml.AppConfigure; }
        }
    }
}
