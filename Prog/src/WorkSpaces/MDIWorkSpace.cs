using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AppLogs;
using Core;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// The work-space manager the program sets (WorkSpace.SetWorkSpaceManager). Create opens a
    /// window by assembly and type name, or by type name alone among the program's assemblies,
    /// owned by the main window and placed in its work area. A WSForm gets the event source or
    /// the arguments, and a form that accepts them is brought forward instead of opening another.
    /// A view (a control, such as "HeatMap" asked for as "FrmHeatMap") is made with the
    /// constructor that takes the arguments and shown in a WSForm of its own.
    /// Save and Load keep the open windows as text, a line a window:
    /// assembly|type|left top width height|arguments|event signature — the bounds in percent of
    /// the work area, the arguments separated by ';' (a watch's list is the one it shows).
    /// A window opened here is registered with WorkSpace as it shows.
    /// </summary>
    public class MDIWorkSpace : WorkSpace
    {
        /// <summary>The name of the work space open now ("" for none).</summary>
        internal static string Name
        {
            get { return wsName; }
            set { wsName = value ?? ""; }
        }

        public override void Create(string typeName, IEventSource eventSrc)
        {
            Open(null, typeName, eventSrc, true, WindowsBound.Get(typeName));
        }

        public override void Create(string typeName, object args, Rectangle bounds)
        {
            Open(null, typeName, args, false, bounds);
        }

        public override void Create(string assemblyName, string typeName, IEventSource eventSrc, Rectangle bounds)
        {
            Open(assemblyName, typeName, eventSrc, true, bounds);
        }

        public override void Create(string assemblyName, string typeName, object tag, Rectangle bounds)
        {
            Open(assemblyName, typeName, tag, false, bounds);
        }

        public override void Create(string assemblyName, string typeName, object tag, Size size)
        {
            Rectangle area = WorkArea();
            Open(assemblyName, typeName, tag, false, new Rectangle(area.X + (area.Width - size.Width) / 2,
                area.Y + (area.Height - size.Height) / 2, size.Width, size.Height));
        }

        public override void Load(string sectionString)
        {
            if (string.IsNullOrEmpty(sectionString)) return;
            Rectangle area = WorkArea();
            foreach (string raw in sectionString.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#' || line[0] == '[') continue;
                string[] f = line.Split('|');
                if (f.Length < 3) continue;
                try
                {
                    Rectangle bounds = FromPercent(f[2], area) ?? WindowsBound.Get(f[1]);
                    string[] args = f.Length > 3 && f[3].Length > 0 ? f[3].Split(';') : null;
                    IEventSource src = f.Length > 4 ? SourceOf(f[4]) : null;
                    if (src != null)
                        Open(f[0], f[1], src, true, bounds);
                    else
                        Open(f[0], f[1], args == null ? null : args.Length == 1 ? Scalar(args[0]) : args, false, bounds);
                }
                catch (Exception e)
                {
                    Logs.Write(e, "Work space line: " + line);
                }
            }
        }

        public override string Save()
        {
            List<WSForm> open = Wsforms();
            if (open == null) return "";
            Rectangle area = WorkArea();
            var text = new StringBuilder();
            // The list is most recent first; the oldest is written first so that Load opens them
            // in the same order.
            for (int i = open.Count - 1; i >= 0; i--)
            {
                WSForm form = open[i];
                if (form.IsParentForm || form.IsDisposed) continue;
                Type type;
                object[] args;
                string sig = "";
                var host = form as ViewHost;
                if (host != null)
                {
                    type = host.View.GetType();
                    args = host.ViewArgs;
                    // A watch is kept on the list it shows now (its key, as its constructor takes it).
                    var watch = host.View as FrmAllMarket;
                    if (watch != null && args != null) args = args.Take(args.Length - 1).Concat(new object[] { watch.Typemid }).ToArray();
                }
                else
                {
                    type = form.GetType();
                    args = form.Args == null ? null : form.Args as object[] ?? new[] { form.Args };
                    sig = form.EventSource?.EventSignature() ?? "";
                }
                Rectangle b = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
                text.Append(type.Assembly.GetName().Name).Append('|').Append(type.Name).Append('|')
                    .Append(Percent(b.X - area.X, area.Width)).Append(' ').Append(Percent(b.Y - area.Y, area.Height)).Append(' ')
                    .Append(Percent(b.Width, area.Width)).Append(' ').Append(Percent(b.Height, area.Height)).Append('|')
                    .Append(ArgsText(args)).Append('|').Append(sig.Replace('\r', ' ').Replace('\n', ' ')).Append("\r\n");
            }
            return text.ToString();
        }

        private static void Open(string assemblyName, string typeName, object value, bool isEventSource, Rectangle bounds)
        {
            try
            {
                Type type = FindType(assemblyName, typeName, t => typeof(Control).IsAssignableFrom(t));
                // A view is asked for by the name of its window: "FrmHeatMap" shows HeatMap.
                if (type == null && typeName.StartsWith("Frm") && typeName.Length > 3)
                    type = FindType(assemblyName, typeName.Substring(3), t => typeof(Control).IsAssignableFrom(t) && !typeof(Form).IsAssignableFrom(t));
                if (type == null)
                {
                    Logs.Write("No window " + assemblyName + "." + typeName);
                    return;
                }
                if (typeof(WSForm).IsAssignableFrom(type))
                {
                    if (isEventSource ? Accepted(type.Name, (IEventSource)value) : Accepted(type.Name, value)) return;
                    var form = (WSForm)Activator.CreateInstance(type);
                    if (isEventSource) form.EventSource = (IEventSource)value;
                    else form.Args = value;
                    Show(form, bounds);
                }
                else if (typeof(Form).IsAssignableFrom(type))
                {
                    var form = (Form)New(type, value);
                    form.Owner = AppFrame.AppForm;
                    Show(form, bounds);
                }
                else
                {
                    var view = (Control)New(type, value);
                    if (view == null)
                    {
                        Logs.Write("No constructor of " + type.FullName + " takes the arguments given");
                        return;
                    }
                    Show(new ViewHost(view, value == null ? null : value as object[] ?? new[] { value }), bounds);
                }
            }
            catch (Exception e)
            {
                Logs.Write(e, "Opening " + assemblyName + "." + typeName);
            }
        }

        /// <summary>Shows a window with its top left corner inside the work area.</summary>
        private static void Show(Form form, Rectangle bounds)
        {
            Rectangle area = WorkArea();
            int x = Math.Max(area.Left, Math.Min(bounds.X, area.Right - bounds.Width));
            int y = Math.Max(area.Top, Math.Min(bounds.Y, area.Bottom - bounds.Height));
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(x, y, bounds.Width, bounds.Height);
            form.Show();
            // A WSForm registers itself when activated; one shown but not activated (no window
            // manager, another window in front) is registered here, so that Save sees it.
            var wsForm = form as WSForm;
            if (wsForm != null) Add(wsForm);
        }

        /// <summary>The main window's work panel on the screen, or the screen without a main window.</summary>
        private static Rectangle WorkArea()
        {
            Panel panel = AppFrame.WorkPanel;
            if (panel != null && !panel.IsDisposed && panel.IsHandleCreated && panel.Visible && panel.Width > 0 && panel.Height > 0)
                return panel.RectangleToScreen(panel.ClientRectangle);
            return Screen.PrimaryScreen.WorkingArea;
        }

        /// <summary>
        /// The type of that name in the assembly of that name (loaded from the program's folder),
        /// or, with no assembly name, in the program's assemblies already loaded.
        /// </summary>
        private static Type FindType(string assemblyName, string typeName, Func<Type, bool> fits)
        {
            IEnumerable<Assembly> assemblies;
            if (string.IsNullOrEmpty(assemblyName))
            {
                assemblies = ProgramAssemblies();
            }
            else
            {
                Assembly a = LoadAssembly(assemblyName);
                if (a == null) return null;
                assemblies = new[] { a };
            }
            foreach (Assembly a in assemblies)
            {
                Type t = a.GetType(a.GetName().Name + "." + typeName, false);
                if (t != null && fits(t)) return t;
                t = TypesOf(a).FirstOrDefault(x => x.Name == typeName && fits(x));
                if (t != null) return t;
            }
            return null;
        }

        private static IEnumerable<Type> TypesOf(Assembly a)
        {
            try
            {
                return a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private static string ProgramFolder
        {
            get { return Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd(Path.DirectorySeparatorChar); }
        }

        private static IEnumerable<Assembly> ProgramAssemblies()
        {
            string folder = ProgramFolder;
            return AppDomain.CurrentDomain.GetAssemblies().Where(a =>
            {
                try
                {
                    // CodeBase is where the assembly was loaded from, also when it runs from a
                    // shadow copy.
                    return !a.IsDynamic && a.CodeBase != null &&
                           string.Equals(Path.GetDirectoryName(new Uri(a.CodeBase).LocalPath), folder, StringComparison.OrdinalIgnoreCase);
                }
                catch (Exception)
                {
                    return false;
                }
            }).ToList();
        }

        private static Assembly LoadAssembly(string name)
        {
            Assembly loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name);
            if (loaded != null) return loaded;
            foreach (string ext in new[] { ".dll", ".exe" })
            {
                string path = Path.Combine(ProgramFolder, name + ext);
                if (File.Exists(path)) return Assembly.LoadFrom(path);
            }
            Logs.Write("No assembly " + name + " in " + ProgramFolder);
            return null;
        }

        /// <summary>
        /// Makes the object with the constructor that takes the arguments (one value, or an
        /// object[] of them): a value fits a parameter of its type, and a text one that it reads
        /// as (a number, true/false, an enum name); a typed parameter is preferred to a text one.
        /// With none that fits, the constructor without parameters.
        /// </summary>
        private static object New(Type type, object value)
        {
            object[] args = value == null ? new object[0] : value as object[] ?? new[] { value };
            ConstructorInfo best = null;
            object[] bestArgs = null;
            int bestScore = -1;
            foreach (ConstructorInfo c in type.GetConstructors())
            {
                ParameterInfo[] ps = c.GetParameters();
                if (ps.Length != args.Length) continue;
                var converted = new object[ps.Length];
                int score = 0;
                bool fits = true;
                for (int i = 0; i < ps.Length && fits; i++)
                {
                    fits = Fit(args[i], ps[i].ParameterType, out converted[i]);
                    if (fits && ps[i].ParameterType != typeof(string) && ps[i].ParameterType != typeof(object)) score++;
                }
                if (fits && score > bestScore)
                {
                    best = c;
                    bestArgs = converted;
                    bestScore = score;
                }
            }
            if (best != null) return best.Invoke(bestArgs);
            return type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : null;
        }

        private static bool Fit(object value, Type type, out object result)
        {
            result = null;
            if (value == null) return !type.IsValueType;
            if (type.IsInstanceOfType(value))
            {
                result = value;
                return true;
            }
            string text = value as string;
            if (text == null) return false;
            try
            {
                if (type.IsEnum)
                    result = Enum.Parse(type, text, true);
                else if (type.IsPrimitive || type == typeof(decimal))
                    result = System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                else
                    return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The event source a saved signature names ("Type:rest"), made again by NewInstance.</summary>
        private static IEventSource SourceOf(string sig)
        {
            sig = sig.Trim();
            if (sig.Length == 0) return null;
            int colon = sig.IndexOf(':');
            string typeName = colon < 0 ? sig : sig.Substring(0, colon);
            Type type = FindType(null, typeName, t => typeof(IEventSource).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null);
            if (type == null)
            {
                Logs.Write("No event source " + typeName);
                return null;
            }
            var prototype = (IEventSource)Activator.CreateInstance(type);
            return prototype.NewInstance(colon < 0 ? "" : sig.Substring(colon + 1));
        }

        /// <summary>A saved argument: a whole number comes back as an int, anything else as text.</summary>
        private static object Scalar(string text)
        {
            int n;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? (object)n : text;
        }

        /// <summary>The arguments as text, when each is a plain value; otherwise none are kept.</summary>
        private static string ArgsText(object[] args)
        {
            if (args == null || args.Length == 0) return "";
            var texts = new List<string>();
            foreach (object a in args)
            {
                if (a == null || !(a is string || a is decimal || a.GetType().IsPrimitive || a.GetType().IsEnum)) return "";
                string t = System.Convert.ToString(a, CultureInfo.InvariantCulture);
                if (t.IndexOfAny(new[] { ';', '|', '\r', '\n' }) >= 0) return "";
                texts.Add(t);
            }
            return string.Join(";", texts);
        }

        private static string Percent(int value, int whole)
        {
            return whole <= 0 ? "0" : (value * 100.0 / whole).ToString("0.##", CultureInfo.InvariantCulture);
        }

        private static Rectangle? FromPercent(string text, Rectangle area)
        {
            string[] p = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var v = new double[4];
            if (p.Length != 4) return null;
            for (int i = 0; i < 4; i++)
                if (!double.TryParse(p[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v[i])) return null;
            return new Rectangle(area.X + (int)Math.Round(v[0] * area.Width / 100), area.Y + (int)Math.Round(v[1] * area.Height / 100),
                (int)Math.Round(v[2] * area.Width / 100), (int)Math.Round(v[3] * area.Height / 100));
        }

        /// <summary>The window of a view: the view fills it, and it keeps the view's arguments for Save.</summary>
        internal class ViewHost : WSForm
        {
            internal readonly Control View;
            internal readonly object[] ViewArgs;

            internal ViewHost(Control view, object[] args)
            {
                View = view;
                ViewArgs = args;
                // A title with the program's name makes the watch in it restore its row on
                // activation (WSForm raises "RowSelection").
                Text = Core.Res.Strings.Get("APPTITLE");
                view.Dock = DockStyle.Fill;
                Controls.Add(view);
            }
        }
    }
}
