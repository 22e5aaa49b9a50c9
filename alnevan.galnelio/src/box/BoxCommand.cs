/*
 * The only member, SyncNow, is 0, so any default BoxCommand is SyncNow.
 */
namespace alnevan.galnelio.box {
    public enum BoxCommand {
        SyncNow,
    };
}
