/*
 * Keeps a row-to-item index for the portfolio grids, so sorting reorders indexes and never the
 * item lists themselves. A grid adds each item's index in list order, then calls ASort or NSort
 * with a column ID. The subclass turns that ID into one item's text or number through Text or
 * Number. Three subclasses serve consolidated holdings, transactions and realised profit or loss.
 * The symbol columns and the last price are shared helpers in the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;

namespace Controls
{
    /// <summary>
    /// The display order of one portfolio grid: row n shows items[Index(n)]. Add appends the
    /// index of an item as it is listed; ASort and NSort reorder the indexes by a column's text
    /// or number (SortOrderColumn: above 0 descending, below 0 ascending, 0 leaves the order).
    /// </summary>
    public abstract class PortfolioVector<T>
    {
        /// <summary>
        /// Not readonly, because Sort replaces the whole list.
        /// </summary>
        private List<int> _index = new List<int>();

        public void Add(int i)
        {
            _index.Add(i);
        }

        public void ClearIndex()
        {
            _index.Clear();
        }

        public int Index(int row)
        {
            // Out of range, the row itself is returned, so an empty or short index maps row n to
            // item n.
            return row >= 0 && row < _index.Count ? _index[row] : row;
        }

        public void ASort(List<T> items, string field, int order)
        {
            Sort(items, order, i => Text(items[i], field), StringComparer.OrdinalIgnoreCase);
        }

        public void NSort(List<T> items, string field, int order)
        {
            Sort(items, order, i => Number(items[i], field), Comparer<double>.Default);
        }

        private void Sort<TKey>(List<T> items, int order, Func<int, TKey> key, IComparer<TKey> comparer)
        {
            // An order of 0 or a null list leaves the index unchanged.
            if (order == 0 || items == null) return;
            // Indexes that no longer fall inside items are dropped, so the index can shrink. For
            // example, [0, 5, 2] with 3 items becomes [0, 2] before ordering.
            var valid = _index.Where(i => i >= 0 && i < items.Count);
            // ToList runs the lazy query, which reads the old _index, before that list is
            // replaced. OrderBy is stable, so equal keys keep their previous relative order.
            _index = (order > 0 ? valid.OrderByDescending(key, comparer) : valid.OrderBy(key, comparer)).ToList();
        }

        protected abstract string Text(T item, string field);

        protected abstract double Number(T item, string field);

        /// <summary>The symbol columns every portfolio grid shares.</summary>
        protected static string SymbolText(int token, string field)
        {
            switch (field)
            {
                case "SYMBOL_LDESC": return Symbols.Symbols.Name(token);
                case "Series": return Symbols.Symbols.Series(token);
                case "Exchange": return Symbols.Symbols.MarketName(token);
                default: return "";
            }
        }

        protected static double LastPrice(int token)
        {
            double price;
            // A missing or unparsable price gives 0, so such rows sort as the lowest price.
            double.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out price);
            return price;
        }
    }

    public class ConsolidateHoldingVector : PortfolioVector<ConsolidatedHoldings>
    {
        protected override string Text(ConsolidatedHoldings c, string field)
        {
            // A holding without a portfolio sorts as an empty name, which puts it first in
            // ascending order.
            return field == "PORTFOLIO" ? c.Portfolio?.Name ?? "" : SymbolText(c.Token, field);
        }

        protected override double Number(ConsolidatedHoldings c, string field)
        {
            switch (field)
            {
                case "BUYPRICE": return c.Price;
                case "MARKETPRICE": return LastPrice(c.Token);
                case "QTY": return c.Qty;
                // The share of the portfolio follows the buy value.
                case "BUYVAL":
                case "PERCHOLDING": return c.BuyValue;
                case "MARKETVAL": return c.MarketValue;
                case "GAINLOSS": return c.GainLoss;
                case "GAINLOSSPERC": return c.GainLossPC;
                case "TODAYSGAIN": return c.TodaysGain;
                default: return 0;
            }
        }
    }

    /// <summary>Orders both the transactions grid and the open-lots grid.</summary>
    public class TransactionVector : PortfolioVector<Transaction>
    {
        protected override string Text(Transaction t, string field)
        {
            switch (field)
            {
                case "PORTFOLIO": return t.Portfolio?.Name ?? "";
                // Dates sort by the text the grids show.
                case "TRANSDATE":
                case "INVDATE": return t.TransDate.ToString("d MMM yy");
                case "TRANSTYPE": return Strings.Strings.Get(t.TransType.ToString());
                case "NOTES": return t.Note ?? "";
                default: return SymbolText(t.Token, field);
            }
        }

        protected override double Number(Transaction t, string field)
        {
            // The day count includes the transaction day itself: a transaction dated today gives
            // 1, and one dated yesterday gives 2.
            double days = (LoginManager.CurrentDate - t.TransDate).Days + 1;
            switch (field)
            {
                case "SYM_PRICE":
                case "BUYPRICE": return t.Price;
                case "MARKETPRICE": return LastPrice(t.Token);
                case "QTY": return t.Quantity;
                case "VALUE": return t.Price * t.Quantity;
                case "COMMISSION": return t.CommPaid;
                case "COMMADJPRICE": return t.CommAdjPrice;
                case "BUYVAL": return t.Price * t.HoldingQty;
                case "MARKETVAL": return t.MarketValueofHoldings;
                case "GAINLOSS": return t.GainLossofHoldings;
                case "GAINLOSSPERC": return t.GainLossPC;
                // This is the gain percentage scaled to a year. For example, a 10% gain over 73
                // days gives 10 × 365 / 73 = 50.
                case "ARR": return days > 0 ? t.GainLossPC * 365 / days : 0;
                case "NOOFDAYS": return days;
                default: return 0;
            }
        }
    }

    public class ProfitORLossVector : PortfolioVector<ProfitAndLoss>
    {
        protected override string Text(ProfitAndLoss p, string field)
        {
            switch (field)
            {
                case "PORTFOLIO": return p.SellTrans.Portfolio?.Name ?? "";
                case "SELLDATE": return p.SellTrans.TransDate.ToString("d MMM yy");
                case "BUYDATE": return p.BuyTrans.TransDate.ToString("d MMM yy");
                default: return SymbolText(p.SellTrans.Token, field);
            }
        }

        protected override double Number(ProfitAndLoss p, string field)
        {
            // Every price and value here uses CommAdjPrice on both legs, never Price.
            double buy = p.BuyTrans.CommAdjPrice, sell = p.SellTrans.CommAdjPrice;
            switch (field)
            {
                case "QTY": return p.AdjQty;
                case "SELLPRICE": return sell;
                case "SELLVAL": return sell * p.AdjQty;
                case "BUYPRICE": return buy;
                case "BUYVAL": return buy * p.AdjQty;
                // For example, selling at 250 after buying at 200, on 10 shares, gives (250 − 200)
                // × 10 = 500.
                case "PROFITLOSS": return (sell - buy) * p.AdjQty;
                // For example, buying at 200 and selling at 250 gives 250 / 200 × 100 − 100 = 25.
                // A buy price of 0 gives 0 instead of dividing by zero.
                case "PROFITLOSSPER": return buy != 0 ? sell / buy * 100 - 100 : 0;
                default: return 0;
            }
        }
    }
}
