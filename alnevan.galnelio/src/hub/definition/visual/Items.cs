/*
 * Describes a list-style visual that shows items through configurable columns (ItemsField), column
 * groupings, intakes, a panel, a where condition and delete and insert settings. Simple values sit
 * directly in the inherited property collection, while nested parts are kept twice: as typed
 * objects in private fields and as sub-collections under their own keys. Setters write both, and
 * onPropertiesSet rebuilds the typed fields from the sub-collections when the object is loaded
 * from stored properties. Culturization walks the nested parts and then the label, and the
 * resource-builder Prepare hook makes sure a fields collection exists.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Items : Visual<Items>, IPathed, ILabeled, resourcebuilder.IBuild
    {
        #region Properties

        /// <summary>
        /// Typed views over sub-collections of Properties; each stays null until a setter creates
        /// it or onPropertiesSet finds its key.
        /// </summary>
        private Panel _panel;
        private ItemsFieldCollection _fields;
        private PropertiedCollection<ItemsFieldGrouping> _fieldGroupings;
        /// <summary>
        /// Filled only by onPropertiesSet from the Where key; no setter in this class writes it.
        /// </summary>
        private ConditionCollection _whereConditions;
        private IntakeCollection _intakes;
        private ItemsDelete _delete;
        private ItemsInsert _insert;


        public Condition Where()
        {
            // Exposes only the first condition of the collection, or null when no Where
            // sub-collection was loaded.
            return _whereConditions == null ? null : _whereConditions.FirstOrDefault();
        }

        public override string Type { get { return "Items"; } }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public Items Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public Items Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }
        public string ParentPath()
        {
            return Properties.String(Names.ParentPath);
        }

        public Items ParentPath(string parentPath)
        {
            Properties.String(Names.ParentPath, parentPath);
            return this;
        }
        public string DefaultEntityDef()
        {
            return Properties.String(Names.DefaultEntityDef);
        }

        public Items DefaultEntityDef(string defaultEntityDef)
        {
            Properties.String(Names.DefaultEntityDef, defaultEntityDef);
            return this;
        }

        public Panel Panel()
        {
            return _panel;
        }

        public Items Panel(Panel panel)
        {
            _panel = panel;
            // Stores the panel's own property collection under the Panel key, or null when the
            // panel is cleared, so the stored form matches the cached field.
            Properties.Properties(Names.Panel, _panel == null ? null : _panel.Properties);
            return this;
        }

        public IOrdered<ItemsField> Fields()
        {
            // Assigning to an IOrdered local first gives both operands of ?? the same type;
            // callers receive the shared empty sequence instead of null when no fields exist.
            IOrdered<ItemsField> fields = _fields;
            return fields ?? OrderedHelper<ItemsField>.Empty;
        }

        public IOrdered<ItemsFieldGrouping> FieldGroupings()
        {
            IOrdered<ItemsFieldGrouping> fieldGroupings = _fieldGroupings;
            return fieldGroupings ?? OrderedHelper<ItemsFieldGrouping>.Empty;
        }

        public IOrdered<Intake> Intakes()
        {
            IOrdered<Intake> intakes = _intakes;
            return intakes ?? OrderedHelper<Intake>.Empty;
        }

        public string CommandSets()
        {
            return Properties.String(Names.CommandSets);
        }

        public Items CommandSets(string commandSets)
        {
            Properties.String(Names.CommandSets, commandSets);
            return this;
        }


        /// <summary>
        /// Creates the Fields sub-collection on first use, so adding the first field is what brings
        /// the Fields key into the properties.
        /// </summary>
        public Items Field(ItemsField field)
        {
            createFields();
            _fields.Add(field);
            return this;
        }

        public Items Intake(Intake intake)
        {
            // Creates the Intakes sub-collection lazily, the same way createFields does for
            // fields.
            if (_intakes == null)
                _intakes = new IntakeCollection(Properties.New(Names.Intakes));

            _intakes.Add(intake);
            return this;
        }

        public int? StretchIndex()
        {
            // No default is passed and the result stays nullable, unlike the other integer getters
            // in these classes that call .Value.
            return Properties.IntOrDefault(Names.StretchIndex);
        }

        public Items StretchIndex(int? stretchIndex)
        {
            Properties.Int(Names.StretchIndex, stretchIndex);
            return this;
        }

        private void createFields()
        {
            // A second call keeps the existing collection, so both Prepare and Field can call it
            // safely in any order.
            if (_fields == null)
                _fields = new ItemsFieldCollection(Properties.New(Names.Fields));
        }

        public ItemsDelete Delete()
        {
            return _delete;
        }

        public Items Delete(ItemsDelete delete)
        {
            _delete = delete;
            Properties.Properties(Names.Delete, _delete == null ? null : _delete.Properties);
            return this;
        }

        public ItemsInsert Insert()
        {
            return _insert;
        }

        public Items Insert(ItemsInsert insert)
        {
            _insert = insert;
            Properties.Properties(Names.Insert, _insert == null ? null : _insert.Properties);
            return this;
        }
        #endregion

        #region .ctor
        public Items()
            : base(Names.Items)
        {
        }

        public Items(PropertyCollection properties)
            : base(properties)
        {
        }
        #endregion

        #region IDatatize members
        /// <summary>
        /// Fills DefaultEntityDef from the attribute's linked entity definition only when it is
        /// null or empty, so a value set earlier is kept; entityDef is not read.
        /// </summary>
        public void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute)
        {
            if (String.IsNullOrEmpty(DefaultEntityDef()))
                DefaultEntityDef(entityDefAttribute.LinkedEntityDefName);
        }
        #endregion


        #region Base class overrides

        /// <summary>
        /// Runs when the property collection is assigned and rebuilds each typed field from its
        /// sub-collection; a key that is absent leaves its field unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            // The base runs first so inherited state is set up before the nested parts are built.
            base.onPropertiesSet();

            PropertyCollection fieldsPropertyCollection = Properties.Properties(Names.Fields);

            if (fieldsPropertyCollection != null)
                _fields = new ItemsFieldCollection(fieldsPropertyCollection);

            PropertyCollection fieldGroupingPropertyCollection = Properties.Properties(Names.FieldGroupings);

            if (fieldGroupingPropertyCollection != null)
                _fieldGroupings = new PropertiedCollection<ItemsFieldGrouping>(fieldGroupingPropertyCollection);

            PropertyCollection intakesPropertyCollection = Properties.Properties(Names.Intakes);

            if (intakesPropertyCollection != null)
                _intakes = new IntakeCollection(intakesPropertyCollection);

            PropertyCollection panelPropertyCollection = Properties.Properties(Names.Panel);

            if (panelPropertyCollection != null)
                _panel = new Panel(panelPropertyCollection);

            PropertyCollection wherePropertyCollection = Properties.Properties(Names.Where);

            if (wherePropertyCollection != null)
                _whereConditions = new ConditionCollection(wherePropertyCollection);

            PropertyCollection deletePropertyCollection = Properties.Properties(Names.Delete);

            if (deletePropertyCollection != null)
                _delete = new ItemsDelete(deletePropertyCollection);

            PropertyCollection insertPropertyCollection = Properties.Properties(Names.Insert);

            if (insertPropertyCollection != null)
                _insert = new ItemsInsert(insertPropertyCollection);
        }


        /// <summary>
        /// Passes the tokenizer down to fields, groupings, intakes, the panel and the insert
        /// settings, skipping any that are null, then tokenizes this object's own label.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);

            if (_fields != null)
            {
                foreach (ItemsField itemsField in _fields)
                    itemsField.culturize(tokenizer);
            }

            if (_fieldGroupings != null)
            {
                foreach (ItemsFieldGrouping itemsFieldGrouping in _fieldGroupings)
                    itemsFieldGrouping.culturize(tokenizer);
            }

            if (_intakes != null)
            {
                foreach (Intake intake in _intakes)
                    intake.Culturize(tokenizer);
            }

            if (_panel != null)
                _panel.Culturize(tokenizer);

            if (_insert != null)
                _insert.Culturize(tokenizer);

            // Read, tokenize and write back, so the stored label is replaced in place by its
            // tokenized form.
            Label(tokenizer(Label()));
        }
        #endregion


        #region IBuild members
        /// <summary>
        /// Explicit interface implementation for the resource builder; it ensures a Fields
        /// sub-collection exists even for an Items with no columns.
        /// </summary>
        void resourcebuilder.IBuild.Prepare()
        {
            createFields();
        }
        #endregion

        #region Nested Types

        /// <summary>
        /// Keys used in the property collection; Items is also the element name given to the base
        /// constructor.
        /// </summary>
        private static class Names
        {
            public const string Label = "Label";
            public const string Path = "Path";
            public const string Panel = "Panel";
            public const string Fields = "Fields";
            public const string FieldGroupings = "FieldGroupings";
            public const string Intakes = "Intakes";
            public const string Items = "Items";
            public const string Where = "Where";
            public const string DefaultEntityDef = "DefaultEntityDef";
            public const string StretchIndex = "StretchIndex";
            public const string ParentPath = "ParentPath";
            public const string Delete = "Delete";
            public const string Insert = "Insert";
            public const string CommandSets = "CommandSets";
        }

        #endregion

    }
}
