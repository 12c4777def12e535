/*
 * Binds WinINet's InternetGetConnectedState; description receives connection flags and
 * reservedValue must be zero.
 */
using System.Runtime.InteropServices;

namespace WDTeenyInstaller.Helpers
{
    internal static class NativeMethods
    {
        [DllImport("wininet.dll")]
        internal static extern bool InternetGetConnectedState(out int description, int reservedValue);
    }
}
