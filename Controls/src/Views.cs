/*
 * Hosts a Control from the executing assembly in a floating form, picking the control by type name
 * at runtime. Both Show overloads prefix the type with the assembly name, create the control by
 * reflection and dock it to fill a new Views form. They then apply the optional bounds and the
 * caption, show the form, set the theme color and log any exception. Releasing Escape closes the
 * form.
 */
using Core;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Controls
{
    public class Views : WSForm
    {
        private const int WM_KEYUP = 0x0101;
        public static void Show(string type, string caption, Rectangle bounds, object args)
        {
            // When WorkSpace returns true, the request is treated as handled and no new form is
            // made.
            if (WorkSpace.Accepted("Views", args)) return;
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                string appName = assembly.GetName().Name;
                // A type name Foo in an assembly named App is looked up as App.Foo; a type that is
                // missing or not a Control yields null, and the method returns without showing
                // anything.
                Control c = assembly.CreateInstance(appName + '.' + type) as Control;
                if (c == null) return;
                Views f = new Views();
                c.Dock = DockStyle.Fill;
                // Rectangle.Empty keeps the form's default bounds.
                if (bounds != Rectangle.Empty)
                    f.Bounds = bounds;
                f.Controls.Add(c);
                f.Text = caption;
                f.Show();
                // The theme color is applied after Show, so the form is already visible when it
                // changes.
                f.BackColor = Core.Table.Themes.Color1;            
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e);
            }
        }

        public static void Show(string type, string caption)
        {
            Show(type, caption, Rectangle.Empty, null);
        }

        public static void Show(string type, object[] args, string caption, Rectangle bounds)
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                string appName = assembly.GetName().Name;
                // Looks the type up ignoring case and passes args to its matching constructor;
                // unlike the other overload, this one does not consult WorkSpace first.
                Control c = assembly.CreateInstance(appName + '.' + type,
                    true, System.Reflection.BindingFlags.CreateInstance, null, args, null, null) as Control;
                if (c == null) return;
                Views f = new Views();
                c.Dock = DockStyle.Fill;
                if (bounds != Rectangle.Empty)
                    f.Bounds = bounds;
                f.Controls.Add(c);
                f.Text = caption;
                f.Show();
                f.BackColor = Core.Table.Themes.Color1;
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e);
            }
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Accepts any args, including null.
        /// </summary>
        public override bool Accept(Object args)
        {
            return true;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Views
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Name = "Views";
            this.ResumeLayout(false);
        }
    }
}
