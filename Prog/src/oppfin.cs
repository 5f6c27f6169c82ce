using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using AppLogs;
using Core;

namespace Prog
{
    /// <summary>
    /// Stores the named watch lists of the user in a .dat file.
    /// </summary>
    public class oppfin
    {
        /// <summary>
        /// Provides static access to the Watch List manager instance.
        /// </summary>
        private static readonly oppfin dum = new oppfin();

        /// <summary>
        /// Gets the collection of custom watch lists and their token mappings.
        /// </summary>
        public static Dictionary<string, string> oppitems;
        /// <summary>
        /// Full path of the user's opplis.dat; set here and again on every save.
        /// </summary>
        private static string fname;

        /// <summary>
        /// Class constructor.
        /// </summary>
        static oppfin()
        {

            // Order matters: the path is set first, a missing file is seeded from the embedded
            // default, and only then is the file read.
            fname = LoginManager.UserPath + "\\opplis.dat";
            if (!File.Exists(fname))
            {
                GetEmbeddedResource();
            }
            ;
            if (File.Exists(fname))
            {
                try
                {
                using (FileStream fs = new FileStream(fname, FileMode.Open, FileAccess.Read))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // The binder limits deserialization to the dictionary's own types; any other
                    // type name in the file throws and aborts the load.
                    bf.Binder = new OpplisBinder();
                    // An exception thrown here is logged and the class starts empty. If the file
                    // deserializes to anything other than the dictionary, the "as" cast yields null.
                    oppitems = bf.Deserialize(fs) as Dictionary<string, string>;
                }
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                    oppitems = null;
                }
            }
            ;
            // Whether the file is absent, has no embedded default, or holds another type, the
            // class always starts with a usable, empty list set.
            if ((oppitems == null))
            {
                oppitems = new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// Class destructor.
        /// </summary>
        ~oppfin()
        {
            // Runs only when the instance held in dum is finalized.
            SaveOpplis();
        }

        /// <summary>
        /// Saves the watch list configurations to .dat.
        /// </summary>
        public static void SaveOpplis()
        {
            try
            {
                // The path is rebuilt on every save, so a change to LoginManager.UserPath after
                // load sends the save to the new folder.
                fname = LoginManager.UserPath + "\\opplis.dat";

                if (!Directory.Exists(LoginManager.UserPath))
                {
                    Directory.CreateDirectory(LoginManager.UserPath);
                }

                // FileMode.Create truncates any existing file, and the whole dictionary is
                // rewritten each time.
                using (FileStream fs = new FileStream(fname, FileMode.Create, FileAccess.Write))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(fs, oppitems);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed; callers get no signal that the save did not
                // happen.
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Loads the watch list configurations from embedded resources.
        /// </summary>
        private static void GetEmbeddedResource()
        {
            try
            {
                Type type = typeof(oppfin);
                // The resource name is resolved within the namespace of oppfin. A missing resource
                // returns null, and no file is written.
                Stream worklistStream = type.Assembly.GetManifestResourceStream(type, "opplis.dat");
                if ((worklistStream == null))
                {
                    return;
                }
                byte[] Buffer = new byte[worklistStream.Length];
                worklistStream.Read(Buffer, 0, Buffer.Length);
                using (FileStream fs = new FileStream(fname, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(Buffer, 0, Buffer.Length);
                }
                ;
            }
            catch (Exception ex)
            {
                // Logged under the "WList" tag; the constructor then finds no file and starts
                // empty.
                AppLogs.Logs.Write(ex, "WList");
            }
        }

        /// <summary>
        /// Allows only the types that make up the stored watch list dictionary.
        /// </summary>
        private sealed class OpplisBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null for names it cannot resolve, which also ends in the
                // exception below.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type != null &&
                    (type == typeof(Dictionary<string, string>) ||
                     type == typeof(KeyValuePair<string, string>[]) ||
                     type == typeof(KeyValuePair<string, string>) ||
                     type == typeof(string) ||
                     type == EqualityComparer<string>.Default.GetType()))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in watch list file: " + typeName);
            }
        }

        #region "Watch List"

        /// <summary>
        /// Adds the Items to the List
        /// </summary>
        /// <param name="wlName">name of the watchlist</param>
        /// <param name="items">comma separated tokenID</param>
        public static void AddWLItems(string wlName, string items)
        {
            // Replaces the whole item string of an existing list instead of appending. Changes
            // live only in memory until SaveOpplis runs.
            if (oppitems.ContainsKey(wlName))
            {
                oppitems[wlName] = items;
            }
            else
            {
                oppitems.Add(wlName, items);
            }
        }

        public static bool AddWL(string wlName)
        {
            return true;
        }

        /// <summary>
        /// Reads and returns the list of Watch Lists
        /// </summary>
        /// <returns>String array of the names of the watch lists</returns>
        public static string[] GetWL()
        {
            // Returns a copy of the keys, so callers can change the dictionary while walking the
            // result.
            string[] l = new string[oppitems.Keys.Count];
            oppitems.Keys.CopyTo(l, 0);
            return l;
        }

        /// <summary>
        /// Deletes the passed Watch List
        /// </summary>
        /// <param name="wlName">Name of the WL to be deleted</param>
        public static void DeleteWL(string wlName)
        {
            // Deleting an unknown name does nothing.
            if (oppitems.ContainsKey(wlName))
            {
                oppitems.Remove(wlName);
            }
        }

        /// <summary>
        /// Deletes the Item specified from the passed WL
        /// </summary>
        /// <param name="wlName">Name of the WL</param>
        /// <param name="token">Token to be removed from the WL</param>
        public static void RemoveItem(string wlName, int token)
        {
            if (oppitems.ContainsKey(wlName))
            {
                List<string> parts = new List<string>(oppitems[wlName].Split(','));
                string tokenText = token.ToString();
                parts.RemoveAll(s => s.Trim() == tokenText);
                oppitems[wlName] = string.Join(",", parts.ToArray());
            }
        }

        public static void RemoveAll(string wlName)
        {
        }

        /// <summary>
        /// Gets the list of Tokens for the specified watch list
        /// </summary>
        /// <param name="wlName">Name of the WL</param>
        /// <returns> returns the list of Tokens for the specified watch list</returns>
        public static string GetWLItems(string wlName)
        {
            // Returns null both for an empty or null name and for an unknown list, so callers
            // cannot tell these apart.
            if ((wlName == null || wlName == ""))
            {
                return null;
            }
            if (oppitems.ContainsKey(wlName))
            {
                return oppitems[wlName];
            }
            return null;
        }

        public static int GetWLItemsCount(string wlName)
        {
            return 0;
        }

        /// <summary>
        /// Checks whether a watch list with the given name exists
        /// </summary>
        /// <param name="token">name to look for</param>
        /// <returns>true if a watch list with that name exists</returns>
        public static bool Contains(string token)
        {
            // Name matching is case-sensitive and ordinal, the same as the dictionary's default
            // comparer.
            string[] list = GetWL();
            foreach (string s in list)
            {
                if ((s != null && (s == token)))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
