/*
 * Cost summary field definition that reports "CostSummary" as its Type and carries two text
 * labels: a total label and a save-to-calculate label. culturize runs the base class first, then
 * passes each label through the tokenizer and stores the result back.
 */
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class CostSummary : Field<CostSummary>
    {
        public override string Type
        {
            get
            {
                return Names.CostSummary;
            }
        }

        public CostSummary()
            : base(Names.CostSummary)
        {
        }

        public CostSummary(property.PropertyCollection properties)
            : base(properties)
        {
        }

        public string TotalLabel()
        {
            return Properties.String(Names.TotalLabel);
        }

        public CostSummary TotalLabel(string label)
        {
            Properties.String(Names.TotalLabel, label);
            return this;
        }

        public string SaveToCalculateLabel()
        {
            return Properties.String(Names.SaveToCalculateLabel);
        }

        public CostSummary SaveToCalculateLabel(string label)
        {
            Properties.String(Names.SaveToCalculateLabel, label);
            return this;
        }

        protected override void culturize(Func<string, string> tokenizer)
        {
            // The base class culturizes first, so its labels are converted before these two. Each
            // label's tokenizer output replaces its stored value.
            base.culturize(tokenizer);
            TotalLabel(tokenizer(TotalLabel()));
            SaveToCalculateLabel(tokenizer(SaveToCalculateLabel()));
        }

        private static class Names
        {
            public const string CostSummary = "CostSummary";
            public const string TotalLabel = "TotalLabel";
            public const string SaveToCalculateLabel = "SaveToCalculateLabel";
        }
    }
}
