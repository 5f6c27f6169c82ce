/*
 * Lets the user choose RTD or DDE for linking live data to Excel. On load, the stored
 * LoginManager.IsLinkXlRtd value selects the matching radio button. Save writes the RTD choice
 * back and closes with OK. Cancel, or releasing Escape, closes without writing anything.
 */
using System;
using System.Windows.Forms;

using Core;

namespace Controls
{
    public partial class FrmSetLinkToXLMechanism : WSForm
    {
        /// <summary>
        /// This is the Windows WM_KEYUP message id, so Escape acts on key release.
        /// </summary>
        const int WM_KEYUP = 0x0101;
        public FrmSetLinkToXLMechanism()
        {
            InitializeComponent();
        }


        #region Accept
        public override bool Accept(object args) { return true; }
        public override bool Accept(IEventSource eventSrc) { return true; }
        #endregion

        #region Events

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // For WM_KEYUP, WParam carries the virtual-key code that is compared with Escape.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad and replaces the designer's default of RTD checked with the
            // stored preference.
            SetControls();
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Only rdoRTD is read. With just two radio buttons, RTD unchecked means DDE was
            // chosen.
            LoginManager.IsLinkXlRtd = rdoRTD.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SetControls()
        {
            rdoRTD.Checked = LoginManager.IsLinkXlRtd;
            rdoDDE.Checked = !LoginManager.IsLinkXlRtd;
        }

        #endregion
    }
}
