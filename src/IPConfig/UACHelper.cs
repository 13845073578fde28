/*
 * Answers whether the current process runs elevated or as an administrator, and supplies a small
 * shield image.
 */
namespace IPConfig
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Security.Principal;

    /// <summary>
    /// User Account Control queries. MainForm uses them only on Windows Vista or later.
    /// </summary>
    public class UACHelper
    {
        /// <summary>
        /// The TokenElevation member of the Win32 TOKEN_INFORMATION_CLASS enumeration, which asks
        /// for a single int.
        /// </summary>
        private const int TokenElevation = 20;

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool GetTokenInformation(IntPtr tokenHandle, int tokenInformationClass, out int tokenInformation, int tokenInformationLength, out int returnLength);

        public bool IsProcessElevated()
        {
            int elevation;
            int length;
            // A nonzero elevation means an elevated token; if the call fails, the result is false.
            return GetTokenInformation(WindowsIdentity.GetCurrent().Token, TokenElevation, out elevation, sizeof(int), out length) && elevation != 0;
        }

        public bool IsRunAsAdmin()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        public Bitmap GetUacShieldImage()
        {
            // Builds a 16 by 16 copy of the system shield icon.
            return new Icon(SystemIcons.Shield, 16, 16).ToBitmap();
        }
    }
}
