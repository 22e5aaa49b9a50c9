/*
 * Adds a get-only confirmations list and a settable WorkflowResult to IAPIResultBase.
 */
namespace alnevan.galnelio.workflow
{
    using System.Collections.Generic;
    using api;
    using message;

    public interface IWorkflowRequestResult : IAPIResultBase
    {
        List<ConfirmationMessage> Confirmations { get; }

        WorkflowResult WorkflowResult { get; set; }
    }
}
