/*
 * Writes messages to the Windows event log under the source ValrariaWireless, at warning,
 * information or error severity. Each public method first calls Prepare, which makes sure the
 * event source exists and reports whether the DoDebug app setting is exactly "true". Only then is
 * an entry written; otherwise the message is dropped.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI.MobileControls;

namespace Valraria.Wireless
{
    /// <summary>
    /// Summary description for Logger
    /// </summary>
    public class Logger
    {
        private const string logName = "ValrariaWireless";

        private static Boolean Prepare()
        {
            try
            {
                // Creating a source normally needs administrative rights; if it fails, the catch
                // below returns false and nothing is logged.
                if (!System.Diagnostics.EventLog.SourceExists(logName)) 
                {
                    System.Diagnostics.EventLog.CreateEventSource(logName, logName);
                }

                // The comparison is case-sensitive, so "True" or a missing setting turns logging
                // off.
                if (System.Configuration.ConfigurationSettings.AppSettings["DoDebug"] == "true")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public static void LogWarning(string message)
        {
            if (Prepare())
            {
                // Each call builds its own EventLog; the Source set here routes the entry.
                System.Diagnostics.EventLog fileLog = new System.Diagnostics.EventLog();
                fileLog.Source = logName;
                fileLog.WriteEntry(message, System.Diagnostics.EventLogEntryType.Warning);
            }
            return;
        }

        public static void LogInfo(string message)
        {
            if (Prepare())
            {
                System.Diagnostics.EventLog fileLog = new System.Diagnostics.EventLog();
                fileLog.Source = logName;
                fileLog.WriteEntry(message, System.Diagnostics.EventLogEntryType.Information);
            }
            
            return;
        }

        public static void LogError(string message)
        {
            if (Prepare())
            {
                System.Diagnostics.EventLog fileLog = new System.Diagnostics.EventLog();
                fileLog.Source = logName;
                fileLog.WriteEntry(message, System.Diagnostics.EventLogEntryType.Error);
            }
            
            return;
        }

    }
}
