using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Core.Res
{
    /// <summary>
    /// Gets the broker's settings and texts (title, server names, links) by reflection from
    /// Res.dll in the startup folder, as Images and BrokerSpecific do. Without the file every call
    /// returns null.
    /// </summary>
    public class Strings
    {
        private static readonly Type asmType;
        private static readonly bool isLoaded;

        static Strings()
        {
            try
            {
                string path = Application.StartupPath + "\\Res.dll";
                if (File.Exists(path))
                {
                    asmType = Assembly.LoadFrom(path).GetType("Res.Strings");
                    isLoaded = asmType != null;
                }
            }
            catch (Exception ex)
            {
                isLoaded = false;
                MessageBox.Show("Could not load the resources...\r\n" + ex.Message);
                Application.Exit();
            }
        }

        public static string Get(string key)
        {
            if (!isLoaded) return null;
            return asmType.GetMethod("Get", new Type[] { typeof(string) }).Invoke(null, new object[] { key })?.ToString() ?? "";
        }
    }
}
