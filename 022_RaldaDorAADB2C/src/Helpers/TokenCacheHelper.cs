/*
 * Declares static state for a token cache file: a path derived from the executing assembly's
 * location, a lock object, and before- and after-access handlers taking MSAL cache notification
 * arguments.
 */
using Microsoft.Identity.Client;

using System.IO;
using System.Reflection;

namespace RaldaDor.AADB2C.Helpers
{
    public class TokenCacheHelper
    {
        /// <summary>
        /// Path to the token cache
        /// </summary>
        private static readonly string _cacheFilePath = Assembly.GetExecutingAssembly().Location + "msalcache.txt";
        private static readonly object _fileLock = new object();

        private static void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {

        }

        private static void AfterAccessNotification(TokenCacheNotificationArgs args)
        {

        }
    }
}
