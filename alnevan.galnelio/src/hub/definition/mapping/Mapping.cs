/*
 * Describes one mapping from a source to a target as named property entries: source and target
 * paths, source type, a distinct path, a map definition name and an applies-when rule. The
 * optional ToText and FromText settings are nested Propertied objects. Their sub-collections are
 * cached in fields that the setters and onPropertiesSet keep in step with the stored properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
	public class Mapping : Propertied
	{
		#region Names

		private static class Names
		{
			public const string Mapping		= "Mapping";

			public const string From  		= "From";
			public const string To    		= "To";

			public const string MapDef		= "MapDef";
			public const string ToText		= "ToText";
			public const string FromText  = "FromText";
			public const string FromType	= "FromType";
			public const string DistinctPath	= "DistinctPath";
			public const string AppliesWhen = "AppliesWhen";

		}
		#endregion

		#region Variables

		/// <summary>
		/// These cached wrappers are null until a setter supplies a value or a load finds the
		/// matching sub-collection.
		/// </summary>
		protected MappingToText _toText;
		protected MappingFromText _fromText;

		#endregion

		#region Accessors

		public string From()
		{
			return Properties.String(Names.From);

		}
		public Mapping From(string from)
		{
			Properties.String(Names.From, from);
			return this;
		}

		public string To()
		{
			return Properties.String(Names.To);

		}
		public Mapping To(string to)
		{
			Properties.String(Names.To, to);
			return this;
		}
		public MappingFromType FromType()
		{
			// A missing FromType entry reads as MappingFromType.Default.
			return Properties.EnumOrDefault(Names.FromType, MappingFromType.Default);
		}

		public Mapping FromType(MappingFromType fromType)
		{
			Properties.Enum(Names.FromType, fromType);
			return this;
		}

		public string DistinctPath()
		{
			return Properties.String(Names.DistinctPath);
		}

		public Mapping DistinctPath(string path)
		{
			Properties.String(Names.DistinctPath, path);
			return this;
		}
		
		public string MapDef()
		{
			return Properties.String(Names.MapDef);
		}

		public Mapping MapDef(string mapDef)
		{
			Properties.String(Names.MapDef, mapDef);
			return this;
		}

		public MappingToText ToText()
		{
			return _toText;
		}

		/// <summary>
		/// The cached wrapper and the stored sub-collection are set together, so the reader and the
		/// persisted data agree. Null passes null to Properties for the ToText entry.
		/// </summary>
		public void ToText(MappingToText toText)
		{
			_toText = toText;
			Properties.Properties(Names.ToText, toText == null ? null : toText.Properties);
		}

		public MappingFromText FromText()
		{
			return _fromText;
		}

		/// <summary>
		/// Works like the ToText setter: it updates the cached wrapper and stores the object's
		/// properties, or null, under FromText.
		/// </summary>
		public void FromText(MappingFromText fromText)
		{
			_fromText = fromText;
			Properties.Properties(Names.FromText, fromText == null ? null : fromText.Properties);
		}

		public AppliesWhenType AppliesWhen()
		{
			// A missing AppliesWhen entry reads as Always.
			return Properties.EnumOrDefault(Names.AppliesWhen, AppliesWhenType.Always);
		}

		public Mapping AppliesWhen(AppliesWhenType type)
		{
			Properties.Enum(Names.AppliesWhen, type);
			return this;
		}

		#endregion

		#region Construction
		public Mapping() : base(Names.Mapping) { }
		public Mapping(PropertyCollection properties) : base(properties) { }

		#endregion

		#region Overridden

		/// <summary>
		/// Rebuilds the cached ToText and FromText wrappers from loaded sub-collections. A missing
		/// one leaves its field unchanged.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var toText = Properties.Properties(Names.ToText);
			if (toText != null)
				_toText = new MappingToText(toText);

			var fromText = Properties.Properties(Names.FromText);
			if (fromText != null)
				_fromText = new MappingFromText(fromText);
		}
		#endregion
	}
}
