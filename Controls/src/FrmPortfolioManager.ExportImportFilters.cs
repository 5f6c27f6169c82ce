/*
 * Exports the portfolio manager's current tab to a tab-separated text file, imports buy and sell
 * transactions from a comma-separated file into the selected portfolio, clears that portfolio's
 * data, runs backup and restore, and applies the transaction list filters. Export and filtering
 * share the transaction list. ApplyFilters and RemoveFilters set each transaction's IsVisible flag
 * and tblTrans.RowCount, and the transaction export walks that flag to match display rows to
 * transactions. Import checks each line, clears the portfolio once before the first accepted line
 * when asked, and hands each transaction to Calculate. Most figures, and the selected portfolio
 * name, come from static PortfolioManagement state shared with the rest of the form.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Core.Table;
using Core;
using static Core.WorkSpace;
using System.Linq;

namespace Controls
{
    public partial class FrmPortfolioManager : WSForm
    {
        /// <summary>
        /// Builds one text block for the selected tab and writes it to the chosen file. The tabs
        /// are 0 net worth, 1 consolidated holdings, 2 transactions, 3 transaction holdings and 4
        /// profit and loss. Each block is a row of localized column names, each followed by a tab,
        /// then data rows with tab-separated fields and CRLF line ends, whichever extension was
        /// picked. When the selected index matches none of these tabs, data stays empty and the
        /// file is still created.
        /// </summary>
        private void OnCopyExcel()
        {
            // Export stops silently before any dialog is shown unless the COPYTOEXCEL feature is
            // accepted.
            if (!FeatureMaster.Accepted("COPYTOEXCEL"))
                return;

            string path = "";

            SaveFileDialog svDlg = new SaveFileDialog();
            svDlg.AddExtension = true;
            svDlg.Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt";

            // Cancelling the dialog, or a file name that is only whitespace, ends the export with
            // nothing written.
            if (svDlg.ShowDialog() != DialogResult.OK)
                return;

            path = svDlg.FileName;
            if (path.Trim() == "")
                return;

            string content = "";
            string cols = "";
            string data = "";

            // Net worth rows follow the layout used for portfolio tables. RowCount is the
            // portfolio count plus two, row RowCount - 2 becomes a blank line and the last row
            // holds totals. For example, with three portfolios RowCount is 5: rows 0 to 2 are
            // portfolios, row 3 adds an empty line and row 4 is the total.
            if (tabControlView.SelectedIndex == 0)
            {
                for (int i = 0; i < tblNetWorthCol.Length; ++i)
                    cols += Strings.Strings.Get(tblNetWorthCol[i].ID) + "\t";

                string portfolioname = "", networth = "", percentarage = "", totalgain = "", totalinvestment = "";
                for (int i = 0; i < tblNetWorth.RowCount; i++)
                {
                    if (i == tblNetWorth.RowCount - 2)
                    { content = content + "\r\n"; }
                    else if (i < tblNetWorth.RowCount - 2)
                    {
                        // An empty portfolio list ends the method here, so no file is written even
                        // though a path was already chosen.
                        if (PortfolioManagement.portfolios == null || PortfolioManagement.portfolios.Count <= 0)
                            return;
                        

                        portfolioname = PortfolioManagement.portfolios[i].Name;

                        double  amount = 0;
                        // Net worth is the portfolio's NetAmount plus its getTotalCHV entry plus
                        // sells, minus buys and commission. For example, NetAmount 1000, CHV 200,
                        // sells 300, buys 400 and commission 10 give 1,090.00.
                        amount =  PortfolioManagement.portfolios[i].NetAmount + PortfolioManagement.getTotalCHV[portfolioname]  + PortfolioManagement.getTotalSellValue(portfolioname) - PortfolioManagement.getTotalBuyValue(portfolioname) - PortfolioManagement.getTotalCommPaid(portfolioname);
                        networth = amount.ToString("N2");
                        
                        double totalamt = 0;
                        // The same net worth formula is summed over every portfolio so each row's
                        // share can be taken of the grand total; the sum is recomputed for every
                        // row.
                        foreach (var item in PortfolioManagement.portfolios)
                        {

                            totalamt += item.NetAmount + PortfolioManagement.getTotalCHV[item.Name] + PortfolioManagement.getTotalSellValue(item.Name) - PortfolioManagement.getTotalBuyValue(item.Name) - PortfolioManagement.getTotalCommPaid(item.Name);
                        }
                       
                        double percentagearage = 0;
                        // Share of total net worth: a portfolio worth 300 out of a total of 400
                        // shows 75.00%.
                        percentagearage = (PortfolioManagement.portfolios[i].NetAmount + PortfolioManagement.getTotalCHV[portfolioname]  + PortfolioManagement.getTotalSellValue(portfolioname) - PortfolioManagement.getTotalBuyValue(portfolioname) - PortfolioManagement.getTotalCommPaid(portfolioname)) / totalamt * 100;
                        percentarage = string.Format("{0:N2}%", percentagearage);

                        double total = 0;
                        // Total investment is the net worth formula without the getTotalCHV term,
                        // and that term alone is written as the gain column.
                        total = PortfolioManagement.portfolios[i].NetAmount + PortfolioManagement.getTotalSellValue(portfolioname) - PortfolioManagement.getTotalBuyValue(portfolioname) - PortfolioManagement.getTotalCommPaid(portfolioname);
                        totalinvestment = total.ToString("N2");

                        double chv = 0;
                        chv = PortfolioManagement.getTotalCHV[portfolioname];
                        totalgain = chv.ToString("N2");
                        content = content + portfolioname + "\t" + networth + "\t" + percentarage + "\t" + totalinvestment + "\t" + totalgain + "\r\n";
                        
                    }
                    else
                    {
                        // The total row sums the per-portfolio formulas over all portfolios and
                        // fixes the share at 100 formatted with two decimals.
                        portfolioname = Strings.Strings.Get("TOTAL");

                        double amount = 0;
                        foreach (var item in PortfolioManagement.portfolios)
                        {
                            amount += item.NetAmount + PortfolioManagement.getTotalCHV[item.Name] + PortfolioManagement.getTotalSellValue(item.Name) - PortfolioManagement.getTotalBuyValue(item.Name) - PortfolioManagement.getTotalCommPaid(item.Name);
                        }
                        networth = amount.ToString("N2");
                        percentarage = string.Format("{0:N2}%", 100);

                        double total = 0;
                        foreach (var item in PortfolioManagement.portfolios)
                        {
                            total += item.NetAmount + PortfolioManagement.getTotalSellValue(item.Name) - PortfolioManagement.getTotalBuyValue(item.Name) - PortfolioManagement.getTotalCommPaid(item.Name);
                        }
                        totalinvestment = total.ToString("N2");

                        double chv = 0;
                        foreach (var item in PortfolioManagement.portfolios)
                        {
                            chv += PortfolioManagement.getTotalCHV[item.Name];
                        }
                        totalgain = chv.ToString("N2");

                        // A leading CRLF comes before the total row, on top of the line break
                        // already written for the separator row.
                        content = content + "\r\n" + portfolioname + "\t" + networth + "\t" + percentarage + "\t" + totalinvestment + "\t" + totalgain + "\r\n";
                    }
                }
                // The header row is joined to the body with CRLF once all rows are built.
                data = cols + "\r\n" + content;
            }
              

            // Consolidated holdings use the same layout: data rows first, a blank separator row at
            // RowCount - 2, and the total row last. Each display row i is mapped to its holding
            // through rCH.Index(i) before tCH is read.
            if (tabControlView.SelectedIndex == 1)
            {
              
                for (int i = 0; i < ConsHoldingsCol.Length; ++i)
                    cols += Strings.Strings.Get(ConsHoldingsCol[i].ID) + "\t";
                string portfolioName = "", scripName = "", seriesName = "", exchangeName = "", holdingPrice = "", curPrice = "", holdingQty = "", investmentValue = "", currentValue = "", gainloss = "", gainlossper = "", dayGainLoss = "";
                
                // With no holdings the method returns before writing, so not even the header
                // reaches the file.
                if (tCH == null || tCH.Count <= 0)
                    return;

                for (int i = 0; i < tblConsHoldings.RowCount; ++i)
                {
                    if (i == tblConsHoldings.RowCount - 2)
                    {
                        content = content + "\r\n";
                    }
                    else if (i < tblConsHoldings.RowCount - 2)
                    {
                        portfolioName = tCH[rCH.Index(i)].Portfolio.Name;
                        scripName = Symbols.Symbols.Name(tCH[rCH.Index(i)].Token);
                        seriesName = Symbols.Symbols.Series(tCH[rCH.Index(i)].Token);
                        exchangeName = Symbols.Symbols.MarketName(tCH[rCH.Index(i)].Token);
                        holdingPrice = tCH[rCH.Index(i)].Price.ToString("N2");
                        // The current price is written exactly as the SYMBOL_TPRICE text that
                        // Data.Symbol.Value returns, without reformatting.
                        curPrice = Data.Symbol.Value(tCH[rCH.Index(i)].Token, "SYMBOL_TPRICE");
                        holdingQty = tCH[rCH.Index(i)].Qty.ToString();

                        investmentValue = string.Format("{0:N2}", tCH[rCH.Index(i)].BuyValue);
                        currentValue = string.Format("{0:N2}", tCH[rCH.Index(i)].MarketValue);

                        double timegainload;
                        // The SYMBOL_TPRICE text is read again for each check. The literal "0.00"
                        // is taken to mean no current price, and gain, gain percentage and
                        // allocation then show NA instead of a figure.
                        string mss = Data.Symbol.Value(tCH[rCH.Index(i)].Token, "SYMBOL_TPRICE");
                        if (mss == "0.00") gainloss = "NA";
                        else
                        {
                            timegainload = tCH[rCH.Index(i)].GainLoss;
                            gainloss = timegainload.ToString("N2");
                        }

                        double gainlossper1;
                        string mss2 = Data.Symbol.Value(tCH[rCH.Index(i)].Token, "SYMBOL_TPRICE");
                        if (mss2 == "0.00") gainlossper = "NA";
                        else
                        {
                            gainlossper1 = tCH[rCH.Index(i)].GainLossPC;
                            gainlossper = gainlossper1.ToString("N2") + "%";
                        }

                        double todaygain;
                        todaygain = tCH[rCH.Index(i)].TodaysGain;
                        dayGainLoss = todaygain.ToString("N2");



                        string percenAllocation = "";
                        if (Data.Symbol.Value(tCH[rCH.Index(i)].Token, "SYMBOL_TPRICE") == "0.00")
                            percenAllocation = "NA";
                        else
                        {
                            // Allocation is this holding's buy value as a share of
                            // selectPFBuyValue: 2,500 out of 10,000 gives 25.00%. When both are
                            // zero the division yields NaN, which is shown as 0.00%.
                            double per = tCH[rCH.Index(i)].BuyValue / PortfolioManagement.selectPFBuyValue * 100;
                            if (double.IsNaN(per))
                                per = 0.00;

                            percenAllocation = string.Format("{0:N2}%", per);
                        }


                        content = content + portfolioName + "\t" + scripName + "\t" + seriesName + "\t" + exchangeName + "\t" + holdingPrice + "\t" + curPrice + "\t" + holdingQty + "\t" + investmentValue + "\t" + currentValue + "\t" + gainloss + "\t" + gainlossper + "\t" + dayGainLoss + "\t" + percenAllocation + "\r\n";
                        // data is rebuilt after every row, so it holds the header plus every row
                        // written so far.
                        data = cols + "\r\n" + content;

                    }
                    else
                    {
                        // The total row takes its figures from the selectPF totals rather than
                        // from the rows above.
                        string percen_allocation_Total = "";

                        portfolioName = Strings.Strings.Get("TOTAL");
                        double d = PortfolioManagement.selectPFBuyValue;
                        investmentValue = d.ToString("N2");
                        d = PortfolioManagement.selectPFMarketValue;
                        currentValue = d.ToString("N2");

                        double men = PortfolioManagement.selectPFGainLoss;
                        gainloss = men.ToString("N2");

                        double man = PortfolioManagement.selectPFGainLossPC;
                        gainlossper = man.ToString("N2") + "%";

                        double mann = PortfolioManagement.selectPFTodayGain;
                        dayGainLoss = mann.ToString("N2");

                        percen_allocation_Total = "100.00%";

                        // Six leading tabs leave the first six columns empty. TOTAL then falls
                        // under the quantity column and each total sits under its own column.
                        content = content + "\r\n" + "\t" + "\t" + "\t" + "\t" + "\t" + "\t" + portfolioName + "\t" + investmentValue + "\t" + currentValue + "\t" + gainloss + "\t" + gainlossper + "\t" + dayGainLoss + "\t" + percen_allocation_Total + "\r\n";
                        data = cols + "\r\n" + content;
                    }

                }
            }
            

            // Transactions have no separator or total rows. tblTrans.RowCount is either the
            // visible count set by ApplyFilters or the full count set by RemoveFilters, so the
            // export follows the filtered view.
            if (tabControlView.SelectedIndex == 2)
            {
                for (int i = 0; i < TransCol.Length; ++i)
                    cols += Strings.Strings.Get(TransCol[i].ID) + "\t";

                string portfolio = "", date = "", symbol = "", series = "", exchange = "", transtype = "", 
                    price = "", quantity = "", amount = "", commision = "", commadjprice = "",note = "";

                // This checks the transactions list, so an empty transactions list skips the
                // transaction export.
                if (tT == null || tT.Count <= 0)
                    return;
                for (int i = 0; i < tblTrans.RowCount; i++)
                {
                    // This return leaves the whole method, so a row index past the transaction
                    // count ends the export without writing any file.
                    if (tT == null || tT.Count <= 0 || i >= tT.Count) return;
                    // Finds the transaction for display row i by stepping to the (i+1)th
                    // transaction, in rtT order, whose IsVisible is set. For example, with
                    // visibility false, true, false, true, row 0 lands on index 1 and row 1 on
                    // index 3. The inner loop stops at the last index, so tIdx never passes
                    // tT.Count - 1. The walk starts over from the beginning for every row.
                    int tIdx = -1;
                    for (int j = 0; j <= i; ++j)
                    {
                        tIdx++;
                        while ((!tT[rtT.Index(tIdx)].IsVisible) && tIdx < tT.Count - 1)
                        {
                            tIdx++;
                        }
                    }
                    // Dates use the d MMM yy pattern with the current culture's month names.
                    date = tT[rtT.Index(tIdx)].TransDate.ToString("d MMM yy");
                    symbol = Symbols.Symbols.Name(tT[rtT.Index(tIdx)].Token);
                    series = Symbols.Symbols.Series(tT[rtT.Index(tIdx)].Token);
                    exchange = Symbols.Symbols.MarketName(tT[rtT.Index(tIdx)].Token);
                    transtype = Strings.Strings.Get((tT[rtT.Index(tIdx)].TransType.ToString()));
                    price = tT[rtT.Index(tIdx)].Price.ToString("N2");
                    quantity = tT[rtT.Index(tIdx)].Quantity.ToString();
                    commision = tT[rtT.Index(tIdx)].CommPaid.ToString("N2");
                    commadjprice = tT[rtT.Index(tIdx)].CommAdjPrice.ToString("N2");
                    // Amount is price times quantity without commission: 250.50 times 10 gives
                    // 2,505.00.
                    amount = string.Format("{0:N2}", (tT[rtT.Index(tIdx)].Price * tT[rtT.Index(tIdx)].Quantity));
                    portfolio = tT[rtT.Index(tIdx)].Portfolio.Name;
                    note = tT[rtT.Index(tIdx)].Note;

                    content = content + portfolio + "\t" + date + "\t" + symbol + "\t" + series + "\t" + exchange + "\t" + transtype + "\t" + price + "\t" + quantity + "\t" + amount + "\t" + commision + "\t" + commadjprice + "\t" + note + "\r\n";
                }

                data = cols + "\r\n" + content;
            }



            // Transaction holdings use the blank separator and total row layout. Each data row
            // walks, in rTH order, to the (i+1)th entry whose HoldingQty is at least 1, the same
            // way the transaction tab skips hidden rows.
            if (tabControlView.SelectedIndex == 3)
            {
                for (int i = 0; i < TransHoldingsCol.Length; ++i)
                    cols += Strings.Strings.Get(TransHoldingsCol[i].ID) + "\t";

                string portfolio = "", symbol = "", series = "", exchange = "", date = "",
                    price = "", curprice = "", quantity = "", amount = "", mktasOnDate = "",investvalue = "",
                     marketvalue = "", gainloss = "", gainlossper = "", holddays = "", buydays = "";

                for (int i = 0; i < tblTransHoldings.RowCount; i++)
                {
                    if (i == tblTransHoldings.RowCount - 2)
                        content = content + "\r\n";
                    else if (i < tblTransHoldings.RowCount - 2)
                    {
                        int tIdx = -1;
                        for (int j = 0; j <= i; ++j)
                        {
                            tIdx++;
                            while ((tTH[rTH.Index(tIdx)].HoldingQty < 1) && tIdx < tTH.Count - 1)
                            {
                                tIdx++;
                            }
                        }
                        portfolio = tTH[rTH.Index(tIdx)].Portfolio.Name;
                        symbol = Symbols.Symbols.Name(tTH[rTH.Index(tIdx)].Token);
                        series = Symbols.Symbols.Series(tTH[rTH.Index(tIdx)].Token);
                        exchange = Symbols.Symbols.MarketName(tTH[rTH.Index(tIdx)].Token);
                        date = tTH[rTH.Index(tIdx)].TransDate.ToString("d MMM yy");
                        price = tTH[rTH.Index(tIdx)].Price.ToString("N2");
                        curprice = Data.Symbol.Value(tTH[rTH.Index(tIdx)].Token, "SYMBOL_TPRICE");
                        quantity = tTH[rTH.Index(tIdx)].HoldingQty.ToString();

                        amount = string.Format("{0:N2}", tTH[rTH.Index(tIdx)].Price * tTH[rTH.Index(tIdx)].HoldingQty);
                        mktasOnDate = tTH[rTH.Index(tIdx)].MarketValueofHoldings.ToString("N2");


                        double gainloss_;
                        string currentprice = Data.Symbol.Value(tTH[rTH.Index(tIdx)].Token, "SYMBOL_TPRICE");
                        if (currentprice == "0.00") gainloss = "NA";
                        else
                        {
                            gainloss_ = tTH[rTH.Index(tIdx)].GainLossofHoldings;
                            gainloss = gainloss_.ToString("N2");
                        }

                        // gainlossper_ starts at 0 and keeps that value when the price text is
                        // "0.00". It is reused below for the annualized figure.
                        double gainlossper_ = 0;
                        string curprice_ = Data.Symbol.Value(tTH[rTH.Index(tIdx)].Token, "SYMBOL_TPRICE");
                        if (curprice_ == "0.00") gainlossper = "NA";
                        else
                        {
                            gainlossper_ = tTH[rTH.Index(tIdx)].GainLossPC;
                            // A positive-infinite percentage is recognized through its text form
                            // and shown as NA instead of a number.
                            if (gainlossper_.ToString() == "Infinity")
                                gainlossper = "NA";
                            else
                                gainlossper = gainlossper_.ToString("N2") + "%";
                        }
                        // Holding days count both the trade day and the current day. A trade 9
                        // days before LoginManager.CurrentDate gives 10, and a trade on the
                        // current date gives 1.
                        holddays = ((LoginManager.CurrentDate - tTH[rTH.Index(tIdx)].TransDate).Days + 1).ToString();

                        double holddaysamount;
                        // The same day count is turned back into a double through its string form
                        // for the annualized figure.
                        double.TryParse(((LoginManager.CurrentDate - tTH[rTH.Index(tIdx)].TransDate).Days + 1).ToString(), out holddaysamount);
                        // The annualized return is shown only for holdings older than 90 days: 20%
                        // over 180 days gives 20 * 365 / 180 = 40.56. At 90 days or fewer the cell
                        // is NA.
                        if (holddaysamount <= 90)
                            buydays = "NA";
                        else
                        {
                            buydays = (gainlossper_ * 365 / holddaysamount).ToString("N2");
                        }
                         
                        // The last two fields are written as annualized return, then holding days.
                        content = content + portfolio + "\t" + symbol + "\t" + series + "\t" + exchange + "\t" + date + "\t" + price + "\t" + curprice + "\t" + quantity + "\t" + amount + "\t" + mktasOnDate + "\t" + gainloss + "\t" + gainlossper + "\t"  +buydays + "\t" + holddays + "\r\n";
                    }
                    else
                    {
                        // TOTAL goes in the quantity field, and the seven leading tabs place it
                        // under that column. The HT totals for buy value, market value, gain and
                        // gain percentage follow it.
                        quantity = Strings.Strings.Get("TOTAL");
                        amount = string.Format("{0:N2}", PortfolioManagement.totalBuyValueofHT);
                        mktasOnDate = string.Format("{0:N2}", PortfolioManagement.totalMarketValueofHT);

                        double gainloss_ = PortfolioManagement.totalGainLossofHT;
                        gainloss = string.Format("{0:N2}", gainloss_);
                        gainlossper = PortfolioManagement.totalGainLossPCofHT.ToString("N2") + "%";

                        content = content + "\t" + "\t" + "\t" + "\t" + "\t" + "\t" + "\t" + quantity + "\t" + amount + "\t" + mktasOnDate + "\t" + gainloss + "\t" + gainlossper + "\r\n";
                    }
                }

                data = cols + "\r\n" + content;
            }

            // Profit and loss rows pair a sell transaction with a buy transaction for AdjQty
            // units, using commission-adjusted prices on both sides.
            if (tabControlView.SelectedIndex == 4)
            {
                for (int i = 0; i < PLCol.Length; ++i)
                    cols += Strings.Strings.Get(PLCol[i].ID) + "\t";

                string purportfolio, selldate, selscrip, selseries, selexchange, csp, ccsf, ccsa, csa, bcsa, bdate, gl, glpc;
                purportfolio = ""; selldate = ""; selscrip = ""; selseries = "";
                selexchange = ""; csp = ""; ccsf = ""; ccsa = ""; csa = ""; bcsa = "";
                bdate = ""; gl = ""; glpc = "";

                if (tPL == null || tPL.Count <= 0)
                    return;
                for (int i = 0; i < tblPL.RowCount; i++)
                {
                    if (i == tblPL.RowCount - 2)
                        content = content + "\r\n";
                    else if (i < tblPL.RowCount - 2)
                    {
                        selldate = tPL[rPL.Index(i)].SellTrans.TransDate.ToString("d MMM yy");
                        purportfolio = tPL[rPL.Index(i)].SellTrans.Portfolio.Name;
                        selscrip = Symbols.Symbols.Name(tPL[rPL.Index(i)].SellTrans.Token);
                        selseries = Symbols.Symbols.Series(tPL[rPL.Index(i)].SellTrans.Token);
                        selexchange = Symbols.Symbols.MarketName(tPL[rPL.Index(i)].SellTrans.Token);
                        bdate = tPL[rPL.Index(i)].BuyTrans.TransDate.ToString("d MMM yy");
                        csp = tPL[rPL.Index(i)].BuyTrans.CommAdjPrice.ToString("N2");
                        ccsf = string.Format("{0:N2}", tPL[rPL.Index(i)].BuyTrans.CommAdjPrice * tPL[rPL.Index(i)].AdjQty);
                        ccsa = tPL[rPL.Index(i)].AdjQty.ToString();
                        // The sell price uses the plain N format, whose decimal count comes from
                        // the current culture, while the other prices use N2.
                        csa = tPL[rPL.Index(i)].SellTrans.CommAdjPrice.ToString("N");
                        bcsa = string.Format("{0:N2}", tPL[rPL.Index(i)].SellTrans.CommAdjPrice * tPL[rPL.Index(i)].AdjQty);
                        // Gain is the sell minus buy adjusted price times AdjQty, and its
                        // percentage is sell over buy times 100, less 100. Buy 100, sell 110 and
                        // quantity 5 give 50.00 and 10.00.
                        gl = string.Format("{0:N2}", (tPL[rPL.Index(i)].SellTrans.CommAdjPrice * tPL[rPL.Index(i)].AdjQty) - (tPL[rPL.Index(i)].BuyTrans.CommAdjPrice * tPL[rPL.Index(i)].AdjQty));
                        glpc = string.Format("{0:N2}", (tPL[rPL.Index(i)].SellTrans.CommAdjPrice / tPL[rPL.Index(i)].BuyTrans.CommAdjPrice * 100) - 100);


                        content = content + purportfolio + "\t" + selldate + "\t" + selscrip + "\t" + selseries + "\t" + selexchange + "\t" +
                            ccsa + "\t" + csa + "\t" + bcsa + "\t" + csp + "\t" + ccsf + "\t" + bdate + "\t" + gl + "\t" + glpc + "\r\n";
                    }
                    else
                    {
                        csa = Strings.Strings.Get("TOTAL");
                        ccsf = PortfolioManagement.totalBuyValueofPL.ToString("N2");
                        bcsa = PortfolioManagement.totalSellValueofPL.ToString("N2");
                        double plluss = 0;
                        plluss = PortfolioManagement.totalProfitLossofPL;
                        gl = plluss.ToString("N2");
                        double pllusspc = 0;
                        pllusspc = PortfolioManagement.totalProfitLossPCofPL;
                        glpc = pllusspc.ToString("N2");
                        // Six leading tabs place TOTAL under the sell price column. The total sell
                        // value, buy price field, total buy value, an empty buy date, the total
                        // gain and its percentage follow.
                        content = content + "\t" + "\t" + "\t" + "\t" + "\t" + "\t" + csa + "\t" + bcsa + "\t" + csp + "\t" + ccsf + "\t" + "\t" + gl + "\t" + glpc + "\r\n";

                    }
                }

                data = cols + "\r\n" + content;
            }
            try
            {
                // FileMode.Create replaces any existing file, and the text is written as UTF-16
                // little endian through Encoding.Unicode. Any failure to open or write is only
                // logged, with no message to the user.
                StreamWriter outputFile = new StreamWriter(new FileStream(path, FileMode.Create, FileAccess.ReadWrite), System.Text.Encoding.Unicode);
                using (outputFile)
                {
                    // Add the data.
                    outputFile.Write(data);
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }

        }

        /// <summary>
        /// Adds up HoldingQty over every transaction for the given token in the portfolio named by
        /// PortfolioManagement.portnam, skipping transactions with no portfolio. Import uses it to
        /// refuse sells larger than what is held. For example, buys still holding 30 and 20 give
        /// 50, so a sell of 60 is refused.
        /// </summary>
        private uint getAvailbleQty(int tok)
        {
            uint Qty = 0;
            foreach (Transaction item in PortfolioManagement.Transactions)
            {
                if (item.Portfolio != null && item.Portfolio.Name == PortfolioManagement.portnam && item.Token == tok)
                {
                    if (item.HoldingQty > 0)
                    {
                        Qty += item.HoldingQty;
                    }
                }
            }

            return Qty;
        }



        /// <summary>
        /// Imports transactions after the import dialog returns OK. It reads every line of
        /// PortfolioManagement.filelocation into the portfolio named by portnam. The first line is
        /// treated as a header and lines starting with # are skipped. Fields are comma-separated in
        /// the order date, field 1, field 2, action, price, quantity, commission. Empty fields are
        /// removed by the split, so an empty field moves later values one column left. Lines with
        /// fewer than seven fields are dropped without a log entry.
        /// </summary>
        private void toolStripimport_Click(object sender, EventArgs e)
        {
            Frmimport frmimport = new Frmimport();
            bool isclear = false;
            if (frmimport.ShowDialog() == DialogResult.OK)
            {
                // portclr is read once here, but the clear itself waits until the first line
                // passes every check.
                if (PortfolioManagement.portclr)
                {
                    isclear = true;
                }
                if (!System.IO.File.Exists(PortfolioManagement.filelocation))
                    return;
                string[] filepaths = System.IO.File.ReadAllLines(PortfolioManagement.filelocation);
                if (filepaths.Length < 1)
                    return;

                int count = 0;
                bool istemp = false;

                for (int j = 0; j < filepaths.Length; j++)
                {
                    if (j == 0)
                        continue;
                    if (filepaths[j].StartsWith("#"))
                        continue;

                    Transaction tTransaction = new Transaction();
                    DateTime tradedate = new DateTime();
                    string[] transinfo;

                    transinfo = filepaths[j].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                    if (transinfo.Length >= 7)
                    {
                        // The target portfolio is matched against portnam after trimming. When
                        // none matches, the whole import ends with a log entry and no confirmation
                        // message.
                        foreach (Portfolio pf in PortfolioManagement.portfolios)
                        {
                            if (pf.Name.Equals(PortfolioManagement.portnam.Trim()))
                            {
                                tTransaction.Portfolio = pf;
                                break;
                            }
                        }
                        if (tTransaction.Portfolio == null)
                        {
                            AppLogs.Logs.Write("Portfolio import: Please create portfolio first");
                            return;
                        }

                        // Actions other than BUY or SELL, in any letter case, skip the line
                        // without a log entry and without setting istemp.
                        string action = transinfo[3];
                        if (action.ToUpper() != "BUY")
                        {
                            if (action.ToUpper() != "SELL")
                            { continue; }
                        }

                        string Ticker = transinfo[2].ToUpper();
                        string excg = transinfo[1].ToUpper();
                        string tradedate1 = transinfo[0].Trim();
                        string[] dateFormats = { "dd/MM/yyyy", "d/M/yyyy", "dd/M/yyyy", "dd-MM-yyyy", "d-M-yyyy", "dd-M-yyyy" };
                        // Dates must match one of the listed day-month-year forms with slashes or
                        // dashes. A failed parse leaves tradedate at DateTime.MinValue, which is
                        // what the next check tests.
                        DateTime.TryParseExact(tradedate1, dateFormats, System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None, out tradedate);
                        if (tradedate == DateTime.MinValue)
                        {
                            // Log messages begin with the line index j, where the header line is
                            // 0.
                            AppLogs.Logs.Write((j).ToString() + ".Portfolio import: Date for this Ticker " + excg + " not in correct format");
                            istemp = true;
                            continue;
                        }
                        else
                        {
                            tTransaction.TransDate = tradedate;
                        }

                        // Field 2 gives the market through Core.UC.GetMarketID, and field 1 is
                        // looked up with that market and series EQ to find the token. A market of
                        // zero or less, an empty field 1, or a token of zero rejects the line with
                        // a log entry.
                        int market = Core.UC.GetMarketID(Ticker);

                        if (market <= 0 || excg == "")
                        {
                            AppLogs.Logs.Write((j).ToString() + ".Portfolio import: check Ticker or exchange information");
                            istemp = true;
                            continue;
                        }

                        int token = Symbols.Symbols.Token(market, excg, "EQ");
                        if (token == 0)
                        {
                            AppLogs.Logs.Write((j).ToString() + ".Portfolio import: Token for this Ticker " + excg + " not found");
                            istemp = true;
                            continue;
                        }

                        double tprice;
                        uint tquantity;
                        // A price or quantity that fails to parse becomes zero, so the next check
                        // skips the line without a log entry. A negative quantity fails uint
                        // parsing the same way.
                        double.TryParse(transinfo[4], out tprice);
                        uint.TryParse(transinfo[5], out tquantity);

                        if (tprice <= 0 || tquantity <= 0)
                            continue;

                        // For a buy, the whole quantity becomes the holding quantity that later
                        // sells can draw on.
                        if (action.ToUpper() == "BUY")
                        {
                            tTransaction.HoldingQty = tquantity;
                        }

                        if (action.ToUpper() == "SELL")
                        {
                            bool isToken = false;
                            // A sell needs the scrip already in ConsHoldings for this portfolio
                            // and enough held quantity from getAvailbleQty. Either failure logs
                            // the line and sets istemp.
                            foreach (ConsolidatedHoldings item in PortfolioManagement.ConsHoldings)
                            {
                                if (item.Portfolio.Name == tTransaction.Portfolio.Name && item.Token == token)
                                {
                                    isToken = true;
                                }
                            }
                            if (!isToken)
                            {
                                AppLogs.Logs.Write((j).ToString() + ".Portfolio import: Selected scrip " + excg + " not in portfolio " + tTransaction.Portfolio.Name);
                                istemp = true;
                                continue;
                            }
                            if (getAvailbleQty(token) < tquantity)
                            {
                                AppLogs.Logs.Write((j).ToString() + ".Portfolio import: Enter valid Quantity for this " + excg);
                                istemp = true;
                                continue;
                            }
                        }

                        double tcomm;
                        // A commission that fails to parse is taken as zero and does not reject
                        // the line.
                        double.TryParse(transinfo[6], out tcomm);


                        tTransaction.Token = token;
                        tTransaction.Quantity = tquantity;
                        tTransaction.CommPaid = tcomm;
                        tTransaction.Price = tprice;
                        tTransaction.TransType = action.ToUpper() == "BUY" ? TransactionType.BUY : TransactionType.SELL;

                        // The portfolio is cleared just before the first accepted transaction, so
                        // a file with no valid lines leaves the existing data untouched. isclear
                        // is reset so later lines add to the cleared portfolio.
                        if (isclear)
                        {
                            Clearportfolio();
                            isclear = false;
                        }
                        Calculate(tTransaction);
                        count++;
                    }
                }
                // count includes only transactions handed to Calculate.
                ConfirmBox.Show(count + " transactions added to portfolio " + PortfolioManagement.portnam);
                if (istemp)
                {
                    // When any line was rejected with a log entry, the trace file under
                    // AllUsersPath is opened with its default program, if it exists. Its name uses
                    // today's day, month and year without zero padding.
                    string path = LoginManager.AllUsersPath + "\\Trace-" + DateTime.Now.Day + "-" + DateTime.Now.Month + "-" + DateTime.Now.Year + ".txt";
                    if (System.IO.File.Exists(path))
                        System.Diagnostics.Process.Start(path);
                }
            }
        }

        /// <summary>
        /// Removes the selected portfolio's transactions and profit and loss entries, rebuilds
        /// consolidated holdings from what remains, zeroes its deposits and withdrawals, refreshes
        /// the tables and saves. It returns without change when portnam names no portfolio or its
        /// index falls outside the data rows of tblNetWorth.
        /// </summary>
        private void Clearportfolio()
        {
            int i = -1;
            for (int j = 0; j < PortfolioManagement.portfolios.Count; j++)
            {
                if (PortfolioManagement.portfolios[j].Name == PortfolioManagement.portnam)
                {
                    i = j;
                    break;
                }
            }
            if (i < 0 || i >= tblNetWorth.RowCount - 2)
                return;
            
            // Stepping k back after RemoveAt rechecks the element that moved into the removed
            // slot, so consecutive matches are not skipped. Matching is by reference to the
            // portfolio object.
            for (int k = 0; k < PortfolioManagement.Transactions.Count; ++k)
            {
                if (PortfolioManagement.Transactions[k].Portfolio == PortfolioManagement.portfolios[i])
                {
                    PortfolioManagement.Transactions.RemoveAt(k);
                    k--;
                }
            }

            tblTrans.RowCount = PortfolioManagement.Transactions.Count; ;

            // Consolidated holdings are rebuilt from scratch by replaying every remaining
            // transaction, for all portfolios, through updateConsHoldings.
            PortfolioManagement.ConsHoldings.Clear();

            //clear all variables
            if (PortfolioManagement.Transactions.Count == 0)
            {
                // With no transactions left at all, the holdings list and its index are emptied
                // and the holdings row count drops to zero.
                tCH.Clear();
                rCH.ClearIndex();
                tblConsHoldings.RowCount = tCH.Count == 0 ? 0 : tCH.Count + 2;
            }


            for (int j = 0; j < PortfolioManagement.Transactions.Count; j++)
            {
                PortfolioManagement.updateConsHoldings(PortfolioManagement.Transactions[j]);
            }

            UpdateConsolidateHolding();
            updateTblTransHoldingsRows();

            for (int k = 0; k < PortfolioManagement.PandLs.Count; ++k)
            {
                // Profit and loss entries are removed when their buy side belongs to this
                // portfolio, with the same step back after each removal.
                if (PortfolioManagement.PandLs[k].BuyTrans.Portfolio == PortfolioManagement.portfolios[i])
                {
                    PortfolioManagement.PandLs.RemoveAt(k);
                    k--;
                }
            }

            UpdateProfitAndLoss();

            PortfolioManagement.portfolios[i].TotalDeposit = 0;
            PortfolioManagement.portfolios[i].TotalWithdraw = 0;
            if (PortfolioManagement.portfolios.Count == 0)
            {
                ShowHideIcon(false);
                tblNetWorth.RowCount = 0;
            }
            else
            {
                // Row count is the portfolio count plus two, for the blank separator and total
                // rows.
                tblNetWorth.RowCount = PortfolioManagement.portfolios.Count + 2;
            }
            UpdateTotal();

            PortfolioManagement.SavePortfolios();
        }

        private void toolStripinvest_Click(object sender, EventArgs e)
        {
            Manager.Create("Controls", "FrmStkinvest", null, WindowsBound.Get("FrmStkinvest"));
        }

        private void toolStripBackup_Click(object sender, EventArgs e)
        {
            // Only after the user confirms are alerts saved, and then the portfolio backup is
            // taken.
            if (ConfirmBox.Show("Do you want to backup Portfolio data...", ConfirmBox.Buttons.YESNO, ConfirmBox.Icons.WARNING) == DialogResult.Yes)
            {
                PFAlertManagement.SaveAlerts();
                Core.UserData.BackUpPortfolio();
            }

        }

        private void toolStripRestore_Click(object sender, EventArgs e)
        {
            // After restoring, portfolios are reloaded and the net worth row count is set. It is
            // zero when there are none, otherwise the count plus two for the separator and total
            // rows, before totals are recomputed.
            if (ConfirmBox.Show("Are you sure do you want to restore the portfolio data...", ConfirmBox.Buttons.YESNO, ConfirmBox.Icons.WARNING) == DialogResult.Yes)
            {
                Core.UserData.RestorePortfolio();
                PortfolioManagement.LoadPortfolios();
                tblNetWorth.RowCount = PortfolioManagement.portfolios.Count == 0 ? PortfolioManagement.portfolios.Count : PortfolioManagement.portfolios.Count + 2;

                UpdateProfitAndLossTotal();
                UpdateProfitAndLoss();
                UpdateTotal();

                ConfirmBox.Show("Restore Portfolio data completed...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.INFORMATION);
            }
        }

    /// <summary>
    /// Any change to a filter control only marks the filter as pending; nothing is filtered until
    /// the button is pressed.
    /// </summary>
    private void filterSymbolCB_SelectedIndexChanged(object sender, EventArgs e)
    {
        Applyfilter();
    }

    private void filterTypeCB_SelectedIndexChanged(object sender, EventArgs e)
    {
        Applyfilter();
    }

    private void filterFromdateTime_ValueChanged(object sender, EventArgs e)
    {
        Applyfilter();
    }

    private void filterToDateTime_ValueChanged(object sender, EventArgs e)
    {
        Applyfilter();
    }

    /// <summary>
    /// Sets the apply caption and isApplyFilt so the next click applies the current filter values.
    /// </summary>
    private void Applyfilter()
    {
        filterButton.Text = Strings.Strings.Get("APPLYFILTER");
        isApplyFilt = true;
    }

    /// <summary>
    /// The button toggles. When a filter is pending it applies the filters, so the next click
    /// removes them; after removal the next click applies again.
    /// </summary>
    private void filterButton_Click(object sender, EventArgs e)
    {
        if(isApplyFilt)
        {
            isApplyFilt = false;
            ApplyFilters();
        }
        else
        {
            isApplyFilt = true;
            RemoveFilters();
        }
        
    }

    /// <summary>
    /// Makes every transaction that has a portfolio visible and sets tblTrans.RowCount to the full
    /// list count.
    /// </summary>
    private void RemoveFilters()
    {
        tblTrans.RowCount = tT.Count;
        filterButton.Text = Strings.Strings.Get("APPLYFILTER");
        foreach (Transaction tr in tT)
        {
            if (tr.Portfolio != null)
                tr.IsVisible = true;
        }
    }

    /// <summary>
    /// Hides every transaction, then shows one only if its portfolio name is in
    /// PortfolioManagement.tport and it passes the type and date checks. It must also pass the
    /// symbol check when txtsymbol has text. tblTrans.RowCount counts up from zero, so it equals
    /// the number of visible transactions that the export walk relies on. Transactions without a
    /// portfolio stay hidden and uncounted.
    /// </summary>
    private void ApplyFilters()
    {
        filterButton.Text = Strings.Strings.Get("REMOVEFILTER");
        tblTrans.RowCount = 0;

        foreach (Transaction tr in tT)
        {
            tr.IsVisible = false;

            if (tr.Portfolio != null)
            {
                for (int i = 0; i < PortfolioManagement.tport.Count; i++)
                {
                    if(tr.Portfolio.Name == PortfolioManagement.tport[i])
                    {
                        // An empty symbol box skips the symbol check entirely, so ApplyToken is
                        // not reached for that transaction.
                        if (txtsymbol.Text.Trim() == "" && chkFilterType(tr) && chkFilterDate(tr))
                        {
                            tr.IsVisible = true;
                            break;
                        }
                        if (chkFilterType(tr) && chkFilterSymbol(tr) && chkFilterDate(tr))
                        {
                            tr.IsVisible = true;
                            break;
                        }
                        
                    }
                }
                
                if (tr.IsVisible) tblTrans.RowCount++;
            }
        }
    }

    /// <summary>
    /// Both ends are inclusive and compared by calendar date only, so the time of day does not
    /// matter. A from date after the to date matches nothing.
    /// </summary>
    private bool chkFilterDate(Transaction t)
    {
        if (t.TransDate.Date >= filterFromdateTime.Value.Date)
        {
            if (t.TransDate.Date <= filterToDateTime.Value.Date)
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// ApplyToken is called only while symtoken is zero or less; after that the stored token is
    /// compared directly.
    /// </summary>
    private bool chkFilterSymbol(Transaction t)
    {
        if (symtoken <= 0) ApplyToken();

        if (t.Token == symtoken)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Index 0 accepts all types, 1 only buys and 2 only sells. Any other index, including -1 when
    /// nothing is selected, rejects every transaction.
    /// </summary>
    private bool chkFilterType(Transaction t)
    {
        switch (filterTypeCB.SelectedIndex)
        {
            // ALL
            case 0:
                return true;
            // BUY
            case 1:
                if (t.TransType == TransactionType.BUY)
                    return true;
                break;
            // SELL
            case 2:
                if (t.TransType == TransactionType.SELL)
                    return true;
                break;
        }
        return false;
    }


}
}
