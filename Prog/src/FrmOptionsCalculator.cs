/*
 * An options calculator window. A contract from the search panel, or one sent in by the
 * "UpdateOpCalSymChg" event, fills the six inputs through ShowContract, which then runs Calculate.
 * Calculate reads whatever the boxes hold, so edited values are used as typed. It gives call and
 * put prices and greeks through finite differences of OptionVolatility.Price, plus the implied
 * volatility at the entered option price. The event subscription lasts from construction until the
 * form closes.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Controls;
using Core;

namespace Prog
{
    /// <summary>
    /// F&amp;O ▸ Options Calculator: an option contract picked in the search panel (set up by
    /// SetDefaultOptCal; "UpdateOpCalSymChg" brings the one submitted) fills the spot (the
    /// underlying's price, as GetImpliedVol takes it), the strike, the days to expiry (to 15:30),
    /// the yearly interest rate (LoginManager.InterestRate) and the volatility (the implied one
    /// from the last price). From those, as they stand or as edited, OptionVolatility gives the
    /// call and put prices and their greeks (from its price, a small step either side), and the
    /// implied volatility at the option's last price.
    /// </summary>
    public class FrmOptionsCalculator : WSForm
    {
        private static readonly string[] Inputs = { "Spot", "Strike", "Days to expiry", "Interest rate %", "Volatility %", "Option price" };
        private static readonly string[] Outputs = { "Price", "Delta", "Gamma", "Theta (a day)", "Vega (1 %)", "Rho (1 %)" };

        private readonly SearchPanelUC _search = new SearchPanelUC(true, "optioncalculator") { Dock = DockStyle.Top };
        /// <summary>
        /// One text box per entry of Inputs, in the same order; Calculate reads them by position.
        /// </summary>
        private readonly TextBox[] _in = new TextBox[Inputs.Length];
        /// <summary>
        /// Rows follow Outputs; column 0 is the call and column 1 the put.
        /// </summary>
        private readonly Label[,] _out = new Label[Outputs.Length, 2];
        private readonly Label _iv = new Label { AutoSize = true };
        private readonly Label _contract = new Label { AutoSize = true };
        private int _token;

        public FrmOptionsCalculator()
        {
            Text = Strings.Strings.Get("OPTIONSCALC");
            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 5, Padding = new Padding(8) };
            grid.Controls.Add(_contract, 0, 0);
            grid.SetColumnSpan(_contract, 5);
            grid.Controls.Add(new Label { Text = "Call", AutoSize = true }, 3, 1);
            grid.Controls.Add(new Label { Text = "Put", AutoSize = true }, 4, 1);
            for (int i = 0; i < Inputs.Length; i++)
            {
                grid.Controls.Add(new Label { Text = Inputs[i], AutoSize = true }, 0, i + 2);
                _in[i] = new TextBox { Width = 90 };
                grid.Controls.Add(_in[i], 1, i + 2);
                grid.Controls.Add(new Label { Text = Outputs[i], AutoSize = true }, 2, i + 2);
                for (int c = 0; c < 2; c++)
                {
                    _out[i, c] = new Label { AutoSize = true };
                    grid.Controls.Add(_out[i, c], 3 + c, i + 2);
                }
            }
            var calc = new Button { Text = "Calculate", AutoSize = true };
            calc.Click += (s, e) => Calculate();
            grid.Controls.Add(calc, 1, Inputs.Length + 2);
            grid.Controls.Add(_iv, 2, Inputs.Length + 2);
            grid.SetColumnSpan(_iv, 3);
            Controls.Add(grid);
            Controls.Add(_search);
            // Removed again in OnFormClosed.
            EventManager.Add("UpdateOpCalSymChg", SymbolChanged);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _search.SetDefaultOptCal();
            ShowContract(_search.Token);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            EventManager.Remove("UpdateOpCalSymChg", SymbolChanged);
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Accepts any argument.
        /// </summary>
        public override bool Accept(object args) => true;

        private void SymbolChanged(object obj)
        {
            // Only an int payload is handled; other payloads are ignored.
            if (obj is int token) ShowContract(token);
        }

        /// <summary>Fills the inputs from the contract and calculates.</summary>
        public void ShowContract(int token)
        {
            string opType = Symbols.Symbols.OPType(token);
            // Only calls and puts (type beginning with C or P) are taken; anything else leaves the
            // form as it was.
            if (token <= 0 || string.IsNullOrEmpty(opType) || (opType[0] != 'C' && opType[0] != 'P')) return;
            _token = token;
            _contract.Text = Symbols.Symbols.Ticker(token) + "  " + Symbols.Symbols.Name(token);
            _in[0].Text = GetImpliedVol.UnderlyingPrice(token);
            _in[1].Text = Symbols.Symbols.StrikePrice(token);
            // Days run to 15:30 on the expiry date and never go below zero; an unparsable expiry
            // leaves the box empty, which blanks the outputs.
            _in[2].Text = DateTime.TryParseExact(Symbols.Symbols.ExpDate(token), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var expiry)
                ? Math.Max(0, (expiry.Date.AddHours(15.5) - DateTime.Now).TotalDays).ToString("0.00", CultureInfo.InvariantCulture) : "";
            // A rate above 1 is taken as already in percent, otherwise as a fraction: 0.065 and
            // 6.5 both show 6.50.
            _in[3].Text = (LoginManager.InterestRate > 1 ? LoginManager.InterestRate : LoginManager.InterestRate * 100).ToString("0.00", CultureInfo.InvariantCulture);
            _in[4].Text = GetImpliedVol.GetIV(token).ToString("0.00", CultureInfo.InvariantCulture);
            string price = Data.Symbol.Value(token, "SYMBOL_TPRICE");
            // With no positive last traded price, the close is used instead.
            if (Parse(price) <= 0) price = Data.Symbol.Value(token, "SYMBOL_CLOSE");
            _in[5].Text = price;
            Calculate();
        }

        private void Calculate()
        {
            double spot = Parse(_in[0].Text), strike = Parse(_in[1].Text), years = Parse(_in[2].Text) / 365.0;
            double rate = Parse(_in[3].Text) / 100, vol = Parse(_in[4].Text) / 100, price = Parse(_in[5].Text);
            // Any zero or unparsable spot, strike, time or volatility blanks all outputs; the rate
            // may be zero.
            bool ok = spot > 0 && strike > 0 && years > 0 && vol > 0;
            for (int c = 0; c < 2; c++)
            {
                bool call = c == 0;
                double[] g = ok ? Greeks(call, spot, strike, years, rate, vol) : null;
                for (int i = 0; i < Outputs.Length; i++)
                    _out[i, c].Text = g == null ? "" : g[i].ToString(i == 2 ? "0.0000" : "0.00", CultureInfo.InvariantCulture);
            }
            string opType = _token > 0 ? Symbols.Symbols.OPType(_token) : "";
            // Without a known type the contract is priced as a call.
            bool isCall = string.IsNullOrEmpty(opType) || opType[0] != 'P';
            double iv = OptionVolatility.ImpliedVolatility(isCall, spot, strike, years, rate, price);
            // A non-positive result, for example when no volatility matches the price, shows "-".
            _iv.Text = "Implied volatility at the option price: " + (iv > 0 ? iv.ToString("0.00", CultureInfo.InvariantCulture) + " %" : "-");
        }

        /// <summary>Price, delta, gamma, theta (a day), vega and rho (a point each) from OptionVolatility.Price.</summary>
        private static double[] Greeks(bool call, double s, double k, double t, double r, double v)
        {
            Func<double, double, double, double, double> p = (s1, t1, r1, v1) => OptionVolatility.Price(call, s1, k, t1, r1, v1);
            // The spot step is 0.1% of spot: spot 100 gives h = 0.1.
            double p0 = p(s, t, r, v), h = s * 0.001;
            double up = p(s + h, t, r, v), down = p(s - h, t, r, v);
            // Delta and gamma are central first and second differences over that step. Theta is
            // the price with one day less minus today's price. Within a day of expiry it is
            // instead the move from the price to the payoff at expiry. Vega and rho are the price
            // change over ±0.5 points, so one point in total. The lower volatility is floored at
            // 1e-6 so it stays positive.
            return new[]
            {
                p0,
                (up - down) / (2 * h),
                (up - 2 * p0 + down) / (h * h),
                t > 1 / 365.0 ? p(s, t - 1 / 365.0, r, v) - p0 : -p0 + Math.Max(0, call ? s - k : k - s),
                (p(s, t, r, v + 0.005) - p(s, t, r, Math.Max(1e-6, v - 0.005))),
                (p(s, t, r + 0.005, v) - p(s, t, r - 0.005, v))
            };
        }

        /// <summary>
        /// Thousands separators are stripped and the invariant culture is used; anything unparsable
        /// counts as 0.
        /// </summary>
        private static double Parse(string s) =>
            double.TryParse((s ?? "").Replace(",", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;
    }
}
