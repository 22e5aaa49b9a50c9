using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.data;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// A controller for the Domain.UserFile to GetUserFile
    /// </summary>
    public class DomainUserFileController : ControllerBase
    {
        /// <summary>
        /// The constructor for the controller
        /// </summary>
        /// <param name="settings">Controller Settings</param>
        /// <param name="controllerState">The Controller State</param>
        public DomainUserFileController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        /// <summary>
        /// Request the user file for the given file link
        /// </summary>
        /// <param name="fileLink">A binary file link</param>
        /// <param name="resultHandler">A result handler for when the command returns</param>
        public void GetUserFile(string fileLink, ExecuteResultHandler resultHandler)
        {
            // The file link goes to the server unchanged as the FileLink parameter.
            var command = new Command(PlatformFeature.DomainUserFile,DomainFileCommand.GetUserFile);
            command.AddParameter("FileLink", fileLink);

            // Each call builds its own CommandController from this controller's settings and
            // state. The raw execute result is passed back through processExecuteResult.
            var commandController = new CommandController(Settings, State);

            // execute then pass result back
            commandController.ExecuteCommand(command,
                commandResult => processExecuteResult(commandResult, resultHandler));
        }

    }
}
