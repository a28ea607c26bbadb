/*
 * Keeps process-wide login timing state in static fields.
 */
using System;

namespace RalmeMex.Common.Helpers
{
    public static class KPIHelper
    {
        private static DateTime _preCredentialLoginStartTime;
        private static DateTime _postCredentialLoginStartTime;
        private static bool _isUserLoggingIn;

        public static DateTime PreCredentialLoginStartTime
        {
            get { return _preCredentialLoginStartTime; }
            set { _preCredentialLoginStartTime = value; }
        }
        public static DateTime PostCredentialLoginStartTime
        {
            get { return _postCredentialLoginStartTime; }
            // Recording the post-credential start time also marks a login as in progress; nothing
            // here sets the flag back to false, so another caller must clear it.
            set { _postCredentialLoginStartTime = value; IsUserLoggingIn = true; }
        }

        public static bool IsUserLoggingIn
        {
            get { return _isUserLoggingIn; }
            set { _isUserLoggingIn = value; }
        }
    }
}
