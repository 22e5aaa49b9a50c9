/*
 * Sends hub events to the hub service. Submit fills in the controller's app name when the event
 * has none, gives the event a fresh id and attaches any host service logs that can be collected.
 * It then passes the event and its entity data to a HubServiceRequest built from the shared
 * controller State and service settings. The reply goes through the base class's processDataResult
 * before the caller's handler sees it.
 */
using System;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.hostservicelog;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.service;

namespace alnevan.galnelio.hub
{
    public class HubController : ControllerBase, IHubController
    {
        private static LegacyHubCommandLoader _commandLoader = new LegacyHubCommandLoader();
        public HubController(ControllerSettings settings, ControllerState state, string appName = null)
            : base(settings, state)
        {
            _appName = appName;
        }

        public void Submit<T>(
            T hubEvent,
            EntityData[] entityDatas,
            DataResultHandler<ServiceCall<T>> dataResultHandler)
            where T : HubEvent
        {
            if (string.IsNullOrEmpty(hubEvent.AppName()))
            {
                hubEvent.AppName(_appName);
            }
            // A new id is set on every call, even for an event object that was submitted before.
            hubEvent.EventId(Guid.NewGuid());
            HostServiceLogs hostServiceLogs;
            if (HostServiceLogs.Collect(out hostServiceLogs))
            {
                hubEvent.HostServiceLogs(hostServiceLogs);
            }
            var req = new HubServiceRequest<T>(State, Settings.ServiceSettings);
            req.Submit(hubEvent, entityDatas, dataResult => processDataResult(dataResult, dataResultHandler));
        }

        public static string RewriteUrl;
        private string _appName;
    }
}
