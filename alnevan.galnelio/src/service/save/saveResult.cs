using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.directive;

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

    /// <summary>
    /// Result of one Save: the saved entity set and the directive entries the server sent back.
    /// </summary>
    public class SaveResult : Result
    {
        public EntitySet EntitySet { get; set; }

        public EntryCollection Entries { get; set; }

        public SaveResult()
        {
            EntitySet = new EntitySet();
        }

        public SaveResult(Result result)
            : base(result)
        {
            EntitySet = new EntitySet();
        }
    }
}
