/*
 * Backend service kinds. AppRepository is 0 and so is the default.
 */
namespace alnevan.galnelio.backend {
    public enum BackendServiceType {
        AppRepository,
        Backend,
        Account,
        Activation,
        Store,
        Hub,
    }
}
