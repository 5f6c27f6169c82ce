using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// The work spaces: the system ones the program ships (WorkSpaces.txt in Prog, a section
    /// "[Name]" of window lines each, as MDIWorkSpace.Save writes them) and the user's own, kept
    /// the same way in WorkSpaces.txt in the user's folder. Opening a work space closes the
    /// windows open now and opens its own. "WorkSpaceCreator" keeps the windows open now as a
    /// new work space of the user, under the name the user gives.
    /// </summary>
    public static class WorkSpaceManager
    {
        private static CMenu _customMenu;

        /// <summary>
        /// The user's work space being edited: its windows are kept again when another work space
        /// opens.
        /// </summary>
        internal static string Editing { get; set; }

        /// <summary>The name of the work space open now ("" for none).</summary>
        public static string ActiveWorkSpace
        {
            get { return MDIWorkSpace.Name; }
        }

        private static string UserFile
        {
            get { return Path.Combine(LoginManager.UserPath ?? "", "WorkSpaces.txt"); }
        }

        public static void LoadSystemWS(string name)
        {
            if (name == "WorkSpaceCreator")
            {
                CreateCustomWorkSpace();
                return;
            }
            string section = Find(Sections(SystemText()), name);
            if (section == null)
            {
                Logs.Write("No system work space " + name);
                return;
            }
            Open(name, section);
        }

        internal static void LoadCustomWS(string name)
        {
            string section = Find(Sections(UserText()), name);
            if (section != null) Open(name, section);
        }

        /// <summary>
        /// The work space open now becomes the one the program opens with, its windows as they
        /// are now kept among the user's own under its name.
        /// </summary>
        public static void SetDefaultWorkspace()
        {
            LoginManager.DefaultWorkSpace = ActiveWorkSpace;
            LoginManager.SaveAppData();
            if (ActiveWorkSpace != "" && WorkSpace.Manager != null) SaveCustomWorkSpace(ActiveWorkSpace, WorkSpace.Manager.Save());
        }

        /// <summary>
        /// Opens the default work space at the start, the user's own of that name or else the
        /// system one, as its menu would (behind the same subscription check); none for no default.
        /// </summary>
        public static void OpenDefaultWorkSpace()
        {
            string name = LoginManager.DefaultWorkSpace;
            if (string.IsNullOrEmpty(name)) return;
            if (GetCustomWorkSpaceList().Contains(name))
            {
                if (FeatureMaster.AcceptedSilent("CUSTOMWORKSPACE")) LoadCustomWS(name);
            }
            else if (FeatureMaster.AcceptedSilent(name)) LoadSystemWS(name);
        }

        public static string[] GetCustomWorkSpaceList()
        {
            return Sections(UserText()).Select(s => s.Key).ToArray();
        }

        /// <summary>The menu of the user's work spaces; choosing one opens it.</summary>
        public static CMenu MkCustomWorkSpaceMenu(string id)
        {
            _customMenu = new CMenu(id);
            FillCustomMenu();
            return _customMenu;
        }

        public static void DeleteCustomWorkSpace(string name)
        {
            WriteUser(Sections(UserText()).Where(s => s.Key != name));
            if (Editing == name) Editing = null;
            if (ActiveWorkSpace == name) MDIWorkSpace.Name = "";
            FillCustomMenu();
        }

        /// <summary>Keeps the windows (MDIWorkSpace.Save text) as the user's work space of that name.</summary>
        internal static void SaveCustomWorkSpace(string name, string windows)
        {
            List<KeyValuePair<string, string>> sections = Sections(UserText());
            int i = sections.FindIndex(s => s.Key == name);
            var section = new KeyValuePair<string, string>(name, windows);
            if (i >= 0) sections[i] = section;
            else sections.Add(section);
            WriteUser(sections);
            FillCustomMenu();
        }

        private static void CreateCustomWorkSpace()
        {
            string name = InputBox.Show(Strings.Strings.Get("ENTERWSNAME"), Strings.Strings.Get("ENTERNAMEFORWS"), "");
            if (string.IsNullOrEmpty(name)) return;
            name = name.Trim();
            if (name.Length == 0 || name.IndexOfAny(new[] { '[', ']', '\r', '\n' }) >= 0) return;
            if (GetCustomWorkSpaceList().Contains(name))
            {
                ConfirmBox.Show("The work space name already exists");
                return;
            }
            SaveCustomWorkSpace(name, WorkSpace.Manager.Save());
            MDIWorkSpace.Name = name;
        }

        private static void Open(string name, string section)
        {
            KeepEdited();
            List<WSForm> open = WorkSpace.Wsforms();
            if (open != null)
            {
                foreach (WSForm form in open.ToList())
                {
                    if (form.IsParentForm) continue;
                    try
                    {
                        form.Close();
                    }
                    catch (Exception e)
                    {
                        Logs.Write(e);
                    }
                }
            }
            MDIWorkSpace.Name = name;
            WorkSpace.Manager?.Load(section);
        }

        private static void KeepEdited()
        {
            if (Editing == null || WorkSpace.Manager == null) return;
            SaveCustomWorkSpace(Editing, WorkSpace.Manager.Save());
            Editing = null;
        }

        private static void FillCustomMenu()
        {
            if (_customMenu == null) return;
            _customMenu.DropDownItems.Clear();
            foreach (string name in GetCustomWorkSpaceList())
            {
                var item = new ToolStripMenuItem(name);
                item.Click += (s, e) => LoadCustomWS(((ToolStripItem)s).Text);
                _customMenu.DropDownItems.Add(item);
            }
        }

        private static string SystemText()
        {
            using (Stream stream = typeof(WorkSpaceManager).Assembly.GetManifestResourceStream("Prog.WorkSpaces.txt"))
            {
                if (stream == null) return "";
                using (var reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }

        private static string UserText()
        {
            try
            {
                return File.Exists(UserFile) ? File.ReadAllText(UserFile) : "";
            }
            catch (Exception e)
            {
                Logs.Write(e);
                return "";
            }
        }

        private static void WriteUser(IEnumerable<KeyValuePair<string, string>> sections)
        {
            var text = new StringBuilder();
            foreach (KeyValuePair<string, string> s in sections)
                text.Append('[').Append(s.Key).Append("]\r\n").Append(s.Value.TrimEnd()).Append("\r\n\r\n");
            try
            {
                File.WriteAllText(UserFile, text.ToString());
            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }

        /// <summary>The sections "[Name]" of the text, in order, each with the lines under it.</summary>
        private static List<KeyValuePair<string, string>> Sections(string text)
        {
            var sections = new List<KeyValuePair<string, string>>();
            string name = null;
            var lines = new StringBuilder();
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    if (name != null) sections.Add(new KeyValuePair<string, string>(name, lines.ToString()));
                    name = line.Substring(1, line.Length - 2);
                    lines.Clear();
                }
                else if (name != null && line.Length > 0 && line[0] != '#')
                {
                    lines.Append(line).Append("\r\n");
                }
            }
            if (name != null) sections.Add(new KeyValuePair<string, string>(name, lines.ToString()));
            return sections;
        }

        private static string Find(List<KeyValuePair<string, string>> sections, string name)
        {
            int i = sections.FindIndex(s => s.Key == name);
            return i < 0 ? null : sections[i].Value;
        }
    }
}
