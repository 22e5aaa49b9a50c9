/*
 * Cost unit field definition that reports "CostUnit" as its Type. It stores two data paths, one
 * for the unit and one for its status, plus header and status labels, all as strings in its
 * properties. culturize localizes only the labels by sending each through the tokenizer after the
 * base class has run; the paths are never passed to it. ApplyDataTag simply forwards to the base
 * class.
 */
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class CostUnit : Field<CostUnit>
    {
        public override string Type
        {
            get
            {
                return Names.CostUnit;
            }
        }

        public CostUnit()
            : base(Names.CostUnit)
        {
        }

        public CostUnit(property.PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Path and StatusPath use independent keys, so setting one leaves the other as it was.
        /// </summary>
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public CostUnit Path(string name)
        {
            Properties.String(Names.Path, name);
            return this;
        }

        public string StatusPath()
        {
            return Properties.String(Names.StatusPath);
        }

        public CostUnit StatusPath(string name)
        {
            Properties.String(Names.StatusPath, name);
            return this;
        }

        /// <summary>
        /// The quantity, unit of measure, unit price and total header labels are each a separate
        /// string under their own key.
        /// </summary>
        public string QuantityHeaderLabel()
        {
            return Properties.String(Names.QuantityHeaderLabel);
        }

        public CostUnit QuantityHeaderLabel(string label)
        {
            Properties.String(Names.QuantityHeaderLabel, label);
            return this;
        }

        public string UnitOfMeasureHeaderLabel()
        {
            return Properties.String(Names.UnitOfMeasureHeaderLabel);
        }

        public CostUnit UnitOfMeasureHeaderLabel(string label)
        {
            Properties.String(Names.UnitOfMeasureHeaderLabel, label);
            return this;
        }

        public string UnitPriceHeaderLabel()
        {
            return Properties.String(Names.UnitPriceHeaderLabel);
        }

        public CostUnit UnitPriceHeaderLabel(string label)
        {
            Properties.String(Names.UnitPriceHeaderLabel, label);
            return this;
        }

        public string TotalHeaderLabel()
        {
            return Properties.String(Names.TotalHeaderLabel);
        }

        public CostUnit TotalHeaderLabel(string label)
        {
            Properties.String(Names.TotalHeaderLabel, label);
            return this;
        }

        /// <summary>
        /// StatusLabel has no Header prefix in its name, but culturize converts it together with
        /// the header labels.
        /// </summary>
        public string StatusLabel()
        {
            return Properties.String(Names.StatusLabel);
        }

        public CostUnit StatusLabel(string label)
        {
            Properties.String(Names.StatusLabel, label);
            return this;
        }

        /// <summary>
        /// The override adds nothing; it forwards the data tag to the base class unchanged.
        /// </summary>
        public override void ApplyDataTag(ui.DataTag dataTag)
        {
            base.ApplyDataTag(dataTag);
        }

        protected override void culturize(Func<string, string> tokenizer)
        {
            // Each label is read, tokenized and written back in turn. A label that was never set
            // is passed to the tokenizer as whatever Properties.String returns for a missing key.
            base.culturize(tokenizer);
            QuantityHeaderLabel(tokenizer(QuantityHeaderLabel()));
            UnitOfMeasureHeaderLabel(tokenizer(UnitOfMeasureHeaderLabel()));
            UnitPriceHeaderLabel(tokenizer(UnitPriceHeaderLabel()));
            TotalHeaderLabel(tokenizer(TotalHeaderLabel()));
            StatusLabel(tokenizer(StatusLabel()));
        }

        private static class Names
        {
            public const string CostUnit = "CostUnit";
            public const string Units = "Units";
            public const string Path = "Path";
            public const string StatusPath = "StatusPath";
            public const string QuantityHeaderLabel = "QuantityHeaderLabel";
            public const string UnitOfMeasureHeaderLabel = "UnitOfMeasureHeaderLabel";
            public const string UnitPriceHeaderLabel = "UnitPriceHeaderLabel";
            public const string TotalHeaderLabel = "TotalHeaderLabel";
            public const string StatusLabel = "StatusLabel";
            public const string CostUnitLabel = "CostUnitLabel";
        }
    }
}
