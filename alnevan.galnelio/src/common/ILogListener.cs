/*
 * A listener receives each log entry in one Write call, as level, time, log name and message.
 */
namespace alnevan.galnelio.common {
    public interface ILogListener {
        void Write(LogLevel logLevel, System.DateTime time, string logName, string message);
    }
}
