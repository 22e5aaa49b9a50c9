/*
 * Converts PartitionInfo to and from a "PartitionInfo" XML element, handing the key to
 * PartitionKeyLoader and the menu to MenuLoader. A missing child element leaves that property as
 * the PartitionInfo constructor set it. The list methods wrap many items in a "PartitionInfos"
 * element.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.partition;
using alnevan.galnelio.partition.loader;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.partition.loader
{
	public class PartitionInfoLoader 
	{
		public PartitionInfo CreateFromXml(XElement partitionInfoXml)
		{
			PartitionInfo partitionsInformation = new PartitionInfo();

			// Children are found by element name, so reading does not depend on the order in which
			// CreateXml writes Menu and PartitionKey.
			XElement partitionKeyXml = partitionInfoXml.Element("PartitionKey");
			if (partitionKeyXml != null)
			{
				PartitionKeyLoader partitionKeyLoader = new PartitionKeyLoader();
				partitionsInformation.Key = partitionKeyLoader.CreateFromXml(partitionKeyXml);
			}

			XElement menuXml = partitionInfoXml.Element("Menu");
			if (menuXml != null)
			{
			    MenuLoader menuLoader = new ui.loader.MenuLoader();
				partitionsInformation.Menu = menuLoader.CreateFromXml(menuXml);
			}

			return partitionsInformation;
		}

		public XElement CreateXml(PartitionInfo partitionInfo)
		{
			XElement partitionInfoXml = new XElement("PartitionInfo");

			// Null parts are left out entirely, which CreateFromXml reads back as an absent
			// element.
			if (partitionInfo.Menu != null)
			{
			    MenuLoader menuLoader = new ui.loader.MenuLoader();
				partitionInfoXml.Add(menuLoader.CreateXml(partitionInfo.Menu));
			}

			if (partitionInfo.Key != null)
			{
				PartitionKeyLoader partitionKeyLoader = new PartitionKeyLoader();
				partitionInfoXml.Add(partitionKeyLoader.CreateXml(partitionInfo.Key));
			}

			return partitionInfoXml;
		}

		/// <summary>
		/// Only direct "PartitionInfo" children are read; other elements are ignored.
		/// </summary>
		public List<PartitionInfo> CreateListFromXml(XElement partitionInfosXml)
		{
			return (from partitionInfoXml in partitionInfosXml.Elements("PartitionInfo") select CreateFromXml(partitionInfoXml)).ToList();
		}

		public XElement CreateListXml(List<PartitionInfo> partitionInfos)
		{
			XElement partitionInfosXml = new XElement("PartitionInfos");

			foreach (PartitionInfo partitionInfo in partitionInfos)
			{
				partitionInfosXml.Add(CreateXml(partitionInfo));
			}

			return partitionInfosXml;
		}
	}
}
