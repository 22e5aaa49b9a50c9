using System.Linq;
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.group.loader
{
    /// <summary>
    /// Reads and writes one app granted to a group, as an "App" element inside an "Apps" list.
    /// </summary>
    public class GroupAppLoader : LoaderBase<GroupApp>
    {
        private readonly AppRoleLoader _appRoleLoader = new AppRoleLoader();

        public GroupAppLoader()
            : base("App", "Apps")
        {
        }

        protected override void createFromXml(XElement groupAppXml, GroupApp groupApp)
        {
            groupApp.GroupId = groupAppXml.GetLong("GroupId");
            groupApp.IsInherited = groupAppXml.GetBool("IsInherited");
            groupApp.Label = groupAppXml.GetString("Label");
            groupApp.Name = groupAppXml.GetString("Name");
            groupApp.PartitionId = groupAppXml.GetLong("PartitionId");
            groupApp.Ref = groupAppXml.GetString("Ref");

            XElement rolesXml = groupAppXml.Element("Roles");
            // Roles stays null when there is no Roles element, which createXml reads as "omit the
            // element".
            if (rolesXml != null)
            {
                groupApp.Roles = _appRoleLoader.CreateListFromXml(rolesXml).ToList();
            }

            // An AppScope that is missing or does not parse falls back to AppScope.Default.
            groupApp.AppScope = EnumHelper<AppScope>.Parse(groupAppXml.GetString("AppScope"),
                AppScope.Default);
        }


        protected override void createXml(GroupApp groupApp, XElement groupAppXml)
        {
            groupAppXml.SetValue("GroupId", groupApp.GroupId);
            groupAppXml.SetValue("IsInherited", groupApp.IsInherited);
            groupAppXml.SetValue("Label", groupApp.Label);
            groupAppXml.SetValue("Name", groupApp.Name);
            groupAppXml.SetValue("PartitionId", groupApp.PartitionId);
            groupAppXml.SetValue("Ref", groupApp.Ref);
            groupAppXml.SetValue("AppScope", groupApp.AppScope.ToString());

            // Null and empty lists round-trip differently: null writes nothing, empty writes an
            // empty Roles list.
            if (groupApp.Roles != null)
            {
                //NOTE: if list is null, let us assume that even the <Roles> XElement was null and therefore ignore it
                //      if list is empty, it could either be empty because XElement is empty or because the Role doesn't include any role.
                //      In either case, it would result in empty list xml.
                groupAppXml.Add(_appRoleLoader.CreateListXml(groupApp.Roles));
            }
        }

    }
}
