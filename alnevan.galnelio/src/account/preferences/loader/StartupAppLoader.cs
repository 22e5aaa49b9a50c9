/*
 * Converts StartupApp objects to and from XML without the shared loader base. Each app is a
 * StartupApp element with five values read and written by name. A list is a StartupApps element
 * whose StartupApp children pass through the single-item methods in order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.account.preferences.loader
{
    public class StartupAppLoader
        {
            public StartupApp CreateFromXml(XElement startupAppXml)
            {
                var result = new StartupApp
                {
                    PartitionId = startupAppXml.GetLong("PartitionId"),
                    DomainKey = startupAppXml.GetString("DomainKey"),
                    AppHostType = startupAppXml.GetString("AppHostType"),
                    MenuKey = startupAppXml.GetString("MenuKey"),
                    SortOrder = startupAppXml.GetInt("SortOrder")
                };

                return result;
            }

            public XElement CreateXml(StartupApp startupApp)
            {
                var startupAppXml = new XElement("StartupApp");

                startupAppXml.SetValue("PartitionId", startupApp.PartitionId, 0L);
                startupAppXml.SetValue("DomainKey", startupApp.DomainKey, null);
                startupAppXml.SetValue("AppHostType", startupApp.AppHostType, null);
                startupAppXml.SetValue("MenuKey", startupApp.MenuKey, null);
                // Passes 0 as the default argument for SortOrder, the value an unset SortOrder
                // also has, following the same pattern as 0L for PartitionId and null for the
                // strings.
                startupAppXml.SetValue("SortOrder", startupApp.SortOrder, 0);

                return startupAppXml;
            }

            public List<StartupApp> CreateListFromXml(XElement startupAppsXml)
            {
                // Skips children with any other name; with no StartupApp children the result is an
                // empty list.
                var items = from s in startupAppsXml.Elements("StartupApp")
                            select CreateFromXml(s);

                return items.ToList();
            }

            public XElement CreateListXml(List<StartupApp> startupApps)
            {
                var startupAppsXml = new XElement("StartupApps");

                foreach (var startupApp in startupApps)
                {
                    startupAppsXml.Add(CreateXml(startupApp));
                }

                return startupAppsXml;
            }
        }
}
