using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.data;
using alnevan.galnelio.@file;
using alnevan.galnelio.@file.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.report.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.get;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.report
{
    /// <summary>
    /// Represents a controller that handles operations against reports, both Record Views and Custom Reports.
    /// </summary>
    public class ReportController : ControllerBase
    {
        #region ctor

        public ReportController
            (
            ControllerSettings settings,
            ControllerState controllerState
            ) : base(settings, controllerState)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Edits the specified report in the Reports Designer.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="report">The report.</param>
        /// <param name="executeResultHandler">The execute result handler.</param>
        public void EditInDesigner(long? partitionId, Report report, ExecuteResultHandler executeResultHandler)
        {

            Command command = new Command(PlatformFeature.Report, ReportCommand.EditInDesigner);
            string reportXml = getReportParameterXml(report);
            command.AddParameter("ReportXml", reportXml);
            // A null partition is sent as "0".
            command.AddParameter("PartitionId", partitionId.GetValueOrDefault().ToString());

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(command, executeResultHandler);

        }

        /// <summary>
        /// Gets the entity def.
        /// </summary>
        /// <param name="entityDefName">Name of the entity def.</param>
        /// <param name="includeLookups">if set to <c>true</c> [include lookups].</param>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="resultHandler">The result handler.</param>
        public void GetEntityDef(string entityDefName, bool includeLookups, long partitionId, DataResultHandler<EntityDef> resultHandler)
        {
            Command command = new Command(PlatformFeature.Report, ReportCommand.GetEntityDef);
            command.AddParameter("EntityDefName", entityDefName);
            command.AddParameter("IncludeLookups", includeLookups);
            command.AddParameter("PartitionId", partitionId);

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(command, executeResult =>
                {
                    DataResult<EntityDef> result = new DataResult<EntityDef>(executeResult);

                    if (result.CompletedWithoutErrors)
                    {
                        // Create EntityDef from response.
                        EntityDefLoader entityDefLoader = new EntityDefLoader();
                        result.Result = entityDefLoader.CreateFromXml(executeResult.ResultXml.Element("EntityDef"));
                    }
                    // Called on both success and failure, so the handler is invoked once either
                    // way. Result is only assigned when the call completed without errors.
                    processDataResult(result, resultHandler);
                }
                );
        }

        /// <summary>
        /// Gets the specified report.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="reportEntityId">The report entity id.</param>
        /// <param name="executeResultHandler">The execute result handler.</param>
        public void GetReport(long? partitionId, string reportName, long reportEntityId, ExecuteResultHandler executeResultHandler)
        {
            // Fetching goes through the same path as running but passes null parameters and
            // criteria. As a result, no PartitionId or UserKey report parameters are injected.
            string commandName = CommandHelper.GetCommandName(PlatformFeature.Report, ReportCommand.Get);

            execReport(partitionId, reportName, reportEntityId, null, null, commandName, executeResultHandler);
        }

        /// <summary>
        /// Gets the reports by MDA.
        /// </summary>
        /// <param name="appName">Name of the app.</param>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="dataResultHandler">The data result handler.</param>
        public void GetReportsByAppName(string appName, long partitionId, DataResultHandler<List<Report>> dataResultHandler)
        {
            // An empty hub definition is passed through as the HubDef data source parameter value.
            GetReportsByAppName(appName, string.Empty, partitionId, dataResultHandler);
        }

        /// <summary>
        /// Gets the reports by MDA and hub definition.
        /// </summary>
        /// <param name="appName">Name of the app.</param>
        /// <param name="hubDef">The hub def.</param>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="dataResultHandler">The data result handler.</param>
        public void GetReportsByAppName(string appName, string hubDef, long partitionId, DataResultHandler<List<Report>> dataResultHandler)
        {
            const string DATA_SOURCE_NAME = "alnevan_Report.ReportListData";

            DataSource dataSource = new DataSource(DATA_SOURCE_NAME);
            dataSource.Parameters.SetParameterValue("App", appName);
            dataSource.Parameters.SetParameterValue("HubDef", hubDef);

            DataSourceController dataSourceController = new DataSourceController(Settings, State);

            // The partition goes on the criteria rather than into the data source parameters.
            DataSourceCriteria dsc = new DataSourceCriteria(dataSource) { PartitionId = partitionId };

            dataSourceController.Get(dataSource, dsc,
                getResult =>
                {
                    DataResult<List<Report>> result = new DataResult<List<Report>>(getResult);

                    if (result.CompletedWithoutErrors)
                    {
                        ReportLoader loader = new ReportLoader(Settings.Session);
                        // One Report per returned entity, in the order the entities arrive. An
                        // empty entity set yields an empty list, not a null one.
                        result.Result = getResult.EntitySet.Entities.Select(loader.CreateFromEntity).ToList();
                    }

                    processDataResult(result, dataResultHandler);
                }
                );
        }
   
        /// <summary>
        ///     Gets report parameters base on the report file
        /// </summary>
        /// <param name="reportFileItem"></param>
        /// <param name="dataResultHandler">The data result handler.</param>
        public void GetReportParametersForReportFileItem(FileItem reportFileItem, DataResultHandler<List<ReportParameter>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.Report, ReportCommand.GetReportParametersForReportFileItem);
            // The file item XML is encoded the same way as report XML so it can be sent as a
            // string parameter.
            var reportFileItemXml = StringHelper.XmlEncode(new FileItemLoader(Settings.Session).CreateXml(reportFileItem).ToString());
            command.AddParameter("ReportFileItem", reportFileItemXml);

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(command, executeResult =>
            {
                DataResult<List<ReportParameter>> result = new DataResult<List<ReportParameter>>(executeResult);

                if (result.CompletedWithoutErrors)
                {
                    ReportParameterLoader loader = new ReportParameterLoader(null);
                    // Parameters are read from the "Parameters" element of the result.
                    var reportParametersXml = executeResult.ResultXml.Element("Parameters");
                    var reportParameters = loader.CreateListFromXml(reportParametersXml);
                    result.Result = reportParameters.ToList();
                }

                processDataResult(result, dataResultHandler);
            }
            );
        }

        /// <summary>
        /// Creates a new report.
        /// </summary>
        /// <param name="partitionId"></param>
        /// <param name="appName">mda name</param>
        /// <param name="executeResultHandler">The execute result handler.</param>
        public void NewReport(long? partitionId, string appName, ExecuteResultHandler executeResultHandler)
        {
            Command command = new Command(PlatformFeature.Report, ReportCommand.New);
            // A null partition is sent as "0".
            command.AddParameter("PartitionId", partitionId.GetValueOrDefault().ToString());
            command.AddParameter("AppName", appName);

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(command, executeResultHandler);
        }

        /// <summary>
        ///     Runs the report.
        /// </summary>
        /// <param name="partitionId"></param>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="reportEntityId">The report entity id.</param>
        /// <param name="reportParameters">The report parameters.</param>
        /// <param name="additionalCriteria"></param>
        /// <param name="executeResultHandler">The execute result handler.</param>
        public void RunReport(long partitionId, string reportName, long reportEntityId, List<ReportParameter> reportParameters, string additionalCriteria, ExecuteResultHandler executeResultHandler)
        {
            // Run and RunQuick differ only in the command name handed to execReport.
            string commandName = CommandHelper.GetCommandName(PlatformFeature.Report, ReportCommand.Run);
            execReport(partitionId, reportName, reportEntityId, reportParameters, additionalCriteria, commandName, executeResultHandler);
        }

        /// <summary>
        /// Runs the report.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="dataSourceReportFile">The data source report file.</param>
        /// <param name="reportParameters">The report parameters.</param>
        /// <param name="additionalCriteria">The additional criteria.</param>
        /// <param name="executeResultHandler">The execute result handler.</param>
        public void RunReport(long partitionId, string dataSourceReportFile, List<ReportParameter> reportParameters, string additionalCriteria, ExecuteResultHandler executeResultHandler)
        {
            string commandName = CommandHelper.GetCommandName(PlatformFeature.Report, ReportCommand.Run);
            execReport(partitionId, dataSourceReportFile, reportParameters, additionalCriteria, commandName, executeResultHandler);
        }

        /// <summary>
        ///     Runs the report.
        /// </summary>
        /// <param name="partitionId"></param>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="reportEntityId">The report entity id.</param>
        /// <param name="reportParameters">The report parameters.</param>
        /// <param name="additionalCriteria"></param>
        /// <param name="executeResultHandler">The execute result handler.</param>
        public void RunQuickReport(long partitionId, string reportName, long reportEntityId, List<ReportParameter> reportParameters, string additionalCriteria, ExecuteResultHandler executeResultHandler)
        {
            string commandName = CommandHelper.GetCommandName(PlatformFeature.Report, ReportCommand.RunQuick);
            execReport(partitionId, reportName, reportEntityId, reportParameters, additionalCriteria, commandName, executeResultHandler);
        }

        /// <summary>
        /// Runs the report.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="dataSourceReportFile">The data source report file.</param>
        /// <param name="reportParameters">The report parameters.</param>
        /// <param name="additionalCriteria">The additional criteria.</param>
        /// <param name="executeResultHandler">The execute result handler.</param>
        public void RunQuickReport(long partitionId, string dataSourceReportFile, List<ReportParameter> reportParameters, string additionalCriteria, ExecuteResultHandler executeResultHandler)
        {
            string commandName = CommandHelper.GetCommandName(PlatformFeature.Report, ReportCommand.RunQuick);
            execReport(partitionId, dataSourceReportFile, reportParameters, additionalCriteria, commandName, executeResultHandler);
        }

        /// <summary>
        ///     Saves the specified report.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <param name="executeResultHandler">The execution result handler.</param>
        /// <remarks>partitionId is contained within the report -- no need to pass it as a separate parameter.</remarks>
        public void SaveReport(Report report, ExecuteResultHandler executeResultHandler)
        {
            // The date and time patterns are read from the calling thread's current culture at
            // save time. Saving the same report from threads with different cultures can therefore
            // send different patterns.
            var fmt = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
            var dateFormatShort = fmt.ShortDatePattern;
            var dateFormatLong = fmt.LongDatePattern;
            var timeFormatShort = fmt.ShortTimePattern;
            var timeFormatLong = fmt.LongTimePattern;

            Command command = new Command(PlatformFeature.Report, ReportCommand.Save);
            // The report itself carries the partition, so unlike the other commands no PartitionId
            // parameter is added here.
            string reportXml = getReportParameterXml(report);
            command.AddParameter("ReportXml", reportXml);
            
            command.AddParameter("FormatDateShort", dateFormatShort);
            command.AddParameter("FormatDateLong", dateFormatLong);
            command.AddParameter("FormatTimeShort", timeFormatShort);
            command.AddParameter("FormatTimeLong", timeFormatLong);

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(command, executeResultHandler);
        }

        /// <summary>
        /// Validates the report file.
        /// </summary>
        /// <param name="reportFileItem">The report file item.</param>
        /// <param name="dataResultHandler">The data result handler.</param>
        public void ValidateReportFile(FileItem reportFileItem, DataResultHandler<List<string>> dataResultHandler)
        {


            Command command = new Command(PlatformFeature.Report, ReportCommand.ValidateReportFile);
            // The file item XML is encoded the same way as in
            // GetReportParametersForReportFileItem.
            var reportFileItemXml = StringHelper.XmlEncode(new FileItemLoader(Settings.Session).CreateXml(reportFileItem).ToString());
            command.AddParameter("ReportFileItem", reportFileItemXml);

            CommandController cc = new CommandController(Settings, State);
            
            cc.ExecuteCommand(command, executeResult =>
            {
                DataResult<List<string>> result = new DataResult<List<string>>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    var componentNamesXml = executeResult.ResultXml.Element("ComponentNames");
                    // When the result has no ComponentNames element, Result is left unassigned. An
                    // element with no ComponentName children yields an empty list.
                    if (componentNamesXml != null)
                    {
                        var componentNamesList = new List<string>();
                        var elements = componentNamesXml.Elements("ComponentName");
                        foreach (var elem in elements)
                        {
                            // Value is the element's concatenated text content, so a ComponentName
                            // with child elements contributes all their text.
                            componentNamesList.Add(elem.Value);
                        }
                        result.Result = componentNamesList;
                    }
                }
                // Reached on success and failure alike, so the handler always receives the result.
                processDataResult(result, dataResultHandler);
            }
            );
        }
    
        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the report parameter XML.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <returns></returns>
        private string getReportParameterXml(Report report)
        {
            // The serialized report XML is XML-encoded so it can be carried as a single string
            // parameter. EditInDesigner and SaveReport both depend on this encoding.
            return StringHelper.XmlEncode(new ReportLoader(Settings.Session).CreateXml(report).ToString());
        }

        /// <summary>
        /// Execs the report.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="reportEntityId">The report entity id.</param>
        /// <param name="reportParameters">The report parameters.</param>
        /// <param name="additionalCriteria"></param>
        /// <param name="commandName">Name of the command.</param>
        /// <param name="executeResultHandler">The execute result handler.</param>
        private void execReport(long? partitionId, string reportName, long reportEntityId, List<ReportParameter> reportParameters, string additionalCriteria, string commandName, ExecuteResultHandler executeResultHandler)
        {
            // Built from a precomputed command name rather than the feature/command constructor,
            // so the Get, Run and RunQuick paths can share this body. The service type is set to
            // Domain explicitly.
            Command command = new Command { CommandName = commandName, ServiceType = ServiceType.Domain };
            // A null partition is sent as "0".
            command.AddParameter("PartitionId", partitionId.GetValueOrDefault().ToString());
            command.AddParameter("ReportName", reportName);
            command.AddParameter("EntityId", reportEntityId.ToString());

            execPlatformReport(partitionId, reportParameters, additionalCriteria, executeResultHandler, command);
        }

        /// <summary>
        /// Execs the report.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="dataSourceReportFile">The data source report file.</param>
        /// <param name="reportParameters">The report parameters.</param>
        /// <param name="additionalCriteria">The additional criteria.</param>
        /// <param name="commandName">Name of the command.</param>
        /// <param name="executeResultHandler">The execute result handler.</param>
        private void execReport(long? partitionId, string dataSourceReportFile, List<ReportParameter> reportParameters, string additionalCriteria, string commandName, ExecuteResultHandler executeResultHandler)
        {
            // The file-based variant identifies the report by its data source report file and
            // sends no ReportName or EntityId.
            Command command = new Command { CommandName = commandName, ServiceType = ServiceType.Domain };
            command.AddParameter("PartitionId", partitionId.GetValueOrDefault().ToString());
            command.AddParameter("DataSourceReportFile", dataSourceReportFile);

            execPlatformReport(partitionId, reportParameters, additionalCriteria, executeResultHandler, command);
        }

        /// <summary>
        /// Executes the platform report.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="reportParameters">The report parameters.</param>
        /// <param name="additionalCriteria">The additional criteria.</param>
        /// <param name="executeResultHandler">The execute result handler.</param>
        /// <param name="command">The command.</param>
        private void execPlatformReport(long? partitionId, List<ReportParameter> reportParameters, string additionalCriteria, ExecuteResultHandler executeResultHandler, Command command)
        {
            // With a null list, no PartitionId or UserKey parameter is added and no "Parameters"
            // value goes on the command. GetReport relies on this and always passes null here. An
            // empty list is different: it still gets both PartitionId and UserKey added and is
            // then serialized.
            if (reportParameters != null)
            {
                // A null partition leaves any existing PartitionId parameter as the caller set it.
                // The public RunReport overloads take a non-nullable long, so through them this
                // branch always runs.
                if (partitionId != null)
                {
                    // Update the PartitionId report parameter if it exists, if not add a new report parameter

                    ReportParameter partitionIdReportParameter = reportParameters.FirstOrDefault(p => p.Name == "PartitionId");

                    if (partitionIdReportParameter != null)
                    {
                        // Overwrites whatever the caller put in PartitionId so that the report
                        // parameter matches the PartitionId sent on the command itself.
                        partitionIdReportParameter.Value = partitionId;
                    }
                    else
                    {
                        // Appended to the caller's list, so a later run with the same list finds
                        // it and updates it instead of adding a second one.
                        reportParameters.Add(new ReportParameter(EntityAttributeDataType.Text) { Name = "PartitionId", Value = partitionId, Interactive = false });
                    }
                }
                
                // Runs after the PartitionId step and before serialization, so both injected
                // parameters are included in the XML sent below.
                updateUserKey(reportParameters);

                ReportParameterLoader parameterLoader = new ReportParameterLoader(Settings.Session);
                // The parameter XML is serialized and then XML-encoded so that it travels as a
                // plain string value inside the command.
                command.AddParameter("Parameters", StringHelper.XmlEncode(parameterLoader.CreateListXml(reportParameters).ToString()));
            }

            // Added on every run, even when null or empty, so the command always carries this key.
            command.AddParameter("AdditionalCriteria", additionalCriteria);

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(command, executeResultHandler);
            
        }

        /// <summary>
        /// Makes sure a UserKey parameter is always sent when a parameter list is given. It changes
        /// the caller's list in place: it appends a new non-interactive Text parameter when none
        /// exists, or resolves the placeholder value. If several parameters share the name, only
        /// the first one is examined.
        /// </summary>
        private void updateUserKey(IList<ReportParameter> reportParameters)
        {
            ReportParameter userParameter = reportParameters
                .Where(p => p.Name == "UserKey")
                .FirstOrDefault();

            if (userParameter == null)
            {
                userParameter = new ReportParameter(EntityAttributeDataType.Text)
                {
                    Name = "UserKey",
                    Value = Settings.Session.PersonalDomainKey,
                    Interactive = false,
                    DataType = EntityAttributeDataType.Text
                };
                reportParameters.Add(userParameter);
            }
            else
            {
                // Only the literal placeholder "{UserKey}" is replaced by the session's personal
                // domain key. Any other value the caller set is sent unchanged.
                if ((string)userParameter.Value == "{UserKey}")
                    userParameter.Value = Settings.Session.PersonalDomainKey;
            }
        }

        #endregion

    }
}
