/*
 * Starts exports through the Export command, either for a named data source or for a named
 * document, each time with a partition id and a flag for including lookups. Each method builds the
 * command, runs it through a new CommandController and hands the raw execute result to the
 * inherited processExecuteResult.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.command;
using alnevan.galnelio.@file;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using alnevan.galnelio.@file.loader;

namespace alnevan.galnelio.export
{
    public class ExportController : ControllerBase
    {
        public ExportController(ControllerSettings settings, ControllerState controllerState) :
           base(settings, controllerState)
        {

        }

        public void Export(string dataSource, long partitionId, bool includeLookups, ExecuteResultHandler resultHandler)
        {
            Command cmd = new Command(PlatformFeature.Export, ExportCommand.Export);
            // Unlike ExportDocument, which passes the document name as given, this method runs the
            // data source name through XmlEncode first.
            cmd.AddParameter("DataSource", dataSource.XmlEncode());
            cmd.AddParameter("PartitionId", partitionId);
            cmd.AddParameter("IncludeLookups", includeLookups);

            CommandController controller = new CommandController(this.Settings, this.State);
            controller.ExecuteCommand(cmd, commandResult =>
            {
                this.processExecuteResult(commandResult, resultHandler);
            });
        }

        public void ExportDocument(string documentName, long partitionId, bool includeLookups, ExecuteResultHandler resultHandler)
        {
            // This uses the same feature and command as Export, and only the Document parameter in
            // place of DataSource differs.
            Command cmd = new Command(PlatformFeature.Export, ExportCommand.Export);
            cmd.AddParameter("Document", documentName);
            cmd.AddParameter("PartitionId", partitionId);
            cmd.AddParameter("IncludeLookups", includeLookups);

            CommandController controller = new CommandController(this.Settings, this.State);
            controller.ExecuteCommand(cmd, commandResult =>
            {
                this.processExecuteResult(commandResult, resultHandler);
            });
        }
    }
}
