/*
 * Registers an entity id and a path with the current thread's hub for the life of a using scope,
 * and unregisters them on Dispose. Dispose looks the hub up again, so it has to run on the thread
 * that created the object.
 */
using System;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.hub
{
    public class FillInclusion : IDisposable
    {
        public long EntityId { get; protected set; }
        public string Path { get; protected set; }

        public FillInclusion(long entityId, string path)
        {
            EntityId = entityId;
            Path = path;

            var hub = ThreadContext<HubInstance>.Current;
            hub.AddFillInclusion(this);
        }

        public void Dispose()
        {
            var hub = ThreadContext<HubInstance>.Current;
            hub.RemoveFillInclusion(this);
        }
    }
}
