// Stand-in for the ASCOM Platform's exceptions (namespace ASCOM) that the driver throws and its
// callers catch; every one is a DriverException.
using System;

namespace ASCOM
{
    public class DriverException : Exception
    {
        public DriverException(string message) : base(message) { }
    }

    public class ActionNotImplementedException : DriverException
    {
        public ActionNotImplementedException(string message) : base(message) { }
    }

    public class PropertyNotImplementedException : DriverException
    {
        public PropertyNotImplementedException(string message) : base(message) { }
    }

    public class NotConnectedException : DriverException
    {
        public NotConnectedException(string message) : base(message) { }
    }

    public class InvalidValueException : DriverException
    {
        public InvalidValueException(string propertyOrMethod, string value, string range)
            : base($"{propertyOrMethod} - '{value}' is an invalid value. The valid range is: {range}.") { }
    }
}
