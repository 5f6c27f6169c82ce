/*
 * Shows one reusable window with an options summary for a token and expiry. Open creates the
 * window if none is live; otherwise it brings the window forward, reloading only when the token or
 * expiry differs. OnLoad builds the summary control before the first ReloadData, so later reloads
 * fill that same control. Releasing Escape closes the window.
 */
using Core;
using Data;
using Strings;
using Symbols;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Prog
{
    public partial class FrmOptionsSummary : WSForm
    {
        #region Fields

        private const int WM_KEYUP = 0x0101;
        /// <summary>
        /// The single live window; cleared on FormClosed so the next Open builds a new one.
        /// </summary>
        private static FrmOptionsSummary _instance;
        private OptionsSummary _optionsSummary;
        private int _tok;
        private string _expiryKey;
        private List<float> _strikePrices =  new List<float>();

        #endregion

        #region Construction

        private FrmOptionsSummary()
        {
            InitializeComponent();
            MaximizeBox = false;
        }

        public static void Open(int tok, string expiryKey, List<float> strikePrices)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new FrmOptionsSummary();
                _instance.FormClosed += (s, e) => _instance = null;
                _instance._tok = tok;
                _instance._expiryKey = expiryKey;
                _instance._strikePrices = strikePrices;
                _instance.Show();
            }

            else if (_instance._tok == tok && _instance._expiryKey == expiryKey)
            {
                // Same token and expiry as shown: the passed strike list is ignored and no reload
                // happens.
                _instance.BringToFront();
                _instance.Activate();
            }
            else
            {
                // Different token or expiry: the parameters are replaced in place, then the
                // existing summary control is reloaded.
                _instance._tok = tok;
                _instance._expiryKey = expiryKey;
                _instance._strikePrices = strikePrices;
                _instance.BringToFront();
                _instance.Activate();
                _instance.ReloadData();
            }
        }

        #endregion

        #region WSForm

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _optionsSummary = new OptionsSummary()
            {
                Dock = DockStyle.Fill
            };

            // A fixed 710x255 size replaces the designer's size.
            Height = 255;
            Width = 710;

            Controls.Add(_optionsSummary);
            ReloadData();
        }

        private void ReloadData()
        {
            Text = "Options Summary - " + Symbols.Symbols.MarketName(_tok) + "." + Symbols.Symbols.Ticker(_tok);
            var actualMarketName = Symbols.Symbols.MarketName(_tok);
            var actualTicker = Symbols.Symbols.Ticker(_tok);
            _optionsSummary.LoadData(actualMarketName, actualTicker, _expiryKey,_tok, _strikePrices);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Acts on key release, not key press; the message still reaches the base handler after
            // Close.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Both Accept overloads return true for any argument.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        public override bool Accept(IEventSource src)
        {
            return true;
        }

        #endregion
    }
}
