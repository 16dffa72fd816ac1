/*
 * Wraps sign-in and token failures, reusing the wrapped exception's message.
 */
using System;

namespace RaldaDor.AADB2C.Errors
{
    public class AuthenticationException : Exception
    {
        public AuthenticationException(Exception exception)
            : base(exception.Message, exception)
        {
        }
    }
}
