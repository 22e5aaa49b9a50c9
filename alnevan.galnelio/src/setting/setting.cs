/*
 * Base of all settings: it holds only the name, which SettingCollection uses as its key.
 * Subclasses chain their copy constructors here to copy the name and override Copy; without an
 * override, Copy returns a plain Setting carrying only the name.
 */
namespace alnevan.galnelio.setting
{
    public class Setting
    {
        //---------------------------------------------------------------------
        private string _name;

        //---------------------------------------------------------------------
        public string Name { get { return _name; } set { _name = value; } }

        //---------------------------------------------------------------------
        public Setting()
        {
        }

        //---------------------------------------------------------------------
        public Setting(Setting setting)
        {
            Name = setting.Name;
        }

        //---------------------------------------------------------------------
        public virtual Setting Copy()
        {
            return new Setting(this);
        }
    }
}
