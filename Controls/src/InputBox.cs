/*
 * Builds a small modal dialog in code with a prompt, a one-line text box and OK and Cancel
 * buttons, then reads the box only after the dialog has closed with OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Controls
{
    /// <summary>Asks the user for one line of text: what was typed on OK, "" on Cancel.</summary>
    public static class InputBox
    {
        public static string Show(string prompt, string title, string defaultText)
        {
            using (var form = new Form())
            {
                var label = new Label { Text = prompt, AutoSize = true, Location = new Point(10, 10) };
                // A null default becomes an empty box, so Text is never assigned null.
                var text = new TextBox { Text = defaultText ?? "", Location = new Point(10, 32), Width = 300 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(154, 62) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(235, 62) };
                form.Text = title;
                form.ClientSize = new Size(320, 94);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.Controls.AddRange(new Control[] { label, text, ok, cancel });
                // With these set, Enter closes the dialog as OK and Escape closes it as Cancel.
                // Each button's DialogResult ends ShowDialog without a click handler.
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Closing with the title-bar X also gives a result other than OK, so it returns ""
                // just as Cancel does. The using block disposes the form only after the text has
                // been read.
                return form.ShowDialog() == DialogResult.OK ? text.Text : "";
            }
        }
    }
}
