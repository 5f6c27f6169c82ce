/*
 * Fills the cells of four portfolio tables (open holdings, realized profit and loss, consolidated
 * holdings and transactions) through paint callbacks. Each callback finds one record for the
 * requested row and column and writes its text and colors into PaintCellArgs. The holdings and
 * transaction callbacks first turn the visible row number into a list position by skipping records
 * that have no quantity or are hidden; the other two map rows straight through their row-order
 * index. Rows below the data show totals read from PortfolioManagement statics. Calculate records
 * a new transaction, then refreshes profit and loss for sales, consolidated holdings, totals and
 * the filter start date before saving.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;
using Control = System.Windows.Forms.Control;

namespace Controls
{
    public partial class FrmPortfolioManager : WSForm
    {
        #region tblTransHoldings_PaintCell

        /// <summary>
        /// Row layout: rows above RowCount - 2 are data rows, row RowCount - 2 is left unpainted as
        /// a spacer, and anything beyond it is the totals row. For example, with RowCount 7, rows
        /// 0–4 show holdings, row 5 is blank and row 6 shows totals.
        /// </summary>
        private void tblTransHoldings_PaintCell(PaintCellArgs e)
        {
            if (e.Row == tblTransHoldings.RowCount - 2) return;
            if (e.Row < tblTransHoldings.RowCount - 2)
            {
                // Turns the visible row e.Row into a position in rTH's order by walking from the
                // top. Each step moves one position forward and then skips records whose
                // HoldingQty is below 1. Example: quantities [5, 0, 3] and e.Row 1. Step 0 lands
                // on position 0 (qty 5). Step 1 lands on position 1, which has qty 0, so it skips
                // to 2. The row shows position 2. The walk is repeated for every column of every
                // row.
                var trHoldingsVisRowIndex = -1;
                for (var i = 0; i <= e.Row; i++)
                {
                    trHoldingsVisRowIndex++;
                    // The skip stops at tTH.Count - 1, so if all remaining records have zero
                    // quantity the row lands on the last record instead of moving past the end.
                    while (tTH[rTH.Index(trHoldingsVisRowIndex)].HoldingQty < 1 &&
                           trHoldingsVisRowIndex < tTH.Count - 1) trHoldingsVisRowIndex++;
                }

                // Each case reads the same mapped record through rTH.Index, so column order
                // doesn't matter. An ID with no case leaves the cell as PaintCellArgs supplied it.
                string d;
                switch (d = e.ID)
                {
                    case "PORTFOLIO":
                        e.CellValue = tTH[rTH.Index(trHoldingsVisRowIndex)].Portfolio.Name;
                        break;
                    case "SYMBOL_LDESC":
                        e.CellValue = Symbols.Symbols.Name(tTH[rTH.Index(trHoldingsVisRowIndex)].Token);
                        break;
                    case "Series":
                        e.CellValue = Symbols.Symbols.Series(tTH[rTH.Index(trHoldingsVisRowIndex)].Token);
                        break;
                    case "Exchange":
                        e.CellValue = Symbols.Symbols.MarketName(tTH[rTH.Index(trHoldingsVisRowIndex)].Token);
                        break;
                    case "INVDATE":
                        e.CellValue = tTH[rTH.Index(trHoldingsVisRowIndex)].TransDate.ToString("d MMM yy");
                        break;
                    case "BUYPRICE":
                        e.CellValue = tTH[rTH.Index(trHoldingsVisRowIndex)].Price.ToString("N2");
                        e.FillColor = TableDefaults.BidDark;
                        e.TextColor = Color.Black;
                        break;
                    case "MARKETPRICE":
                        // The market price is shown as the raw string returned for SYMBOL_TPRICE,
                        // without N2 formatting.
                        e.CellValue = Data.Symbol.Value(tTH[rTH.Index(trHoldingsVisRowIndex)].Token,
                            "SYMBOL_TPRICE");
                        break;
                    case "QTY":
                        e.CellValue = tTH[rTH.Index(trHoldingsVisRowIndex)].HoldingQty.ToString();
                        break;
                    case "BUYVAL":
                        // The buy value is computed here from the unit price and the held
                        // quantity. For example, 12.50 × 40 gives "500.00" under N2.
                        e.CellValue =
                            string.Format("{0:N2}",
                                tTH[rTH.Index(trHoldingsVisRowIndex)].Price *
                                tTH[rTH.Index(trHoldingsVisRowIndex)].HoldingQty);
                        break;
                    case "MARKETVAL":
                        e.CellValue = tTH[rTH.Index(trHoldingsVisRowIndex)].MarketValueofHoldings.ToString("N2");
                        break;
                    case "GAINLOSS":
                    {
                        // A last traded price string of exactly "0.00" means there is no price.
                        // The cell shows NA, and gainloss is set to 0 so that no up or down color
                        // is applied below. Any other string falls through to the stored gain or
                        // loss.
                        var ltp = Data.Symbol.Value(tTH[rTH.Index(trHoldingsVisRowIndex)].Token, "SYMBOL_TPRICE");
                        double gainloss;
                        if (ltp == "0.00")
                        {
                            gainloss = 0;
                            e.CellValue = "NA";
                        }
                        else
                        {
                            gainloss = tTH[rTH.Index(trHoldingsVisRowIndex)].GainLossofHoldings;
                            e.CellValue = gainloss.ToString("N2");
                        }

                        // Zero keeps the default text color, a positive value gets the up color,
                        // and a negative value gets the down color. The same three-way rule is
                        // used for every gain, loss and return cell in this file.
                        if (gainloss == 0)
                        {
                        }
                        else if (gainloss > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                    }
                        break;
                    case "GAINLOSSPERC":
                    {
                        var ltp = Data.Symbol.Value(tTH[rTH.Index(trHoldingsVisRowIndex)].Token, "SYMBOL_TPRICE");
                        double gainlossPerc;
                        if (ltp == "0.00")
                        {
                            gainlossPerc = 0;
                            e.CellValue = "NA";
                        }
                        else
                        {
                            gainlossPerc = tTH[rTH.Index(trHoldingsVisRowIndex)].GainLossPC;
                            // Positive infinity is detected by its string form "Infinity" and
                            // shown as NA. The same test below keeps such a value from being
                            // colored.
                            if (gainlossPerc.ToString() == "Infinity") e.CellValue = "NA";
                            else e.CellValue = gainlossPerc.ToString("N2") + "%";
                        }

                        if (gainlossPerc == 0 || gainlossPerc.ToString() == "Infinity")
                        {
                        }
                        else if (gainlossPerc > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                    }
                        break;
                    case "ARR":
                    {
                        // Annualized return is the gain percentage × 365 / days held. It shows NA
                        // when there is no last price, when the percentage is infinite, or when
                        // the holding is 90 days old or less.
                        var ltp = Data.Symbol.Value(tTH[rTH.Index(trHoldingsVisRowIndex)].Token, "SYMBOL_TPRICE");
                        double gainlossPerc;
                        if (ltp == "0.00")
                        {
                            e.CellValue = "NA";
                            // Inside the case block, break leaves the whole switch, so the cell
                            // keeps only the NA text and no color.
                            break;
                        }

                        gainlossPerc = tTH[rTH.Index(trHoldingsVisRowIndex)].GainLossPC;
                        if (gainlossPerc.ToString() == "Infinity")
                        {
                            e.CellValue = "NA";
                            break;
                        }

                        // Days held counts both the start and end day (td.Days + 1), measured from
                        // the transaction date to LoginManager.CurrentDate rather than to the
                        // clock.
                        var td = LoginManager.CurrentDate - tTH[rTH.Index(trHoldingsVisRowIndex)].TransDate;
                        double days;
                        double Arr = 0;
                        // Converts the integer day count into a double so the division below is
                        // done in floating point.
                        double.TryParse((td.Days + 1).ToString(), out days);
                        if (days <= 90)
                        {
                            e.CellValue = "NA";
                            break;
                        }

                        // Example: a 12% gain held 182 days gives 12 × 365 / 182 ≈ 24.07%.
                        Arr = gainlossPerc * 365 / days;
                        e.CellValue = Arr.ToString("N2") + "%";
                        if (Arr == 0 || Arr.ToString() == "Infinity")
                        {
                        }
                        else if (Arr > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                    }
                        break;
                    case "NOOFDAYS":
                    {
                        // Colors the days-held count by bands. Fewer than 180 days gets the
                        // TickDown fill. 181–270, 271–335 and 336–365 days each get their own
                        // custom fill, and more than 365 gets TickUp. A count of exactly 180
                        // matches no band and keeps the default fill.
                        var td = LoginManager.CurrentDate - tTH[rTH.Index(trHoldingsVisRowIndex)].TransDate;
                        e.CellValue = (td.Days + 1).ToString();
                        if (td.Days + 1 < 180)
                        {
                            e.FillColor = TableDefaults.TickDown;
                            e.TextColor = Color.Black;
                        }

                        // This chain is separate from the check above; values below 180 match none
                        // of its conditions.
                        if (td.Days + 1 > 180 && td.Days + 1 <= 270)
                        {
                            e.FillColor = Color.FromArgb(255, 155, 50);
                            e.TextColor = Color.Black;
                        }
                        else if (td.Days + 1 > 270 && td.Days + 1 <= 335)
                        {
                            e.FillColor = Color.FromArgb(255, 255, 155);
                            e.TextColor = Color.Black;
                        }
                        else if (td.Days + 1 > 335 && td.Days < 365)
                        {
                            e.FillColor = Color.FromArgb(168, 255, 81);
                            e.TextColor = Color.Black;
                        }
                        else if (td.Days + 1 > 365)
                        {
                            e.FillColor = TableDefaults.TickUp;
                            e.TextColor = Color.Black;
                        }
                    }
                        break;
                }
            }
            else
            {
                // Totals row. Text defaults to black, and the gain and loss cases then recolor it
                // by sign.
                e.TextColor = Color.Black;
                switch (e.ID)
                {
                    case "QTY":
                        // The TOTAL label is placed in the QTY column, so it sits beside the buy
                        // and market value sums.
                        e.CellValue = Strings.Strings.Get("TOTAL");
                        break;
                    case "BUYVAL":
                        e.CellValue = string.Format("{0:N2}", PortfolioManagement.totalBuyValueofHT);
                        break;
                    case "MARKETVAL":
                        e.CellValue = string.Format("{0:N2}", PortfolioManagement.totalMarketValueofHT);
                        break;
                    case "GAINLOSS":
                        var gainloss = PortfolioManagement.totalGainLossofHT;
                        e.CellValue = string.Format("{0:N2}", gainloss);
                        if (gainloss == 0)
                        {
                        }
                        else if (gainloss > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    case "GAINLOSSPERC":
                        var gainlossPerc = PortfolioManagement.totalGainLossPCofHT;
                        e.CellValue = gainlossPerc.ToString("N2") + "%";
                        if (gainlossPerc == 0)
                        {
                        }
                        else if (gainlossPerc > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                }

                // Theme id 1 gets a light gray fill and any other theme gets gray. This runs after
                // the switch, so every totals cell is filled, including columns that have no case.
                e.FillColor = new[] {1}.Contains(Themes.CurrentThemeId())
                    ? Color.LightGray
                    : Color.Gray;
            }
        }

        /// <summary>
        /// Adds up each holding's annualized return across all of tTH in list order, without
        /// skipping zero-quantity records. It stores the sum in the totarr field and returns it as
        /// N2 text. Unlike the ARR cell, it uses td.Days without the +1 and only skips holdings
        /// with zero or fewer days. Example: 10% over 73 days plus 5% over 365 days gives 50 + 5 =
        /// "55.00", a sum rather than an average.
        /// </summary>
        private string Getttotarr()
        {
            // totarr is a field, so it is reset before summing; otherwise earlier calls would add
            // to the total.
            totarr = 0;
            for (var i = 0; i < tTH.Count; i++)
            {
                var ltp = Data.Symbol.Value(tTH[i].Token, "SYMBOL_TPRICE");
                double gainlossPerc;
                if (ltp == "0.00")
                {
                    continue;
                }

                gainlossPerc = tTH[i].GainLossPC;
                if (gainlossPerc.ToString() == "Infinity")
                {
                    continue;
                }

                var td = LoginManager.CurrentDate - tTH[i].TransDate;
                double days;
                double.TryParse(td.Days.ToString(), out days);
                if (days <= 0)
                {
                    continue;
                }
                totarr += gainlossPerc * 365 / days;
            }

            return totarr.ToString("N2");
        }

        #endregion

        #region "PL PAINT CELLS"

        /// <summary>
        /// Maps each row straight through rPL.Index(e.Row), with no visibility skipping. It uses
        /// the same spacer and totals layout as the holdings table. An empty tPL returns early, so
        /// the totals row stays unpainted as well.
        /// </summary>
        private void tblPL_PaintCell(PaintCellArgs e)
        {
            if (tPL == null || tPL.Count <= 0) return;
            if (e.Row == tblPL.RowCount - 2) return;
            if (e.Row < tblPL.RowCount - 2)
            {
                string ds;
                switch (ds = e.ID)
                {
                    case "SELLDATE":
                        e.CellValue = tPL[rPL.Index(e.Row)].SellTrans.TransDate.ToString("d MMM yy");
                        break;
                    case "PORTFOLIO":
                        e.CellValue = tPL[rPL.Index(e.Row)].SellTrans.Portfolio.Name;
                        break;
                    case "SYMBOL_LDESC":
                        e.CellValue = Symbols.Symbols.Name(tPL[rPL.Index(e.Row)].SellTrans.Token);
                        break;
                    case "Series":
                        e.CellValue = Symbols.Symbols.Series(tPL[rPL.Index(e.Row)].SellTrans.Token);
                        break;
                    case "Exchange":
                        e.CellValue = Symbols.Symbols.MarketName(tPL[rPL.Index(e.Row)].SellTrans.Token);
                        break;
                    case "BUYDATE":
                        e.CellValue = tPL[rPL.Index(e.Row)].BuyTrans.TransDate.ToString("d MMM yy");
                        break;
                    case "BUYPRICE":
                        // Profit and loss cells use the commission-adjusted price of the matched
                        // buy and sell transactions, together with the matched quantity AdjQty.
                        e.CellValue = tPL[rPL.Index(e.Row)].BuyTrans.CommAdjPrice.ToString("N2");
                        e.FillColor = TableDefaults.BidDark;
                        e.TextColor = Color.Black;
                        break;
                    case "BUYVAL":
                        e.CellValue =
                            string.Format("{0:N2}",
                                tPL[rPL.Index(e.Row)].BuyTrans.CommAdjPrice * tPL[rPL.Index(e.Row)].AdjQty);
                        break;
                    case "QTY":
                        e.CellValue = tPL[rPL.Index(e.Row)].AdjQty.ToString();
                        break;
                    case "SELLPRICE":
                        // Format "N" without a precision uses the current culture's default number
                        // of decimals.
                        e.CellValue = tPL[rPL.Index(e.Row)].SellTrans.CommAdjPrice.ToString("N");
                        e.FillColor = TableDefaults.AskDark;
                        e.TextColor = Color.Black;
                        break;
                    case "SELLVAL":
                        e.CellValue =
                            string.Format("{0:N2}",
                                tPL[rPL.Index(e.Row)].SellTrans.CommAdjPrice * tPL[rPL.Index(e.Row)].AdjQty);
                        break;
                    case "PROFITLOSS":
                    {
                        double pl = 0;
                        // Example: sell at 110, buy at 100, AdjQty 10 gives 1100 − 1000 = 100.00.
                        pl = tPL[rPL.Index(e.Row)].SellTrans.CommAdjPrice * tPL[rPL.Index(e.Row)].AdjQty -
                             tPL[rPL.Index(e.Row)].BuyTrans.CommAdjPrice * tPL[rPL.Index(e.Row)].AdjQty;
                        e.CellValue = pl.ToString("N2");
                        if (pl == 0)
                        {
                        }
                        else if (pl > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    }
                    case "PROFITLOSSPER":
                    {
                        double pl = 0;
                        // The percentage comes from the price ratio alone, so quantity cancels
                        // out. For example, 110 / 100 × 100 − 100 = 10.00. No "%" sign is appended
                        // in this table.
                        pl = tPL[rPL.Index(e.Row)].SellTrans.CommAdjPrice /
                             tPL[rPL.Index(e.Row)].BuyTrans.CommAdjPrice * 100 - 100;
                        e.CellValue = pl.ToString("N2");
                        if (pl == 0)
                        {
                        }
                        else if (pl > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    }
                }
            }
            else
            {
                // The fill is set before the switch here, and every totals cell gets it whether or
                // not its column has a case.
                e.FillColor = new[] {1}.Contains(Themes.CurrentThemeId())
                    ? Color.LightGray
                    : Color.Gray;
                e.TextColor = Color.Black;
                string ds;
                switch (ds = e.ID)
                {
                    case "SELLPRICE":
                        // The TOTAL label sits in the SELLPRICE column, next to the buy and sell
                        // value sums.
                        e.CellValue = Strings.Strings.Get("TOTAL");
                        break;
                    case "BUYVAL":
                        e.CellValue = PortfolioManagement.totalBuyValueofPL.ToString("N2");
                        break;
                    case "SELLVAL":
                        e.CellValue = PortfolioManagement.totalSellValueofPL.ToString("N2");
                        break;
                    case "PROFITLOSS":
                        double pl = 0;
                        pl = PortfolioManagement.totalProfitLossofPL;
                        e.CellValue = pl.ToString("N2");
                        if (pl == 0)
                        {
                        }
                        else if (pl > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    case "PROFITLOSSPER":
                        var plp = 0.00;
                        plp = PortfolioManagement.totalProfitLossPCofPL;
                        e.CellValue = plp.ToString("N2");
                        if (plp == 0)
                        {
                        }
                        else if (plp > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                }
            }
        }

        #endregion

        #region "CONSHOLDINGS PAINT CELLS"

        /// <summary>
        /// Consolidated holdings map rows straight through rCH.Index(e.Row). This method uses the
        /// same early return, spacer row and totals layout as the profit and loss table.
        /// </summary>
        private void tblConsHoldings_PaintCell(PaintCellArgs e)
        {
            if (tCH == null || tCH.Count <= 0) return;
            if (e.Row == tblConsHoldings.RowCount - 2) return;
            if (e.Row < tblConsHoldings.RowCount - 2)
            {
                string ds;
                switch (ds = e.ID)
                {
                    case "PORTFOLIO":
                        e.CellValue = tCH[rCH.Index(e.Row)].Portfolio.Name;
                        break;
                    case "SYMBOL_LDESC":
                        e.CellValue = Symbols.Symbols.Name(tCH[rCH.Index(e.Row)].Token);
                        break;
                    case "Series":
                        e.CellValue = Symbols.Symbols.Series(tCH[rCH.Index(e.Row)].Token);
                        break;
                    case "Exchange":
                        e.CellValue = Symbols.Symbols.MarketName(tCH[rCH.Index(e.Row)].Token);
                        break;
                    case "BUYPRICE":
                        e.CellValue = tCH[rCH.Index(e.Row)].Price.ToString("N2");
                        e.FillColor = TableDefaults.BidDark;
                        e.TextColor = Color.Black;
                        break;
                    case "MARKETPRICE":
                        // The market price is shown as the raw string returned for SYMBOL_TPRICE.
                        e.CellValue = Data.Symbol.Value(tCH[rCH.Index(e.Row)].Token, "SYMBOL_TPRICE");
                        break;
                    case "QTY":
                        e.CellValue = tCH[rCH.Index(e.Row)].Qty.ToString();
                        break;
                    case "BUYVAL":
                        e.CellValue = string.Format("{0:N2}", tCH[rCH.Index(e.Row)].BuyValue);
                        break;
                    case "MARKETVAL":
                        e.CellValue = string.Format("{0:N2}", tCH[rCH.Index(e.Row)].MarketValue);
                        break;
                    case "GAINLOSS":
                    {
                        double gainloss;
                        var ltp = Data.Symbol.Value(tCH[rCH.Index(e.Row)].Token, "SYMBOL_TPRICE");
                        // A price string of exactly "0.00" shows NA, and the zeroed value keeps
                        // the cell uncolored.
                        if (ltp == "0.00")
                        {
                            gainloss = 0;
                            e.CellValue = "NA";
                        }
                        else
                        {
                            gainloss = tCH[rCH.Index(e.Row)].GainLoss;
                            e.CellValue = gainloss.ToString("N2");
                        }

                        if (gainloss == 0)
                        {
                        }
                        else if (gainloss > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                    }
                        break;
                    case "GAINLOSSPERC":
                    {
                        double gainlossPer;
                        var ltp = Data.Symbol.Value(tCH[rCH.Index(e.Row)].Token, "SYMBOL_TPRICE");
                        if (ltp == "0.00")
                        {
                            gainlossPer = 0;
                            e.CellValue = "NA";
                        }
                        else
                        {
                            gainlossPer = tCH[rCH.Index(e.Row)].GainLossPC;
                            e.CellValue = gainlossPer.ToString("N2") + "%";
                        }

                        if (gainlossPer == 0)
                        {
                        }
                        else if (gainlossPer > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                    }
                        break;
                    case "TODAYSGAIN":
                        // Today's gain is shown even when there is no last price, because no
                        // "0.00" check is made here.
                        var tdgain = tCH[rCH.Index(e.Row)].TodaysGain;
                        e.CellValue = tdgain.ToString("N2");
                        if (tdgain == 0)
                        {
                        }
                        else if (tdgain > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    case "PERCHOLDING":
                    {
                        var ltp = Data.Symbol.Value(tCH[rCH.Index(e.Row)].Token, "SYMBOL_TPRICE");
                        if (ltp == "0.00")
                        {
                            e.CellValue = "NA";
                            break;
                        }

                        // The holding's share of the selected portfolio's buy value. Example: 2500
                        // / 10000 × 100 = 25, which falls in the ≥20 band and gets the yellow
                        // fill. 40 or more gets orange, and 50 or more gets the down-color fill.
                        // Below 20 keeps the default.
                        var perholding = tCH[rCH.Index(e.Row)].BuyValue / PortfolioManagement.selectPFBuyValue * 100;

                        if (perholding >= 50)
                        {
                            e.TextColor = Color.Black;
                            e.FillColor = TableDefaults.ChangeDownColor;
                        }
                        else if (perholding >= 40)
                        {
                            e.TextColor = Color.Black;
                            e.FillColor = Color.Orange;
                        }
                        else if (perholding >= 20)
                        {
                            e.TextColor = Color.Black;
                            e.FillColor = Color.Yellow;
                        }

                        // NaN results when both buy values are zero. Comparisons with NaN are
                        // false, so no band fill was set, and the cell shows "0.00%".
                        if (double.IsNaN(perholding)) perholding = 0;
                        e.CellValue = string.Format("{0:N2}%", perholding);
                    }
                        break;
                }
            }
            else
            {
                // Totals for the selected portfolio come from the selectPF statics, not from
                // summing the rows shown.
                e.TextColor = Color.Black;
                switch (e.ID)
                {
                    case "QTY":
                        e.CellValue = Strings.Strings.Get("TOTAL");
                        break;
                    case "BUYVAL":
                        e.CellValue = PortfolioManagement.selectPFBuyValue.ToString("N2");
                        break;
                    case "MARKETVAL":
                        e.CellValue = PortfolioManagement.selectPFMarketValue.ToString("N2");
                        break;
                    case "GAINLOSS":
                        var gainloss = PortfolioManagement.selectPFGainLoss;
                        e.CellValue = gainloss.ToString("N2");
                        if (gainloss == 0)
                        {
                        }
                        else if (gainloss > 0)
                        {
                            e.TextColor = TableDefaults.ChangeUpColor;
                            e.TextColor = Color.Black;
                        }
                        else
                        {
                            e.TextColor = TableDefaults.ChangeDownColor;
                            e.TextColor = Color.Black;
                        }

                        break;
                    case "GAINLOSSPERC":
                        var gainlossPer = PortfolioManagement.selectPFGainLossPC;
                        e.CellValue = gainlossPer.ToString("N2") + "%";
                        if (gainlossPer == 0)
                        {
                        }
                        else if (gainlossPer > 0)
                        {
                            e.TextColor = TableDefaults.ChangeUpColor;
                            e.TextColor = Color.Black;
                        }
                        else
                        {
                            e.TextColor = TableDefaults.ChangeDownColor;
                            e.TextColor = Color.Black;
                        }

                        break;
                    case "TODAYSGAIN":
                        var tdg = PortfolioManagement.selectPFTodayGain;
                        e.CellValue = tdg.ToString("N2");
                        if (tdg == 0)
                        {
                        }
                        else if (tdg > 0)
                        {
                            e.TextColor = TableDefaults.ChangeUpColor;
                            e.TextColor = Color.Black;
                        }
                        else
                        {
                            e.TextColor = TableDefaults.ChangeDownColor;
                            e.TextColor = Color.Black;
                        }

                        break;
                    case "PERCHOLDING":
                        // The holding share total is a fixed string, not computed from the rows.
                        e.CellValue = "100.00%";
                        break;
                }

                e.FillColor = new[] {1}.Contains(Themes.CurrentThemeId())
                    ? Color.LightGray
                    : Color.Gray;
            }
        }

        #endregion

        #region "TRANS PAINT CELLS"

        /// <summary>
        /// Transaction rows have no spacer or totals row. Any e.Row at or beyond tT.Count returns
        /// with the cell left as it was.
        /// </summary>
        private void tblTrans_PaintCell(PaintCellArgs e)
        {
            if (tT == null || tT.Count <= 0 || e.Row >= tT.Count) return;

            // Same walk as the holdings table, but it skips records with IsVisible false. Example:
            // visibility [true, false, false, true] and e.Row 1 lands on position 3.
            var transRowIndex = -1;
            for (var i = 0; i <= e.Row; i++)
            {
                transRowIndex++;
                while (!tT[rtT.Index(transRowIndex)].IsVisible && transRowIndex < tT.Count - 1) transRowIndex++;
            }

            string de;
            switch (de = e.ID)
            {
                case "TRANSDATE":
                    e.CellValue = tT[rtT.Index(transRowIndex)].TransDate.ToString("d MMM yy");
                    break;
                case "SYMBOL_LDESC":
                    e.CellValue = Symbols.Symbols.Name(tT[rtT.Index(transRowIndex)].Token);
                    break;
                case "Series":
                    e.CellValue = Symbols.Symbols.Series(tT[rtT.Index(transRowIndex)].Token);
                    break;
                case "Exchange":
                    e.CellValue = Symbols.Symbols.MarketName(tT[rtT.Index(transRowIndex)].Token);
                    break;
                case "TRANSTYPE":
                    // The transaction type's enum name is used as the key for the localized text.
                    e.CellValue = Strings.Strings.Get(tT[rtT.Index(transRowIndex)].TransType.ToString());
                    break;
                case "SYM_PRICE":
                    // BUY gets the bid fill, and any other transaction type gets the ask fill.
                    if (tT[rtT.Index(transRowIndex)].TransType == TransactionType.BUY)
                    {
                        e.TextColor = Color.Black;
                        e.FillColor = TableDefaults.BidDark;
                    }
                    else
                    {
                        e.TextColor = Color.Black;
                        e.FillColor = TableDefaults.AskDark;
                    }

                    e.CellValue = tT[rtT.Index(transRowIndex)].Price.ToString("N2");
                    break;
                case "QTY":
                    e.CellValue = tT[rtT.Index(transRowIndex)].Quantity.ToString();
                    break;
                case "COMMISSION":
                    e.CellValue = tT[rtT.Index(transRowIndex)].CommPaid.ToString("N2");
                    break;
                case "COMMADJPRICE":
                    e.CellValue = tT[rtT.Index(transRowIndex)].CommAdjPrice.ToString("N2");
                    break;
                case "VALUE":
                    // Value uses the raw price, not the commission-adjusted one. For example,
                    // price 20 × quantity 15 gives "300.00".
                    e.CellValue =
                        string.Format("{0:N2}",
                            tT[rtT.Index(transRowIndex)].Price * tT[rtT.Index(transRowIndex)].Quantity);
                    break;
                case "PORTFOLIO":
                    e.CellValue = tT[rtT.Index(transRowIndex)].Portfolio.Name;
                    break;
                case "NOTES":
                    e.CellValue = tT[rtT.Index(transRowIndex)].Note;
                    break;
            }
        }

        #endregion

        #region "CONTEXT MENU"

        private void contextMenuStripTrans_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Records a new transaction and refreshes the derived data in a fixed order. The
        /// transaction is added to PortfolioManagement.Transactions first, then profit and loss are
        /// updated for sales only, then consolidated holdings and totals are updated for every
        /// type, and the portfolios are saved last.
        /// </summary>
        private void Calculate(Transaction tFrm)
        {
            PortfolioManagement.Transactions.Add(tFrm);
            if (tFrm.TransType == TransactionType.SELL)
            {
                // Profit and loss totals are refreshed before the profit and loss view is updated.
                PortfolioManagement.updatePandLs(tFrm);
                UpdateProfitAndLossTotal();
                UpdateProfitAndLoss();
            }

            PortfolioManagement.updateConsHoldings(tFrm);
            UpdateTotal();
            // A transaction dated before the current period start moves PeriodFromDate back to
            // that date. The date picker is set to match, so the new transaction stays inside the
            // filtered period.
            if (PortfolioManagement.PeriodFromDate > tFrm.TransDate)
            {
                PortfolioManagement.PeriodFromDate = tFrm.TransDate;
                filterFromdateTime.Value = PortfolioManagement.PeriodFromDate;
            }

            PortfolioManagement.SavePortfolios();
        }

        #endregion
    }
}
