/*
 * Read-only view of a cost unit: its name, label, aggregate function and backing Entity.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.cost
{
    public interface ICostUnitDefinition
    {
        string AggregateFunction { get; }
        string CostUnitName { get; }
        Entity Entity { get; }
        string EntityDefName { get; }
        string Label { get; }
    }
}
