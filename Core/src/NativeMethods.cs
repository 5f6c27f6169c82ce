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
        /// Where there is no desktop window manager (no dwmapi, as under Mono) the window keeps its
        /// look and E_NOTIMPL (0x80004001) is returned, as DWM does for an attribute it lacks.
        /// </summary>
        internal static int DwmSetWindowAttribute(IntPtr hwnd, int attribute, ref uint value, int size)
        {
            try
            {
                return DwmSetWindowAttributeNative(hwnd, attribute, ref value, size);
            }
            catch (DllNotFoundException)
            {
                return unchecked((int)0x80004001);
            }
            catch (EntryPointNotFoundException)
            {
                return unchecked((int)0x80004001);
            }
        }
    }
}
