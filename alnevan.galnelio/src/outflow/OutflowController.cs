/*
 * Sends outflow requests to the platform as commands and turns the XML replies into typed results.
 * Each public method builds a Command for the Outflow feature and runs it through a new
 * CommandController made from this controller's Settings and State. In the callback, the execute
 * result is wrapped in a DataResult. The typed payload is parsed from a named child element only
 * when the command completed without errors; otherwise Result stays unset. Either way, the
 * DataResult is passed to processDataResult together with the caller's handler.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.outflow.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.outflow
{
    public class OutflowController : ControllerBase
    {
        #region Parameters
        public static class Parameters
        {
            public const string Outflow = "Outflow";
        }
        #endregion
        #region Constructors
        public OutflowController(ControllerSettings controllerSettings, ControllerState controllerState)
            : base(controllerSettings, controllerState)
        {
        }
        #endregion Constructors

        #region Methods
        public void Run(Outflow outflow, DataResultHandler<OutflowResult> dataResultHandler)
        {
            // The outflow is turned into XML by a session-bound loader and then XML-encoded, so it
            // travels as a single text parameter inside the command.
            XElement outflowXml = new OutflowLoader(Settings.Session).CreateXml(outflow);

            Command command = new Command(PlatformFeature.Outflow, OutflowCommand.Run);
            command.AddParameter(Parameters.Outflow, StringHelper.XmlEncode(outflowXml.ToString()));

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, executeResult =>
            {
                var dataResult = new DataResult<OutflowResult>(executeResult);
                if (executeResult.CompletedWithoutErrors)
                {
                    // If the reply has no OutflowResult child, Element returns null, and that null
                    // goes straight to the loader.
                    var outflowResultXml = executeResult.ResultXml.Element("OutflowResult");
                    var outflowResultLoader = new OutflowResultLoader(Settings.Session);
                    dataResult.Result = outflowResultLoader.CreateFromXml(outflowResultXml);
                }
                processDataResult(dataResult, dataResultHandler);
            });
        }
        /// <summary>
        /// Fetches one definition, sending the given name unchanged as the Name parameter.
        /// </summary>
        public void GetDef(string outflowDefName, DataResultHandler<OutflowDef> dataResultHandler)
        {
            var command = new Command(PlatformFeature.Outflow, OutflowCommand.GetDef);
            command.AddParameter("Name", outflowDefName);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, executeResult =>
            {
                var dataResult = new DataResult<OutflowDef>(executeResult);
                if (executeResult.CompletedWithoutErrors)
                {
                    var outflowDefXml = executeResult.ResultXml.Element("OutflowDef");
                    var outflowDefLoader = new OutflowDefLoader();
                    dataResult.Result = outflowDefLoader.CreateFromXml(outflowDefXml);
                }
                processDataResult(dataResult, dataResultHandler);
            });
        }
        /// <summary>
        /// Takes no parameters and expects the reply to hold all definitions under one OutflowDefs
        /// element.
        /// </summary>
        public void GetDefs(DataResultHandler<List<OutflowDef>> dataResultHandler)
        {
            var command = new Command(PlatformFeature.Outflow, OutflowCommand.GetDefs);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, executeResult =>
            {
                var dataResult = new DataResult<List<OutflowDef>>(executeResult);
                if (executeResult.CompletedWithoutErrors)
                {
                    var outflowDefsXml = executeResult.ResultXml.Element("OutflowDefs");
                    var outflowDefLoader = new OutflowDefLoader();
                    // ToList materializes whatever sequence the loader returns, so the handler
                    // receives a concrete List.
                    dataResult.Result = outflowDefLoader.CreateListFromXml(outflowDefsXml).ToList();
                }
                processDataResult(dataResult, dataResultHandler);
            });
        }
        #endregion
    }
}
