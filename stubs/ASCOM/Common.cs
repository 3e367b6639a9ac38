// Stand-in for the ASCOM Platform's attributes (ASCOM.Attributes) and logger interface
// (ASCOM.Common.Interfaces) that the local server and the hub library use.
using System;

namespace ASCOM.Attributes
{
    /// <summary>The name a served driver class shows in the chooser.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ServedClassNameAttribute : Attribute
    {
        public ServedClassNameAttribute(string servedClassName) { DisplayName = servedClassName; }
        public string DisplayName { get; }
    }
}

namespace ASCOM.Common.Interfaces
{
    public enum LogLevel { Verbose, Debug, Information, Warning, Error, Fatal }

    public interface ILogger
    {
        LogLevel LoggingLevel { get; }
        void Log(LogLevel level, string message);
        void SetMinimumLoggingLevel(LogLevel level);
    }
}
