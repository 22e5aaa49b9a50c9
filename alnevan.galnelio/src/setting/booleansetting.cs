/*
 * A named setting holding a bool, which SettingLoader reads with GetBool and writes under a
 * BooleanSetting element.
 */
namespace alnevan.galnelio.setting
{
    public class BooleanSetting : Setting
    {
        //---------------------------------------------------------------------
        private bool _value;

        //---------------------------------------------------------------------
        public BooleanSetting()
        {
        }

        //---------------------------------------------------------------------
        public BooleanSetting(BooleanSetting booleanSetting) : base(booleanSetting)
        {
            Value = booleanSetting.Value;
        }

        //---------------------------------------------------------------------
        public bool Value { get { return _value; } set { _value = value; } }

        //---------------------------------------------------------------------
        public override Setting Copy()
        {
            // Overriding Copy keeps the BooleanSetting type and value when a setting is copied
            // through a Setting reference, as SettingCollection's copy constructor does.
            return new BooleanSetting(this);
        }
    }
}
