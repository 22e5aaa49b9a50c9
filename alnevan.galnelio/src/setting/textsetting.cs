/*
 * A named setting holding a string, which SettingLoader reads and writes as the Name and Value
 * entries under a TextSetting element.
 */
namespace alnevan.galnelio.setting
{
    public class TextSetting : Setting
    {
        //---------------------------------------------------------------------
        private string _value;

        //---------------------------------------------------------------------
        public TextSetting()
        {
        }

        //---------------------------------------------------------------------
        public TextSetting(TextSetting textSetting) : base(textSetting)
        {
            Value = textSetting.Value;
        }

        //---------------------------------------------------------------------
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        //---------------------------------------------------------------------
        public override Setting Copy()
        {
            // Returns a new TextSetting with the same name and the same string value, so
            // SettingCollection copies keep their type.
            return new TextSetting(this);
        }
    }
}
