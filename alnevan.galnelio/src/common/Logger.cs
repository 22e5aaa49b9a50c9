/*
 * Sends log messages to one process-wide list of listeners. Instances hold only a name and come
 * from Create. Instance methods pass that name, while the static overloads take a name on each
 * call. Both paths end in write, which formats the message and passes it, with its level and a UTC
 * timestamp, to each registered listener.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.common
{
    public class Logger : ILogger
    {
        #region Properties

        public string Name { get; protected set; }
        /// <summary>
        /// Static, so all loggers share one listener list; the static constructor creates it before
        /// any use.
        /// </summary>
        private static List<ILogListener> Listeners { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so instances are obtained only through Create.
        /// </summary>
        private Logger(string name)
        {
            this.Name = name;
        }

        static Logger()
        {
            Listeners = new List<ILogListener>();
        }

        #endregion

        #region Debug

        public void Debug(string message, params object[] formatParameters)
        {
            write(LogLevel.Debug, message, this.Name, formatParameters);
        }

        public static void Debug(string name, string message, params object[] formatParameters)
        {
            write(LogLevel.Debug, message, name, formatParameters);
        }

        #endregion

        #region Warning

        public void Warning(string message, params object[] formatParameters)
        {
            write(LogLevel.Warning, message, this.Name, formatParameters);
        }

        public static void Warning(string name, string message, params object[] formatParameters)
        {
            write(LogLevel.Warning, message, name, formatParameters);
        }

        #endregion

        #region Error

        public void Error(string message, params object[] formatParameters)
        {
            write(LogLevel.Error, message, this.Name, formatParameters);
        }

        public static void Error(string name, string message, params object[] formatParameters)
        {
            write(LogLevel.Error, message, name, formatParameters);
        }

        #endregion

        #region Information

        public void Information(string message, params object[] formatParameters)
        {
            write(LogLevel.Information, message, this.Name, formatParameters);
        }

        public static void Information(string name, string message, params object[] formatParameters)
        {
            write(LogLevel.Information, message, name, formatParameters);
        }

        #endregion

        #region Core

        private static void write(LogLevel logLevel, string message, string name, object[] formatParameters)
        {
            // Formatting runs only when parameters are given, so a message containing braces but
            // no arguments passes through unchanged; for example, Debug("x={0}", 5) yields "x=5".
            if (null != formatParameters && formatParameters.Length > 0)
                message = string.Format(message, formatParameters);

            // Iterates over a snapshot array, so a listener added or removed during a write does
            // not change the loop in progress.
            foreach (ILogListener listenerImpl in Listeners.ToArray())
                listenerImpl.Write(logLevel, DateTime.UtcNow, name, message);
        }

        #endregion

        #region Public Methods

        public static ILogger Create(string name)
        {
            return new Logger(name);
        }

        /// <summary>
        /// Registration is static and affects every logger instance, including ones created
        /// earlier.
        /// </summary>
        public static void AddLogListener(ILogListener logListener)
        {
            Listeners.Add(logListener);
        }

        public static void RemoveLogListener(ILogListener logListener)
        {
            Listeners.Remove(logListener);
        }

        #endregion
    }
}
