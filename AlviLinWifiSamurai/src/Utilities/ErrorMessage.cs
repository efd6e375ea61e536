using System;

namespace AlviLin.WifiSamurai.Utilities
{
    /// <summary>
    /// What went wrong in a request to the settings server, and the exception that told of it.
    /// </summary>
    public class ErrorMessage
    {
        public ErrorMessage(ErrorTypes type, Exception exception)
        {
            Type = type;
            Exception = exception;
        }

        public ErrorTypes Type { get; private set; }

        public Exception Exception { get; private set; }
    }
}
