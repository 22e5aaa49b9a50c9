/*
 * Holds a workflow definition migration: a HubDef name and a list of Conversion entries, stored in
 * the inherited PropertyCollection. The conversions wrapper is built on the first Conversion call
 * or from a stored Conversions entry in onPropertiesSet. Until then, Conversions() returns an
 * empty sequence. Each Conversion can in turn carry TaskMap entries, and a TaskMap can nest
 * further maps.
 */
namespace alnevan.galnelio.workflow.migration
{
    using property;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class WorkflowDefMigration : Propertied
    {
        private ConversionCollection _conversions;

        public WorkflowDefMigration() : base(Names.WorkflowDefMigration)
        {
        }

        public WorkflowDefMigration(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// The first call creates the Conversions child collection through Properties.New, and
        /// later calls add to it. Each call returns this for chaining.
        /// </summary>
        public WorkflowDefMigration Conversion(Conversion conversion)
        {
            if (_conversions == null)
            {
                _conversions = new ConversionCollection(Properties.New(Names.Conversions));
            }

            _conversions.Add(conversion);
            return this;
        }

        public IEnumerable<Conversion> Conversions()
        {
            return _conversions as IEnumerable<Conversion> ?? Enumerable.Empty<Conversion>();
        }

        public string HubDef()
        {
            return Properties.String(Names.HubDef);
        }

        public WorkflowDefMigration HubDef(string hubDef)
        {
            Properties.String(Names.HubDef, hubDef);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // A missing Conversions entry leaves _conversions unchanged.
            PropertyCollection conversions = Properties.Properties(Names.Conversions);
            if (conversions != null)
            {
                _conversions = new ConversionCollection(conversions);
            }
        }

        static class Names
        {
            public const string WorkflowDefMigration = "WorkflowDefMigration";

            public const string HubDef = "HubDef";
            public const string Conversions = "Conversions";
        }
    }
}
