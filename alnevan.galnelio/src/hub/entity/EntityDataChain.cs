namespace alnevan.galnelio.hub.entity
{
	/// <summary>
	/// One link of the path walked while resolving: the entity reached, the attribute segment it
	/// was reached through, and the link it was reached from (null at the root).
	/// </summary>
	public class EntityDataChain
	{
		public EntityData EntityData { get; protected set; }

		public string Segment { get; protected set; }

		public EntityDataChain Previous { get; protected set; }

		public EntityDataChain( EntityData entityData, string segment, EntityDataChain previous )
		{
			EntityData = entityData;
			Segment = segment;
			Previous = previous;
		}
	}
}
