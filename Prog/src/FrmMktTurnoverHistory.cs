/*
 * Shows market turnover history in a window that holds a MktTurnOverHistoryUC filling its whole
 * client area. The control is built from the form's Args. SetText later gives the control the same
 * Args text as its selected market name. Releasing Escape closes the window.
 */
using Core;
using Strings;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
    public class FrmMktTurnoverHistory : WSForm
    {
        readonly MktTurnOverHistoryUC mkthis;
        string selectedmktname;
        /// <summary>
        /// Windows message code for a key being released.
        /// </summary>
        const int WM_KEYUP = 257;
        IContainer components;
        public FrmMktTurnoverHistory()
        {
            InitializeComponent();
            Text = Strings.Strings.Get("MKTTURNOVERHISTORY");
            // The cast through object throws if Args holds something other than a string. A null
            // Args passes through as null.
            var args = (string)(object)base.Args;
            mkthis = new MktTurnOverHistoryUC(args);
            mkthis.Dock = DockStyle.Fill;
            base.Controls.Add(mkthis);
        }

        protected override void SetText()
        {
            base.SetText();
            
            // Without Args the control keeps whatever market name it already had.
            if (base.Args == null)
                return;
            selectedmktname = base.Args.ToString();
            mkthis.selectedMarketName = selectedmktname;
        }
        public override bool Accept(object args)
        {
            return true;
        }
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Reacting to key release rather than key press means the Escape press has already
            // been delivered before the form closes.
            if (m.Msg == WM_KEYUP)
            {
                if ((int)m.WParam == (int)Keys.Escape)
                    Close();
            }

            return base.ProcessKeyPreview(ref m);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 262);
            MaximizeBox = false;
            Name = "FrmMktTurnoverHistory";
            Text = "FrmMktTurnoverHistory";
            ResumeLayout(false);
        }
    }
}
