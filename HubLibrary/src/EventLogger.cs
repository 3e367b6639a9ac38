/*
 * Formats each message as local time to the millisecond, level and text. It writes the line to
 * Trace, then appends it to DalroTix.log in the temp folder.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Optec
{
    /// <summary>The suite's log: one timestamped line per message in %TEMP%/DalroTix.log, also written to Trace.</summary>
    public static class EventLogger
    {
        private static readonly object sync = new object();
        private static readonly string logFile = Path.Combine(Path.GetTempPath(), "DalroTix.log");

        public static void LogMessage(string message, TraceLevel level)
        {
            var line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level}: {message}";
            Trace.WriteLine(line);
            // The lock keeps appends from several threads from interleaving. An IO or access
            // failure is dropped, so a locked or unwritable log file does not reach the caller.
            lock (sync) {
                try { File.AppendAllText(logFile, line + Environment.NewLine); }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }

        /// <summary>
        /// ToString includes the type, message and stack trace.
        /// </summary>
        public static void LogMessage(Exception ex) => LogMessage(ex.ToString(), TraceLevel.Error);
    }
}
