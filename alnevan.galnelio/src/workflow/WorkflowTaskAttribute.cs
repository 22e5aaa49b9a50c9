/*
 * Provides string constants, each equal to the name of a WorkflowTask property other than Key.
 */
namespace alnevan.galnelio.workflow
{
    public class WorkflowTaskAttribute
    {
        public WorkflowTaskAttribute()
        {
        }

        public const string ShortLabel = "ShortLabel";
        public const string LongLabel = "LongLabel";
        public const string DetailLabel = "DetailLabel";
        public const string WorkflowContext = "WorkflowContext";
        public const string WorkflowForm = "WorkflowForm";
    }
}
