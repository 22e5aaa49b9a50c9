using System;

using alnevan.galnelio.property;

namespace alnevan.galnelio.mobile
{
	public class Field : Propertied
	{
		private static class Names
		{
			public const string Field = "Field";

			public const string Path = "Path";

			public const string Label = "Label";
		}

		/// <summary>
		/// The property path on the entity this field will be mapping to.
		/// </summary>
		public string Path()
		{
			return Properties.String(Names.Path);
		}

		/// <summary>
		/// Sets the property path on the entity this field will be mapping to.
		/// </summary>
		public Field Path(string path)
		{
			Properties.String(Names.Path, path);
			return this;
		}

		/// <summary>
		/// The display name for the field on mobile.
		/// </summary>
		public string Label()
		{
			return Properties.String(Names.Label);
		}

		/// <summary>
		/// Sets the display name for the field on mobile.
		/// </summary>
		public Field Label(string label)
		{
			Properties.String(Names.Label, label);
			return this;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Field"/> class.
		/// </summary>
		public Field()
			: base(Names.Field)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Field"/> class.
		/// </summary>
		/// <param name="properties">The properties.</param>
		public Field(PropertyCollection properties)
			: base(properties)
		{
		}
	}

	public class FieldCollection : PropertiedCollection<Field>
	{
		public FieldCollection(string name)
			: base(name, createMobileField)
		{
		}

		public FieldCollection(PropertyCollection properties)
			: base(properties, createMobileField)
		{
		}

		private static Field createMobileField(PropertyCollection properties)
		{
			return new Field(properties);
		}
	}
}
