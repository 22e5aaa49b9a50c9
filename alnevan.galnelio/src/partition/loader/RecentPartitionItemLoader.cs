/*
 * Maps RecentPartitionItem's Label, Number, DomainKey, Path and Id to and from XML through the
 * LoaderBase hooks. Every element and value name comes from the nested Xml constants, so both
 * directions use the same keys. ShowNumber and ShowDomain are not stored, so a loaded item keeps
 * whatever those flags held before createFromXml ran.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.partition.loader
{
	public class RecentPartitionItemLoader : LoaderBase<RecentPartitionItem>
	{
		public RecentPartitionItemLoader() 
            : base(RecentPartitionItemLoader.Xml.RecentPartitionItem, RecentPartitionItemLoader.Xml.RecentPartitionItems)
		{
		}

		protected override void createFromXml(XElement recentPartitionXml, RecentPartitionItem recentPartition)
		{
			recentPartition.Label = recentPartitionXml.GetString(RecentPartitionItemLoader.Xml.Label);
			recentPartition.Number = recentPartitionXml.GetString(RecentPartitionItemLoader.Xml.Number);
			recentPartition.DomainKey = recentPartitionXml.GetString(RecentPartitionItemLoader.Xml.DomainKey);
			recentPartition.Path = recentPartitionXml.GetString(RecentPartitionItemLoader.Xml.Path);
			recentPartition.Id = recentPartitionXml.GetLong(RecentPartitionItemLoader.Xml.Id);
		}
		protected override void createXml(RecentPartitionItem recentPartition, XElement recentPartitionXml)
		{
			recentPartitionXml.SetValue(RecentPartitionItemLoader.Xml.Label, recentPartition.Label);
			recentPartitionXml.SetValue(RecentPartitionItemLoader.Xml.Number, recentPartition.Number);
			recentPartitionXml.SetValue(RecentPartitionItemLoader.Xml.DomainKey, recentPartition.DomainKey);
			recentPartitionXml.SetValue(RecentPartitionItemLoader.Xml.Path, recentPartition.Path);
			recentPartitionXml.SetValue(RecentPartitionItemLoader.Xml.Id, recentPartition.Id);
		}

		/// <summary>
		/// Changing any of these strings changes the XML format, and XML already written with the
		/// old names would then no longer be read by these names.
		/// </summary>
		public static class Xml
		{
			public const string RecentPartitionItem = "RecentPartitionItem";
			public const string RecentPartitionItems = "RecentPartitionItems";
			public const string DomainKey = "DomainKey";
			public const string Number = "Number";
			public const string Path = "Path";
			public const string Id = "Id";
			public const string Label = "Label";
		}
	}

}
