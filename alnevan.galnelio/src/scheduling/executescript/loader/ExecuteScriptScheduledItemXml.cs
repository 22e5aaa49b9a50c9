/*
 * Four string constants for execute-script items; ScriptName and Parameters repeat
 * ExecuteScriptEntityAttribute's values.
 */
namespace alnevan.galnelio.scheduling.executescript.loader
{
    public static class ExecuteScriptScheduledItemXml
    {
        public const string ExecuteScript = "ExecuteScript";
        public const string ExecuteScripts = "ExecuteScripts";
        public const string ScriptName = "ScriptName";
        public const string Parameters = "Parameters";
    }
}
