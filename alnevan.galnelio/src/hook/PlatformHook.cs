/*
 * Holds one platform hook: a name, a platform hook type, a merge mode, an optional block script
 * and a collection of settings. The default constructor starts the hook with an empty settings
 * collection. The copy constructor builds new BlockScript and SettingCollection instances from the
 * source's values, so the copy does not hold the source's own instances.
 */
using alnevan.galnelio.blockscript;
using alnevan.galnelio.setting;

namespace alnevan.galnelio.hook
{
    public class PlatformHook
    {
        private string _name;
        private PlatformHookType _type;
        private BlockScript _blockScript;
        private HookMergeType _merge;
        private SettingCollection _settings;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public PlatformHookType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public BlockScript BlockScript
        {
            get { return _blockScript; }
            set { _blockScript = value; }
        }

        public HookMergeType Merge
        {
            get { return _merge; }
            set { _merge = value; }
        }

        public SettingCollection Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        public PlatformHook()
        {
            Settings = new SettingCollection();
        }

        public PlatformHook(PlatformHook platformHook)
        {
            Name = platformHook.Name;
            Type = platformHook.Type;
            Merge = platformHook.Merge;
            // A missing block script stays null in the copy; only a present one is copied through
            // BlockScript's copy constructor.
            if (platformHook.BlockScript != null)
            {
                BlockScript = new BlockScript(platformHook.BlockScript);
            }
            // A null settings collection on the source becomes an empty one, so a copied hook
            // always has Settings set.
            Settings = platformHook == null || platformHook.Settings == null ? new SettingCollection() : new SettingCollection(platformHook.Settings);
        }
    }
}
