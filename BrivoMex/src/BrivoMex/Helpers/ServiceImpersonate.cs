/*
 * Declares the Windows LogonUser and CloseHandle calls, with enums whose numeric values pass
 * straight through as LogonUser's logon type and provider. A successful LogonUser returns a token
 * in phToken that the caller must release with CloseHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace TelreTia.Common.AppManagement.Classes
{
    /// <summary>
    /// Windows logon calls used to reach a media share under other credentials (advapi32 / kernel32).
    /// </summary>
    public static class ServiceImpersonate
    {
        /// <summary>
        /// The numbers are the Windows values for dwLogonType, so they must not be renumbered.
        /// </summary>
        public enum LogonType
        {
            LOGON32_LOGON_INTERACTIVE = 2,
            LOGON32_LOGON_NETWORK = 3,
            LOGON32_LOGON_BATCH = 4,
            LOGON32_LOGON_SERVICE = 5,
            LOGON32_LOGON_UNLOCK = 7,
            LOGON32_LOGON_NETWORK_CLEARTEXT = 8,
            LOGON32_LOGON_NEW_CREDENTIALS = 9
        }

        public enum LogonProvider
        {
            LOGON32_PROVIDER_DEFAULT = 0,
            LOGON32_PROVIDER_WINNT35 = 1,
            LOGON32_PROVIDER_WINNT40 = 2,
            LOGON32_PROVIDER_WINNT50 = 3
        }

        /// <summary>
        /// SetLastError lets a caller read Marshal.GetLastWin32Error after a false return.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
            LogonType dwLogonType, LogonProvider dwLogonProvider, out IntPtr phToken);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hObject);
    }
}
