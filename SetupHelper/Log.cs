/*
 * Writes messages to the Windows event log under the fixed source name. Each public method catches
 * and discards every exception, so a logging failure never reaches the caller. CreateEventSource
 * registers the source under a "Setup" log when it does not exist yet, and the LogEntry overloads
 * write plain text, text with a chosen entry type, or an exception summary as an Error entry.
 */
using System;
using System.Diagnostics;

namespace SetupHelper
{
    class Log
    {
        public const string Source = "MaxSetup";

        public static void CreateEventSource()
        {
            try
            {
                if (!EventLog.SourceExists(Source))
                {
                    EventLog.CreateEventSource(Source, "Setup");
                }
            }
            catch
            { }        
        }

        /// <summary>
        /// Plain messages are written as Information entries.
        /// </summary>
        public static void LogEntry(string message)
        {
            LogEntry(message, EventLogEntryType.Information);
        }

        public static void LogEntry(string message, EventLogEntryType logType)
        {
            try
            {
                EventLog.WriteEntry(Source, message, logType);
            }
            catch
            { }
        }

        public static void LogEntry(Exception ex)
        {
            try
            {
                // The type, message and source go on separate lines. An inner exception is added
                // in parentheses, and only one level deep.
                string errInfo = String.Format("{0}\n{1}\n{2}", ex.GetType().ToString(), ex.Message, ex.Source);

                if (ex.InnerException != null)
                {
                    errInfo += "(" + String.Format("{0}\n{1}\n{2}", ex.InnerException.GetType().ToString(), ex.InnerException.Message, ex.InnerException.Source) + ")";
                }

                EventLog.WriteEntry(Source, errInfo, EventLogEntryType.Error);
            }
            catch
            { }
        }
    }
}
