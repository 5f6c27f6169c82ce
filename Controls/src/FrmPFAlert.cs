/*
 * Dialog that hosts a PFAlert editor filling the form. It can open blank, prefilled with a symbol
 * and portfolio, or loaded from an existing Alert. Each constructor runs InitializeComponent and
 * sets the title from localized strings and the market and symbol names. It then creates and
 * prepares the editor, and only then calls Init, which docks the editor, sizes the window and adds
 * the editor to Controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Symbols;

namespace Controls
{
    public class FrmPFAlert : WSForm
    {
        private PFAlert pfa;
        private IContainer components;
        /// <summary>
        /// A new FrmAlert Window.
        /// </summary>
        public FrmPFAlert()
        {
            InitializeComponent();
            Text = Strings.Strings.Get("NEWPFALERT");
            pfa = new PFAlert();
            Init();
        }

        private void Init()
        {
            pfa.Dock = DockStyle.Fill;
            // These sizes are applied after InitializeComponent, so they replace its 284x264
            // client size.
            Width = 530;
                Height = 240;
            Controls.Add(pfa);

        }
        /// <summary>
        ///  A new Frm Alert Window with Token Name pre-filled.
        /// </summary>
        public FrmPFAlert(int tok, String pname)
        {
            InitializeComponent();

            Text = Strings.Strings.Get("NEWPFALERT") + " - " + Symbols.Symbols.MarketName(tok) + "." + Symbols.Symbols.Name(tok);
            pfa = new PFAlert(tok);
            pfa.cboPortfolio.SelectedItem = pname;
            pfa.cboSymbol.Text = PortfolioManagement.FrameScripToken(tok);
            pfa.token = tok;
            Init();
        }

        /// <summary>
        /// Edit Existing Alert.
        /// </summary>
        public FrmPFAlert(Alert a, bool IsEdit)
        {
            InitializeComponent();

            pfa = new PFAlert(a);
            pfa.IsEdit = IsEdit;
            // Edit mode disables the controls that choose the portfolio, symbol, type and alert
            // name, so those parts of the loaded alert stay as they were.
            if (IsEdit)
            {
                Text = Strings.Strings.Get("EDITPFALERT") + " - " + Symbols.Symbols.MarketName(a.Token) + "." + Symbols.Symbols.Name(a.Token);
                pfa.cboPortfolio.Enabled = false;
                pfa.cboSymbol.Enabled = false;
                pfa.btnChooseSymbol.Enabled = false;
                pfa.cboType.Enabled = false;
                pfa.txtAlertname.Enabled = false;
            }
            else
            {
                Text = Strings.Strings.Get("NEWPFALERT") + " - " + Symbols.Symbols.MarketName(a.Token) + "." + Symbols.Symbols.Name(a.Token);
            }
            Init();
        }

        public override bool Accept(object args)
        {
            // Accepts any argument unconditionally.
            return true;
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
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 264);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmPFAlert";
            Text = "FrmAlert";
            ResumeLayout(false);
        }
    }
}
