/*
 * Const names for settings: name, reference, value, and one element name for each setting type,
 * which are text, text values, integer, number and boolean.
 */
using System;

namespace alnevan.galnelio.setting.loader {

    public static class SettingXml {
        /// <summary>
        /// Setting and Settings both hold Settings, so the text cannot tell them apart.
        /// </summary>
        public const String Setting = "Settings";
        public const String Settings = "Settings";
        public const String Name = "Name";
        public const String Ref = "Ref";
        public const String TextSetting = "TextSetting";
        public const String TextValuesSetting = "TextValuesSetting";
        public const String IntegerSetting = "IntegerSetting";
        public const String NumberSetting = "NumberSetting";
        public const String BooleanSetting = "BooleanSetting";
        public const String Value = "Value";
    }
}
