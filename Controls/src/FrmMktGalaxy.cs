/*
 * Windows Forms host that shows one MktGalaxy control filling its client area, takes its title
 * from the localized string table, and closes when Escape is released.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Strings;
using Images;
using Symbols;


namespace Controls
{
    public class FrmMktGalaxy : WSForm
    {
        /// <summary>
        /// Win32 message number for a key release; only this message, not the key-down, triggers
        /// the Escape close.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        private System.ComponentModel.IContainer components;
        public FrmMktGalaxy()
        {
            InitializeComponent();
        }
        
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Text = Strings.Strings.Get("MKTGALAXY");

            MktGalaxy mg = new MktGalaxy();
            mg.Dock = DockStyle.Fill;
            this.Controls.Add(mg);
        }
        /// <summary>
        /// Child controls pass key messages up to this preview before handling them, so Escape
        /// closes the form even while the MktGalaxy control has focus; the message still goes on to
        /// the base handler.
        /// </summary>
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
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmMktGalaxy";
        }
    }
}
