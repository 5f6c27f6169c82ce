/*
 * Shows an IndexIndicatorUC filling the form, with a localized title and a 920x540 size. Pressing
 * Space resets zoom on all the control's charts, and releasing Escape closes the form. The control
 * is created in OnLoad, so the Space handler relies on the form having loaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;
using AxSTOCKCHARTXLib;
using Strings;

namespace Prog
{
    public class FrmIndexIndicator : WSForm
    {
        private const int WM_KEYUP = 0x0101;
        private IndexIndicatorUC indexIndicator;

        private System.ComponentModel.IContainer components;

        public FrmIndexIndicator()
        {
            InitializeComponent();

            // Lets the form see keys before the focused child, so Space works even while a chart
            // has focus.
            KeyPreview = true;

            this.KeyDown += new KeyEventHandler(FrmIndexIndicator_KeyDown);

            this.Text = Strings.Strings.Get("TRENDINDICATOR");
            // Set after InitializeComponent, so it replaces the designer's 334x294 client size.
            Size = new Size(920, 540);
        }

        void FrmIndexIndicator_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                indexIndicator.ResetAllChartsZoom();
                // Stops the focused control from also handling Space.
                e.Handled = true;
            }
        }
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // 27 is the Escape key code, acted on at key-up.
                if (m.WParam.ToInt32() == 27)
                {
                    // close the window
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            // create user controls
            base.OnLoad(e);
            indexIndicator = new IndexIndicatorUC() { Dock = DockStyle.Fill };
            this.Controls.Add(indexIndicator);
        }

        public override bool Accept(object args)
        {
            // Any argument is accepted without inspection.
            return true;
        }
        public override bool Accept(IEventSource eventSrc)
        {
            return base.Accept(eventSrc);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmIndexIndicator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 294);
            this.MaximizeBox = false;
            this.Name = "FrmIndexIndicator";
            this.Text = "Trend Indicator";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
