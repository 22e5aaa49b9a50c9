/*
 * A named setting holding a decimal, which SettingLoader reads with GetDecimal and writes under a
 * NumberSetting element.
 */
namespace alnevan.galnelio.setting
{
    public class NumberSetting : Setting
    {
        //---------------------------------------------------------------------
        private decimal _value;

        //---------------------------------------------------------------------
        public NumberSetting()
        {
        }

        //---------------------------------------------------------------------
        public NumberSetting(NumberSetting numberSetting) : base(numberSetting)
        {
            Value = numberSetting.Value;
        }

        //---------------------------------------------------------------------
        public decimal Value { get { return _value; } set { _value = value; } }

        //---------------------------------------------------------------------
        public override Setting Copy()
        {
            // Overriding Copy means a cloned SettingCollection gets its own NumberSetting with the
            // same name and value, not a plain Setting.
            return new NumberSetting(this);
        }
    }
}
