/*
 * Adapts ASCOM logging calls to EventLogger by mapping each ASCOM log level to a TraceLevel. It
 * also provides a stopwatch-based flag that reads as complete once it is set or its timeout
 * elapses.
 */
using ASCOM.Attributes;
using ASCOM.Common;
using Optec;
using System.Diagnostics;
using System.Threading;

namespace ASCOM.DalroTix
{
    #region Device

    internal class EventLoggerAlpaca : Common.Interfaces.ILogger
    {

        public Common.Interfaces.LogLevel LoggingLevel { get; set; }

        /// <summary>
        /// Verbose and Debug both map to TraceLevel.Verbose, and Error and Fatal both map to
        /// TraceLevel.Error. Any other level writes nothing, and any exception from EventLogger is
        /// swallowed.
        /// </summary>
        public void Log(Common.Interfaces.LogLevel level, string message)
        {
            try
            {
                switch (level)
                {
                    case Common.Interfaces.LogLevel.Verbose:
                        EventLogger.LogMessage(message, TraceLevel.Verbose);
                        break;
                    case Common.Interfaces.LogLevel.Debug:
                        EventLogger.LogMessage(message, TraceLevel.Verbose);
                        break;
                    case Common.Interfaces.LogLevel.Information:
                        EventLogger.LogMessage(message, TraceLevel.Info);
                        break;
                    case Common.Interfaces.LogLevel.Warning:
                        EventLogger.LogMessage(message, TraceLevel.Warning);
                        break;
                    case Common.Interfaces.LogLevel.Error:
                        EventLogger.LogMessage(message, TraceLevel.Error);
                        break;
                    case Common.Interfaces.LogLevel.Fatal:
                        EventLogger.LogMessage(message, TraceLevel.Error);
                        break;
                }
            }
            catch { }
        }

        public void SetMinimumLoggingLevel(Common.Interfaces.LogLevel level)
        {
            this.LoggingLevel = level;
        }
    }

    internal class TransactionTimeoutLock
    {
        /// <summary>
        /// The stopwatch starts here, so the timeout counts from construction.
        /// </summary>
        internal TransactionTimeoutLock(uint milliseconds = 2000)
        {
            Timeout = milliseconds;
            stopwatch.Start();
        }

        internal uint Timeout { get; set; }
        private readonly System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// With the 2000 ms default, this reads true after 2001 ms even if never set. Setting it
        /// false does not undo an expired timer.
        /// </summary>
        internal bool Complete { get { return stopwatch.ElapsedMilliseconds > Timeout || complete; } set { complete = value; } }
        private bool complete;
        /// <summary>
        /// Restarts timing from zero and clears the flag.
        /// </summary>
        internal void Reset()
        {
            stopwatch.Reset(); stopwatch.Start();
            complete = false;
        }

    }

    #endregion

}
