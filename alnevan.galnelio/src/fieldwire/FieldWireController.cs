/*
 * Each public method runs one FieldWire platform command through a new CommandController built
 * from this controller's Settings and State, and reports the outcome through a caller-supplied
 * handler instead of a return value. The two getters wrap the command result in a DataResult and
 * parse a named child element of ResultXml through a loader only when the command completed
 * without errors. The save and sync methods send the raw command result to processResult.
 */
using System.Xml.Linq;



using alnevan.galnelio.common;
using alnevan.galnelio.controller;

using alnevan.galnelio.command;
using alnevan.galnelio.service.execute;

using alnevan.galnelio.utility;



namespace alnevan.galnelio.fieldwire
{
	public class FieldWireController : ControllerBase
	{
		/// <summary>
		/// Settings and State go to the base class. Each method later reads them back as
		/// this.Settings and this.State to build its CommandController.
		/// </summary>
		public FieldWireController(ControllerSettings settings, ControllerState controllerState) 
			: base(settings, controllerState) {}


		/// <summary>
		/// Retrieve whether or not fieldwire is installed
		/// </summary>
        public void GetFieldWireInstalled(DataResultHandler<FieldWireInstalled> resultHandler)
        {
            Command command = new Command(PlatformFeature.FieldWire, FieldWireCommand.GetIsInstalled);
            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, (commandResult) => {

                DataResult<FieldWireInstalled> dataResult = new DataResult<FieldWireInstalled>(commandResult);

                // On failure no XML is parsed and Result stays unset, but the DataResult still
                // goes to processDataResult, so the handler is called whether the command succeeds
                // or fails.
                if (dataResult.CompletedWithoutErrors)
                {
                    FieldWireInstalledLoader loader = new FieldWireInstalledLoader();
                    // The payload is expected under a child element named FieldWireInstalled in
                    // the result XML.
                    FieldWireInstalled installed = loader.CreateFromXml(commandResult.ResultXml.Element("FieldWireInstalled"));

                    dataResult.Result = installed;
                }

                this.processDataResult<FieldWireInstalled>(dataResult, resultHandler);
            });
        }

        /// <summary>
        /// Retrieve folder FieldWire settings
        /// </summary>
        public void GetFieldWireFolderSettings(long folderPartitionId, DataResultHandler<FieldWireSettings> resultHandler)
        {
            Command command = new Command(PlatformFeature.FieldWire, FieldWireCommand.GetSettings);

            // The folder partition id is the only input and tells the command which folder's
            // settings to return.
            command.AddParameter("FolderPartitionId", folderPartitionId);

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, (commandResult) =>
            {

                DataResult<FieldWireSettings> dataResult = new DataResult<FieldWireSettings>(commandResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    FieldWireSettingsLoader loader = new FieldWireSettingsLoader();
                    // The getter and the save method use the same FieldWireSettingsLoader type,
                    // one to read this element and the other to write it.
                    FieldWireSettings settings = loader.CreateFromXml(commandResult.ResultXml.Element("FieldWireSettings"));

                    dataResult.Result = settings;
                }

                this.processDataResult<FieldWireSettings>(dataResult, resultHandler);
            });
        }

        /// <summary>
        /// Save FieldWire settings
        /// </summary>
        public void SaveFieldWireSettings(FieldWireSettings fieldWireSettings, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.FieldWire, FieldWireCommand.SaveSettings);

            FieldWireSettingsLoader loader = new FieldWireSettingsLoader();
            XElement settingsXml = loader.CreateXml(fieldWireSettings);

            // The whole settings object is serialized to one XML string and escaped with
            // XmlEncode, so it travels as a single command parameter.
            command.AddParameter("FieldWireSettings", StringHelper.XmlEncode(settingsXml.ToString()));

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, (commandResult) =>
            {

                Result result = new Result(commandResult);

                // Saving returns no data payload, so the command result goes straight to
                // processResult with no loader step.
                this.processResult(commandResult, resultHandler);
            });
        }

        /// <summary>
        /// Sync folder with FieldWire now
        /// </summary>
        public void SyncFolderNow(long folderPartitionId, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.FieldWire, FieldWireCommand.SyncNow);

            // Sync takes the same folder partition id parameter as the settings getter.
            command.AddParameter("FolderPartitionId", folderPartitionId);

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, (commandResult) =>
            {

                Result result = new Result(commandResult);

                this.processResult(commandResult, resultHandler);
            });
        }

        
    }
}
