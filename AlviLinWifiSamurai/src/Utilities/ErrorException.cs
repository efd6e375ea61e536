/*
 * Wraps an ErrorMessage as an exception whose message joins its type and cause.
 */
using System;

namespace AlviLin.WifiSamurai.Utilities
{
    public class ErrorException : Exception
    {
        public ErrorException(ErrorMessage message)
            : base(message.Type + ": " + message.Exception.Message, message.Exception)
        {
        }
    }
}
