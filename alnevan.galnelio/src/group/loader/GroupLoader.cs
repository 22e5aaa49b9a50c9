/*
 * Converts a Group to and from XML on top of the common handling in AppResourceLoaderBase, which
 * each override calls first. Scalar fields are read and written with the utility GetX and SetValue
 * helpers under matching names. The group's four child lists are delegated to GroupAppLoader,
 * EntityActionLoader, EntityActionListLoader and EntityViewLoader, each created fresh on every
 * call.
 */
using System.Linq;
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.group.loader
{
    public class GroupLoader : AppResourceLoaderBase<Group>
    {
        /// <summary>
        /// Passes the element names used for a single group and for a list of groups, in the same
        /// way GroupAppLoader passes App and Apps.
        /// </summary>
        public GroupLoader()
            : base("Group", "Groups")
        {
        }

        protected override void createFromXml(XElement groupXml, Group group)
        {
            // Base fields are filled before the group-specific ones, so the assignments below take
            // precedence if the base sets the same properties.
            base.createFromXml(groupXml, group);

            group.Ref = groupXml.GetString("Ref");
            // Id and PartitionId are two separate values in the XML but form one EntityKey on the
            // group, and createXml splits them back out.
            group.Key = new EntityKey { Id = groupXml.GetLong("Id"), PartitionId = groupXml.GetLong("PartitionId") };
            group.Label = groupXml.GetString("Label");
            group.Description = groupXml.GetString("Description");
            group.InheritedPartitionId = groupXml.GetLong("InheritedPartitionId");
            group.MemberPartitionId = groupXml.GetLong("MemberPartitionId");
            // IsCore and IsEditable are read with an explicit default of false, unlike the
            // MoveToDomainPartition read below.
            group.IsCore = groupXml.GetBool("IsCore", false);
            group.IsEditable = groupXml.GetBool("IsEditable", false);
            group.InviteMessageSubjectKey = groupXml.GetString("InviteMessageSubjectKey");
            group.InviteMessageBodyKey = groupXml.GetString("InviteMessageBodyKey");
            group.PartitionPath = groupXml.GetString("PartitionPath");
            group.SourceAppName = groupXml.GetString("SourceAppName");
            group.MoveToDomainPartition = groupXml.GetBool("MoveToDomainPartition");
            group.AdminGroupName = groupXml.GetString("AdminGroupName");
            group.AdminGroupId = groupXml.GetLong("AdminGroupId");

            XElement appListXml = groupXml.Element("Apps");
            // Each child list is assigned only when its wrapper element exists, so a missing
            // element leaves the property as the Group already had it rather than setting an empty
            // list.
            if (appListXml != null)
            {
                group.Apps = new GroupAppLoader().CreateListFromXml(appListXml).ToList();
            }

            XElement eActionListXml = groupXml.Element("EntityActions");
            if (eActionListXml != null)
            {
                group.EntityActions = new EntityActionLoader().CreateListFromXml(eActionListXml).ToList();
            }

            XElement eActionListsXml = groupXml.Element("EntityActionLists");
            if (eActionListsXml != null)
            {
                group.EntityActionLists =
                    new EntityActionListLoader().CreateListFromXml(eActionListsXml).ToList();
            }

            XElement entityViewsXml = groupXml.Element("EntityViews");
            if (entityViewsXml != null)
            {
                group.EntityViews = new EntityViewLoader().CreateListFromXml(entityViewsXml).ToList();
            }
        }


        protected override void createXml(Group group, XElement groupXml)
        {
            // Mirror of createFromXml. group.Key must be non-null, because its Id and PartitionId
            // are written directly.
            base.createXml(group, groupXml);

            groupXml.SetValue("Ref", group.Ref);
            groupXml.SetValue("Id", group.Key.Id);
            groupXml.SetValue("PartitionId", group.Key.PartitionId);
            groupXml.SetValue("Label", group.Label);
            groupXml.SetValue("Description", group.Description);
            groupXml.SetValue("InheritedPartitionId", group.InheritedPartitionId);
            groupXml.SetValue("MemberPartitionId", group.MemberPartitionId);
            groupXml.SetValue("IsCore", group.IsCore);
            groupXml.SetValue("IsEditable", group.IsEditable);
            groupXml.SetValue("InviteMessageSubjectKey", group.InviteMessageSubjectKey);
            groupXml.SetValue("InviteMessageBodyKey", group.InviteMessageBodyKey);
            groupXml.SetValue("PartitionPath", group.PartitionPath);
            groupXml.SetValue("SourceAppName", group.SourceAppName);
            groupXml.SetValue("MoveToDomainPartition", group.MoveToDomainPartition);
            groupXml.SetValue("AdminGroupId", group.AdminGroupId);
            groupXml.SetValue("AdminGroupName", group.AdminGroupName);


            // Apps is written only when it has items, so an empty list produces no Apps element
            // and reads back as whatever the Group holds by default. The other three lists are
            // written even when they are empty.
            if ((group.Apps != null) && group.Apps.Count > 0)
            {
                groupXml.Add(new GroupAppLoader().CreateListXml(group.Apps));
            }

            if (group.EntityActions != null)
            {
                groupXml.Add(new EntityActionLoader().CreateListXml(group.EntityActions));
            }

            if (group.EntityActionLists != null)
            {
                groupXml.Add(new EntityActionListLoader().CreateListXml(group.EntityActionLists));
            }

            if (group.EntityViews != null)
            {
                groupXml.Add(new EntityViewLoader().CreateListXml(group.EntityViews));
            }
        }
    }
}
