/*
 * View subtype whose empty and copying constructors both set Type to WorkflowForm.
 */
namespace alnevan.galnelio.ui
{
    public class WorkflowFormView : View
    {
        public WorkflowFormView()
        {
            Type = ViewType.WorkflowForm;
        }

        public WorkflowFormView(View view)
            : base(view)
        {
            Type = ViewType.WorkflowForm;
        }
    }
    
}
