/*
 * Converts Native blocks to and from XML. Each block holds a Name and an optional settings
 * collection, which is delegated to a SettingCollectionLoader. The base BlockLoader handles the
 * common block data before the Native-specific fields.
 */
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.setting.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class NativeLoader : BlockLoader
    {
        public static class Xml
        {
            public const string Native = "Native";
            public const string Natives = "Natives";
            public const string Name = "Name";
            public const string Settings = "Settings";
        }

        /// <summary>
        /// Created once in the static constructor and shared by every NativeLoader instance, for
        /// both reading and writing settings.
        /// </summary>
        private static SettingCollectionLoader _settingCollectionLoader;

        static NativeLoader()
        {
            _settingCollectionLoader = new SettingCollectionLoader();
        }

        public NativeLoader() : base(Xml.Native, Xml.Natives)
        {
        }

        /// <summary>
        /// Settings is assigned only when a Settings element exists; without one, the block keeps
        /// whatever Settings value a new Native starts with.
        /// </summary>
        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);            
            var nativeBlock = block as Native;
            nativeBlock.Name = blockXml.GetString(Xml.Name);
            var settingsXml = blockXml.Element(Xml.Settings);
            if (settingsXml != null)
            {
                nativeBlock.Settings = _settingCollectionLoader.CreateFromXml(settingsXml);
            }
        }

        /// <summary>
        /// A null or empty settings collection writes no Settings element, which matches the read
        /// side that then skips assignment.
        /// </summary>
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            var nativeBlock = block as Native;
            blockXml.SetValue(Xml.Name, nativeBlock.Name);
            if (nativeBlock.Settings != null && nativeBlock.Settings.Count > 0)
            {
                var settingsXml = _settingCollectionLoader.CreateXml(nativeBlock.Settings, Xml.Settings);
                blockXml.Add(settingsXml);
            }
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new Native();
        }
    }
}
