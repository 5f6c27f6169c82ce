using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using ExData;

namespace Controls
{
    /// <summary>
    /// The market galaxy (Tools menu, in FrmMktGalaxy): the traded cash scrips of the active
    /// markets, each drawn as its ticker in a size by its score, the weighted sum
    /// (MktGalaxyWeightage) of the flags of MktGalaxyData that hold for it, green when its
    /// gain-side flags weigh at least as much as its loss-side flags, red otherwise. The
    /// highest scores come first; a double-click on a ticker opens its quote.
    /// </summary>
    public class MktGalaxy : LiveRows
    {
        /// <summary>How many of the busiest scrips count as top volume and top turnover.</summary>
        public const int TopCount = 10;

        /// <summary>How many scrips are drawn at most.</summary>
        private const int MaxShown = 60;

        private readonly SymCMenu _menu = new SymCMenu();
        private readonly SecCmenu _secMenu = new SecCmenu();
        private readonly List<KeyValuePair<int, RectangleF>> _drawn = new List<KeyValuePair<int, RectangleF>>();

        public MktGalaxy()
        {
            MktGalaxyData.Loadvalues();
            DoubleBuffered = true;
            BackColor = Core.Table.Themes.Color1;
            ContextMenuStrip = _menu.MkMenu(true);
        }

        /// <summary>The scrips drawn, highest score first.</summary>
        public List<KeyValuePair<int, MktGalaxyData>> Stars { get; private set; } = new List<KeyValuePair<int, MktGalaxyData>>();

        protected override List<int> Tokens()
        {
            return ActiveCashTokens();
        }

        public override void Refill()
        {
            var old = Stars;
            var traded = Tokens().Distinct().Where(t => Num(t, "SYMBOL_TPRICE") > 0).ToList();
            var topVol = new HashSet<int>(traded.OrderByDescending(t => Num(t, "SYMBOL_TOTVOL")).Take(TopCount));
            var topTO = new HashSet<int>(traded.OrderByDescending(t => Num(t, "SYMBOL_TOTVAL")).Take(TopCount));
            Stars = traded.Select(t => new KeyValuePair<int, MktGalaxyData>(t, Flags(t, topVol.Contains(t), topTO.Contains(t))))
                .Where(s => s.Value.score > 0)
                .OrderByDescending(s => s.Value.score)
                .Take(MaxShown)
                .ToList();
            foreach (var s in Stars) s.Value.fontsize = new Font("Arial", 8 + s.Value.score * 0.6f, FontStyle.Bold);
            foreach (var s in old) s.Value.fontsize?.Dispose();
            Invalidate();
        }

        private static double Parse(string s)
        {
            double.TryParse((s ?? "").Replace(",", "").Replace("%", ""), System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out double d);
            return d;
        }

        /// <summary>
        /// The flags of a scrip, from the feed's quote and the scanner's end-of-day data: at or
        /// beyond its 52-week high or low; up or down today; above its two weeks' high or below its
        /// two weeks' low; a month's and a year's return up or down; above the second resistance
        /// or below the second support of its pivot levels; an announcement; unusual volume (today's
        /// above the average, as the symbol menu tells it); among the top volume or turnover.
        /// Then its score and colour.
        /// </summary>
        public MktGalaxyData Flags(int t, bool topVolume, bool topTurnover)
        {
            double price = Num(t, "SYMBOL_TPRICE");
            double w52h = Parse(LiveScannerData.GetW52High(t)), w52l = Parse(LiveScannerData.GetW52Low(t));
            var ls = LiveScannerData.GetLSItems(t);
            double twh = ls == null ? 0 : Parse(ls.twhigh), twl = ls == null ? 0 : Parse(ls.twlow);
            double m1 = Parse(LiveScannerData.GetMonth1Return(t)), y1 = Parse(LiveScannerData.GetOYReturn(t));
            var levels = EODDatas.GetMRSdata(Symbols.Symbols.MarketID(t), Symbols.Symbols.Ticker(t) + Symbols.Symbols.Series(t));
            double r2 = Parse(levels.rl2), s2 = Parse(levels.sl2);
            double change = Num(t, "SYMBOL_CHANGEPC");

            var d = new MktGalaxyData
            {
                h52 = w52h > 0 && price >= w52h,
                l52 = w52l > 0 && price <= w52l,
                tg = change > 0,
                tl = change < 0,
                twg = twh > 0 && price > twh,
                twl = twl > 0 && price < twl,
                tm1g = m1 > 0,
                tm1l = m1 < 0,
                ty1g = y1 > 0,
                ty1l = y1 < 0,
                rl2 = r2 > 0 && price > r2,
                sl2 = s2 > 0 && price < s2,
                ann = Anns.Announcements.IsAnnouncement(t),
                uVol = _secMenu.isunusual(t),
                tVol = topVolume,
                tTO = topTurnover,
            };
            int gain = W(d.h52, MktGalaxyWeightage.h52) + W(d.tg, MktGalaxyWeightage.tg) + W(d.twg, MktGalaxyWeightage.twg)
                       + W(d.tm1g, MktGalaxyWeightage.tm1g) + W(d.ty1g, MktGalaxyWeightage.ty1g) + W(d.rl2, MktGalaxyWeightage.rl2);
            int loss = W(d.l52, MktGalaxyWeightage.l52) + W(d.tl, MktGalaxyWeightage.tl) + W(d.twl, MktGalaxyWeightage.twl)
                       + W(d.tm1l, MktGalaxyWeightage.tm1l) + W(d.ty1l, MktGalaxyWeightage.ty1l) + W(d.sl2, MktGalaxyWeightage.sl2);
            int activity = W(d.ann, MktGalaxyWeightage.ann) + W(d.uVol, MktGalaxyWeightage.uVol)
                           + W(d.tVol, MktGalaxyWeightage.tVol) + W(d.tTO, MktGalaxyWeightage.tTO);
            d.score = gain + loss + activity;
            if (gain >= loss) d.green = 170;
            else d.red = 220;
            return d;
        }

        private static int W(bool flag, int weight)
        {
            return flag ? weight : 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _drawn.Clear();
            float x = 6, y = 6, line = 0;
            foreach (var s in Stars)
            {
                var size = e.Graphics.MeasureString(Symbols.Symbols.Ticker(s.Key), s.Value.fontsize);
                if (x + size.Width > Width - 6 && x > 6)
                {
                    x = 6;
                    y += line + 4;
                    line = 0;
                }
                using (var brush = new SolidBrush(Color.FromArgb(s.Value.red, s.Value.green, s.Value.blue)))
                    e.Graphics.DrawString(Symbols.Symbols.Ticker(s.Key), s.Value.fontsize, brush, x, y);
                _drawn.Add(new KeyValuePair<int, RectangleF>(s.Key, new RectangleF(x, y, size.Width, size.Height)));
                x += size.Width + 8;
                line = Math.Max(line, size.Height);
            }
        }

        private int At(Point p)
        {
            return _drawn.FirstOrDefault(d => d.Value.Contains(p)).Key;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _menu.selectedToken = At(e.Location);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int token = At(e.Location);
            if (token > 0) _menu.DoubleClickEvent(token);
        }
    }
}
