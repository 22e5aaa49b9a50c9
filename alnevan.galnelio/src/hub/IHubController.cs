using alnevan.galnelio.common;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.service;

namespace alnevan.galnelio.hub
{
    /// <summary>
    /// Sends hub events with their entity data to the platform's hub service.
    /// </summary>
    public interface IHubController
    {
        void Submit<T>(
            T hubEvent,
            EntityData[] entityDatas,
            DataResultHandler<ServiceCall<T>> dataResultHandler)
            where T : HubEvent;
    }
}
