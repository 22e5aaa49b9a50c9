/*
 * Sends data store commands through a CommandController built from this controller's Settings and
 * State, and hands the outcome to the caller's callback. Reading the configuration takes the
 * DataStoreConfiguration element from the result XML and turns it into an object with
 * DataStoreConfigurationLoader. Saving goes the other way: it serializes the object to XML and
 * sends it as an encoded command parameter. Each call builds a new CommandController.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using alnevan.galnelio.common;
using alnevan.galnelio.datastore.loader;


namespace alnevan.galnelio.datastore
{
    public class DataStoreController : ControllerBase
    {
        public DataStoreController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState)
        {

        }

        public void GetDataStoreConfiguration(DataResultHandler<DataStoreConfiguration> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.DataStore, DataStoreCommand.GetConfiguration);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
                {
                    DataResult<DataStoreConfiguration> dataStoreConfigDataResult = new DataResult<DataStoreConfiguration>(executeResult);
                    // Result is filled only when the command had no errors and returned XML;
                    // otherwise it keeps its default value.
                    if (dataStoreConfigDataResult.CompletedWithoutErrors && executeResult.ResultXml != null)
                    {
                        var dataStoreConfigElement = executeResult.ResultXml.Element("DataStoreConfiguration");
                        // A missing element is not treated as an error here: the result is still
                        // passed on, with Result unset.
                        if (dataStoreConfigElement != null)
                        {
                            var dataStoreConfigLoader = new DataStoreConfigurationLoader();
                             dataStoreConfigDataResult.Result = dataStoreConfigLoader.CreateFromXml(dataStoreConfigElement);
                        }
                    }
                    // Runs on every path, including failures, so the handler is always called once
                    // per completed command.
                    processDataResult(dataStoreConfigDataResult, dataResultHandler);
                }
            );
        }

        public void SaveConfiguration(DataStoreConfiguration dataStoreConfig, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.DataStore, DataStoreCommand.SaveConfiguration);
            var dataStoreConfigLoader = new DataStoreConfigurationLoader();
            var dataStoreConfigEl = dataStoreConfigLoader.CreateXml(dataStoreConfig);
            // The configuration travels as one string parameter, so the serialized element is
            // text-encoded rather than embedded as XML.
            command.AddParameter("Configuration", StringHelper.XmlEncode(dataStoreConfigEl.ToString()));
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, result => processResult(result, resultHandler));
        }

    }
}
