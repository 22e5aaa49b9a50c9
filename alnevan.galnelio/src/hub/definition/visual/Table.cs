/*
 * Describes a table element whose row and column definitions are held as child property
 * collections under the RowDefinitions and ColumnDefinitions keys, each wrapped by a typed
 * collection field. The wrappers are created lazily when a definition is added or when the builder
 * prepares the element. They are rebuilt from stored properties when the element's properties are
 * loaded. createRow and createColumn turn each child property collection into a typed definition.
 */
using System;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.collection;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Table : Visual<Table>, IBuild
    {
        private static class Names { public const string Table = "Table", RowDefinitions = "RowDefinitions", ColumnDefinitions = "ColumnDefinitions"; }

        private PropertiedCollection<TableRowDefinition> _rowDefinitions = null;
        private PropertiedCollection<TableColumnDefinition> _columnDefinitions = null;

        public override string Type { get { return Names.Table; } }

        public Table RowDefinition(TableRowDefinition rowDefinition)
        {
            createRowDefinitions();
            _rowDefinitions.Add(rowDefinition);

            return this;
        }

        /// <summary>
        /// Only the first call creates a new RowDefinitions node; later calls reuse the wrapper, so
        /// rows added earlier are not lost.
        /// </summary>
        private void createRowDefinitions()
        {
            if (_rowDefinitions == null)
            {
                _rowDefinitions = new PropertiedCollection<TableRowDefinition>(Properties.New(Names.RowDefinitions), createRow);
            }
        }

        /// <summary>
        /// Before any row is added or loaded, this returns a shared empty ordered list rather than
        /// null, and it does not create the node.
        /// </summary>
        public IOrdered<TableRowDefinition> RowDefinitions()
        {
            return (_rowDefinitions as IOrdered<TableRowDefinition>) ?? OrderedHelper<TableRowDefinition>.Empty;
        }

        public Table ColumnDefinition(TableColumnDefinition columnDefinition)
        {
            createColumnDefinitions();
            _columnDefinitions.Add(columnDefinition);

            return this;
        }

        private void createColumnDefinitions()
        {
            if (_columnDefinitions == null)
            {
                _columnDefinitions = new PropertiedCollection<TableColumnDefinition>(Properties.New(Names.ColumnDefinitions), createColumn);
            }
        }

        public IOrdered<TableColumnDefinition> ColumnDefinitions()
        {
            return (_columnDefinitions as IOrdered<TableColumnDefinition>) ?? OrderedHelper<TableColumnDefinition>.Empty;
        }

        public Table() : base(Names.Table) { }

        public Table(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// A stored definitions node replaces the matching wrapper; if a node is absent, that field
        /// is left as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var propsRow = Properties.Properties(Names.RowDefinitions);
            var propsColumn = Properties.Properties(Names.ColumnDefinitions);

            if (propsRow != null)
            {
                _rowDefinitions = new PropertiedCollection<TableRowDefinition>(propsRow, createRow);
            }

            if (propsColumn != null)
            {
                _columnDefinitions = new PropertiedCollection<TableColumnDefinition>(propsColumn, createColumn);
            }
        }

        private TableRowDefinition createRow(PropertyCollection propertyCollection)
        {
            return new TableRowDefinition(propertyCollection);
        }

        private TableColumnDefinition createColumn(PropertyCollection propertyCollection)
        {
            return new TableColumnDefinition(propertyCollection);
        }


        /// <summary>
        /// Makes sure both definition wrappers exist, even when no definition was ever added.
        /// </summary>
        void IBuild.Prepare()
        {
            createColumnDefinitions();
            createRowDefinitions();
        }
    }
}
