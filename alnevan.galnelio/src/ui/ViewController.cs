/*
 * Builds commands that fetch a view definition, either an application view or an entity view, from
 * a request object, and runs them through a new CommandController that shares this controller's
 * Settings and State. Each command's callback hands the raw result to processViewResult. That
 * method wraps it in a DataResult and parses the returned ViewResult XML when there were no
 * errors, then passes it on through processDataResult. For one particular app view name it also
 * copies the view's DomainShareId down into controls that have none.
 */
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.context;
using alnevan.galnelio.controller;
using alnevan.galnelio.parameter;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.ui.loader;

namespace alnevan.galnelio.ui
{
    public class ViewController : ControllerBase
    {
        public ViewController(ControllerSettings settings, ControllerState controllerState, ContextParameterCollection contextParameters)
            : base(settings, controllerState, contextParameters)
        {
        }

        /// <summary>
        /// Caller-supplied parameters are added first, then the fixed AppViewName, PartitionId,
        /// EntityDefName, EntityId and DomainKey values; the outcome reaches dataResultHandler
        /// through the command callback, not as a return value.
        /// </summary>
        public void GetAppView(AppViewRequest appViewRequest, DataResultHandler<ViewResult> dataResultHandler)
        {
            Command command = new Command("AppView.Get");
            if (appViewRequest.Parameters != null)
            {
                foreach (Parameter parameter in appViewRequest.Parameters)
                    command.AddParameter(parameter.Name, parameter.Value);
            }
            command.AddParameter("AppViewName", appViewRequest.ViewName);
            command.AddParameter("PartitionId", appViewRequest.PartitionKey.Id.ToString());
            command.AddParameter("EntityDefName", appViewRequest.EntityDefName);
            command.AddParameter("EntityId", appViewRequest.EntityId);
            command.AddParameter("DomainKey", appViewRequest.DomainKey);
           
            // WorkflowName is sent only when non-empty, so a null or empty value leaves the
            // parameter out of the command entirely.
            if (!string.IsNullOrEmpty(appViewRequest.WorkflowName) ) {
                command.AddParameter("WorkflowName", appViewRequest.WorkflowName);
            }
            
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
                                                          {
                                                              processViewResult(command, executeResult, dataResultHandler);
                                                          });
        }

        /// <summary>
        /// Follows the same flow as GetAppView, but keyed by EntityKey, so the entity's partition
        /// and the request's partition travel as two separate parameters.
        /// </summary>
        public void GetEntityView(EntityViewRequest entityViewRequest, DataResultHandler<ViewResult> resultDataHandler)
        {
            Command command = new Command("AppView.GetEntityView");
            if (entityViewRequest.Parameters != null)
            {
                foreach (Parameter parameter in entityViewRequest.Parameters)
                    command.AddParameter(parameter.Name, parameter.Value);
            }
            command.AddParameter("EntityDefName", entityViewRequest.EntityDefName);
            command.AddParameter("EntityPartitionId", entityViewRequest.EntityKey.PartitionId);
            command.AddParameter("EntityId", entityViewRequest.EntityKey.Id.ToString());
            command.AddParameter("EntityView", entityViewRequest.EntityView);
            command.AddParameter("PartitionId", entityViewRequest.PartitionKey.Id.ToString());
            command.AddParameter("EntityReferenceKey", entityViewRequest.EntityReferenceKey);
            command.AddParameter("DisableActions", entityViewRequest.DisableActions);
            if (!string.IsNullOrEmpty(entityViewRequest.WorkflowName)) {
                command.AddParameter("WorkflowName", entityViewRequest.WorkflowName);
            }
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
                                                          {
                                                              processViewResult(command, executeResult, resultDataHandler);
                                                          });
        }

        private void processViewResult(Command command, ExecuteResult executeResult,
            DataResultHandler<ViewResult> dataResultHandler)
        {
            DataResult<ViewResult> result = new DataResult<ViewResult>(executeResult);

            if (result.CompletedWithoutErrors)
            {
                // Only the ViewResult child of the response XML is handed to the loader, and only
                // after an error-free run.
                XElement viewResultElement = executeResult.ResultXml.Element("ViewResult");
                ViewResultLoader viewResultLoader = new ViewResultLoader();
                ViewResult viewResult = viewResultLoader.CreateFromXml(viewResultElement);
                result.Result = viewResult;

                // Propagation runs only when the AppViewName command parameter names this specific
                // view and the loaded view itself carries a non-empty DomainShareId.
                if (command.Parameters["AppViewName"] == "alnevan_MessageManager.MessageCreateView" 
                    && !string.IsNullOrEmpty(viewResult.View.DomainShareId))
                {
                    foreach (Control control in viewResult.View.Controls)
                    {
                        propagateDomainShareId(viewResult.View.DomainShareId, control);
                    }
                }
            }

            // Both the success and the failure path reach this call, so a failed command is still
            // passed on, just without a parsed view.
            processDataResult(result, dataResultHandler);
        }

        /// <summary>
        /// Recursive walk that stops at any control which already has its own DomainShareId,
        /// leaving that control and its whole subtree untouched; e.g. with view id "D", an empty
        /// control A and its empty children become "D", while a control B holding "X" keeps "X" and
        /// its children are not visited.
        /// </summary>
        private void propagateDomainShareId(string domainShareId, Control control)
        {
            if (!string.IsNullOrEmpty(control.DomainShareId))
                return;

            control.DomainShareId = domainShareId;

            foreach (Control child in control.Controls)
            {
                propagateDomainShareId(domainShareId, child);
            }
        }
    }
}
