/*
 * Declares adding primary cost units and associated names under them, fetching a unit's string map
 * and testing an association, leaving duplicate handling to implementations.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.cost
{
    public interface IContractCalculationCostUnitDictionary
    {
        void AddAssociatedCostUnit(string primaryCostUnitName, string associatedCostUnitName);
        void AddPrimaryCostUnit(string costUnitName);
        Dictionary<string, string> GetPrimaryCostUnit(string costUnitName);
        bool HasAssociatedCostUnit(string primaryCostUnitName, string associatedCostUnitName);
    }
}
