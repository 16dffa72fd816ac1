/*
 * Wraps API request failures, reusing the wrapped exception's message.
 */
using System;

namespace RaldaDor.AADB2C.Errors
{
    public class ApiRequestException : Exception
    {
        public ApiRequestException(Exception exception)
            : base(exception.Message, exception)
        {
        }
    }
}
