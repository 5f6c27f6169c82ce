/*
 * Lets the user turn a proxy on or off and enter its host, port and credentials, then writes the
 * result into LoginManager and saves it. The constructor builds the layout and fills the fields
 * from LoginManager with LoadSettings. Only after that does EnableFields run, so it reads the
 * checkbox state that was loaded. On OK, btnOk_Click checks the host, builds a NetworkCredential
 * and a WebProxy from the fields and calls SaveAllInformation. Cancel leaves LoginManager
 * untouched.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Core;

namespace Login
{
    /// <summary>
    /// Connection settings: whether the program goes out through a proxy server, which, and the
    /// user and password for it. OK puts them into LoginManager (ProxyServer, ProxyCredential,
    /// which the web clients use) and saves them.
    /// </summary>
    public class FrmConSetting : Form
    {
        private readonly CheckBox chkUseProxy = new CheckBox { Text = "Use a proxy server", AutoSize = true };
        private readonly TextBox txtAddress = new TextBox { Width = 180 };
        /// <summary>
        /// The range 1 to 65535 covers TCP ports. 8080 stays in the box only when LoadSettings
        /// finds no proxy address.
        /// </summary>
        private readonly NumericUpDown numPort = new NumericUpDown { Minimum = 1, Maximum = 65535, Value = 8080, Width = 80 };
        private readonly TextBox txtUser = new TextBox { Width = 180 };
        private readonly TextBox txtPassword = new TextBox { Width = 180, UseSystemPasswordChar = true };

        public FrmConSetting()
        {
            Text = "Connection Settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(8);

            // Both buttons close the dialog through DialogResult. OK's Click handler runs before
            // the dialog closes, and it can set DialogResult back to None to keep the dialog open.
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            var buttons = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
            buttons.Controls.Add(btnOk);
            buttons.Controls.Add(btnCancel);

            // Column 0 holds the labels and column 1 the fields, while the checkbox and the button
            // row span both columns.
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
            table.Controls.Add(chkUseProxy, 0, 0);
            table.SetColumnSpan(chkUseProxy, 2);
            AddRow(table, 1, "Address", txtAddress);
            AddRow(table, 2, "Port", numPort);
            AddRow(table, 3, "User", txtUser);
            AddRow(table, 4, "Password", txtPassword);
            table.Controls.Add(buttons, 0, 5);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            chkUseProxy.CheckedChanged += (s, e) => EnableFields();
            // The fields are loaded before EnableFields, so their enabled state follows the
            // checkbox value that was just loaded.
            LoadSettings();
            EnableFields();
        }

        private static void AddRow(TableLayoutPanel table, int row, string label, Control field)
        {
            // The top margin of 6 moves each label down so it lines up with the text of the field
            // beside it.
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) }, 0, row);
            table.Controls.Add(field, 1, row);
        }

        private void LoadSettings()
        {
            // The fields are filled only for a WebProxy that has an address. Any other proxy, or
            // none, leaves the defaults and an unchecked box, whatever IsProxyUsed holds.
            if (LoginManager.ProxyServer is WebProxy proxy && proxy.Address != null)
            {
                chkUseProxy.Checked = LoginManager.IsProxyUsed;
                txtAddress.Text = proxy.Address.Host;
                // Math.Max keeps the value at or above numPort.Minimum, because NumericUpDown
                // throws ArgumentOutOfRangeException for a smaller value, such as a Port of -1.
                numPort.Value = Math.Max(1, proxy.Address.Port);
            }
            var cred = LoginManager.ProxyCredential;
            if (cred != null)
            {
                txtUser.Text = string.IsNullOrEmpty(cred.Domain) ? cred.UserName : cred.Domain + "\\" + cred.UserName;
                txtPassword.Text = cred.Password;
            }
        }

        private void EnableFields()
        {
            // Unchecking disables the fields but keeps their text, so checking again brings the
            // same values back.
            txtAddress.Enabled = numPort.Enabled = txtUser.Enabled = txtPassword.Enabled = chkUseProxy.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Uri.CheckHostName returns Unknown for text that is neither a DNS name nor an IP
            // address, for example "a b". Setting DialogResult to None keeps the dialog open for
            // another try.
            if (chkUseProxy.Checked && Uri.CheckHostName(txtAddress.Text.Trim()) == UriHostNameType.Unknown)
            {
                ConfirmBox.Show("Enter the proxy server's address.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning, this);
                DialogResult = DialogResult.None;
                return;
            }

            NetworkCredential cred = null;
            string user = txtUser.Text.Trim();
            if (chkUseProxy.Checked && user != "")
            {
                int slash = user.IndexOf('\\');
                cred = slash > 0
                    ? new NetworkCredential(user.Substring(slash + 1), txtPassword.Text, user.Substring(0, slash))
                    : new NetworkCredential(user, txtPassword.Text);
            }
            // This is set even when the proxy is off, and cred then stays null, so unchecking the
            // box also clears the stored credential.
            LoginManager.ProxyCredential = cred;
            if (chkUseProxy.Checked)
            {
                var proxy = new WebProxy(txtAddress.Text.Trim(), (int)numPort.Value);
                // Only a non-null credential is attached; otherwise the proxy's credentials are
                // left as WebProxy sets them.
                if (cred != null) proxy.Credentials = cred;
                LoginManager.ProxyServer = proxy;
                LoginManager.IsProxyUsed = true;
            }
            else
            {
                LoginManager.ProxyServer = null;
            }
            // Saves whatever LoginManager now holds, and is reached only when the host check above
            // has passed.
            LoginManager.SaveAllInformation();
        }
    }
}
