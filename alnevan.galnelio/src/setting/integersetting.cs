/*
 * The value is a 64-bit long; SettingLoader reads it with GetLong and writes it under an
 * IntegerSetting element.
 */
namespace alnevan.galnelio.setting
{
    /// <summary>
    /// A named setting holding a long.
    /// </summary>
    public class IntegerSetting : Setting
    {
        //---------------------------------------------------------------------
        private long _value;

        //---------------------------------------------------------------------
        public IntegerSetting()
        {
        }

        //---------------------------------------------------------------------
        public IntegerSetting(IntegerSetting integerSetting) : base(integerSetting)
        {
            Value = integerSetting.Value;
        }

        //---------------------------------------------------------------------
        public long Value { get { return _value; } set { _value = value; } }

        //---------------------------------------------------------------------
        public override Setting Copy()
        {
            // Without this override, copying through a Setting reference would produce a plain
            // Setting that carries the name but loses the value.
            return new IntegerSetting(this);
        }
    }
}
