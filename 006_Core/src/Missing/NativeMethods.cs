using System;
using System.Runtime.InteropServices;

namespace Core
{
    /// <summary>Windows calls the windows make.</summary>
    internal static class NativeMethods
    {
        [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute")]
        private static extern int DwmSetWindowAttributeNative(IntPtr hwnd, int attribute, ref uint value, int size);

        /// <summary>
        /// Sets an attribute of the window's frame (e.g. 35, the caption colour). Where the desktop
        /// window manager is not there (Mono on Linux has no dwmapi), the frame keeps its look
        /// and the answer is E_NOTIMPL.
        /// </summary>
        internal static int DwmSetWindowAttribute(IntPtr hwnd, int attribute, ref uint value, int size)
        {
            try
            {
                return DwmSetWindowAttributeNative(hwnd, attribute, ref value, size);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                return unchecked((int)0x80004001);
            }
        }
    }
}
