/*
 * Describes a field definition as chainable accessors over a property collection. It covers
 * strings for path, name, label, data tag and linked entity definition, three-state flags for
 * resizing and sorting, and enums stored as their member names. A nested lookup list is kept both
 * as a wrapper and as a nested property set. Culturize and ApplyDataTag rewrite the label from a
 * tokenizer or a data tag, and onPropertiesSet rebuilds the lookup list wrapper once properties
 * are supplied. FieldDefCollection builds a FieldDef from every loaded property set.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.ui;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.definition
{
    public class FieldDef : Propertied
    {
        #region Names
        private static class Names
        {
            public const string FieldDef = "FieldDef";
            public const string Path = "Path";
            public const string Name = "Name";
            public const string Label = "Label";
			public const string IsResizable = "IsResizable";
            public const string IsSortable = "IsSortable";
            public const string DataTag = "DataTag";
            public const string DataType = "DataType";
			public const string FieldType = "FieldType";
			public const string LinkedEntityDefName = "LinkedEntityDefName";
			public const string LookupList = "LookupList";
		}
		#endregion

		/// <summary>
		/// Wrapper over the LookupList property set, assigned by the LookupList setter or by
		/// onPropertiesSet.
		/// </summary>
		private LookupList _lookupList;

        #region Properties

        /// <summary>
        /// Null when the entry is absent, so an unset flag is distinct from false; IsSortable works
        /// the same way.
        /// </summary>
        public bool? IsResizable()
        {
			return Properties.BoolOrDefault(Names.IsResizable, default(bool?));
        }

        public FieldDef IsResizable(bool? isResizable)
        {
            Properties.Bool(Names.IsResizable, isResizable);
            return this;
        }

        public bool? IsSortable()
        {
            return Properties.BoolOrDefault(Names.IsSortable, default(bool?));
        }

        public FieldDef IsSortable(bool? isSortable)
        {
            Properties.Bool(Names.IsSortable, isSortable);
            return this;
        }

        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public FieldDef Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public FieldDef Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public FieldDef Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string DataTag()
        {
            return Properties.String(Names.DataTag);
        }

        public FieldDef DataTag(string dataTag)
        {
            Properties.String(Names.DataTag, dataTag);
            return this;
        }

        /// <summary>
        /// Values that are missing or do not parse fall back to Default instead of throwing.
        /// </summary>
        public EntityAttributeDataType DataType()
        {
            return EnumHelper<EntityAttributeDataType>.Parse(Properties.String(Names.DataType), EntityAttributeDataType.Default);
        }

        public FieldDef DataType(EntityAttributeDataType dataType)
        {
            // Stored as the enum member's name, which the DataType getter parses back.
            Properties.String(Names.DataType, dataType.ToString());
            return this;
        }

		public FieldType FieldType()
		{
			// Missing or unparseable values give FieldType.Default; the type is qualified with its
			// namespace because inside this class the simple name FieldType refers to this method.
			return EnumHelper<FieldType>.Parse(Properties.String(Names.FieldType), definition.FieldType.Default);
		}

		public FieldDef FieldType(FieldType fieldType)
		{
			Properties.String(Names.FieldType, fieldType.ToString());
			return this;
		}

		public LookupList LookupList()
		{
			return _lookupList;
		}

		public FieldDef LookupList(LookupList lookupList)
		{
			// Writes the nested property set first, then the wrapper; a null argument clears both,
			// since lookupList?.Properties then yields null.
			Properties.Properties(Names.LookupList, lookupList?.Properties);
			_lookupList = lookupList;
			return this;
		}

		public string LinkedEntityDefName()
		{
			return Properties.String(Names.LinkedEntityDefName);
		}

		public FieldDef LinkedEntityDefName(string linkedEntityDefName)
		{
			Properties.String(Names.LinkedEntityDefName, linkedEntityDefName);
			return this;
		}
		#endregion

		#region Constructors
		public FieldDef() : base(Names.FieldDef) { }
        public FieldDef(PropertyCollection properties) : base(properties) { }
		#endregion Constructors

		#region public methods

		/// <summary>
		/// Passes the current label, null if unset, to the tokenizer and stores whatever it returns
		/// as the new label.
		/// </summary>
		public void Culturize(Func<String, String> tokenizer)
		{
			Label(tokenizer(Label()));
		}

		public void ApplyDataTag(DataTag dataTag)
        {
            // A data tag object always wins and overwrites any existing label, even one set
            // explicitly.
            if (dataTag != null)
            {
                Label(dataTag.Label);
            }
            else
            {
                // Without a data tag object, an empty label falls back to the DataTag name in
                // braces: DataTag "price" gives the label "{price}", because the doubled braces in
                // the format string are escapes.
                if (String.IsNullOrEmpty(Label()) && !String.IsNullOrEmpty(DataTag()))
                {
                    Label(String.Format("{{{0}}}", DataTag()));
                }
            }
        }

		/// <summary>
		/// Wraps the LookupList set only when it is present; otherwise _lookupList keeps its
		/// current value.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			var properties = Properties.Properties(Names.LookupList);
			if (properties != null) _lookupList = new LookupList(properties);

		}
		#endregion public methods
	}

    public class FieldDefCollection : PropertiedCollection<FieldDef>
    {
		public FieldDefCollection(string name) : base(name, createFieldDef)
		{
		}

		public FieldDefCollection(PropertyCollection properties) : base(properties, createFieldDef){}

        /// <summary>
        /// Every entry becomes a FieldDef, whatever its property name.
        /// </summary>
        private static FieldDef createFieldDef(PropertyCollection properties)
        {
            return new FieldDef(properties);
        }
    }

}
