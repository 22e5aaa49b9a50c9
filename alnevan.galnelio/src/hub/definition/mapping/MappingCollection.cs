/*
 * Typed collection of mappings; the factory handed to the base wraps each stored property
 * sub-collection in a new Mapping.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
	public class MappingCollection : PropertiedCollection<Mapping>
	{
		#region Construction

		public MappingCollection(string name) : base(name, createMapping) { }
		public MappingCollection(PropertyCollection properties) : base(properties, createMapping) { }

		private static Mapping createMapping(PropertyCollection properties)
		{
			return new Mapping(properties);
		}

		#endregion
	}
}
