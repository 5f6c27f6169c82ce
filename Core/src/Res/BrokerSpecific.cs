/*
 * Looks up text values by key from a Res.dll next to the executable, which the static constructor
 * loads once by reflection. Get(key) calls that assembly's static Res.BrokerSpecific.Get(string).
 * If the file is absent, lookups return null. If loading throws, a message is shown and
 * Application.Exit is called.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Core.Res
{
    public class BrokerSpecific
    {
        private static readonly Assembly asm;
        private static readonly Type asmType;
        private static readonly bool isLoaded;

        static BrokerSpecific()
        {
            try
            {
                string path = Application.StartupPath + "\\Res.dll";
                if (File.Exists(path))
                {
                    asm = Assembly.LoadFrom(path);
                    asmType = asm.GetType("Res.BrokerSpecific");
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

        public static string Get(string key)
        {
            if (!isLoaded) return null;
            // A null result from the target becomes an empty string, so callers see null only when
            // the assembly was never loaded.
            return asmType.GetMethod("Get", new Type[] { typeof(string) }).Invoke(null, new object[] { key })?.ToString() ?? "";
        }

        public static string Get(string key, bool arabic)
        {
            return "";
        }

        public BrokerSpecific()
        {
        }
    }
}
