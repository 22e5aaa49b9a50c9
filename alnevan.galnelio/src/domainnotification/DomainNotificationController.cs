/*
 * Runs three domain notification operations and hands results back through callbacks. Check
 * serializes the items with NotificationItemLoader, sends them as a parameter of a
 * DomainNotification Check command through CommandController, and parses the returned list with
 * the same loader. Notify and Cancel instead post a NotificationRequest, serialized by
 * NotificationRequestLoader, straight to the session's notification URI with an operation query
 * value, bypassing the command path. Each callback ends in the base class's processDataResult or
 * processResult, which passes the outcome to the caller's handler.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.domainnotification.loader;
using alnevan.galnelio.net;
using alnevan.galnelio.service;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.domainnotification
{
    public class DomainNotificationController : ControllerBase
    {
        /// <summary>
        /// 5 * 60 * 1000 = 300000, the timeout given to each AsyncHttpClient for the long-poll
        /// posts.
        /// </summary>
        private const int HTTP_TIMEOUT = 5 * 60 * 1000;

        /// <summary>
        /// Created once per controller and reused by Notify and Cancel to serialize requests.
        /// </summary>
        protected NotificationRequestLoader _notificationRequestLoader;

        public DomainNotificationController(ControllerSettings settings, ControllerState state) : base(settings, state)
        {
            this._notificationRequestLoader = new NotificationRequestLoader();
        }

        public void Check(List<NotificationItem> notificationItems, DataResultHandler<List<NotificationItem>> dataHandler)
        {
            // Create XML that contains the list of items that are being checked.
            var notificationItemLoader = new NotificationItemLoader();
            XElement notificationItemsCheckXml = notificationItemLoader.CreateListXml(notificationItems);

            // Issue a Domain Notification Check command.
            // The command will have a parameter containing the XML for the collection of items to check.
            var command = new Command(PlatformFeature.DomainNotification, DomainNotificationCommand.Check);
            // The list XML is turned to text and passed through XmlEncode before becoming a
            // parameter value.
            command.AddParameter("NotificationItems", notificationItemsCheckXml.ToString().XmlEncode());

            var commandController = new CommandController(this.Settings, this.State, ContextParameters);
            commandController.ExecuteCommand(command, executeResult =>
            {
                var notificationsResult = new DataResult<List<NotificationItem>>(executeResult);
                if (notificationsResult.CompletedWithoutErrors)
                {
                    // A response without a NotificationItems element still reaches the handler,
                    // with Result left unset.
                    var notificationItemsXml = executeResult.ResultXml.Element("NotificationItems");
                    if (notificationItemsXml != null)
                    {
                        // The same loader instance that built the request reads the response list.
                        notificationsResult.Result = notificationItemLoader.CreateListFromXml(notificationItemsXml).ToList();
                    }
                }
                this.processDataResult(notificationsResult, dataHandler);
            });
        }

        public void Notify(NotificationRequest notificationRequest, DataResultHandler<NotificationResult> dataHandler)
        {
            // The Domain Notification request goes outside the domain application for long-polling.
            var url = string.Format("{0}?o=notify", Settings.Session.CurrentDomainNotificationUri);
            var postData = new Dictionary<string, string>();
            postData["NotificationRequest"] = _notificationRequestLoader.CreateXml(notificationRequest).ToString();

            var httpClient = new AsyncHttpClient(ThreadingType.Asynchronous, HTTP_TIMEOUT);
            httpClient.Post(url, postData, (result, elapsed, responseSize) =>
            {
                var notificationResult = new DataResult<NotificationResult>(result);
                // Only a successful, non-empty response body is parsed; otherwise the handler gets
                // the result exactly as wrapped from the HTTP outcome.
                if (result.CompletedWithoutErrors && !string.IsNullOrEmpty(result.Result))
                {
                    try
                    {
                        var resultXml = XElement.Parse(result.Result);
                        var notificationResultLoader = new alnevan.galnelio.domainnotification.loader.NotificationResultLoader();
                        notificationResult.Result = notificationResultLoader.CreateFromXml(resultXml);
                    }
                    catch (System.Xml.XmlException)
                    {
                        // A body that is not well-formed XML is not reported as an error: the
                        // result keeps its completion status but carries a null Result.
                        notificationResult.Result = null;
                    }
                }
                this.processDataResult(notificationResult, dataHandler);
            });
        }

        public void Cancel(NotificationRequest notificationRequest, ResultHandler resultHandler)
        {
            // The Domain Notification request goes outside the domain application for long-polling.
            var url = string.Format("{0}?o=cancel", Settings.Session.CurrentDomainNotificationUri);
            var postData = new Dictionary<string, string>();
            postData["NotificationRequest"] = _notificationRequestLoader.CreateXml(notificationRequest).ToString();

            var httpClient = new AsyncHttpClient(ThreadingType.Asynchronous, HTTP_TIMEOUT);
            _logger.Information("Uri: {0}", url);
            httpClient.Post(url, postData, (result, elapsed, responseSize) =>
            {
                // Cancel returns no data, so only the completion status is passed on.
                this.processResult(result, resultHandler);
            });
        }


    }
}
