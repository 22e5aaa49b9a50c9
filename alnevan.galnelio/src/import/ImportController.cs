/*
 * Starts imports and checks their status by building commands under PlatformFeature.Import and
 * executing them through a CommandController. Each public method fills a Command with named
 * parameters and creates a CommandController from the inherited Settings and State. It hands the
 * command over with a callback that passes the result to processExecuteResult together with the
 * caller's handler. The three methods keep no state of their own between calls.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.command;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.import
{
	public class ImportController : ControllerBase
	{
		public ImportController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState) { }

		public void Import(string batchId, long partitionId, string dataSource, ExecuteResultHandler resultHandler)
		{
			// Import and ImportDocument both send StartImport; this one names its input with a
			// DataSource parameter instead of sending a document body.
			var command = new Command(PlatformFeature.Import, ImportCommand.StartImport);
			command.AddParameter("PartitionId", partitionId);
			command.AddParameter("DataSource", dataSource);
            command.AddParameter("BatchId", batchId);
            
			// A new CommandController is made on every call, and the result reaches resultHandler
			// only through processExecuteResult inside the callback.
			var commandController = new CommandController(Settings, State);
			commandController.ExecuteCommand(command, commandResult =>
			{
				processExecuteResult(commandResult, resultHandler);
			});
		}

		public void GetStatus(string batchId, ExecuteResultHandler resultHandler)
		{
			// Only BatchId is sent, so a status check names the import solely by the batch id that
			// was passed when it was started.
			var command = new Command(PlatformFeature.Import, ImportCommand.CheckImportStatus);
			command.AddParameter("BatchId", batchId);

			var commandController = new CommandController(Settings, State);
			commandController.ExecuteCommand(command, commandResult =>
			{
				processExecuteResult(commandResult, resultHandler);
			});
		}

        public void ImportDocument(string batchId, long partitionId, string document, string originalFilePath, bool projectIncludeResponsibleParties, ExecuteResultHandler resultHandler)
        {
            // Sends the document content itself, with its original file path and the
            // responsible-parties flag, under the same StartImport command.
            var command = new Command(PlatformFeature.Import, ImportCommand.StartImport);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("Document", document);
            command.AddParameter("BatchId", batchId);
            command.AddParameter("OriginalFilePath", originalFilePath);
            command.AddParameter("ProjectIncludeResponsibleParties", projectIncludeResponsibleParties);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, commandResult =>
            {
                processExecuteResult(commandResult, resultHandler);
            });
        }
	}
}
