/*
 * Reads and writes HostHook objects as XML through LoaderBase, with HostHook and HostHooks as the
 * element names. createFromXml fills a passed-in hook from child values and hands the BlockScript
 * child and the Settings element to shared loaders. createXml writes the same parts back in the
 * same shape, so the two overrides must keep the same element names.
 */
using System.Xml.Linq;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.setting;
using alnevan.galnelio.setting.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hook.loader
{
    public class HostHookLoader : LoaderBase<HostHook>
    {
        /// <summary>
        /// Shared by every instance of this loader and created once in the static constructor.
        /// </summary>
        private static BlockScriptLoader _blockScriptLoader;
        private static SettingCollectionLoader _settingCollectionLoader;

        static HostHookLoader()
        {
            _blockScriptLoader = new BlockScriptLoader();
            _settingCollectionLoader = new SettingCollectionLoader();
        }

        public HostHookLoader ()
            : base("HostHook", "HostHooks")
        {
        }
        
        protected override void createFromXml(XElement hostHookXml, HostHook hostHook)
        {
            hostHook.Name = hostHookXml.GetString("Name");
            // HostHookType.Default and HookMergeType.Default are passed as the fallback values for
            // these enum reads.
            hostHook.Type = hostHookXml.GetEnum("Type", HostHookType.Default);
            hostHook.Merge = hostHookXml.GetEnum("Merge", HookMergeType.Default);
            
            hostHook.BlockScript = _blockScriptLoader.CreateFromParentXml(hostHookXml, "BlockScript");

            var settingsXml = hostHookXml.Element("Settings");
            // Without a Settings element, Settings is left as it was on the passed-in hook.
            if (settingsXml != null)
            {
                hostHook.Settings = _settingCollectionLoader.CreateFromXml(settingsXml);
            }
        }

        protected override void createXml(HostHook hostHook, XElement hostHookXml)
        {
            hostHookXml.SetValue("Name", hostHook.Name);
            hostHookXml.SetValue("Type", hostHook.Type, HostHookType.Default);
            hostHookXml.SetValue("Merge", hostHook.Merge, HookMergeType.Default);

            _blockScriptLoader.CreateInParentXml(hostHookXml, "BlockScript", hostHook.BlockScript);

            // Settings are written only when the collection is non-null and has entries, so an
            // empty collection produces no Settings element.
            if (hostHook.Settings != null && hostHook.Settings.Count > 0)
            {
                hostHookXml.Add(_settingCollectionLoader.CreateXml(hostHook.Settings, "Settings"));
            }
        }
    }
}
