/*
 * Wraps another exception, copying its message and keeping it as the inner exception.
 */
using System;

namespace RaldaDor.RemoteActivatorApi.Errors
{
    public class RemoteActivatorApiException : Exception
    {
        public RemoteActivatorApiException(Exception exception)
            : base(exception.Message, exception) { }
    }
}
