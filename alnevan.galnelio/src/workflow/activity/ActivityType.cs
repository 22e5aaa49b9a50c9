/*
 * The values are explicit, 0 through 10 with no gaps, so member order can change without changing
 * any number, and a new member needs its own unused value.
 */
namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Enumeration of the kinds of workflow activities.
    /// </summary>
    public enum ActivityType
    {
        CreateActivityNotification = 0,
        CreateTask = 1,
        UpdateTask = 2,
        EntityTransform = 3,
        SendForSignature = 4,
        StepTransition = 5,
        InvokeMethod = 6,
        ExecuteScript = 7,
        CloseTask = 8,
        CancelSignatureRequest = 9,
        WebHookNotification = 10
    }
}
