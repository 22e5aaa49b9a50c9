/*
 * Holds an attribute name, its type and a persistence type, all set once in the constructor and
 * only changeable through protected setters.
 */
namespace alnevan.galnelio.hub.entity
{
	public class AttributePersistenceState
	{
		public string Name { get; protected set; }
		public AttributeType AttributeType { get; protected set; }
		public PersistenceType PersistenceType { get; protected set; }

		public AttributePersistenceState( string name, AttributeType attributeType, PersistenceType persistenceType )
		{
			this.Name = name;
			this.AttributeType = attributeType;
			this.PersistenceType = persistenceType;
		}
	}
}
