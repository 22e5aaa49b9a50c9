/*
 * Inflow commands; Run is 0 and so is the default, followed by GetDef and GetDefs.
 */
namespace alnevan.galnelio.inflow
{
    public enum InflowCommand
    {
        Run = 0,
        GetDef = 1,
        GetDefs = 2
    }
}
