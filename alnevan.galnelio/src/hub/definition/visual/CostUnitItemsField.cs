/*
 * Items-field form of the cost unit that also acts as a container of five child items fields,
 * built once in either constructor and exposed through enumeration. The children are a number
 * field, a lookup field, a currency field and two text block fields, the last of them typed as
 * currency. Each child receives one of this field's header labels and its grouping. Because
 * createFields copies those values when it runs, labels set or culturized later do not reach the
 * children that are already built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.hub.definition.visual
{
    public class CostUnitItemsField : ItemsField<CostUnitItemsField>, IItemsFieldContainer
    {
        /// <summary>
        /// Holds five children in a fixed order: quantity, unit of measure, unit price, status and
        /// total. Enumeration yields them in that order.
        /// </summary>
        private List<ItemsField> _fields;

        public CostUnitItemsField()
            : base(Names.CostUnit)
        {
            // No labels have been set at this point, so the children start with whatever the label
            // getters return for missing keys.
            createFields();
        }

        public CostUnitItemsField(property.PropertyCollection properties)
            : base(properties)
        {
            // The base constructor has already run with the given properties, so the children pick
            // up the stored labels and grouping.
            createFields();
        }

        /// <summary>
        /// Both the generic and the non-generic enumerator come from the same list, so either form
        /// yields the same five fields.
        /// </summary>
        public IEnumerator<ItemsField> GetEnumerator()
        {
            return _fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _fields.GetEnumerator();
        }

        private void createFields()
        {
            _fields = new List<ItemsField>();
            _fields.Add(new NumberItemsField()
                            .HeaderLabel(QuantityHeaderLabel())
                            .FieldGrouping(FieldGrouping())
                        );
            _fields.Add(new LookupItemsField()
                        .HeaderLabel(UnitOfMeasureHeaderLabel())
                        .FieldGrouping(FieldGrouping())
                        );
            _fields.Add(new CurrencyItemsField()
                        .HeaderLabel(UnitPriceHeaderLabel())
                        .FieldGrouping(FieldGrouping())
                        );
            // The status child takes StatusHeaderLabel, and that label exists only on this items
            // form, not on the field form.
            _fields.Add(new TextBlockItemsField()
                        .HeaderLabel(StatusHeaderLabel())
                        .FieldGrouping(FieldGrouping())
                        );
            // The total is shown in a text block but is marked with the currency data type, unlike
            // the status block before it.
            _fields.Add(new TextBlockItemsField()
                        .HeaderLabel(TotalHeaderLabel())
                        .FieldGrouping(FieldGrouping())
                        .DataType(EntityAttributeDataType.Currency));
        }

        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public CostUnitItemsField Path(string name)
        {
            Properties.String(Names.Path, name);
            return this;
        }

        public string StatusPath()
        {
            return Properties.String(Names.StatusPath);
        }

        public CostUnitItemsField StatusPath(string name)
        {
            Properties.String(Names.StatusPath, name);
            return this;
        }

        public string QuantityHeaderLabel()
        {
            return Properties.String(Names.QuantityHeaderLabel);
        }

        public CostUnitItemsField QuantityHeaderLabel(string label)
        {
            Properties.String(Names.QuantityHeaderLabel, label);
            return this;
        }

        public string UnitOfMeasureHeaderLabel()
        {
            return Properties.String(Names.UnitOfMeasureHeaderLabel);
        }

        public CostUnitItemsField UnitOfMeasureHeaderLabel(string label)
        {
            Properties.String(Names.UnitOfMeasureHeaderLabel, label);
            return this;
        }

        public string UnitPriceHeaderLabel()
        {
            return Properties.String(Names.UnitPriceHeaderLabel);
        }

        public CostUnitItemsField UnitPriceHeaderLabel(string label)
        {
            Properties.String(Names.UnitPriceHeaderLabel, label);
            return this;
        }

        public string StatusHeaderLabel()
        {
            return Properties.String(Names.StatusHeaderLabel);
        }

        public CostUnitItemsField StatusHeaderLabel(string label)
        {
            Properties.String(Names.StatusHeaderLabel, label);
            return this;
        }

        public string TotalHeaderLabel()
        {
            return Properties.String(Names.TotalHeaderLabel);
        }

        public CostUnitItemsField TotalHeaderLabel(string label)
        {
            Properties.String(Names.TotalHeaderLabel, label);
            return this;
        }

        /// <summary>
        /// Only this field's own labels are tokenized. The child fields in _fields keep the label
        /// strings they copied at construction.
        /// </summary>
        internal override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            QuantityHeaderLabel(tokenizer(QuantityHeaderLabel()));
            UnitOfMeasureHeaderLabel(tokenizer(UnitOfMeasureHeaderLabel()));
            UnitPriceHeaderLabel(tokenizer(UnitPriceHeaderLabel()));
            StatusHeaderLabel(tokenizer(StatusHeaderLabel()));
            TotalHeaderLabel(tokenizer(TotalHeaderLabel()));
        }

        private static class Names
        {
            public const string CostUnit = "CostUnit";
            public const string Path = "Path";
            public const string StatusPath = "StatusPath";
            public const string QuantityHeaderLabel = "QuantityHeaderLabel";
            public const string UnitOfMeasureHeaderLabel = "UnitOfMeasureHeaderLabel";
            public const string UnitPriceHeaderLabel = "UnitPriceHeaderLabel";
            public const string StatusHeaderLabel = "StatusHeaderLabel";
            public const string TotalHeaderLabel = "TotalHeaderLabel";
        }
    }
}
