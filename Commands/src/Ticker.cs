using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Core.Table;
using Data;
using WL;

namespace Commands
{
    /// <summary>
    /// The ticker of quotes along the top of the main window: the symbols of the user's first
    /// watch list move from right to left, each as its name, last price and change (red when
    /// down, the theme's up colour when up). There is one ticker; it moves only while shown.
    /// </summary>
    public class Ticker : CPanel
    {
        private static Ticker _instance;
        private readonly Timer _timer = new Timer { Interval = 40 };
        private List<int> _tokens = new List<int>();
        private float _offset;
        private float _width;

        public static Ticker Instance()
        {
            return _instance ?? (_instance = new Ticker());
        }

        private Ticker()
        {
            Dock = DockStyle.Fill;
            _timer.Tick += (s, e) => Step();
            VisibleChanged += (s, e) => _timer.Enabled = Visible;
            EventManager.Add("ThemeChanged", o => Invalidate());
        }

        /// <summary>The symbols shown: the first watch list's, read again each time the line has passed.</summary>
        private void LoadTokens()
        {
            string[] lists = WList.GetWL();
            _tokens = lists.Length > 0 ? WList.GetWLItems(lists[0]) ?? new List<int>() : new List<int>();
        }

        private void Step()
        {
            _offset -= 2;
            // Once the whole line has left on the left, it starts again from the right edge.
            if (_offset + _width < 0)
            {
                _offset = ClientSize.Width;
                LoadTokens();
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(Themes.Color1);
            float x = _offset;
            using (var nameBrush = new SolidBrush(TableDefaults.ItemsColor))
            {
                foreach (int token in _tokens)
                {
                    string name = Symbols.Symbols.Ticker(token) + " ";
                    string price = Symbol.Value(token, "SYMBOL_TPRICE") + " ";
                    string change = Symbol.Value(token, "SYMBOL_CHANGE");
                    float.TryParse(change, out float chg);
                    Color chgColor = chg < 0 ? Color.Red : chg > 0 ? TableDefaults.ChangeUpColor : TableDefaults.ItemsColor;
                    x = Draw(g, name, nameBrush, x);
                    x = Draw(g, price, nameBrush, x);
                    using (var chgBrush = new SolidBrush(chgColor))
                        x = Draw(g, change + "     ", chgBrush, x);
                }
            }
            _width = x - _offset;
        }

        private float Draw(Graphics g, string text, Brush brush, float x)
        {
            SizeF size = g.MeasureString(text, Font);
            g.DrawString(text, Font, brush, x, (ClientSize.Height - size.Height) / 2);
            return x + size.Width;
        }
    }
}
