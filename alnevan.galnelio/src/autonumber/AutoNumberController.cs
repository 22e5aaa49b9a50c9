/*
 * Sends auto-number requests to the platform as commands and turns the XML replies into results
 * for callers. Each request method builds a Command for the AutoNumber feature and adds named
 * parameters. It then runs the command through a new CommandController made from this controller's
 * Settings and State. The reply arrives in a callback. If no errors were reported, the reply XML
 * is parsed by a loader. The outcome then goes to processResult or processDataResult together with
 * the caller's handler. Save, set, predict and remove all serialize the AutoNumber with
 * AutoNumberLoader and send it through StringHelper.XmlEncode as a single "AutoNumber" parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.autonumber.loader;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.common;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.autonumber
{
    public class AutoNumberController : ControllerBase
    {
        /// <summary>
        /// Adds nothing of its own; the settings and state are kept by the base class and read back
        /// as Settings and State for every command.
        /// </summary>
        public AutoNumberController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        /// <summary>
        /// Asks for the entity auto-number configurations of one app in one partition, with
        /// LoadTokens passed as true, and hands back a list.
        /// </summary>
        public void GetAppAutoNumberConfiguration(long partitionId, string appName, DataResultHandler<List<EntityAutoNumberConfiguration>> dataResultHandler)
        {
            var command = new Command(PlatformFeature.AutoNumber, AutoNumberCommand.GetAppAutoNumberConfiguration);
            // A new CommandController is made for each call, so requests share only the Settings
            // and State objects.
            var commandController = new CommandController(Settings, State);

            command.AddParameter("AppName", appName);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("LoadTokens", true);

            commandController.ExecuteCommand(command, (commandResult) =>
            {
                var result = new DataResult<List<EntityAutoNumberConfiguration>>(commandResult);

                if (commandResult.HasErrors == false)
                {
                    // First() throws if the reply has no EntityAutoNumberConfigurations element,
                    // even when no errors were reported. Only the first such element found in the
                    // reply is parsed.
                    var dataXml = (from ac in commandResult.ResultXml.Descendants("EntityAutoNumberConfigurations") select ac).First();
                    var configurationLoader = new EntityAutoNumberConfigurationLoader();
                    result.Result = configurationLoader.CreateListFromXml(dataXml);
                }

                // Reached whether or not errors were reported; on errors the DataResult is passed
                // on without a Result being set here.
                processDataResult(result, dataResultHandler);
            });
        }


        /// <summary>
        /// Saves the given auto-number and reports only success or failure to the handler, with no
        /// data.
        /// </summary>
        public void SaveAutoNumber(AutoNumber autoNumber, ResultHandler resultHandler)
        {
            var command = new Command(PlatformFeature.AutoNumber, AutoNumberCommand.SaveAutoNumber);
            var commandController = new CommandController(Settings, State);

            var loader = new AutoNumberLoader();
            var autoNumberXml = loader.CreateXml(autoNumber);

            command.AddParameter("AutoNumber", StringHelper.XmlEncode(autoNumberXml.ToString()));

            commandController.ExecuteCommand(command, (commandResult) =>
            {
                processResult(commandResult, resultHandler);
            });
        }

        /// <summary>
        /// Sends the full auto-number under the SetCurrentValue command, serialized exactly as in
        /// SaveAutoNumber; only success or failure comes back.
        /// </summary>
        public void SetCurrentValue(AutoNumber autoNumber, ResultHandler resultHandler)
        {
            var command = new Command(PlatformFeature.AutoNumber, AutoNumberCommand.SetCurrentValue);
            var commandController = new CommandController(Settings, State);

            var loader = new AutoNumberLoader();
            var autoNumberXml = loader.CreateXml(autoNumber);

            command.AddParameter("AutoNumber", StringHelper.XmlEncode(autoNumberXml.ToString()));

            commandController.ExecuteCommand(command, (commandResult) =>
            {
                processResult(commandResult, resultHandler);
            });
        }

        /// <summary>
        /// Asks the server what the current value would be for this auto-number without saving it,
        /// and returns that value as a long.
        /// </summary>
        public void PredictCurrentValue(AutoNumber autoNumber, DataResultHandler<long> dataHandler)
        {
            var command = new Command(PlatformFeature.AutoNumber, AutoNumberCommand.PredictCurrentValue);
            var commandController = new CommandController(Settings, State);

            var loader = new AutoNumberLoader();
            var autoNumberXml = loader.CreateXml(autoNumber);

            command.AddParameter("AutoNumber", StringHelper.XmlEncode(autoNumberXml.ToString()));

            commandController.ExecuteCommand(command, (commandResult) =>
            {
                var dataResult = new DataResult<long>(commandResult);

                if (commandResult.CompletedWithoutErrors)
                {
                    // Reads the Value attribute of a CurrentValue element directly under the reply
                    // root, so "1042" becomes 1042. A missing element or attribute throws, and so
                    // does text that is not a whole number within the long range.
                    dataResult.Result = Int64.Parse(commandResult.ResultXml.Element("CurrentValue").Attribute("Value").Value);
                }
                processDataResult(dataResult, dataHandler);
            });
        }


        /// <summary>
        /// Identifies the auto-number to remove by sending the whole serialized object, not just a
        /// key.
        /// </summary>
        public void RemoveAutoNumber(AutoNumber autoNumber, ResultHandler resultHandler)
        {
            var command = new Command(PlatformFeature.AutoNumber, AutoNumberCommand.RemoveAutoNumber);
            var commandController = new CommandController(Settings, State);

            var loader = new AutoNumberLoader();
            var autoNumberXml = loader.CreateXml(autoNumber);

            command.AddParameter("AutoNumber", StringHelper.XmlEncode(autoNumberXml.ToString()));

            commandController.ExecuteCommand(command, (commandResult) =>
            {
                processResult(commandResult, resultHandler);
            });


        }
        #region "Get for control/field/attribute"

        /// <summary>
        /// Finds the auto-number bound to one field of a named data source in a partition.
        /// </summary>
        public void GetAutoNumberForDataSourceField(long partitionId, string dataSourceName, string dataSourceField, DataResultHandler<AutoNumber> dataResultHandler)
        {
            var command = new Command(PlatformFeature.AutoNumber, AutoNumberCommand.GetAutoNumberForDataSourceField);
            var commandController = new CommandController(Settings, State);

            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("DataSourceName", dataSourceName);
            command.AddParameter("DataSourceField", dataSourceField);

            commandController.ExecuteCommand(command, (commandResult) =>
            {
                var result = new DataResult<AutoNumber>(commandResult);

                if (commandResult.HasErrors == false)
                {
                    // Takes the first AutoNumberConfiguration element anywhere in the reply;
                    // First() throws if there is none, even when no errors were reported.
                    var dataXml = (from ac in commandResult.ResultXml.Descendants("AutoNumberConfiguration") select ac).First();
                    var configurationLoader = new AutoNumberLoader();
                    result.Result = configurationLoader.CreateFromXml(dataXml);
                }

                processDataResult(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Same as the data source lookup, but keyed by entity definition name and attribute name;
        /// the reply is parsed the same way.
        /// </summary>
        public void GetAutoNumberForAttribute(long partitionId, string entityDefName, string entityAttributeName, DataResultHandler<AutoNumber> dataResultHandler)
        {
            var command = new Command(PlatformFeature.AutoNumber, AutoNumberCommand.GetAutoNumberForAttribute);
            var commandController = new CommandController(Settings, State);

            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("EntityDefName", entityDefName);
            command.AddParameter("EntityAttributeName", entityAttributeName);

            commandController.ExecuteCommand(command, (commandResult) =>
            {
                var result = new DataResult<AutoNumber>(commandResult);

                if (commandResult.HasErrors == false)
                {
                    var dataXml = (from ac in commandResult.ResultXml.Descendants("AutoNumberConfiguration") select ac).First();
                    var configurationLoader = new AutoNumberLoader();
                    result.Result = configurationLoader.CreateFromXml(dataXml);
                }

                processDataResult(result, dataResultHandler);
            });
        }
        #endregion
    }
}
