/*
 * Holds cost configuration settings in a property collection and exposes the configured statuses
 * as a StatusCollection over a child collection named Statuses. Status appends one status at a
 * time and creates that child on first use. Statuses reads the statuses back. onPropertiesSet
 * rebuilds the wrapper from an existing Statuses child when a whole property collection is
 * assigned, so both paths work on the same backing data.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.cost
{
    public class CostConfiguration : Propertied
    {
        #region "Names (areas names for cost configuration)"
        public static class Names
        {
            public const string CostConfiguration = "CostConfiguration";
            public const string Statuses = "Statuses";
        }
        #endregion "Names (areas names for cost configuration)"

        public CostConfiguration() : base(Names.CostConfiguration) { }

        public CostConfiguration(PropertyCollection properties):base(properties)
        { }

        #region "Statuses"

        /// <summary>
        /// Shared empty result, so Statuses never returns null before any status has been added.
        /// </summary>
        static IEnumerable<Status> _noStatuses = new Status[0];

        StatusCollection _statuses;

        public IEnumerable<Status> Statuses()
        {
            IEnumerable<Status> result = _statuses;
            return result ?? _noStatuses;
        }

        public CostConfiguration Status(Status status)
        {
            if (_statuses == null)
            {
                _statuses = new StatusCollection(Properties.New(Names.Statuses));
            }

            _statuses.Add(status);
            return this;
        }

        #endregion "Statuses"

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var statusesProperties = Properties.Properties(Names.Statuses);

            if (statusesProperties != null)
            {
                _statuses = new StatusCollection(statusesProperties);
            }
        }
    }
}
