using System.Xml.Linq;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.setting.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hook.loader
{
    /// <summary>
    /// Reads and writes platform hook definitions under the "PlatformHook" element name, with
    /// "PlatformHooks" as the collection element.
    /// </summary>
    public class PlatformHookLoader : LoaderBase<PlatformHook>
    {
        static BlockScriptLoader _blockScriptLoader;
        static SettingCollectionLoader _settingCollectionLoader;
        /// <summary>
        /// The block script and settings loaders are created once and shared by every instance of
        /// this loader.
        /// </summary>
        static PlatformHookLoader()
        {
            _blockScriptLoader = new BlockScriptLoader();
            _settingCollectionLoader = new SettingCollectionLoader();
        }

        public PlatformHookLoader() 
            : base("PlatformHook", "PlatformHooks") 
        { }

        protected override void createFromXml(XElement platformHookXml, PlatformHook platformHook)
        {
            platformHook.Name = platformHookXml.GetString("Name");
            // A missing Type or Merge value falls back to Default, which matches what createXml
            // omits on write.
            platformHook.Type = platformHookXml.GetEnum<PlatformHookType>("Type", PlatformHookType.Default);
            platformHook.Merge = platformHookXml.GetEnum<HookMergeType>("Merge", HookMergeType.Default);
            platformHook.BlockScript = _blockScriptLoader.CreateFromParentXml(platformHookXml, "BlockScript");
            var xSettings = platformHookXml.Element("Settings");
            // Settings is only assigned when a Settings element exists, so a hook without one
            // keeps whatever Settings value it had.
            if (xSettings != null)
                platformHook.Settings = _settingCollectionLoader.CreateFromXml(xSettings);
        }

        protected override void createXml(PlatformHook platformHook, XElement platformHookXml)
        {
            platformHookXml.SetValue("Name", platformHook.Name);
            platformHookXml.SetValue("Type", platformHook.Type, PlatformHookType.Default);
            platformHookXml.SetValue("Merge", platformHook.Merge, HookMergeType.Default);
            _blockScriptLoader.CreateInParentXml(platformHookXml, "BlockScript", platformHook.BlockScript);
            // An empty settings collection writes no Settings element, so after a round trip it
            // reads back as unassigned rather than as an empty collection.
            if (platformHook.Settings != null && platformHook.Settings.Count > 0 )
                platformHookXml.Add(_settingCollectionLoader.CreateXml(platformHook.Settings, "Settings"));
        }
    }
}
