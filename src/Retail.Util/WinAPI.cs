/*
 * Exposes Win32 CreateFile, which returns a SafeFileHandle that closes itself when disposed;
 * access, share, creation and flag values are raw Win32 constants from the caller.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Retail.Util
{
    /// <summary>
    /// Win32 calls that .NET does not wrap.
    /// </summary>
    public static class WinAPI
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern SafeFileHandle CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode,
            IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);
    }
}
