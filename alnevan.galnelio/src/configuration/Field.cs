/*
 * Describes one field gathered for a sheet: the attribute it reads, a label, a base entity
 * definition name, link and attachment flags, and a list of FieldValue entries. The default
 * constructor only creates the empty value list, so the strings start null and both flags false.
 * The copy constructor copies the scalar values, then builds a new list holding a FieldValue copy
 * of each source value.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// A field collected during export or export_occurrence events used to populate a Sheet
    /// </summary>
    public class Field
    {
        private string _attribute;
        public string Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        private bool _isLink;
        public bool IsLink
        {
            get { return _isLink; }
            set { _isLink = value; }
        }

        private bool _isAttached;
        public bool IsAttached
        {
            get { return _isAttached; }
            set { _isAttached = value; }
        }

        private List<FieldValue> _fieldValues;
        public List<FieldValue> FieldValues
        {
            get { return _fieldValues; }
            set { _fieldValues = value; }
        }

        private string _label;
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        private string _baseEntityDef;
        public string BaseEntityDef
        {
            get { return _baseEntityDef; }
            set { _baseEntityDef = value; }
        }

        public Field()
        {
            FieldValues = new List<FieldValue>();
        }

        public Field(Field copy)
        {
            Attribute = copy.Attribute;
            Label = copy.Label;
            IsLink = copy.IsLink;
            IsAttached = copy.IsAttached;
            BaseEntityDef = copy.BaseEntityDef;
            FieldValues = new List<FieldValue>();
            // Each value is cloned rather than shared, so editing a copied Field's values leaves
            // the source's values unchanged; the source list must be non-null.
            foreach (FieldValue fieldValue in copy.FieldValues)
            {
                var c = new FieldValue(fieldValue);
                FieldValues.Add(c);
            }
        }
    }
}
