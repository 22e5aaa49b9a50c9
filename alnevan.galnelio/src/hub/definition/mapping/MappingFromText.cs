/*
 * Settings for the FromText side of a mapping, stored as a nested collection named FromText. It
 * currently holds only a value type.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
	public class MappingFromText : Propertied
	{
		#region Names

		private static class Names
		{
			public const string FromText	 = "FromText";
			public const string ValueType	 = "ValueType";
		}

		#endregion

		#region Accessors

		public MappingValueType ValueType()
		{
			// A missing ValueType entry reads as MappingValueType.Default.
			return Properties.EnumOrDefault(Names.ValueType, MappingValueType.Default);
		}

		public MappingFromText ValueType(MappingValueType valueType)
		{
			Properties.Enum(Names.ValueType, valueType);
			return this;
		}
		#endregion

		#region Construction

		public MappingFromText() : base(Names.FromText) { }
		public MappingFromText(PropertyCollection properties) : base(properties) { }

		#endregion
	}
}
