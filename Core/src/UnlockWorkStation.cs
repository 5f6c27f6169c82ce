/*
 * Shows one shared modal dialog that keeps the workstation locked until the typed password,
 * trimmed, equals LoginManager.TempNewPassword. Callers get the form through Instance and call
 * Unlock, which blocks in ShowDialog. btnOK_Click sets DialogResult, and uws_FormClosing refuses
 * any close while DialogResult is Cancel, so a wrong password leaves the dialog open for another
 * try. A correct password also clears WorkStation.IsWorkstationLocked.
 */
using System;
using System.Windows.Forms;
using Strings;
using Images;

namespace Core
{

    public class UnlockWorkStation : WSForm    // Handle for ESC
    {
        private Label lblLockMsg;
        private TextBox txtPwd;
        private Label lblStatus;
        private Button btnOK;

        private const int WM_KEYUP = 0x0101;
        static UnlockWorkStation uws;

        private UnlockWorkStation()
        {
            InitializeComponent();
            btnOK.Click += btnOK_Click;
            FormClosing += uws_FormClosing;
        }

        private void SetControlText()
        {
            Icon = Images.Images.AppIcon;
            Text = Strings.Strings.Get("UNLOCKWORKSTATION");
            btnOK.Text = Strings.Strings.Get("OK");
            lblLockMsg.Text = Strings.Strings.Get("LOCKMSG");
            lblStatus.Text = Strings.Strings.Get("LOCKERRORMSG");
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)    //Virtual function - ESC capture
        {
            if (m.Msg == WM_KEYUP)
            {
                
                int keyCode = m.WParam.ToInt32();
                // 27 is the virtual-key code of Escape; the message still goes on to the base
                // handler afterwards.
                if (keyCode == 27)
                {
                    Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Created on first access and reused afterwards, so the same controls serve every lock.
        /// </summary>
        public static UnlockWorkStation Instance
        {
            get
            {
                if (uws == null)
                    uws = new UnlockWorkStation();

                return uws;
            }
        }

        public bool Unlock()
        {
            // Fields are reset on every call, even when the dialog is already showing.
            txtPwd.Text = "";
            lblStatus.Text = "";
            // ShowDialog throws on a form that is already visible, so a second call while locked
            // returns false instead.
            if (Visible)
                return false;

            if (ShowDialog() == DialogResult.OK)
                return true;
            else
                return false;
        }

        private void uws_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A wrong password sets DialogResult to Cancel, which would end the modal loop;
            // cancelling the close keeps the dialog up, so only an OK result lets it close.
            if (DialogResult == DialogResult.Cancel)
                e.Cancel = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only surrounding spaces are forgiven: ' abc ' unlocks when the password is 'abc'.
            if (txtPwd.Text.Trim() == LoginManager.TempNewPassword)
            {
                DialogResult = DialogResult.OK;
                WorkStation.IsWorkstationLocked = false;
            }
            else
            {
                lblStatus.Text = "Incorrect password to unlock the workstation...";
                DialogResult = DialogResult.Cancel;
                // Focus and SelectAll let the user type straight over the wrong entry.
                txtPwd.Focus();
                txtPwd.SelectAll();
            }
        }

        private void InitializeComponent()
        {
            lblLockMsg = new Label();
            txtPwd = new TextBox();
            btnOK = new Button();
            lblStatus = new Label();
            SuspendLayout();
            // 
            // lblLockMsg
            // 
            lblLockMsg.Dock = DockStyle.Top;
            lblLockMsg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblLockMsg.ForeColor = System.Drawing.Color.Red;
            lblLockMsg.Location = new System.Drawing.Point(0, 0);
            lblLockMsg.Name = "lblLockMsg";
            lblLockMsg.Padding = new Padding(0, 10, 0, 0);
            lblLockMsg.Size = new System.Drawing.Size(412, 34);
            lblLockMsg.TabIndex = 0;
            lblLockMsg.Text = "Work station locked, please enter your password to unlock";
            lblLockMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPwd
            // 
            txtPwd.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtPwd.Location = new System.Drawing.Point(124, 46);
            txtPwd.Name = "txtPwd";
            txtPwd.PasswordChar = '*';
            txtPwd.Size = new System.Drawing.Size(164, 21);
            txtPwd.TabIndex = 1;
            txtPwd.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnOK.Location = new System.Drawing.Point(335, 64);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblStatus.ForeColor = System.Drawing.Color.Red;
            lblStatus.Location = new System.Drawing.Point(45, 64);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(0, 14);
            lblStatus.TabIndex = 3;
            // 
            // UnlockWorkStation
            // 
            AcceptButton = btnOK;
            ClientSize = new System.Drawing.Size(412, 88);
            Controls.Add(lblStatus);
            Controls.Add(btnOK);
            Controls.Add(txtPwd);
            Controls.Add(lblLockMsg);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Location = new System.Drawing.Point(730, 540);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UnlockWorkStation";
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.Manual;
            Text = "Unlock Work Station";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
