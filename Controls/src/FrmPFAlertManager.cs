/*
 * Window that shows a PFAlertManager control docked to fill it. Its title comes from the localized
 * strings, and it accepts every event source.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Strings;

namespace Controls
{
    public class FrmPFAlertManager : WSForm
    {
        PFAlertManager pfam;
        private IContainer components;
        public FrmPFAlertManager()
        {
            InitializeComponent();
            Text = Strings.Strings.Get("PFALERTMANAGER");
            pfam = new PFAlertManager();
            pfam.Dock = DockStyle.Fill;
            Controls.Add(pfam);
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return (true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "FrmAlertManager";
        }
    }
}
