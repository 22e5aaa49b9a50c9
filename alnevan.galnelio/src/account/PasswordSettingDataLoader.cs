/*
 * Maps PasswordSettingData to and from XML on top of LoaderBase, which is given the names
 * PasswordSetting and PasswordSettings. The two overrides fill an existing object from an element
 * and write an object's fields into an existing element.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.account
{
    public class PasswordSettingDataLoader : LoaderBase<PasswordSettingData>
    {
        public PasswordSettingDataLoader() : base("PasswordSetting", "PasswordSettings")
        { }

        protected override void createFromXml(XElement passwordSettingDataXml, PasswordSettingData passwordSettingData)
        {
            passwordSettingData.MinLength = passwordSettingDataXml.GetInt("MinLength");
            // Only MinLength keeps its property name in XML; the four counts use names without the
            // Min prefix. createXml writes those same names, so a written element reads back to
            // equal values.
            passwordSettingData.MinUpperCaseCount = passwordSettingDataXml.GetInt("UpperCaseCount");
            passwordSettingData.MinLowerCaseCount = passwordSettingDataXml.GetInt("LowerCaseCount");
            passwordSettingData.MinNumCount = passwordSettingDataXml.GetInt("NumCount");
            passwordSettingData.MinSpecialCount = passwordSettingDataXml.GetInt("SpecCount");
        }

        protected override void createXml(PasswordSettingData passwordSettingData, XElement passwordSettingDataXml)
        {
            passwordSettingDataXml.SetValue("MinLength", passwordSettingData.MinLength);
            passwordSettingDataXml.SetValue("UpperCaseCount", passwordSettingData.MinUpperCaseCount);
            passwordSettingDataXml.SetValue("LowerCaseCount", passwordSettingData.MinLowerCaseCount);
            passwordSettingDataXml.SetValue("NumCount", passwordSettingData.MinNumCount);
            passwordSettingDataXml.SetValue("SpecCount", passwordSettingData.MinSpecialCount);
        }
    }
}
