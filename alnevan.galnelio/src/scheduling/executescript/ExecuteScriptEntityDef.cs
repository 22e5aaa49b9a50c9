/*
 * Holds the entity definition string that ExecuteScriptScheduledItem's default constructor
 * assigns.
 */
namespace alnevan.galnelio.scheduling.executescript
{
    public class ExecuteScriptEntityDef
    {
        public const string ExecuteScriptScheduledItem = "alnevan_Scheduling.alnevan_ExecuteScriptScheduledItem";
    }
}
