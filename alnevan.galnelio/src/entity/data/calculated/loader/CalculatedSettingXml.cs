/*
 * XML names for calculated settings. Each value equals its constant's identifier, so the code name
 * and the text written to the XML are the same.
 */
namespace alnevan.galnelio.entity.data.calculated.loader
{
    public static class CalculatedSettingXml
    {
        public const string AttributeName = "AttributeName";
        public const string CalculatedSettings = "CalculatedSettings";
        public const string CalculatedSetting = "CalculatedSetting";
        public const string CalculationType = "CalculationType";
        /// <summary>
        /// CalculatedSetting_Id keeps its underscore in the XML text, unlike plain Id below.
        /// </summary>
        public const string CalculatedSetting_Id = "CalculatedSetting_Id";
        public const string DataSourceName = "DataSourceName";
        public const string DataSourceParameters = "DataSourceParameters";
        public const string EntityDefName = "EntityDefName";
        public const string Id = "Id";
        public const string ScriptName = "ScriptName";
        public const string Formula = "Formula";
    }
}
