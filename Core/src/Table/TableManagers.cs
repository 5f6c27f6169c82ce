// Represents a collection of table objects and their position/size and other info

using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Collections.Generic;
using Core;
using System.Drawing;
using Strings;

namespace Core.Table
{
    /// <summary>
    /// A dictionary of TableManagers objects indexed by source window string 
    /// </summary>
    public class TableManagers
    {
        #region Remove Support for Specific Source
        /// <summary>
        /// Forgets the stored layout for a source, so the next Get builds a fresh TableManager. An
        /// unknown name is ignored, and nothing reaches the disk until Save runs.
        /// </summary>
        public static void RemoveTableStructure(string wlname)
        {
            if (!TableManegers.ContainsKey(wlname))
            {
                return;
            }
            // A dropped manager's finalizer must not write it back over a later one.
            GC.SuppressFinalize(TableManegers[wlname]);
            TableManegers.Remove(wlname);
        }
        #endregion

        /// <summary>
        /// Maps each source string to its TableManager. The key "TableDefaults" holds the entry
        /// carrying the global fonts and colours. Although readonly, the field is replaced in the
        /// static constructor when a saved file is read.
        /// </summary>
        private static readonly Dictionary<string, TableManager> TableManegers = new Dictionary<string, TableManager>();
        /// <summary>
        /// Static field initialisers run before the static constructor body, so this path is fixed
        /// before the file is read.
        /// </summary>
        private static readonly string FilePath = LoginManager.UserPath + "\\elbatt.set";

        static TableManagers()
        {
            // Any exception inside, including one thrown by the binder, is caught below; if
            // Deserialize throws, the field keeps its initial empty dictionary.
            try
            {
                if (File.Exists(FilePath))
                {
                    using (FileStream _FileStream = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                    {
                        var formatter = new BinaryFormatter();
                        // The binder restricts which types Deserialize may create; see
                        // TableSettingsBinder below.
                        formatter.Binder = new TableSettingsBinder();
                        _FileStream.Position = 0;
                        // The as cast yields null when the stored root is not this dictionary
                        // type, so the next check tests for null.
                        TableManegers = formatter.Deserialize(_FileStream) as Dictionary<string, TableManager>;
                    }
                    if (TableManegers != null && TableManegers.ContainsKey("TableDefaults"))
                    {
                        var dfts = TableManegers["TableDefaults"];
                        TableDefaults.ItemsFont = dfts.ItemsFont;
                        TableDefaults.HeaderFont = dfts.HeaderFont;
                        // Theme id 1 is LIGHT, where a saved white text colour becomes black; any
                        // other id turns a saved black into white. The id comes from Themes._ctid,
                        // which stays 0 (DARK) unless LoadTheme ran before this type was first
                        // used.
                        if (Themes.CurrentThemeId() == 1)
                        {
                            TableDefaults.ForeColor = dfts.ItemsColor == Color.White ? Color.Black : dfts.ItemsColor;
                            TableDefaults.HeaderForeColor = dfts.HeaderColor == Color.White ? Color.Black : dfts.HeaderColor;
                            TableDefaults.ItemsColor = dfts.ItemsColor == Color.White ? Color.Black : dfts.ItemsColor;
                        }
                        else
                        {
                            TableDefaults.ForeColor = dfts.ItemsColor == Color.Black? Color.White : dfts.ItemsColor;
                            TableDefaults.HeaderForeColor = dfts.HeaderColor == Color.Black ? Color.White : dfts.HeaderColor;
                            TableDefaults.ItemsColor = dfts.ItemsColor == Color.Black ? Color.White : dfts.ItemsColor;
                        }
                        // Color.Empty in the saved entry falls back to the same value that
                        // TableDefaults and TableManager start with.
                        TableDefaults.SelectionBackColor = dfts.SelectionBackColor.IsEmpty ? Color.FromArgb(253, 191, 130) : dfts.SelectionBackColor;
                    }
                }
                else
                {
                    string talbefemalgo = "Franklin gothic book";
                    // Font substitutes another family when the requested one is missing, so
                    // comparing Name case-insensitively with the requested family shows whether
                    // the face is installed.
                    Font ff=new Font(talbefemalgo, 10, FontStyle.Bold, GraphicsUnit.Pixel);
                    // Both defaults are reset to 10-point regular only for the vendor value
                    // checked here and only when the face is installed.
                    if (TradeFactory.OmsVendorInitialized == OmsVendor.spectrum && ff.Name.ToUpper() == talbefemalgo.ToUpper())
                    {
                        TableDefaults.HeaderFont = new Font("Franklin gothic book", 10, FontStyle.Regular);
                        TableDefaults.ItemsFont = new Font("Franklin gothic book", 10, FontStyle.Regular);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Serialises the whole dictionary, including the "TableDefaults" entry, over any existing
        /// file; exceptions are caught and dropped.
        /// </summary>
        public static void Save()
        {
            try
            {
                // The folder is created first because FileMode.Create does not create missing
                // directories.
                if (!Directory.Exists(LoginManager.UserPath))
                {
                    Directory.CreateDirectory(LoginManager.UserPath);
                }

                using (FileStream fstream = new FileStream(FilePath, FileMode.Create, FileAccess.Write))
                {
                    var formatter = new BinaryFormatter();
                    formatter.Serialize(fstream, TableManegers);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Updates TableDefaults from Full Defaults
        /// </summary>
        public static void Update()
        {
            foreach (KeyValuePair<string, TableManager> item in TableManegers)
            {
                // Pushes the current global fonts and colours into every stored manager before the
                // "TableDefaults" entry is checked.
                item.Value.ItemsFont = TableDefaults.ItemsFont;
                item.Value.HeaderFont = TableDefaults.HeaderFont;
                item.Value.HeaderColor = TableDefaults.HeaderForeColor;
                item.Value.ItemsColor = TableDefaults.ForeColor;
                item.Value.SelectionBackColor = TableDefaults.SelectionBackColor;
            }
            if (TableManegers != null && !TableManegers.ContainsKey("TableDefaults"))
            {
                // A newly added entry takes fonts and colours from its constructor, which reads
                // the same defaults, except SelectionBackColor, which keeps the constructor's
                // fixed starting value.
                TableManager tm = new TableManager("TableDefaults");
                TableManegers.Add("TableDefaults", tm);
            }
            Save();
        }

        public static TableManager Get(string source)
        {
            // A stored layout is returned as is, except for "FrmAllTSWithFilter", which always
            // gets a new TableManager that replaces any stored one.
            if (TableManegers != null && TableManegers.ContainsKey(source) && source != "FrmAllTSWithFilter")
            {
                TableManager temp = TableManegers[source];
                TableManegers[source] = temp;
                return temp;
            }
            else
            {
                TableManager tm = new TableManager(source);

                if (TableManegers != null)
                {
                    if (TableManegers.ContainsKey(source))
                    {
                        // The replaced manager's finalizer is suppressed for the same reason as in
                        // RemoveTableStructure.
                        GC.SuppressFinalize(TableManegers[source]);
                        TableManegers[source] = tm;
                    }
                    else
                        TableManegers.Add(source, tm);
                }
                // When the dictionary is null, the new manager is returned without being stored.
                return tm;
            }
        }

        /// <summary>
        /// Returns a TableManager without table tag
        /// </summary>
        /// <returns></returns>
        public static TableManager Get()
        {
            // The result keeps an empty Source, so Set ignores it when its finalizer calls back.
            return new TableManager();
        }
        /// <summary>
        /// TableManager's finalizer calls this with itself as the argument. Only an existing key is
        /// replaced, so a removed source is not added back. When a different instance is stored,
        /// that instance's finalizer is suppressed before the swap.
        /// </summary>
        public static void Set(string source, TableManager tableManager)
        {
            if (string.IsNullOrEmpty(source))
                return;
            if (TableManegers.ContainsKey(source))
            {
                if (TableManegers[source] != tableManager)
                    GC.SuppressFinalize(TableManegers[source]);
                TableManegers[source] = tableManager;
            }
        }

        /// <summary>
        /// Limits the types read back from the settings file to table settings data
        /// </summary>
        private sealed class TableSettingsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the assembly-qualified name read from the stream; a type that cannot be
                // found or is rejected throws SerializationException, which aborts the whole
                // Deserialize call.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("Unexpected type in table settings: " + typeName);
                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type, and primitives and string always pass. Any
            /// other type from the core library passes only if its namespace is
            /// System.Collections.Generic, such as the dictionary itself. Every type in Color's
            /// assembly passes, which includes Font. From this assembly, only Core.Table types
            /// pass.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                if (type.IsPrimitive || type == typeof(string))
                    return true;
                if (type.Assembly == typeof(object).Assembly)
                    return type.Namespace == "System.Collections.Generic";
                if (type.Assembly == typeof(Color).Assembly)
                    return true;
                return type.Assembly == typeof(TableManager).Assembly && type.Namespace == "Core.Table";
            }
        }
    }
}
