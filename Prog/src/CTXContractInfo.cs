/*
 * Shows one token's contract details as a headerless, two-column list of labels and values. The
 * rows come from Details, which looks each value up in Symbols. When a host form is given, its
 * caption is set to the market and symbol name.
 */
using System.Windows.Forms;
using Core;

namespace Prog
{
    /// <summary>
    /// A contract's details from the symbol master (names, market, instrument, expiry, strike,
    /// lot, ISIN); the window holding it is captioned with the contract.
    /// </summary>
    public class CTXContractInfo : UserControl
    {
        public CTXContractInfo(int token, Form owner)
        {
            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None };
            list.Columns.Add("", 130);
            list.Columns.Add("", 200);
            // Each pair becomes one row: the label is the item text and the value its subitem.
            foreach (var item in Details(token))
                list.Items.Add(new ListViewItem(item));
            Controls.Add(list);
            // The owner may be null, and then no caption is set.
            if (owner != null)
                owner.Text = "Contract Info - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
        }

        /// <summary>
        /// Being static and internal, the pairs can be built without the control, and the row order
        /// follows the array order. Each value is passed on just as its Symbols lookup returns it.
        /// </summary>
        internal static string[][] Details(int token)
        {
            return new[]
            {
                new[] { "Symbol", Symbols.Symbols.Name(token) },
                new[] { "Ticker", Symbols.Symbols.Ticker(token) },
                new[] { "Exchange", Symbols.Symbols.MarketName(token) },
                new[] { "Series", Symbols.Symbols.Series(token) },
                new[] { "Instrument", Symbols.Symbols.GetInstrumentName(token) },
                new[] { "Expiry", Symbols.Symbols.ExpDate(token) },
                new[] { "Option type", Symbols.Symbols.OPType(token) },
                new[] { "Strike price", Symbols.Symbols.StrikePrice(token) },
                new[] { "Market lot", Symbols.Symbols.MktLot(token) },
                new[] { "ISIN", Symbols.Symbols.GetISINByToken(token) },
                new[] { "Token", token.ToString() }
            };
        }
    }
}
