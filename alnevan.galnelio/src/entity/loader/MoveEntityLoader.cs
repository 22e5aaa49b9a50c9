/*
 * Maps a MoveEntity to and from XML using three values: DomainKey, EntityId and TargetPartitionId.
 * Their names are held as constants in the nested Xml class, so both methods use the same
 * spelling.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.entity.loader
{
	public class MoveEntityLoader : LoaderBase<MoveEntity>
	{
		public MoveEntityLoader() : base("MoveEntity", "MoveEntities") { }

		protected override void createFromXml(XElement moveEntityXml, MoveEntity moveEntity)
		{

			moveEntity.DomainKey = moveEntityXml.GetString(Xml.DomainKey);
			moveEntity.EntityId = moveEntityXml.GetLong(Xml.EntityId);
			moveEntity.TargetPartitionId = moveEntityXml.GetLong(Xml.TargetPartitionId);
		}

		protected override void createXml(MoveEntity moveEntity, XElement moveEntityXml)
		{

			moveEntityXml.SetValue(Xml.DomainKey, moveEntity.DomainKey);
			moveEntityXml.SetValue(Xml.EntityId, moveEntity.EntityId, 0L);
			moveEntityXml.SetValue(Xml.TargetPartitionId, moveEntity.TargetPartitionId, 0L);
		}

		/// <summary>
		/// Shared value names, so the read and write methods cannot drift apart. MoveEntity and
		/// MoveEntities match the names given to the base constructor.
		/// </summary>
		public static class Xml
		{
			public const string DomainKey = "DomainKey";
			public const string EntityId = "EntityId";
			public const string TargetPartitionId = "TargetPartitionId";
			public const string MoveEntity = "MoveEntity";
			public const string MoveEntities = "MoveEntities";
		}
	}
}
