/*
 * Builds a modal dialog with a read-only, scrolling text box and an OK button, shows it over the
 * main application form and disposes of it when it closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
    /// <summary>Shows a longer text (a company overview) in a modal, scrollable window.</summary>
    public static class CHMsgConfirmBox
    {
        public static void Show(string text)
        {
            using (var form = new Form
                   {
                       Text = Strings.Strings.Get("COMPANYOVERVIEW") is string t && t != "" ? t : "Company Overview",
                       Size = new Size(520, 380),
                       StartPosition = FormStartPosition.CenterParent,
                       MinimizeBox = false,
                       MaximizeBox = false,
                       ShowInTaskbar = false,
                       Icon = Images.Images.AppIcon
                   })
            {
                var box = new TextBox
                {
                    Multiline = true,
                    ReadOnly = true,
                    ScrollBars = ScrollBars.Vertical,
                    Dock = DockStyle.Fill,
                    Text = string.IsNullOrEmpty(text) ? "Not available" : text.Replace("\r\n", "\n").Replace("\n", "\r\n")
                };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                // The button is added last and docked first, so the filling text box takes only
                // the space above it.
                form.Controls.Add(box);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.ShowDialog(Core.AppFrame.AppForm);
            }
        }
    }
}
