/*
 * Outflow commands: Run 0, GetDef 1 and GetDefs 2, the same values as InflowCommand.
 */
namespace alnevan.galnelio.outflow
{
    public enum OutflowCommand
    {
        Run = 0,
        GetDef = 1,
        GetDefs = 2
    }
}
