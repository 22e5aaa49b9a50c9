/*
 * Reads and writes an AppConfigure block as XML: two string values, OutputId and PartitionIdInput,
 * plus an optional nested AppConfiguration element. A shared AppConfigurationLoader handles that
 * nested element. Both createFromXml and createXml call the base loader first and then handle the
 * same names, so a block written out can be read back. BlockLoader's static table registers this
 * loader under the AppConfigure element name, so lists of blocks reach it from there.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class AppConfigureLoader : BlockLoader
    {
        public static class AppConfigureXml
        {
            public const string AppConfigure = "AppConfigure";
            public const string AppConfigures = "AppConfigures";
            public const string AppConfiguration = "AppConfiguration";
            public const string OutputId = "OutputId";
            public const string PartitionIdInput = "PartitionIdInput";
        }

        /// <summary>
        /// Built once in the static constructor and shared by every instance of this loader; it
        /// turns the nested AppConfiguration element into an object and back.
        /// </summary>
        private static AppConfigurationLoader _appConfigurationLoader;

        static AppConfigureLoader()
        {
            _appConfigurationLoader = new AppConfigurationLoader();
        }

        public AppConfigureLoader():base(AppConfigureXml.AppConfigure, AppConfigureXml.AppConfigures)
        {}
        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);

            // The cast expects the instance that createNew returns; any other block type leaves
            // appConfigure null, and the next assignment throws.
            AppConfigure appConfigure = block as AppConfigure;

            appConfigure.OutputId = blockXml.GetString(AppConfigureXml.OutputId);
            appConfigure.PartitionIdInput = blockXml.GetString(AppConfigureXml.PartitionIdInput);

            XElement appConfigurationXml = blockXml.Element(AppConfigureXml.AppConfiguration);
            // The AppConfiguration child is optional. When it is missing, the property keeps
            // whatever value the new block started with.
            if (appConfigurationXml != null)
            {

                appConfigure.AppConfiguration = _appConfigurationLoader.CreateFromXml(appConfigurationXml);

            }



        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);

            AppConfigure appConfigure = block as AppConfigure;

            blockXml.SetValue(AppConfigureXml.OutputId, appConfigure.OutputId);
            blockXml.SetValue(AppConfigureXml.PartitionIdInput, appConfigure.PartitionIdInput);

            // A null configuration writes no child element, which createFromXml then reads as
            // absent.
            if (appConfigure.AppConfiguration != null)
            {
                blockXml.Add(_appConfigurationLoader.CreateXml(appConfigure.AppConfiguration));
            }
        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new AppConfigure();
        }
    }
}
