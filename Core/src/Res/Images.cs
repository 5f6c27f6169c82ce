/*
 * Supplies the application icon and images stored in Res.dll next to the executable. It reaches
 * them through the Res.Images type, which the static constructor loads once by reflection. While
 * the assembly is not loaded, every accessor that consults it returns null. A failed load shows a
 * message and calls Application.Exit, just as the text lookup does.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace Core.Res
{
    public class Images
    {
        private static readonly Assembly asm;
        private static readonly Type asmType;
        private static readonly bool isLoaded;

        static Images()
        {
            try
            {
                string path = Application.StartupPath + "\\Res.dll";
                if (File.Exists(path))
                {
                    asm = Assembly.LoadFrom(path);
                    asmType = asm.GetType("Res.Images");
                    isLoaded = true;
                }
            }
            catch (Exception ex)
            {
                isLoaded = false;
                MessageBox.Show("Could not load the resources...\r\n" + ex.Message);
                Application.Exit();
            }
        }

        public static System.Drawing.Icon AppIcon
        {
            get
            {
                if (!isLoaded) return null;
                // AppIcon is read as a static property of the target type; a value of any other
                // type becomes null through the as cast.
                return asmType.GetProperty("AppIcon").GetValue(null, null) as System.Drawing.Icon;
            }
        }

        public static System.Windows.Forms.Cursor GetCursor(String key)
        {
            return null;
        }



        public static System.Drawing.Image Get(String key)
        {
            if (!isLoaded) return null;
            // The target's Get(string) overload is found by exact signature on each call; a result
            // that is not an Image becomes null.
            return asmType.GetMethod("Get", new Type[] { typeof(string) }).Invoke(null, new object[] { key }) as System.Drawing.Image;
        }

        public static System.Drawing.Image GetTransparent(String key)
        {
            if (!isLoaded) return null;
            // Same lookup as Get, but against the target's GetTransparent(string) method.
            return asmType.GetMethod("GetTransparent", new Type[] { typeof(string) }).Invoke(null, new object[] { key }) as System.Drawing.Image;
        }
    }
}
