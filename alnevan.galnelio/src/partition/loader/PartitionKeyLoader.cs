/*
 * Converts PartitionKey, a domain key plus a numeric id, to and from a "PartitionKey" element. The
 * list methods use a "PartitionKeys" wrapper. Reading and writing use the same value names,
 * DomainKey and Id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.partition.loader
{
	public class PartitionKeyLoader 
	{
		public PartitionKey CreateFromXml(XElement partitionKeyXml)
		{
			return new PartitionKey
			{
				DomainKey = partitionKeyXml.GetString("DomainKey"),
				Id = partitionKeyXml.GetLong("Id")
			};
		}

		public XElement CreateXml(PartitionKey partitionKey)
		{
			XElement partitionKeyXml = new XElement("PartitionKey");
			
			partitionKeyXml.SetValue("DomainKey", partitionKey.DomainKey);
			partitionKeyXml.SetValue("Id", partitionKey.Id);

			return partitionKeyXml;
		}

		public List<PartitionKey> CreateListFromXml(XElement partitionKeysXml)
		{
			// Only direct "PartitionKey" children are read, one key each, in document order.
			return (from partitionKeyXml in partitionKeysXml.Elements("PartitionKey") select CreateFromXml(partitionKeyXml)).ToList();
		}

		/// <summary>
		/// Accepts any sequence and enumerates it once, adding one "PartitionKey" element per key.
		/// </summary>
		public XElement CreateListXml(IEnumerable<PartitionKey> partitionKeys)
		{
			XElement partitionKeysXml = new XElement("PartitionKeys");

			foreach (PartitionKey partitionKey in partitionKeys)
			{
				partitionKeysXml.Add(CreateXml(partitionKey));
			}

			return partitionKeysXml;
		}

	}
}
