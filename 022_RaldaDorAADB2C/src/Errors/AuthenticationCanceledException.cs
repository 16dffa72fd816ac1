/*
 * Raised when MSAL reports a canceled interactive sign-in; carries no inner exception.
 */
using System;

namespace RaldaDor.AADB2C.Errors
{
    public class AuthenticationCanceledException: Exception
    {
        public AuthenticationCanceledException()
        {
        }
    }
}
