/*
 * Unavailable is 0, so an unset result reads as Unavailable, not Updated.
 */
namespace alnevan.galnelio.backend.account {
    public enum ChangeUsernameResult {
        Unavailable,
        Updated,
    }
}
