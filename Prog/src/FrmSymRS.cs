/*
 * Shows one symbol or index in a window that hosts an RSI control. The title reads "RSL -
 * market.name @ value" and is refreshed whenever the "UpdateSymbol" event fires. Load subscribes
 * to that event and increments FeatureMaster.RSCount; closing unsubscribes, and OnClosed
 * decrements the count. Accept turns requests away once that count reaches
 * FeatureMaster.TotalDetailQuote. Windows built by the parameterless constructor save and restore
 * their placement through Settings. Windows built with a token get a fixed 480x270 size and save
 * nothing.
 */
using System;
using System.Windows.Forms;
using Core;
using Data;
using Symbols;
using Prog.Properties;
using Strings;
using System.Drawing;

namespace Prog
{
    public class FrmSymRS : WSForm
    {
        /// <summary>
        /// Windows message code for a key release, compared against Message.Msg in
        /// ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x101;

        RSI rs;
        private int token;
        /// <summary>
        /// True when the form shows an index rather than a symbol; it chooses which value and title
        /// SetFormText builds.
        /// </summary>
        private bool _isSector;
        private string _indexName;
        /// <summary>
        /// Only the two-argument constructor sets this to true. It decides between the fixed size
        /// with no saved placement and the size restored from Settings.
        /// </summary>
        private bool _isFnOWindow;

        private System.ComponentModel.IContainer components;

        public FrmSymRS()
        {
            this.InitializeComponent();
        }

        public FrmSymRS(int tok, string indexName)
        {
            this.InitializeComponent();
            _indexName = indexName;
            // A non-positive token together with a non-empty name means an index. For example, tok
            // 0 and "ABC" is an index, while tok 0 and an empty name stays a symbol with token 0.
            _isSector = ((tok <= 0) && !string.IsNullOrEmpty(indexName));
            token = tok;
            _isFnOWindow = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            EventManager.Add("UpdateSymbol", this.UpdateSymbol);
            // RSI is created on load rather than in the constructor, so a token or index name set
            // by SetText beforehand is the one used.
            rs = new RSI(token, _indexName, _isFnOWindow, false)
            {
                Dock = DockStyle.Fill,
                ToolBarVisible = false
            };
            // Paired with the decrement in OnClosed; Accept reads this count to enforce the window
            // limit.
            FeatureMaster.RSCount++;
            this.MaximizeBox = false;
            // SetFormText runs before the control is added, so the title already shows the value
            // when the form first appears.
            this.SetFormText();
            this.Controls.Add(rs);
            if (!_isFnOWindow)
            {
                // The saved location and size are applied in every state, so a maximized or
                // minimized window still has the last normal bounds to return to.
                if (Settings.Default.SymRSMaximised)
                {
                    this.WindowState = FormWindowState.Maximized;
                    this.Location = Settings.Default.SymRSWinLocation;
                    this.Size = Settings.Default.SymRSWinSize;
                }
                else if (Settings.Default.SymRSMinimised)
                {
                    this.WindowState = FormWindowState.Minimized;
                    this.Location = Settings.Default.SymRSWinLocation;
                    this.Size = Settings.Default.SymRSWinSize;
                }
                else
                {
                    this.Location = Settings.Default.SymRSWinLocation;
                    this.Size = Settings.Default.SymRSWinSize;
                }

                // Stops at the first screen that contains the saved location. If the loop reaches
                // the last screen without a match, it resets every setting to its default and
                // moves the form to the primary screen's working area.
                foreach (Screen scr in Screen.AllScreens)
                {
                    if (scr.Bounds.Contains(Prog.Properties.Settings.Default.SymRSWinLocation)) break;
                    if (scr == Screen.AllScreens[Screen.AllScreens.Length - 1])
                    {
                        Settings.Default.Reset();
                        this.Location = Screen.PrimaryScreen.WorkingArea.Location;
                        return;
                    }
                }

            }
            else
                this.Size = new Size(480, 270);
        }

        private void UpdateSymbol(object obj) // Don't delete
        {
            try
            {
                SetFormText();
            }
            catch { }
        }

        public void SetFormText()
        {
            // Indexes read INDEX_CURRENTVALUE at the index's position, and symbols read
            // SYMBOL_TPRICE for the token.
            string val = _isSector
                ? Index.Value(Index.IndexPosition(_indexName), "INDEX_CURRENTVALUE")
                : Symbol.Value(token, "SYMBOL_TPRICE");
            if (_isSector)
            {
                this.Text = Strings.Strings.Get("RSL") + " - " + UC.GetMarketName(SIMap.IndexMarketID(_indexName)) + "." + _indexName + " @ " + val;
            }
            else
            {
                // The series comparison ignores case. Symbols in series "XX" are titled by name,
                // and all others by ticker.
                if (Symbols.Symbols.Series(token).ToUpper() == "XX")
                    this.Text = Strings.Strings.Get("RSL") + " - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token) + " @ " + val;
                else
                    this.Text = Strings.Strings.Get("RSL") + " - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Ticker(token) + " @ " + val;
            }
        }

        private void FrmSymRS_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_isFnOWindow)
            {
                // When maximized or minimized, RestoreBounds is saved instead of Location and
                // Size, so the stored values are always the normal-state bounds that OnLoad
                // restores.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    Settings.Default.SymRSWinLocation = this.RestoreBounds.Location;
                    Settings.Default.SymRSWinSize = this.RestoreBounds.Size;
                    Settings.Default.SymRSMaximised = true;
                    Settings.Default.SymRSMinimised = false;
                }
                else if (this.WindowState == FormWindowState.Normal)
                {
                    Settings.Default.SymRSWinLocation = this.Location;
                    Settings.Default.SymRSWinSize = this.Size;
                    Settings.Default.SymRSMaximised = false;
                    Settings.Default.SymRSMinimised = false;
                }
                else
                {
                    Settings.Default.SymRSWinLocation = this.RestoreBounds.Location;
                    Settings.Default.SymRSWinSize = this.RestoreBounds.Size;
                    Settings.Default.SymRSMaximised = false;
                    Settings.Default.SymRSMinimised = true;
                }
                Settings.Default.Save();
            }
            // Runs for every window, so a closed form no longer receives UpdateSymbol events.
            EventManager.Remove("UpdateSymbol", this.UpdateSymbol);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // Escape closes the form on key release, and the message is still passed to the
                // base handler.
                if ((int)m.WParam == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnClosed(EventArgs e)
        {
            FeatureMaster.RSCount--;
            base.OnClosed(e);
        }

        protected override void SetText()
        {
            object target = this.Args;
            if (target == null)
                return;
            // A numeric Args becomes the token. Anything else makes the form an index named by
            // that text, and TryParse leaves the token at 0.
            if (!int.TryParse(target.ToString(), out token))
            {
                _indexName = target.ToString();
                _isSector = true;
            }
        }

        public override bool Accept(object args)
        {
            // Once the limit is reached, the user is told and true is returned, the same result as
            // a matching token.
            if (FeatureMaster.RSCount >= FeatureMaster.TotalDetailQuote)
            {
                ConfirmBox.Show("You have exceeded maximum number of Symbol R&S");
                return true;
            }

            if (args == null)
                return false;
            int m;
            // Null or non-numeric arguments never match. Otherwise the form accepts only its own
            // token, so "42" matches only a form showing token 42.
            if (!int.TryParse(args.ToString(), out m))
                return false;
            return (token == m);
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
            this.Text = "FrmSymRS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSymRS_FormClosing);
        }
    }
}
