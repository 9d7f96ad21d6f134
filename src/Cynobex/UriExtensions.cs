using System;
using System.Linq;

namespace Cynobex
{
    public static class UriExtensions
    {
        public static string GetUsername(this Uri uri)
        {
            // Returns empty for a null URI or one without user info, so callers never get null.
            if (uri == null || String.IsNullOrWhiteSpace(uri.UserInfo)) return string.Empty;

            // The user name ends at the first ':'.
            var credentials = uri.UserInfo.Split(':');
            return credentials.Any() ? credentials[0] : string.Empty;
        }

        public static string GetPassword(this Uri uri)
        {
            if (uri == null || String.IsNullOrWhiteSpace(uri.UserInfo)) return string.Empty;

            // Split at the first ':' only, so a password may itself contain ':'.
            var credentials = uri.UserInfo.Split(new char[] { ':' }, 2);
            // A username with no ':' gives one element and so an empty password.
            return credentials.Count() > 1 ? credentials[1] : string.Empty;
        }
    }
}
