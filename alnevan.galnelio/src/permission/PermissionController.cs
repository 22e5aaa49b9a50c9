/*
 * Asks the server whether an app, or one named operation of an app, is permitted within a
 * partition. Each method sends a PlatformFeature.Permission command with PartitionId converted to
 * a string. It then parses the text value of ResultXml as a bool.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;

namespace alnevan.galnelio.permission
{
    public class PermissionController : ControllerBase
    {
        public PermissionController(alnevan.galnelio.controller.ControllerSettings settings, alnevan.galnelio.controller.ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        /// <summary>
        /// PartitionId goes as partitionId.ToString(), for example "42", while the partition
        /// controllers pass the long itself.
        /// </summary>
        public void HasAppOperationPermission(long partitionId, string appName, string operationName,
            alnevan.galnelio.common.DataResultHandler<bool> dataResultHandler)
        {
            alnevan.galnelio.command.Command command = new alnevan.galnelio.command.Command(alnevan.galnelio.common.PlatformFeature.Permission,
                PermissionCommand.HasAppOperationPermission);
            command.AddParameter("PartitionId", partitionId.ToString());
            command.AddParameter("AppName", appName);
            command.AddParameter("OperationName", operationName);

            alnevan.galnelio.command.CommandController commandController = new alnevan.galnelio.command.CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
                {
                    var dataResult = new alnevan.galnelio.common.DataResult<bool>(executeResult);
                    bool hasAppOperationPermission;
                    // Value is the element's concatenated text, and bool.TryParse accepts only
                    // "true" or "false" in any case, ignoring surrounding whitespace. A reply such
                    // as "1" or "yes" fails, so Result is set only on success and a parseable
                    // reply.
                    if (dataResult.CompletedWithoutErrors &&
                        bool.TryParse(executeResult.ResultXml.Value, out hasAppOperationPermission))
                        dataResult.Result = hasAppOperationPermission;
                    processDataResult(dataResult, dataResultHandler);
                }
                );
        }

        /// <summary>
        /// Same request as HasAppOperationPermission without OperationName, and the reply is parsed
        /// the same way.
        /// </summary>
        public void HasAppPermission(long partitionId, string appName, alnevan.galnelio.common.DataResultHandler<bool> dataResultHandler)
        {
            alnevan.galnelio.command.Command command = new alnevan.galnelio.command.Command(alnevan.galnelio.common.PlatformFeature.Permission,
                PermissionCommand.HasAppPermission);
            command.AddParameter("PartitionId", partitionId.ToString());
            command.AddParameter("AppName", appName);

            alnevan.galnelio.command.CommandController commandController = new alnevan.galnelio.command.CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
                {
                    var dataResult = new alnevan.galnelio.common.DataResult<bool>(executeResult);
                    bool hasAppOperationPermission;
                    // Result is assigned only when both checks pass; otherwise the DataResult
                    // still goes to processDataResult with Result unset.
                    if (dataResult.CompletedWithoutErrors &&
                        bool.TryParse(executeResult.ResultXml.Value, out hasAppOperationPermission))
                        dataResult.Result = hasAppOperationPermission;
                    processDataResult(dataResult, dataResultHandler);
                }
                );
        }
    }
}
