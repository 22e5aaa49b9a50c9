/*
 * Attribute names ScriptName and Parameters, each equal to its identifier.
 */
namespace alnevan.galnelio.scheduling.executescript
{
    public static class ExecuteScriptEntityAttribute
    {
        public const string ScriptName = "ScriptName";
        public const string Parameters = "Parameters";
    }
}
