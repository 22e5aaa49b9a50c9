/*
 * Reads and writes PlatformHook objects as XML through LoaderBase, with PlatformHook and
 * PlatformHooks as the element names. createFromXml fills a passed-in hook from child values and
 * hands the BlockScript child and the Settings element to shared loaders. createXml writes the
 * same parts back in the same shape, so the two overrides must keep the same element names.
 */
using System.Xml.Linq;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.setting;
using alnevan.galnelio.setting.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.session;

namespace alnevan.galnelio.hook.loader
{
    public class PlatformHookLoader : LoaderBase<PlatformHook>
    {
        /// <summary>
        /// Shared by every instance of this loader and created once in the static constructor.
        /// </summary>
        private static BlockScriptLoader _blockScriptLoader;
        private static SettingCollectionLoader _settingCollectionLoader;

        static PlatformHookLoader()
        {
            _blockScriptLoader = new BlockScriptLoader();
            _settingCollectionLoader = new SettingCollectionLoader();
        }

        public PlatformHookLoader ()
            : base("PlatformHook", "PlatformHooks")
        {
        }
        
        protected override void createFromXml(XElement platformHookXml, PlatformHook platformHook)
        {
            platformHook.Name = platformHookXml.GetString("Name");
            // PlatformHookType.Default and HookMergeType.Default are passed as the fallback values
            // for these enum reads.
            platformHook.Type = platformHookXml.GetEnum("Type", PlatformHookType.Default);
            platformHook.Merge = platformHookXml.GetEnum("Merge", HookMergeType.Default);
            
            // The block script is read from a BlockScript child of the hook element, the same name
            // createXml writes it under.
            platformHook.BlockScript = _blockScriptLoader.CreateFromParentXml(platformHookXml, "BlockScript");

            var settingsXml = platformHookXml.Element("Settings");
            // Without a Settings element, Settings is left as it was on the passed-in hook.
            if (settingsXml != null)
            {
                platformHook.Settings = _settingCollectionLoader.CreateFromXml(settingsXml);
            }
        }

        protected override void createXml(PlatformHook platformHook, XElement platformHookXml)
        {
            platformHookXml.SetValue("Name", platformHook.Name);
            platformHookXml.SetValue("Type", platformHook.Type, PlatformHookType.Default);
            platformHookXml.SetValue("Merge", platformHook.Merge, HookMergeType.Default);

            _blockScriptLoader.CreateInParentXml(platformHookXml, "BlockScript", platformHook.BlockScript);

            // Settings are written only when the collection is non-null and has entries, so an
            // empty collection produces no Settings element.
            if (platformHook.Settings != null && platformHook.Settings.Count > 0)
            {
                platformHookXml.Add(_settingCollectionLoader.CreateXml(platformHook.Settings, "Settings"));
            }
        }
    }
}
