/*
 * Dialog that hosts a NewFlashData control filling its client area. It closes when Escape is
 * released, and on closing it cancels the control's task and saves the window size to application
 * settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Strings;
using Core.Res;

namespace Prog
{
    public class FrmNewFlash : Core.WSForm
    {
        /// <summary>
        /// Windows key-release message. It is compared with virtual key 27 (Escape) in
        /// ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x101;

        private readonly NewFlashData vl;

        private System.ComponentModel.IContainer components;


        public FrmNewFlash()
        {
            // The window setup and the hosted control are built only at run time, so vl stays null
            // in the designer.
            if (!DesignMode)
            {
                InitializeComponent();
                Text = Strings.Strings.Get("NEWFLASH");

                ShowInTaskbar = false;
                Icon = Images.Images.AppIcon;

                Owner = Core.AppFrame.AppForm;
                // Runs after InitializeComponent, so these settings replace its manual position
                // and location.
                StartPosition = FormStartPosition.CenterScreen;
                MinimizeBox = false;
                MaximizeBox = false;

                vl = new NewFlashData
                {
                    Dock = DockStyle.Fill
                };
                vl.CreateControl();
                Controls.Add(vl);
            }
        }
        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            // Closes on key release rather than key press, and the message still goes on to the
            // base handling.
            if (m.Msg == FrmNewFlash.WM_KEYUP && (int)m.WParam == 27)
            {
                this.Close();
            }

            return base.ProcessKeyPreview(ref m);
        }

       public override bool Accept(Core.IEventSource eventSrc)
        {
            // Accepts every event source without checking it.
            return true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The control's task is cancelled before the base closing logic runs. The size is
            // saved afterwards, even if a handler cancels the close.
            vl.CancelTask();
            base.OnFormClosing(e);
            Prog.Properties.Settings.Default.NewFlashWinSize = this.Size;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmNewFlash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(891, 496);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Location = new System.Drawing.Point(25, 520);
            this.Name = "FrmNewFlash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmNewFlash";
            this.ResumeLayout(false);

        }
    }
}
