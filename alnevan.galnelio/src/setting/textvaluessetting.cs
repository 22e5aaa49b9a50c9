/*
 * A named setting holding a list of strings. SettingLoader fills it from repeated Value elements
 * and writes each string back as its own Value element.
 */
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.setting
{
    public class TextValuesSetting : Setting
    {
        //---------------------------------------------------------------------
        private List<string> _values;

        //---------------------------------------------------------------------
        public TextValuesSetting()
        {
            // The list starts empty so the loader can append to it straight away.
            Values = new List<string>();
        }

        //---------------------------------------------------------------------
        public TextValuesSetting(TextValuesSetting textValuesSetting) : base(textValuesSetting)
        {
            // ToList builds a new list, so adding to or removing from the copy's Values leaves the
            // source's list unchanged.
            Values = textValuesSetting.Values.ToList();
        }

        //---------------------------------------------------------------------
        public List<string> Values
        {
            get { return _values; }
            set { _values = value; }
        }

        //---------------------------------------------------------------------
        public override Setting Copy()
        {
            return new TextValuesSetting(this);
        }
    }
}
