/*
 * Maps PartitionTreeItem fields to and from XML through the LoaderBase hooks. The base constructor
 * is given the element names "PartitionTreeItem" and "PartitionTreeItems". createFromXml fills an
 * instance it is handed, and createXml writes values onto an element it is handed. The same names
 * are used in both directions, so data written here can be read back here.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.partition.loader
{
	public class PartitionTreeItemLoader : LoaderBase<PartitionTreeItem>
	{
		private static EntityKeyLoader entityKeyLoader = new EntityKeyLoader();

		public PartitionTreeItemLoader() 
            : base("PartitionTreeItem", "PartitionTreeItems")
		{
		}

		/// <summary>
		/// Reads only the listed fields; IsArchived, IsPending, Instance and InstanceId stay at
		/// whatever the passed-in instance already held.
		/// </summary>
		protected override void createFromXml(XElement partitionTreeItemXml, PartitionTreeItem partitionTreeItem)
		{
			partitionTreeItem.ParentPartitionId = partitionTreeItemXml.GetLong("ParentPartitionId");
			partitionTreeItem.IsActive = partitionTreeItemXml.GetBool("IsActive");
			partitionTreeItem.Id = partitionTreeItemXml.GetLong("Id");
			// If the PartitionType value is absent or unreadable as a PartitionScope, the item
			// gets DomainPartition.
			partitionTreeItem.PartitionType = partitionTreeItemXml.GetEnum("PartitionType", PartitionScope.DomainPartition);
			partitionTreeItem.ParentAppName = partitionTreeItemXml.GetString("ParentAppName");
			partitionTreeItem.EntityDefName = partitionTreeItemXml.GetString("EntityDefName");
			partitionTreeItem.UnqualifiedEntityDefName = partitionTreeItemXml.GetString("UnqualifiedEntityDefName");
			partitionTreeItem.CreatedDateTime = partitionTreeItemXml.GetDateTime("CreatedDateTime");
			partitionTreeItem.AppName = partitionTreeItemXml.GetString("AppName");
			partitionTreeItem.Name = partitionTreeItemXml.GetString("Name");
			partitionTreeItem.Number = partitionTreeItemXml.GetString("Number");
			partitionTreeItem.DomainShareId = partitionTreeItemXml.GetGuid("DomainShareId");
		}

		protected override void createXml(PartitionTreeItem partitionTreeItem, XElement partitionTreeItemXml)
		{
			partitionTreeItemXml.SetValue("ParentPartitionId", partitionTreeItem.ParentPartitionId);
			partitionTreeItemXml.SetValue("IsActive", partitionTreeItem.IsActive);
			partitionTreeItemXml.SetValue("Id", partitionTreeItem.Id);
			// The enum is written as its name, and the third argument is the DomainPartition name,
			// matching the fallback that createFromXml uses.
			partitionTreeItemXml.SetValue("PartitionType", partitionTreeItem.PartitionType.ToString(), PartitionScope.DomainPartition.ToString());
			partitionTreeItemXml.SetValue("ParentAppName", partitionTreeItem.ParentAppName);
			partitionTreeItemXml.SetValue("EntityDefName", partitionTreeItem.EntityDefName);
			partitionTreeItemXml.SetValue("UnqualifiedEntityDefName", partitionTreeItem.UnqualifiedEntityDefName);
			partitionTreeItemXml.SetValue("CreatedDateTime", partitionTreeItem.CreatedDateTime);
			partitionTreeItemXml.SetValue("AppName", partitionTreeItem.AppName);
			partitionTreeItemXml.SetValue("Name", partitionTreeItem.Name);
			partitionTreeItemXml.SetValue("Number", partitionTreeItem.Number);
			partitionTreeItemXml.SetValue("DomainShareId", partitionTreeItem.DomainShareId);
			partitionTreeItemXml.SetValue("ParentPartitionId", partitionTreeItem.ParentPartitionId);
		}
	}

}
