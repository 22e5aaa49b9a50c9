/*
 * Settings for the ToText side of a mapping, stored as a nested collection named ToText: a value,
 * its value type, a mapping type and a separator. Each setter writes one entry and returns the
 * instance for chaining, and the enum readers fall back to Default when their entry is absent.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
	public class MappingToText : Propertied
	{
		#region Names
		
		private static class Names
		{
			public const string ToText		= "ToText";

			public const string Type		= "Type";
			public const string Value		= "Value";
			public const string Separator 	= "Separator";
			public const string ValueType	= "ValueType";
		}

		#endregion

		#region Accessors

		public string Value()
		{
			return Properties.String(Names.Value);
		}
		public MappingToText Value(string value)
		{
			Properties.String(Names.Value, value);
			return this;
		}

		public MappingValueType ValueType()
		{
			return Properties.EnumOrDefault(Names.ValueType, MappingValueType.Default);
		}

		public MappingToText ValueType(MappingValueType valueType)
		{
			Properties.Enum(Names.ValueType, valueType);
			return this;
		}

		public MappingType Type()
		{
			// A missing Type entry reads as MappingType.Default.
			return Properties.EnumOrDefault(Names.Type, MappingType.Default);
		}

		public MappingToText Type(MappingType type)
		{
			Properties.Enum(Names.Type, type);
			return this;
		}

		/// <summary>
		/// Returns the Separator entry as stored; nothing here supplies a default.
		/// </summary>
		public string Separator()
		{
			return Properties.String(Names.Separator);
		}

		public MappingToText Separator(string separator)
		{
			Properties.String(Names.Separator, separator);
			return this;
		}
		#endregion

		#region Construction

		public MappingToText() : base(Names.ToText) { }
		public MappingToText(PropertyCollection properties) : base(properties) { }

		#endregion
	}
}
