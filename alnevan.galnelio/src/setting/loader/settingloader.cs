/*
 * Turns settings into XML and back. SettingCollectionLoader handles the collection: each child
 * element is passed to one shared SettingLoader, and each setting it holds is written as a child
 * element. SettingLoader decides the runtime type from the element's local name when creating a
 * setting, and decides the element name from the runtime type when writing one. It then dispatches
 * to a private overload per type to read or write Name and Value. The five names in
 * getSingularXmlName and createNew must stay identical, so that an element name written for a type
 * maps back to that type.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.setting.loader
{
    public class SettingCollectionLoader : LoaderBase<SettingCollection>
    {
        //---------------------------------------------------------------------
        private static SettingLoader _settingLoader;

        //---------------------------------------------------------------------
        static SettingCollectionLoader()
        {
            _settingLoader = new SettingLoader();
        }

        //---------------------------------------------------------------------
        public SettingCollectionLoader() : base("Settings", "Settings")
        {
        }

        //---------------------------------------------------------------------
        protected override void createFromXml(XElement appResourceXml, SettingCollection settingCollection)
        {
            // Each child element becomes one setting whatever its position. Because Add keys by
            // Name, two children with the same Name leave only the later one in the collection.
            foreach (var element in appResourceXml.Elements())
            {
                settingCollection.Add(_settingLoader.CreateFromXml(element));
            }
        }
        //---------------------------------------------------------------------
        protected override void createXml(SettingCollection settingsCollection, XElement settingsCollectionXml)
        {
            // Settings are written in the collection's enumeration order, which is the order of
            // its internal dictionary.
            foreach (var setting in settingsCollection)
            {
                settingsCollectionXml.Add(_settingLoader.CreateXml(setting));
            }
        }
    }

    public class SettingLoader : LoaderBase<Setting>
    {
        //---------------------------------------------------------------------
        public SettingLoader() : base("Settings", "Settings")
        {
        }

        //---------------------------------------------------------------------
        protected override void createFromXml(XElement appResourceXml, Setting appResource)
        {
            // The name is set for every type first. A plain Setting, or any type not in the checks
            // below, ends up with only its name.
            appResource.Name = appResourceXml.GetString("Name");
            if (appResource is TextSetting)
            {
                // The cast gives the argument the static type TextSetting, so overload resolution
                // picks the private TextSetting overload; passing appResource uncast would call
                // this same method again. The other branches work the same way.
                createFromXml(appResourceXml, appResource as TextSetting);
                return;
            }
            if (appResource is TextValuesSetting)
            {
                createFromXml(appResourceXml, appResource as TextValuesSetting);
                return;
            }
            if (appResource is IntegerSetting)
            {
                createFromXml(appResourceXml, appResource as IntegerSetting);
                return;
            }
            if (appResource is NumberSetting)
            {
                createFromXml(appResourceXml, appResource as NumberSetting);
                return;
            }
            if (appResource is BooleanSetting)
            {
                createFromXml(appResourceXml, appResource as BooleanSetting);
                return;
            }
        }

        //---------------------------------------------------------------------
        protected override void createXml(Setting appResource, XElement appResourceXml)
        {
            // A Setting that matches none of the five types adds nothing to the element.
            if (appResource is TextSetting)
            {
                createXml(appResource as TextSetting, appResourceXml);
                return;
            }
            if (appResource is TextValuesSetting)
            {
                createXml(appResource as TextValuesSetting, appResourceXml);
                return;
            }
            if (appResource is IntegerSetting)
            {
                createXml(appResource as IntegerSetting, appResourceXml);
                return;
            }
            if (appResource is NumberSetting)
            {
                createXml(appResource as NumberSetting, appResourceXml);
                return;
            }
            if (appResource is BooleanSetting)
            {
                createXml(appResource as BooleanSetting, appResourceXml);
                return;
            }
        }

        //---------------------------------------------------------------------
        private void createXml(TextSetting textSetting, XElement textSettingXml)
        {
            textSettingXml.SetValue("Name", textSetting.Name);
            textSettingXml.SetValue("Value", textSetting.Value);
        }

        //---------------------------------------------------------------------
        private void createFromXml(XElement textSettingXml, TextSetting textSetting)
        {
            textSetting.Name = textSettingXml.GetString("Name");
            textSetting.Value = textSettingXml.GetString("Value");
        }

        //---------------------------------------------------------------------
        private void createXml(TextValuesSetting textValuesSetting, XElement textValuesSettingXml)
        {
            textValuesSettingXml.SetValue("Name", textValuesSetting.Name);
            foreach (var value in textValuesSetting.Values)
            {
                // Each value becomes its own Value child; for example, Values ["a", "b"] gives two
                // Value elements in list order.
                textValuesSettingXml.Add(new XElement("Value", value));
            }
        }

        //---------------------------------------------------------------------
        private void createFromXml(XElement textValuesSettingXml, TextValuesSetting textValuesSetting)
        {
            textValuesSetting.Name = textValuesSettingXml.GetString("Name");
            // Values are appended without clearing the list first. A fresh instance starts with an
            // empty list, set by its constructor.
            foreach (var valueXml in textValuesSettingXml.Elements("Value"))
            {
                textValuesSetting.Values.Add(valueXml.Value);
            }
        }

        //---------------------------------------------------------------------
        private void createXml(IntegerSetting integerSetting, XElement integerSettingXml)
        {
            integerSettingXml.SetValue("Name", integerSetting.Name);
            integerSettingXml.SetValue("Value", integerSetting.Value);
        }

        //---------------------------------------------------------------------
        private void createXml(BooleanSetting booleanSetting, XElement booleanSettingXml)
        {
            booleanSettingXml.SetValue("Name", booleanSetting.Name);
            booleanSettingXml.SetValue("Value", booleanSetting.Value);
        }

        //---------------------------------------------------------------------
        private void createFromXml(XElement booleanSettingXml, BooleanSetting booleanSetting)
        {
            booleanSetting.Name = booleanSettingXml.GetString("Name");
            // GetBool reads the boolean from the Value entry, in the same pattern that the number
            // and integer readers use with GetDecimal and GetLong.
            booleanSetting.Value = booleanSettingXml.GetBool("Value");
        }

        //---------------------------------------------------------------------
        private void createFromXml(XElement numberSettingXml, NumberSetting numberSetting)
        {
            numberSetting.Name = numberSettingXml.GetString("Name");
            numberSetting.Value = numberSettingXml.GetDecimal("Value");
        }

        //---------------------------------------------------------------------
        private void createXml(NumberSetting numberSetting, XElement numberSettingXml)
        {
            numberSettingXml.SetValue("Name", numberSetting.Name);
            numberSettingXml.SetValue("Value", numberSetting.Value);
        }

        //---------------------------------------------------------------------
        private void createFromXml(XElement integerSettingXml, IntegerSetting integerSetting)
        {
            integerSetting.Name = integerSettingXml.GetString("Name");
            integerSetting.Value = integerSettingXml.GetLong("Value");
        }

        //---------------------------------------------------------------------
        protected override string getSingularXmlName(Setting appResource, string defaultSingularXmlName)
        {
            // These element names must match the cases in createNew, or a written setting could
            // not be read back as the same type.
            if (appResource is TextSetting) return "TextSetting";
            if (appResource is TextValuesSetting) return "TextValuesSetting";
            if (appResource is IntegerSetting) return "IntegerSetting";
            if (appResource is NumberSetting) return "NumberSetting";
            if (appResource is BooleanSetting) return "BooleanSetting";

            return base.getSingularXmlName(appResource, defaultSingularXmlName);
        }

        //---------------------------------------------------------------------
        protected override Setting createNew(XElement settingXml)
        {
            // The switch matches only the local name, so any XML namespace on the element is
            // ignored.
            switch (settingXml.Name.LocalName)
            {
                case "TextSetting": return new TextSetting();
                case "TextValuesSetting": return new TextValuesSetting();
                case "IntegerSetting": return new IntegerSetting();
                case "NumberSetting": return new NumberSetting();
                case "BooleanSetting": return new BooleanSetting();
            }
            // An unknown element fails here; for example, an element named DateSetting throws with
            // the message "Could not create a type for 'DateSetting'".
            throw new NotSupportedException(string.Format("Could not create a type for '{0}'", settingXml.Name.LocalName));
        }
    }
}
