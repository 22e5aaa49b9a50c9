using System.Collections.Generic;

using alnevan.galnelio.property;

namespace alnevan.galnelio.mobile
{
	/// <summary>
	/// Contains mobile information about an event log.
	/// </summary>
	public class Log : Propertied
	{
		private static IEnumerable<Field> _noFields = new Field[0];
		/// <summary>
		/// The mobile fields on the event log.
		/// </summary>
		private FieldCollection _fields;

		public static class Names
		{
			public const string Log = "Log";

			public const string Fields = "Fields";
		}

		/// <summary>
		/// Gets the fields.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<Field> Fields()
		{
			// This never returns null; with no fields it returns a shared empty array.
			return _fields ?? _noFields;
		}

		/// <summary>
		/// Adds a new field to the collection.
		/// </summary>
		/// <param name="field">The field to add.</param>
		public Log Field(Field field)
		{
			if (_fields == null)
			{
				// The Fields collection is created only on the first add, so a log with no added
				// fields has no Fields entry.
				_fields = new FieldCollection(Properties.New(Names.Fields));
			}

			_fields.Add(field);
			return this;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Log"/> class.
		/// </summary>
		public Log()
			: base(Names.Log)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Log"/> class.
		/// </summary>
		/// <param name="properties">The properties.</param>
		public Log(PropertyCollection properties)
			: base(properties)
		{
		}

		/// <summary>
		/// Called when the underlying property collection has been set or changed.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			PropertyCollection fieldsProperty = Properties.Properties(Names.Fields);
			// A missing Fields entry leaves the earlier cached collection in place.
			if (fieldsProperty != null)
			{
				_fields = new FieldCollection(fieldsProperty);
			}
		}
	}
}
