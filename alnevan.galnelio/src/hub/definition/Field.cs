/*
 * Defines a field entry that refers to a field definition by name, stored as the FieldDef string
 * in its property collection. It also defines a collection that turns every loaded property set
 * into a Field without checking its name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class Field : Propertied
    {
        #region Names
        private static class Names
        {
            public const string Field = "Field";
            public const string FieldDef = "FieldDef";
        }
        #endregion

        #region Properties
        public string FieldDef()
        {
            return Properties.String(Names.FieldDef);
        }

        public Field FieldDef(string fieldDef)
        {
            Properties.String(Names.FieldDef, fieldDef);
            return this;
        }

        #endregion

        #region Constructors
        public Field() : base(Names.Field) {}
        public Field(PropertyCollection properties) : base(properties) { }
        #endregion
    }

    public class FieldCollection : PropertiedCollection<Field>
    {
        public FieldCollection(string name) : base(name, createField) {}
        public FieldCollection(PropertyCollection properties) : base(properties, createField) {}
        /// <summary>
        /// Every entry becomes a Field, whatever its property name.
        /// </summary>
        private static Field createField(PropertyCollection properties)
        {
			return new Field(properties);
		}
    }
}
