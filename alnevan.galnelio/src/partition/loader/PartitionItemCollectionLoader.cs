/*
 * Reads and writes trees of PartitionItem objects as XML. Each item's scalar fields are written as
 * attributes. Optional nested elements hold the Parent item, the "EntityDefs" list and the child
 * "PartitionItems", and the private create methods call themselves on these. The public pair
 * handles the outer collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.partition.loader
{
	public class PartitionItemCollectionLoader
	{
		/// <summary>
		/// The root element's name is not checked; only its direct "PartitionItem" children are
		/// read.
		/// </summary>
		public PartitionItemCollection CreateFromXml(XElement partitionItemCollectionXml)
		{
			PartitionItemCollection collection = new PartitionItemCollection
			{
				Items = new List<PartitionItem>() 
			};

			foreach (XElement partitionItemXml in partitionItemCollectionXml.Elements("PartitionItem"))
			{
				collection.Items.Add(createItemFromXml(partitionItemXml));
			}

			return collection;
		}

		/// <summary>
		/// The root is named "PartitionItems", the same name each item uses for its children, so a
		/// collection and a child list share one shape.
		/// </summary>
		public XElement CreateXml(PartitionItemCollection partitionItemCollection)
		{
			XElement partitionItemCollectionXml = new XElement("PartitionItems");

			if (partitionItemCollection.Items != null)
			{
				foreach (PartitionItem partitionItem in partitionItemCollection.Items)
				{
					partitionItemCollectionXml.Add(createItemXml(partitionItem));
				}
			}

			return partitionItemCollectionXml;
		}

		private PartitionItemEntityDef createEntityDefFromXml(XElement entityDefXml)
		{
			return new PartitionItemEntityDef()
			{
				AppName = entityDefXml.GetString("AppName"),
				EntityDefName = entityDefXml.GetString("EntityDefName")
			};
		}

		/// <summary>
		/// A null name is written as an empty attribute, so null and empty cannot be told apart
		/// after a round trip.
		/// </summary>
		private XElement createEntityDefXml(PartitionItemEntityDef entityDef)
		{
			return new XElement("EntityDef", 
				new XAttribute("AppName", entityDef.AppName ?? string.Empty),
				new XAttribute("EntityDefName", entityDef.EntityDefName??string.Empty)
				);
		}

		/// <summary>
		/// Children and EntityDefs always start as empty lists, so a loaded item never has them
		/// null even when the elements are absent.
		/// </summary>
		private PartitionItem createItemFromXml(XElement partitionItemXml)
		{
			PartitionItem partitionItem = new PartitionItem
			{
				AppName = partitionItemXml.GetString("AppName"),
				ListName = partitionItemXml.GetString("ListName"),
				Name = partitionItemXml.GetString("Name"),
				Children = new List<PartitionItem>(),
				DataViewName = partitionItemXml.GetString("DataViewName"),
				DomainKey = partitionItemXml.GetString("DomainKey"),
				DomainPartitionId = partitionItemXml.GetLong("DomainPartitionId"),
				DomainShareId = partitionItemXml.GetGuid("DomainShareId"),
				EntityDefName = partitionItemXml.GetString("EntityDefName"),
				EntityDefs = new List<PartitionItemEntityDef>(),
				EntityId = partitionItemXml.GetLong("EntityId"),
				IconUri = partitionItemXml.GetString("IconUri"),
				IsItemContainer = partitionItemXml.GetBool("IsItemContainer"),
				DomainPartitionChildCount = partitionItemXml.GetLong("DomainPartitionChildCount"),
				AppPartitionChildCount = partitionItemXml.GetLong("AppPartitionChildCount"),
				SubPartitionChildCount = partitionItemXml.GetLong("SubPartitionChildCount"),
				Label = partitionItemXml.GetString("Label"),
				Number = partitionItemXml.GetString("Number"),
				PartitionId = partitionItemXml.GetLong("PartitionId"),
				Type = partitionItemXml.GetEnum("Type", PartitionItemType.App),
				Path = partitionItemXml.GetString("Path")
			};

			// createItemXml writes exactly one item inside "Parent", so the first descendant in
			// document order is that item. A "Parent" with no PartitionItem makes First() throw
			// InvalidOperationException. The result is a fresh object, not an instance shared with
			// the rest of the tree.
			XElement parentXml = partitionItemXml.Element("Parent");
			if (parentXml != null)
			{
				partitionItem.Parent = createItemFromXml(parentXml.Descendants("PartitionItem").First());
			}

			// Create EntityDefs
			XElement entityDefs = partitionItemXml.Element("EntityDefs");
			if (entityDefs != null)
			{
				foreach (XElement entityDef in entityDefs.Elements("EntityDef"))
				{
					partitionItem.EntityDefs.Add(createEntityDefFromXml(entityDef));
				}
			}

			// Create Child Partitions. (Children)
			XElement partitionItemsXml = partitionItemXml.Element("PartitionItems");
			if (partitionItemsXml != null)
			{
				foreach (XElement childPartitionItemXml in partitionItemsXml.Elements("PartitionItem"))
				{
					partitionItem.Children.Add(createItemFromXml(childPartitionItemXml));
				}
			}

			return partitionItem;
		}

		/// <summary>
		/// Writing recurses through both Parent and Children, so the object graph must have no
		/// cycle between them or the recursion does not end.
		/// </summary>
		private XElement createItemXml(PartitionItem partitionItem)
		{
			// Null strings become empty attributes. Type is written through the enum's text form,
			// which createItemFromXml reads back with App as its fallback.
			XElement partitionItemXml = new XElement("PartitionItem", 
				new XAttribute("AppName", partitionItem.AppName ?? string.Empty), 
				new XAttribute("ListName", partitionItem.ListName ?? string.Empty), 
				new XAttribute("Name", partitionItem.Name ?? string.Empty), 
				new XAttribute("DataViewName", partitionItem.DataViewName ?? string.Empty), 
				new XAttribute("DomainKey", partitionItem.DomainKey ?? string.Empty), 
				new XAttribute("DomainPartitionId", partitionItem.DomainPartitionId), 
				new XAttribute("DomainShareId", partitionItem.DomainShareId), 
				new XAttribute("EntityDefName", partitionItem.EntityDefName ?? string.Empty), 
				new XAttribute("EntityId", partitionItem.EntityId), 
				new XAttribute("IconUri", partitionItem.IconUri ?? string.Empty), 
				new XAttribute("IsItemContainer", partitionItem.IsItemContainer), 
				new XAttribute("DomainPartitionChildCount", partitionItem.DomainPartitionChildCount), 
				new XAttribute("AppPartitionChildCount", partitionItem.AppPartitionChildCount), 
				new XAttribute("SubPartitionChildCount", partitionItem.SubPartitionChildCount), 
				new XAttribute("Label", partitionItem.Label ?? string.Empty), 
				new XAttribute("Number", partitionItem.Number ?? string.Empty), 
				new XAttribute("PartitionId", partitionItem.PartitionId), 
				new XAttribute("Type", partitionItem.Type), 
				new XAttribute("Path", partitionItem.Path ?? string.Empty)
				);

			// Create Parent
			if (partitionItem.Parent != null)
			{
				XElement parentXml = new XElement("Parent");
				parentXml.Add(createItemXml(partitionItem.Parent));
				partitionItemXml.Add(parentXml);
			}

			// Create EntityDefs
			if (partitionItem.EntityDefs != null && partitionItem.EntityDefs.Count > 0)
			{
				XElement entityDefs = new XElement("EntityDefs");
				foreach (PartitionItemEntityDef entityDef in partitionItem.EntityDefs)
				{
					entityDefs.Add(createEntityDefXml(entityDef));
				}
				partitionItemXml.Add(entityDefs);
			}

			// Create Child Partitions. (Children)
			if (partitionItem.Children != null && partitionItem.Children.Count > 0)
			{
				XElement childPartitionItemsXml = new XElement("PartitionItems");
				foreach (PartitionItem childItem in partitionItem.Children)
				{
					childPartitionItemsXml.Add(createItemXml(childItem));
				}

				partitionItemXml.Add(childPartitionItemsXml);
			}

			return partitionItemXml;
		}
	}
}
