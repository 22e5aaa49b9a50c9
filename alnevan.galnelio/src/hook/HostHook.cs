/*
 * Holds one host hook: a name, a hook type, a merge mode, an optional block script and a
 * collection of settings. The default constructor starts the hook with an empty settings
 * collection. The copy constructor builds new BlockScript and SettingCollection instances from the
 * source's values, so the copy does not hold the source's own instances.
 */
using alnevan.galnelio.blockscript;
using alnevan.galnelio.setting;

namespace alnevan.galnelio.hook
{
    public class HostHook
    {
        private string _name;
        private HostHookType _type;
        private BlockScript _blockScript;
        private HookMergeType _merge;
        private SettingCollection _settings;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public HostHookType Type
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

        public HostHook()
        {
            Settings = new SettingCollection();
        }

        public HostHook(HostHook hostHook)
        {
            Name = hostHook.Name;
            Type = hostHook.Type;
            Merge = hostHook.Merge;
            // A missing block script stays null in the copy; only a present one is copied through
            // BlockScript's copy constructor.
            if (hostHook.BlockScript != null)
            {
                BlockScript = new BlockScript(hostHook.BlockScript);
            }
            // A null settings collection on the source becomes an empty one, so a copied hook
            // always has Settings set.
            Settings = hostHook == null || hostHook.Settings == null ? new SettingCollection() : new SettingCollection(hostHook.Settings);
        }
    }
}
