/*
 * Sends a "sync now" request for a Box folder through the generic command pipeline. It builds a
 * Box SyncNow command with the folder partition id and runs it on a CommandController that shares
 * this controller's settings and state. The command's outcome is passed with the caller's handler
 * to processResult.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.box
{
    public class BoxController : ControllerBase
    {
        public BoxController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        public void SyncFolderNow(long folderPartitionId, ResultHandler resultHandler)
        {
            var command = new Command(PlatformFeature.Box, BoxCommand.SyncNow);
            // The folder id is sent under the DomainPartitionId parameter name.
            command.AddParameter("DomainPartitionId", folderPartitionId);
            var controller = new CommandController(this.Settings, this.State);
            controller.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                var result = new Result(commandResult);
                processResult(commandResult, resultHandler);
            });
        }
    }
}
