/*
 * Converts ActionFlyoutSetting objects to and from XML on its own, without the shared loader base.
 * One setting maps to an ActionFlyoutSetting element whose six values are read and written by
 * name. A list maps to an ActionFlyoutSettings element that holds one child per setting. The list
 * methods call the single-item methods, so renaming a value means changing both CreateFromXml and
 * CreateXml.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.account.preferences.loader
{
    public class ActionFlyoutSettingLoader
        {
            public ActionFlyoutSetting CreateFromXml(XElement actionFlyoutSettingXml)
            {
                var setting = new ActionFlyoutSetting
                {
                    AccountDataKey = actionFlyoutSettingXml.GetString("AccountDataKey"),
                    AccountId = actionFlyoutSettingXml.GetLong("AccountId"),
                    AppName = actionFlyoutSettingXml.GetString("AppName"),
                    ViewName = actionFlyoutSettingXml.GetString("ViewName"),
                    ActionFlyoutName = actionFlyoutSettingXml.GetString("ActionFlyoutName"),
                    DefaultAction = actionFlyoutSettingXml.GetString("DefaultAction")
                };

                return setting;
            }

            public XElement CreateXml(ActionFlyoutSetting actionFlyoutSetting)
            {
                var settingXml = new XElement("ActionFlyoutSetting");

                settingXml.SetValue("AccountDataKey", actionFlyoutSetting.AccountDataKey, null);
                settingXml.SetValue("AccountId", actionFlyoutSetting.AccountId, 0L);
                settingXml.SetValue("AppName", actionFlyoutSetting.AppName, null);
                settingXml.SetValue("ViewName", actionFlyoutSetting.ViewName, null);
                settingXml.SetValue("ActionFlyoutName", actionFlyoutSetting.ActionFlyoutName, null);
                settingXml.SetValue("DefaultAction", actionFlyoutSetting.DefaultAction, null);

                return settingXml;
            }

            public List<ActionFlyoutSetting> CreateListFromXml(XElement actionFlyoutSettingsXml)
            {
                // Reads only direct children named ActionFlyoutSetting and skips all others, so an
                // element with none yields an empty list. The query runs once, inside ToList.
                var items = from s in actionFlyoutSettingsXml.Elements("ActionFlyoutSetting")
                            select CreateFromXml(s);

                return items.ToList();
            }

            public XElement CreateListXml(List<ActionFlyoutSetting> actionFlyoutSettings)
            {
                var actionFlyoutSettingsXml = new XElement("ActionFlyoutSettings");

                // Adds settings in list order, so reading the element back gives the same order; a
                // null list throws here.
                foreach (var setting in actionFlyoutSettings)
                {
                    actionFlyoutSettingsXml.Add(CreateXml(setting));
                }

                return actionFlyoutSettingsXml;
            }
        }
}
