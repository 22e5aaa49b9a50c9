using System.Collections;
using System.Collections.Generic;

namespace alnevan.galnelio.setting
{
    /// <summary>
    /// Keeps settings in a dictionary keyed by Name, so each name maps to at most one setting. The
    /// copy constructor deep-copies each setting through its virtual Copy, so the new collection's
    /// settings are separate objects. Add and SettingHelper.Merge, on the other hand, store the
    /// references they are given. Enumerating the collection yields the stored settings in the
    /// dictionary's order.
    /// </summary>
    public class SettingCollection : IEnumerable<Setting>
    {
        //---------------------------------------------------------------------
        private Dictionary<string, Setting> _settings;

        //---------------------------------------------------------------------
        public int Count { get { return _settings.Count; } }

        //---------------------------------------------------------------------
        public SettingCollection()
        {
            _settings = new Dictionary<string, Setting>();
        }

        //---------------------------------------------------------------------
        public SettingCollection(SettingCollection settingCollection)
        {
            _settings = new Dictionary<string, Setting>();
            foreach (var keyValue in settingCollection._settings)
            {
                // The key is kept as it is, while the value goes through the virtual Copy, so the
                // new collection holds a new object of each setting's runtime type.
                _settings[keyValue.Key] = keyValue.Value.Copy();
            }
        }

        //---------------------------------------------------------------------
        public T Get<T>(string name) where T : Setting
        {
            // A missing name returns null. So does a present setting of another type, because of
            // the "as" cast; for example, Get<TextSetting>("x") returns null when "x" holds a
            // BooleanSetting.
            if(!_settings.ContainsKey(name)) return null;
            return _settings[name] as T;
        }

        //---------------------------------------------------------------------
        public void Add(Setting setting)
        {
            // The indexer replaces any setting with the same name. A null Name makes the
            // Dictionary throw ArgumentNullException.
            _settings[setting.Name] = setting;
        }

        //---------------------------------------------------------------------
        public IEnumerator<Setting> GetEnumerator()
        {
            return _settings.Values.GetEnumerator();
        }

        //---------------------------------------------------------------------
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _settings.Values.GetEnumerator();
        }
    }
}
