/*
 * Has one method for each LogLevel member. Each takes a message and a params array, and that array
 * is empty when no extra arguments are passed.
 */
namespace alnevan.galnelio.common {
    public interface ILogger {
        void Debug(string message, params object[] formatParameters);
        void Warning(string message, params object[] formatParameters);
        void Error(string message, params object[] formatParameters);
        void Information(string message, params object[] formatParameters);
    }
}
