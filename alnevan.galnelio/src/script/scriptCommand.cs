/*
 * Operations on scripts: run one, set debug mode, and manage breakpoints.
 */
namespace alnevan.galnelio.script {

    public enum ScriptCommand {
        ExecuteScript,
        SetDebugMode,
        AddBreakPoint,
        RemoveBreakPoint,
        ClearBreakPoints
    }
}
