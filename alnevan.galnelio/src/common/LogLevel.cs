/*
 * Severity rises with the number, from Debug 0 to Error 3, so a test of level >= Warning selects
 * both warnings and errors.
 */
namespace alnevan.galnelio.common {
    public enum LogLevel {
        Debug,
        Information,
        Warning,
        Error,
    }
}
