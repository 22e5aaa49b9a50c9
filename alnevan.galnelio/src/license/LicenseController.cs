/*
 * Sends license operations to the platform as asynchronous commands and passes the outcomes to
 * caller callbacks. Each method builds a Command for the License feature and adds named
 * parameters. It runs the command through a new CommandController built from the inherited
 * Settings and State. In the completion callback, result XML is read only when execution completed
 * without errors, and the outcome then goes through the base class's processResult or
 * processDataResult to the caller's handler.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.controller;
using alnevan.galnelio.license;
using alnevan.galnelio.license.loader;
using alnevan.galnelio.common;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.command;

namespace alnevan.galnelio.license
{
    public class LicenseController : ControllerBase
    {
        public LicenseController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState) { }
        /// <summary>
        /// Reports the string in the result XML's AssignmentToken element as the data result. Both
        /// the generate flag and any supplied token are forwarded unchanged, so which one wins is
        /// decided by whatever executes the command.
        /// </summary>
        public void AssignLicense(long domainUserId, string userKey, long licenseBatchId, bool generateAssignmentToken, string assignmentToken, DataResultHandler<string> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.License, LicenseCommand.AssignLicense);
            command.AddParameter("DomainUserId", domainUserId);
            command.AddParameter("UserKey", userKey);
            command.AddParameter("LicenseBatchId", licenseBatchId);
            command.AddParameter("GenerateAssignmentToken", generateAssignmentToken);
            command.AddParameter("AssignmentToken", assignmentToken);

            // A new controller is created for every call. Calls share only the Settings and State
            // objects handed to this controller.
            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                DataResult<string> dataResult = new DataResult<string>(executeResult);
                // On failure the Result is left unset, but the handler is still invoked below, so
                // callers must check the result's status before reading Result.
                if (dataResult.CompletedWithoutErrors)
                {
                    dataResult.Result = executeResult.ResultXml.Element("AssignmentToken").Value;
                }
                processDataResult<string>(dataResult, dataResultHandler);
            });
        }
        /// <summary>
        /// Returns no data; the handler only learns whether the command succeeded, via
        /// processResult.
        /// </summary>
        public void RevokeLicense(string userKey, long licenseId, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.License, LicenseCommand.RevokeLicense);
            command.AddParameter("UserKey", userKey);
            command.AddParameter("LicenseId", licenseId);

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                processResult(executeResult, resultHandler);
            });
        }
        /// <summary>
        /// Like RevokeLicense, this reports only success or failure through processResult.
        /// </summary>
        public void ResendInvite(long domainUserId, string companyName, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.License, LicenseCommand.ResendInvite);
            command.AddParameter("DomainUserId", domainUserId);
            command.AddParameter("CompanyName", companyName);

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                processResult(executeResult, resultHandler);
            });
        }
        /// <summary>
        /// Only UserKey and ProductName are taken from the request object.
        /// </summary>
        public void GetUserLicenseInfo(UserLicenseInfoRequest userLicenseInfoRequest, DataResultHandler<List<UserLicenseInfo>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.License, LicenseCommand.GetUserLicenseInfo);
            command.AddParameter("UserKey", userLicenseInfoRequest.UserKey);
            command.AddParameter("ProductName", userLicenseInfoRequest.ProductName);
            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, executeResult =>
            {
                var dataResult = new DataResult<List<UserLicenseInfo>>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    // The list is read from the LicenseXml.UserLicenseInfos element of the result
                    // XML, not from its root.
                    var xml = executeResult.ResultXml.Element(LicenseXml.UserLicenseInfos);
                    var loader = new UserLicenseInfoLoader(Settings.Session);
                    // ToList materializes the loader's sequence into the List type the handler
                    // expects. The loader is given the current session from Settings.
                    dataResult.Result = loader.CreateListFromXml(xml).ToList();
                }
                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Forwards the product name plus the two include flags, which decide how much the returned
        /// ProductLicenseInfo contains.
        /// </summary>
        public void GetDomainProductLicenseInfo(ProductLicenseInfoRequest productLicenseInfoRequest, DataResultHandler<ProductLicenseInfo> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.License, LicenseCommand.GetDomainProductLicenseInfo);
            command.AddParameter("ProductName", productLicenseInfoRequest.ProductName);
            command.AddParameter("IncludeUserInfo", productLicenseInfoRequest.IncludeUserInfo);
            command.AddParameter("IncludeExpiredBatches", productLicenseInfoRequest.IncludeExpiredBatches);
            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, executeResult =>
            {
                var dataResult = new DataResult<ProductLicenseInfo>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var xml = executeResult.ResultXml.Element(LicenseXml.ProductLicenseInfo);
                    var loader = new ProductLicenseInfoLoader(Settings.Session);
                    // Unlike GetUserLicenseInfo, a single object is built from the
                    // LicenseXml.ProductLicenseInfo element.
                    dataResult.Result = loader.CreateFromXml(xml);
                }
                processDataResult(dataResult, dataResultHandler);
            });
        }
    }
}
