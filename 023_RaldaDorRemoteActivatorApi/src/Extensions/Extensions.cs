/*
 * Gives strings a Contains overload that takes a StringComparison and is true whenever IndexOf
 * finds the substring.
 */
using System;

namespace RaldaDor.RemoteActivatorApi.Extensions
{
    public static class Extensions
    {
        public static bool Contains(this string source, string toCheck, StringComparison comparison)
        {
            return source.IndexOf(toCheck, comparison) >= 0;
        }
    }
}
