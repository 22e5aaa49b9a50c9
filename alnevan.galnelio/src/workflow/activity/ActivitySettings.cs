namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Abstract base class used for activities.
    /// </summary>
    public abstract class ActivitySettings
    {
        protected ActivitySettings()
        {
        }
    }

    /// <summary>
    /// Deep-copies settings by their runtime type. Each subclass needs its own branch here, or its
    /// copies become null.
    /// </summary>
    public static class ActivitySettingsHelper
    {
        public static ActivitySettings Copy(ActivitySettings activitySettings, bool copyKeys)
        {
            // Null input gives null output.
            if (activitySettings == null)
            {
                return null;
            }
            else if (activitySettings is CreateTaskActivitySettings)
            {
                return new CreateTaskActivitySettings(activitySettings as CreateTaskActivitySettings, copyKeys);
            }
            else if (activitySettings is CreateActivityNotificationSettings)
            {
                return new CreateActivityNotificationSettings(activitySettings as CreateActivityNotificationSettings, copyKeys);
            }
            else if (activitySettings is EntityTransformActivitySettings)
            {
                return new EntityTransformActivitySettings(activitySettings as EntityTransformActivitySettings); //Don't need to copy since we don't have anything with a key.
            }
            else if (activitySettings is InvokeMethodActivitySettings)
            {
                return new InvokeMethodActivitySettings(activitySettings as InvokeMethodActivitySettings); //Don't need to copy since we don't have anything with a key.
            }
            else if (activitySettings is SendForSignatureActivitySettings)
            {
                return new SendForSignatureActivitySettings(activitySettings as SendForSignatureActivitySettings, copyKeys);
            }
            else if (activitySettings is CancelSignatureRequestActivitySettings)
            {
                return new CancelSignatureRequestActivitySettings(activitySettings as CancelSignatureRequestActivitySettings, copyKeys);
            }
            else if (activitySettings is StepTransitionActivitySettings)
            {
                return new StepTransitionActivitySettings(activitySettings as StepTransitionActivitySettings); //Don't need to copy since we don't have anything with a key.
            }
            else if (activitySettings is UpdateTaskActivitySettings)
            {
                return new UpdateTaskActivitySettings(activitySettings as UpdateTaskActivitySettings); //Don't need to copy since we don't have anything with a key.
            }
            else if (activitySettings is ExecuteScriptActivitySettings)
            {
                return new ExecuteScriptActivitySettings(activitySettings as ExecuteScriptActivitySettings);
            }
            else if (activitySettings is CloseTaskActivitySettings)
            {
                return new CloseTaskActivitySettings(activitySettings as CloseTaskActivitySettings);
                // Don't need to copy since we don't have anything with a key.
            }
            else if (activitySettings is WebNotificationActivitySettings)
            {
                return new WebNotificationActivitySettings(activitySettings as WebNotificationActivitySettings, copyKeys);
            }
            // Any settings type without a branch here is dropped and comes back as null.
            return null;
        }
    }
}
