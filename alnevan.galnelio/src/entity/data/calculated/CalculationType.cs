/*
 * Ways a calculated value is produced, numbered from Default at zero.
 */
using System.Diagnostics.CodeAnalysis;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.entity.data.calculated
{
    public enum CalculationType
    {
        Default = 0,
        DataSource = 1,
        Script = 2,
        Formula = 3
    }
}
