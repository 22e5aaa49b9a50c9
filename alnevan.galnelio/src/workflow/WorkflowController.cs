/*
 * Exposes workflow operations as callback-based calls. Each method builds a Workflow command with
 * an EntityId parameter and runs it through a new CommandController that shares this controller's
 * Settings and State. In the completion callback it wraps the execution result and hands it to the
 * caller's handler through the base class's processing helpers.
 */
using alnevan.galnelio;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.workflow.loader;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.workflow {
    public class WorkflowController : ControllerBase {

        /// <summary>
        /// Shared by all instances and created once in the static constructor.
        /// </summary>
        private static WorkflowInstanceDetailLoader _workflowInstanceDetailLoader;

        static WorkflowController() {
            _workflowInstanceDetailLoader = new WorkflowInstanceDetailLoader();
        }

        public WorkflowController(ControllerSettings settings, ControllerState state)
            : base(settings, state) {
        }

        public void GetWorkflowInstanceDetail(long entityId, DataResultHandler<List<WorkflowInstanceDetail>> resultHandler) {
            var command = new Command(PlatformFeature.Workflow, WorkflowCommand.GetWorkflowInstanceDetail);
            command.AddParameter("EntityId", entityId);

            var controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, (executeResult) => {
                var result = new DataResult<List<WorkflowInstanceDetail>>(executeResult);
                // Parses the output only when execution completed without errors; otherwise the
                // handler gets the result with Result left unset.
                if (result.CompletedWithoutErrors) {
                    var output = executeResult.ResultXml;
                    // Reads the WorkflowInstanceDetails element of the response XML and turns the
                    // loaded details into a List.
                    result.Result = _workflowInstanceDetailLoader.CreateListFromXml(output.Element("WorkflowInstanceDetails")).ToList();
                }

                processDataResult(result, resultHandler);
            });
        }

        public void ExecuteAction(long entityId, string actionName, ResultHandler resultHandler) {
            var command = new Command(PlatformFeature.Workflow, WorkflowCommand.ExecuteAction);
            command.AddParameter("EntityId", entityId);
            // Passes the action by its name; no output XML is read afterwards, so only a plain
            // Result reaches the handler.
            command.AddParameter("WorkflowAction", actionName);

            var controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, (executeResult) => {
                var result = new Result(executeResult);
                processResult(result, resultHandler);
            });
        }
    }
}
