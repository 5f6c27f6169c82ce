using System;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Login
{
    /// <summary>
    /// File ▸ Change Password: the new password, typed twice, goes to the sign-in server
    /// (WebProcess.Changepassword, request 'C'). An empty password or two that differ are refused
    /// here; the server answers "1" when it took the password, else "0,reason". What happened is
    /// shown in the window.
    /// </summary>
    public class Frmchangepassword : WSForm
    {
        private readonly TextBox _new = new TextBox { UseSystemPasswordChar = true, Location = new Point(130, 20), Width = 150 };
        private readonly TextBox _confirm = new TextBox { UseSystemPasswordChar = true, Location = new Point(130, 50), Width = 150 };
        private readonly Label _status = new Label { Location = new Point(15, 80), Size = new Size(270, 32) };
        private readonly Button _ok = new Button { Text = "OK", Location = new Point(124, 115), Width = 75 };
        private readonly Button _cancel = new Button { Text = "Cancel", Location = new Point(205, 115), Width = 75 };

        public Frmchangepassword()
        {
            Text = Strings.Strings.Get("CHANGEPASSWORD");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new Label { Text = "New password", Location = new Point(15, 23), AutoSize = true });
            Controls.Add(new Label { Text = "Confirm password", Location = new Point(15, 53), AutoSize = true });
            Controls.AddRange(new Control[] { _new, _confirm, _status, _ok, _cancel });
            AcceptButton = _ok;
            CancelButton = _cancel;
            _ok.Click += (s, e) => Change(_new.Text, _confirm.Text);
            _cancel.Click += (s, e) => Close();
        }

        /// <summary>What the window shows after the last try.</summary>
        public string Status => _status.Text;

        /// <summary>Sends the new password when it is given and both entries agree; true when the server took it.</summary>
        public bool Change(string newPassword, string confirm)
        {
            if (string.IsNullOrEmpty(newPassword))
                return Show("Enter the new password", false);
            if (newPassword != confirm)
                return Show("The passwords do not match", false);
            string reply = WebProcess.Changepassword(newPassword) ?? "";
            if (reply.Trim() == "1")
            {
                LoginManager.TempNewPassword = newPassword;
                return Show("Password changed", true);
            }
            int comma = reply.IndexOf(',');
            return Show(comma >= 0 ? reply.Substring(comma + 1).Trim()
                : WebProcess.Errors?.Message ?? "The password was not changed", false);
        }

        private bool Show(string text, bool done)
        {
            _status.ForeColor = done ? Color.Green : Color.Red;
            _status.Text = text;
            return done;
        }
    }
}
