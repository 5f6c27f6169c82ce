using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Core;

namespace Prog
{
    /// <summary>
    /// The futures of an underlying, twin of FrmOption: Args are { token, "0", name } (or none for
    /// an empty chain), shown as FrmAllMarket's futures chain ("FO") under the caption
    /// "UNDERLYINGFUT - name". Asked again for another underlying, it shows that one.
    /// </summary>
    public class FrmFuture : WSForm
    {
        private int _token;
        private int _option;
        private string _name = "";
        private FrmAllMarket _chain;

        protected override void SetText()
        {
            if (!(Args is string[] a) || a.Length < 3) return;
            int.TryParse(a[0].Trim(), out _token);
            int.TryParse(a[1].Trim(), out _option);
            _name = a[2].Trim();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowChain();
        }

        public override bool Accept(object args)
        {
            if (!(args is string[] a) || a.Length < 3) return true;
            Args = args;
            if (_chain != null) ShowChain();
            return true;
        }

        private void ShowChain()
        {
            if (_chain != null)
            {
                Controls.Remove(_chain);
                _chain.Dispose();
            }
            List<int> futures = (_token > 0 ? Symbols.Symbols.UnderlyingFutures(_token) : null) ?? new List<int>();
            _chain = new FrmAllMarket(futures, _option, "FO") { Dock = DockStyle.Fill };
            string caption = Strings.Strings.Get("UNDERLYINGFUT") + (_name.Length > 0 ? " - " + _name : "");
            _chain.SetCaption(caption, "FO");
            Text = caption;
            Controls.Add(_chain);
        }
    }
}
