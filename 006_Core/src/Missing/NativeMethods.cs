using System;
using System.Runtime.InteropServices;

namespace Core
{
    /// <summary>Windows calls the windows make.</summary>
    internal static class NativeMethods
    {
        [DllImport("dwmapi.dll")]
        internal static extern int DwmSetWindowAttribute(IntPtr hwnd, int attribute, ref uint value, int size);
    }
}
