using alnevan.galnelio.common;

namespace alnevan.galnelio.service.save {

    /// <summary>
    /// Controls when a save is processed relative to the calling request.
    /// </summary>
    public enum QueueMode {
        Default,
        Inline,
        Deferred
    }

    /// <summary>
    /// Callback that receives the result of a Save request.
    /// </summary>
    public delegate void SaveResultHandler(SaveResult saveResult);
}
