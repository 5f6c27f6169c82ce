/*
 * Keeps the portfolio manager's grids and running totals in step with the shared
 * PortfolioManagement lists and live symbol prices. Each Update* method rebuilds a view list (tCH,
 * tT, tTH, tPL) and its row index (rCH, rtT, rTH, rPL) from the full collections. It keeps only
 * items whose portfolio name appears in PortfolioManagement.tport, then sets the grid's row count,
 * sorts and repaints. The total methods read each token's trade price and change through
 * Symbol.Value and write the sums back to PortfolioManagement. Menu handlers map the selected grid
 * row through the row index to seed transaction or alert dialogs, and an accepted transaction goes
 * to Calculate and then GetPortfolioBeta.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Core;
using Core.Table;
using static Core.WorkSpace;
using Data;
using ExData;
using Strings;
using Symbols;
using SDlg;

namespace Controls
{
    public partial class FrmPortfolioManager : WSForm
    {
        #region

        /// <summary>
        /// Number of tokens last passed to the on-demand subscription in UpdateTransaction. A new
        /// subscription is sent only when the token list's count differs from this value. It starts
        /// at zero, so the first non-empty token list subscribes when on-demand subscribe is on.
        /// </summary>
        private int _subscribedTokenCount;

        /// <summary>
        /// Rebuilds the transactions view before the holdings view. Both read
        /// PortfolioManagement.Transactions and the tport selection, and UpdateTransaction also
        /// collects the tokens for on-demand subscription.
        /// </summary>
        private void updateTblTransHoldingsRows()
        {
            UpdateTransaction();
            UpdateTransactionHolding();
        }

        private void depositWithdrawCashToolStripButton_Click(object sender, EventArgs e)
        {
            FrmDepositWithdraw frmDepositWithdraw;
            // Nothing to do without a selected net-worth row.
            if (tblNetWorth.Grid.SelectedRows.Count == 0)
                return;
            // The last two rows of the net-worth grid are not treated as portfolios and are
            // ignored; with RowCount 5, only rows 0 to 2 open the dialog.
            if (tblNetWorth.SelectedRowIndex >= tblNetWorth.RowCount - 2)
                return;
            // The grid row index is used directly as the index into
            // PortfolioManagement.portfolios, so the grid order must match the list order.
            frmDepositWithdraw = new FrmDepositWithdraw(PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex], null);
            if (frmDepositWithdraw.ShowDialog() == DialogResult.OK)
            {
                // On OK the edited portfolio replaces the list entry, and only columns 1 and 2 are
                // repainted.
                PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex] = frmDepositWithdraw.portfolio;
                tblNetWorth.InvalidateColumn(1);
                tblNetWorth.InvalidateColumn(2);
            }
        }


        private void FrmPortfolioManager_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void deleteTransToolStripButton_Click(object sender, EventArgs e)
        {
            // The bound check uses the view count tT.Count, and rtT.Index maps the grid row to a
            // position in tT.
            int index = tblTrans.SelectedRowIndex;
            if (index < 0 || index >= tT.Count)
                return;
            // Removes the selected transaction from the shared list. The consolidated holdings and
            // profit-and-loss lists are then emptied along with their grids, so no rows built from
            // the old transaction set stay on screen.
            PortfolioManagement.Transactions.Remove(tT[rtT.Index(index)]);
            tblTrans.RowCount = 0;
            PortfolioManagement.ConsHoldings.Clear();
            tblConsHoldings.RowCount = 0;
            PortfolioManagement.PandLs.Clear();
            tblPL.RowCount = 0;
            // Every BUY transaction's remaining HoldingQty is reset to its full Quantity, so
            // holding quantities start again from the purchase amounts.
            foreach (Transaction t in PortfolioManagement.Transactions)
            {
                if (t.TransType == TransactionType.BUY)
                {
                    t.HoldingQty = t.Quantity;
                }
            }
        }
        private void updateTimer_Tick(object sender, EventArgs e)
        {
            // On each tick this recomputes the profit-and-loss totals, rebuilds the
            // profit-and-loss view and then calls UpdateTotal, in that order.
            UpdateProfitAndLossTotal();
            UpdateProfitAndLoss();
            UpdateTotal();
        }

        /// <summary>
        /// Recomputes each consolidated holding's values from its average price, quantity and the
        /// live trade price. It sums them twice: over all holdings into the *ofCH totals, and over
        /// holdings of portfolios named in tport into the selectPF totals.
        /// </summary>
        private void UpdateConsolidateTotal()
        {
            double totalBuyValue = 0;
            double totalMarketValue = 0;
            double totalGainLoss = 0;
            double totalTodayGain = 0;

            double selectPFBuyValue = 0;
            double selectPFMarketValue = 0;
            double selectPFGainLoss = 0;
            double selectPFTodayGain = 0;
            for (int i = 0; i < PortfolioManagement.ConsHoldings.Count; ++i)
            {
                ConsolidatedHoldings cHoldings = PortfolioManagement.ConsHoldings[i];
                int Token = cHoldings.Token;

                double Price;

                // A failed parse leaves Price at 0, because TryParse sets the out value to
                // default. An unpriced token then shows a market value of 0 and a loss equal to
                // its buy value.
                double.TryParse(Symbol.Value(Token, "SYMBOL_TPRICE"), out Price);
                double pchange;
                double.TryParse(Symbol.Value(Token, "SYMBOL_CHANGE"), out pchange);
                // Example: cHoldings.Price 100, Qty 10, trade price 110 and change 2 give BuyValue
                // 1000, MarketValue 1100, TodaysGain 20, GainLoss 100 and GainLossPC 10. A zero
                // price or quantity makes GainLossPC a double division by zero, which yields NaN
                // or infinity rather than an exception.
                cHoldings.BuyValue = cHoldings.Price * cHoldings.Qty;
                cHoldings.MarketValue = Price * cHoldings.Qty;
                cHoldings.TodaysGain = pchange * cHoldings.Qty;
                cHoldings.GainLoss = (Price - cHoldings.Price) * cHoldings.Qty;
                cHoldings.GainLossPC = (cHoldings.GainLoss / (cHoldings.Price * cHoldings.Qty) * 100);

                totalBuyValue += cHoldings.BuyValue;
                totalMarketValue += cHoldings.MarketValue;
                totalTodayGain += cHoldings.TodaysGain;
                totalGainLoss += cHoldings.GainLoss;

                // Writes the item back so the computed fields persist even if ConsolidatedHoldings
                // is a value type copied on read.
                PortfolioManagement.ConsHoldings[i] = cHoldings;

                // Adds to the selection totals when the holding's portfolio name is in tport. The
                // break stops a name listed twice in tport from counting the holding twice.
                for (int j = 0; j < PortfolioManagement.tport.Count; j++)
                {
                    if (PortfolioManagement.tport[j] == cHoldings.Portfolio.Name)
                    {
                        selectPFBuyValue += cHoldings.buyval;
                        selectPFMarketValue += cHoldings.MarketValue;
                        selectPFTodayGain += cHoldings.TodaysGain;
                        selectPFGainLoss += cHoldings.GainLoss;
                        break;
                    }
                }
            }

            PortfolioManagement.totalBuyValueofCH = totalBuyValue;
            PortfolioManagement.totalMarketValueofCH = totalMarketValue;
            PortfolioManagement.totalTodaysGainofCH = totalTodayGain;
            PortfolioManagement.totalGainLossofCH = totalGainLoss;
            // With no holdings both sums are 0, and 0/0 makes this percentage NaN.
            PortfolioManagement.totalGainLossPCofCH = (totalGainLoss / totalBuyValue * 100);

            PortfolioManagement.selectPFBuyValue = selectPFBuyValue;
            PortfolioManagement.selectPFMarketValue = selectPFMarketValue;
            PortfolioManagement.selectPFTodayGain = selectPFTodayGain;
            PortfolioManagement.selectPFGainLoss = selectPFGainLoss;
            // NaN when no holding belongs to a selected portfolio, since both selection sums are
            // then 0.
            PortfolioManagement.selectPFGainLossPC = (selectPFGainLoss / selectPFBuyValue * 100);
        }

        /// <summary>
        /// Values each transaction by its remaining HoldingQty at the live price, but only for
        /// transactions whose portfolio is selected in tport. Other transactions keep their
        /// previous values and are left out of the *ofHT totals.
        /// </summary>
        private void UpdateTransHoldTotal()
        {
            double totalBuyValue = 0;
            double totalMarketValue = 0;
            double totalGainLoss = 0;

            for (int i = 0; i < PortfolioManagement.Transactions.Count; ++i)
            {
                Transaction holdingtran = PortfolioManagement.Transactions[i];

                for (int j = 0; j < PortfolioManagement.tport.Count; j++)
                {
                    if (PortfolioManagement.tport[j] == holdingtran.Portfolio.Name)
                    {
                        double Price;

                        // Example: bought at 50, HoldingQty 20 and live price 45 give market value
                        // 900, gain/loss -100 and GainLossPC -10, and buy value 1000 is added to
                        // the total. MarketValue and MarketValueofHoldings get the same figure,
                        // and so do GainLoss and GainLossofHoldings.
                        double.TryParse(Symbol.Value(holdingtran.Token, "SYMBOL_TPRICE"), out Price);
                        holdingtran.MarketValue = Price * holdingtran.HoldingQty;
                        holdingtran.MarketValueofHoldings = Price * holdingtran.HoldingQty;
                        holdingtran.GainLoss = (Price - holdingtran.Price) * holdingtran.HoldingQty;
                        holdingtran.GainLossofHoldings = (Price - holdingtran.Price) * holdingtran.HoldingQty;
                        holdingtran.GainLossPC = (holdingtran.GainLoss / (holdingtran.Price * holdingtran.HoldingQty) * 100);
                        totalBuyValue += (holdingtran.Price * holdingtran.HoldingQty);
                        totalMarketValue += holdingtran.MarketValue;
                        totalGainLoss += holdingtran.GainLoss;
                        break;
                    }
                }
                PortfolioManagement.Transactions[i] = holdingtran;
            }

            PortfolioManagement.totalBuyValueofHT = totalBuyValue;
            PortfolioManagement.totalMarketValueofHT = totalMarketValue;
            PortfolioManagement.totalGainLossofHT = totalGainLoss;
            // NaN when no selected transaction holds any quantity, since both sums are then 0.
            PortfolioManagement.totalGainLossPCofHT = (totalGainLoss / totalBuyValue * 100);
        }

        /// <summary>
        /// Sums the matched buy/sell pairs in PandLs by their commission-adjusted prices times the
        /// matched quantity AdjQty. A pair counts only when its sell transaction's portfolio is in
        /// tport.
        /// </summary>
        private void UpdateProfitAndLossTotal()
        {
            double totalBuyValue = 0;
            double totalSellValue = 0;
            double totalProfitLoss = 0;

            for (int i = 0; i < PortfolioManagement.PandLs.Count; ++i)
            {
                ProfitAndLoss profitAndLoss = PortfolioManagement.PandLs[i];
                for (int j = 0; j < PortfolioManagement.tport.Count; j++)
                {
                    if (PortfolioManagement.tport[j] == profitAndLoss.SellTrans.Portfolio.Name)
                    {
                        // Example: buy CommAdjPrice 100, sell CommAdjPrice 120 and AdjQty 5 add
                        // 500 to the buy value, 600 to the sell value and 100 to profit. With only
                        // this pair, the percentage is 20.
                        totalBuyValue += (profitAndLoss.BuyTrans.CommAdjPrice * profitAndLoss.AdjQty);
                        totalSellValue += (profitAndLoss.SellTrans.CommAdjPrice * profitAndLoss.AdjQty);
                        double podf = profitAndLoss.SellTrans.CommAdjPrice * profitAndLoss.AdjQty - profitAndLoss.BuyTrans.CommAdjPrice * profitAndLoss.AdjQty;
                        totalProfitLoss += podf;                        
                        break;
                    }
                }
                PortfolioManagement.PandLs[i] = profitAndLoss;
            }

            PortfolioManagement.totalBuyValueofPL = totalBuyValue;
            PortfolioManagement.totalSellValueofPL = totalSellValue;
            PortfolioManagement.totalProfitLossofPL = totalProfitLoss;
            // NaN when no pair is counted.
            PortfolioManagement.totalProfitLossPCofPL = (totalProfitLoss / totalBuyValue  * 100);
        }

        private void customizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tab 0 falls through and does nothing. Tabs 1 to 4 map to the consolidated holdings,
            // transactions, transaction holdings and profit-and-loss grids, each customized with
            // what its table manager returns.
            switch (tabControlView.SelectedIndex)
            {
                case 1:
                    tblConsHoldings.Customize(tmCH.CustomizeTable());
                    break;
                case 2:
                    tblTrans.Customize(tmTrans.CustomizeTable());
                    break;
                case 3:
                    tblTransHoldings.Customize(tmTH.CustomizeTable());
                    break;
                case 4:
                    tblPL.Customize(tmPL.CustomizeTable());
                    break;
            }
        }

        private void btnsymbolselect_Click(object sender, EventArgs e)
        {
            SymbolsSelectionDialog ssd = SymbolsSelectionDialog.Instance(true);
            // Cancel leaves symtoken and the text unchanged. A token of 0 or below is still stored
            // in symtoken, but the text and filter are not updated.
            if (ssd.ShowDialog() != DialogResult.OK)
                return;
            symtoken = ssd.Token;
            if (symtoken <= 0)
                return;
            string series = Symbols.Symbols.Series(symtoken);
            string market = Symbols.Symbols.MarketName(symtoken);
            // The text is built as ticker, '.', series, '-', market; for example ticker T, series
            // S and market M give "T.S-M".
            txtsymbol.Text = ssd.TickerName + '.' + series + "-" + market;
            Applyfilter();
        }
        private void txtsymbol_Leave(object sender, EventArgs e)
        {
            // The token is resolved from the edited text before filtering, so the filter uses what
            // the box now holds rather than the last dialog choice.
            ApplyToken();
            Applyfilter();
        }

        private void ApplyToken()
        {
            // The trimmed text is matched exactly against AllSymList's keys, and any text not
            // found sets symtoken to 0.
            if (AllSymList.ContainsKey(txtsymbol.Text.Trim()))
            {
                symtoken = AllSymList[txtsymbol.Text.Trim()];
            }
            else
                symtoken = 0;
        }

        /// <summary>
        /// Rebuilds tCH and its row index rCH from ConsHoldings, and a null list just yields an
        /// empty grid. The tport loop has no break, so a name listed twice in tport adds the
        /// holding twice.
        /// </summary>
        public void UpdateConsolidateHolding()
        {
            tCH.Clear();
            rCH.ClearIndex();
            if (PortfolioManagement.ConsHoldings != null)
            {
                for (int i = 0; i < PortfolioManagement.ConsHoldings.Count; ++i)
                {
                    for (int j = 0; j < PortfolioManagement.tport.Count; j++)
                    {
                        if (PortfolioManagement.tport[j] == PortfolioManagement.ConsHoldings[i].Portfolio.Name)
                        {
                            tCH.Add(PortfolioManagement.ConsHoldings[i]);
                            if (tCH.Count != 0)
                                rCH.Add(tCH.Count - 1);
                        }
                    }
                }

            }
            // Two rows beyond the data are reserved, so 3 holdings give 5 rows. An empty view gets
            // 0 rows.
            if (tCH.Count > 0)
                tblConsHoldings.RowCount = tCH.Count + 2;
            else
                tblConsHoldings.RowCount = 0;
            // Sorting runs after the row count is set and before the repaint.
            tblConsHoldings_SortColumn();
            tblConsHoldings.InvalidateTable();
        }


        /// <summary>
        /// Rebuilds the transactions view tT/rtT, marks each shown transaction visible, and adds
        /// each one's token to TranscationHoldingTokens. This method only adds to that list and
        /// never removes from it.
        /// </summary>
        public void UpdateTransaction()
        {
            tT.Clear();
            rtT.ClearIndex();
            for (int i = 0; i < PortfolioManagement.Transactions.Count; ++i)
            {
                // Transactions without a portfolio are skipped entirely and contribute no token.
                if (PortfolioManagement.Transactions[i].Portfolio != null)
                {
                    for (int j = 0; j < PortfolioManagement.tport.Count; j++)
                    {
                        if (PortfolioManagement.tport[j] == PortfolioManagement.Transactions[i].Portfolio.Name)
                        {
                            int tempToken = PortfolioManagement.Transactions[i].Token;
                            if (!TranscationHoldingTokens.Contains(tempToken))
                            {
                                TranscationHoldingTokens.Add(tempToken);
                            }
                            PortfolioManagement.Transactions[i].IsVisible = true;
                            tT.Add(PortfolioManagement.Transactions[i]);
                            if (tT.Count != 0)
                                rtT.Add(tT.Count - 1);
                        }
                    }
                }
            }
            if (TranscationHoldingTokens.Count > 0)
            {
                // A subscription is sent only when on-demand subscribe is on and the token count
                // differs from the last sent count. Since this method adds only tokens not yet
                // present, an unchanged count means it added nothing new.
                if (LoginManager.IsOnDemandSubscribe && TranscationHoldingTokens.Count != _subscribedTokenCount)
                {
                    DataParseSnap.AddOnDemandFnOTokens(TranscationHoldingTokens);
                    _oldTokens = TranscationHoldingTokens;
                    _subscribedTokenCount = TranscationHoldingTokens.Count;
                }
            }


            // RemoveFilters runs when isApplyFilt is set, and ApplyFilters runs otherwise, both
            // before the row count is taken from tT.
            if (isApplyFilt)
            {
                RemoveFilters();
            }
            else
            {

                ApplyFilters();
            }

            // Unlike the other grids, the transactions grid gets exactly tT.Count rows, with no
            // two extra rows.
            if (tT.Count > 0)
                tblTrans.RowCount = tT.Count;
            else
                tblTrans.RowCount = 0;
            tblTrans_SortColumn();
            tblTrans.InvalidateTable();
        }
        /// <summary>
        /// Rebuilds tTH/rTH from transactions of selected portfolios that still have HoldingQty
        /// above 0. A transaction whose HoldingQty has reached 0 leaves this grid but stays in the
        /// transactions grid.
        /// </summary>
        public void UpdateTransactionHolding()
        {
            tTH.Clear();
            rTH.ClearIndex();
            for (int i = 0; i < PortfolioManagement.Transactions.Count; ++i)
            {
                if (PortfolioManagement.Transactions[i].Portfolio != null)
                {
                    for (int j = 0; j < PortfolioManagement.tport.Count; j++)
                    {
                        if (PortfolioManagement.tport[j] == PortfolioManagement.Transactions[i].Portfolio.Name && PortfolioManagement.Transactions[i].HoldingQty > 0)
                        {
                            tTH.Add(PortfolioManagement.Transactions[i]);
                            if (tTH.Count != 0)
                                rTH.Add(tTH.Count - 1);
                        }
                    }
                }
            }
            if (tTH.Count > 0)
                tblTransHoldings.RowCount = tTH.Count + 2;
            else
                tblTransHoldings.RowCount = 0;
            tblTransHoldings_SortColumn();
            tblTransHoldings.InvalidateTable();
        }
        /// <summary>
        /// Rebuilds tPL/rPL with pairs whose sell side belongs to a selected portfolio and has type
        /// SELL. The buy side's portfolio is not checked.
        /// </summary>
        public void UpdateProfitAndLoss()
        {
            tPL.Clear();
            rPL.ClearIndex();
            for (int i = 0; i < PortfolioManagement.PandLs.Count; ++i)
            {
                for (int j = 0; j < PortfolioManagement.tport.Count; j++)
                {
                    if (PortfolioManagement.tport[j] == PortfolioManagement.PandLs[i].SellTrans.Portfolio.Name && PortfolioManagement.PandLs[i].SellTrans.TransType == TransactionType.SELL)
                    {
                        tPL.Add(PortfolioManagement.PandLs[i]);
                        if (tPL.Count != 0)
                            rPL.Add(tPL.Count - 1);
                    }
                }
            }
            if (tPL.Count > 0)
                tblPL.RowCount = tPL.Count + 2;
            else
                tblPL.RowCount = 0;
            tblPL_SortColumn();
            tblPL.InvalidateTable();
        }
        #endregion

        #region Menu Option for transaction
        /// <summary>
        /// Without a valid selection nothing opens. A selected row opens the transaction dialog
        /// pre-filled from that transaction as a BUY.
        /// </summary>
        private void BuyTransToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = tblTrans.SelectedRowIndex;
            if ((index < 0 || index >= tT.Count))
                return;
            NewTransaction_Load(tT[rtT.Index(index)], TransactionType.BUY);
        }

        /// <summary>
        /// Same as the buy handler, but the dialog opens as a SELL.
        /// </summary>
        private void SellTransToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = tblTrans.SelectedRowIndex;
            if ((index < 0 || index >= tT.Count))
                return;
            NewTransaction_Load(tT[rtT.Index(index)], TransactionType.SELL);
        }
        /// <summary>
        /// Without a valid row the dialog opens blank. Otherwise a new Transaction is seeded from
        /// the holding's portfolio, token, quantity and average price, dated now, so the holding
        /// itself is not handed to the dialog.
        /// </summary>
        private void BuyConsHoldStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = tblConsHoldings.SelectedRowIndex;
            if ((index < 0 || index >= tCH.Count))
            {
                Empty_NewTransaction_Load(TransactionType.BUY);
                return;
            }
            Transaction t = new Transaction();
            t.Portfolio = tCH[rCH.Index(index)].Portfolio;
            t.Token = tCH[rCH.Index(index)].Token;
            t.Quantity = tCH[rCH.Index(index)].Qty;
            t.HoldingQty = tCH[rCH.Index(index)].Qty;
            t.Price = tCH[rCH.Index(index)].Price;
            t.TransDate = DateTime.Now;
            NewTransaction_Load(t, TransactionType.BUY);
        }
        /// <summary>
        /// Mirror of the buy handler that opens the seeded dialog as a SELL.
        /// </summary>
        private void SellConsHoldStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = tblConsHoldings.SelectedRowIndex;
            if ((index < 0 || index >= tCH.Count))
            {
                Empty_NewTransaction_Load(TransactionType.SELL);
                return;
            }
            Transaction t = new Transaction();
            t.Portfolio = tCH[rCH.Index(index)].Portfolio;
            t.Token = tCH[rCH.Index(index)].Token;
            t.Quantity = tCH[rCH.Index(index)].Qty;
            t.HoldingQty = tCH[rCH.Index(index)].Qty;
            t.Price = tCH[rCH.Index(index)].Price;
            t.TransDate = DateTime.Now;
            NewTransaction_Load(t, TransactionType.SELL);
        }
        /// <summary>
        /// Seeds from the selected transaction holding, copying both its original Quantity and its
        /// remaining HoldingQty.
        /// </summary>
        private void BuyTransHoldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = tblTransHoldings.SelectedRowIndex;
            if ((index < 0 || index >= tTH.Count))
            {
                Empty_NewTransaction_Load(TransactionType.BUY);
                return;
            }
            Transaction t = new Transaction();
            t.Portfolio = tTH[rTH.Index(index)].Portfolio;
            t.Token = tTH[rTH.Index(index)].Token;
            t.Quantity = tTH[rTH.Index(index)].Quantity;
            t.HoldingQty = tTH[rTH.Index(index)].HoldingQty;
            t.Price = tTH[rTH.Index(index)].Price;
            t.TransDate = DateTime.Now;
            NewTransaction_Load(t, TransactionType.BUY);
        }
        /// <summary>
        /// Mirror of the buy handler that opens the seeded dialog as a SELL.
        /// </summary>
        private void SellTransHoldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = tblTransHoldings.SelectedRowIndex;
            if ((index < 0 || index >= tTH.Count))
            {
                Empty_NewTransaction_Load(TransactionType.SELL);
                return;
            }
            Transaction t = new Transaction();
            t.Portfolio = tTH[rTH.Index(index)].Portfolio;
            t.Token = tTH[rTH.Index(index)].Token;
            t.Quantity = tTH[rTH.Index(index)].Quantity;
            t.HoldingQty = tTH[rTH.Index(index)].HoldingQty;
            t.Price = tTH[rTH.Index(index)].Price;
            t.TransDate = DateTime.Now;
            NewTransaction_Load(t, TransactionType.SELL);
        }
        /// <summary>
        /// Seeds the dialog from the buy side of the selected profit-and-loss pair.
        /// </summary>
        private void BuyPLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = tblPL.SelectedRowIndex;
            if ((index < 0 || index >= tPL.Count))
            {
                Empty_NewTransaction_Load(TransactionType.BUY);
                return;
            }
            Transaction t = new Transaction();
            t.Portfolio = tPL[rPL.Index(index)].BuyTrans.Portfolio;
            t.Token = tPL[rPL.Index(index)].BuyTrans.Token;
            t.Quantity = tPL[rPL.Index(index)].BuyTrans.Quantity;
            t.HoldingQty = tPL[rPL.Index(index)].BuyTrans.HoldingQty;
            t.Price = tPL[rPL.Index(index)].BuyTrans.Price;
            t.TransDate = DateTime.Now;
            NewTransaction_Load(t, TransactionType.BUY);
        }

        /// <summary>
        /// Seeds the dialog from the sell side of the selected profit-and-loss pair.
        /// </summary>
        private void SellPLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = tblPL.SelectedRowIndex;
            if ((index < 0 || index >= tPL.Count))
            {
                Empty_NewTransaction_Load(TransactionType.SELL);
                return;
            }
            Transaction t = new Transaction();
            t.Portfolio = tPL[rPL.Index(index)].SellTrans.Portfolio;
            t.Token = tPL[rPL.Index(index)].SellTrans.Token;
            t.Quantity = tPL[rPL.Index(index)].SellTrans.Quantity;
            t.HoldingQty = tPL[rPL.Index(index)].SellTrans.HoldingQty;
            t.Price = tPL[rPL.Index(index)].SellTrans.Price;
            t.TransDate = DateTime.Now;
            NewTransaction_Load(t, TransactionType.SELL);
        }

        /// <summary>
        /// On OK the dialog's NewTransaction goes through Calculate before GetPortfolioBeta. A
        /// cancelled dialog changes nothing.
        /// </summary>
        private void NewTransaction_Load(Transaction t, TransactionType tt)
        {
            FrmTransaction transaction = new FrmTransaction(t, tt);
            if (transaction.ShowDialog() == DialogResult.OK)
            {
                Calculate(transaction.NewTransaction);
                GetPortfolioBeta();
            }
        }
        /// <summary>
        /// Same as NewTransaction_Load, but the dialog is built with only the transaction type.
        /// </summary>
        private void Empty_NewTransaction_Load(TransactionType tt)
        {
            FrmTransaction transaction = new FrmTransaction(tt);
            if (transaction.ShowDialog() == DialogResult.OK)
            {
                Calculate(transaction.NewTransaction);
                GetPortfolioBeta();
            }
        }

        #endregion

        #region
        private void tabControlView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The portfolio edit, delete and cash buttons are enabled only on the first tab.
            if (tabControlView.SelectedIndex == 0)
            {
                ShowHideIcon(true);
            }
            else
                ShowHideIcon(false);
        }

        private void ShowHideIcon(bool isVisible)
        {
            // With no portfolios, the buttons keep whatever state they had.
            if (PortfolioManagement.portfolios.Count == 0)
                return;
            deletePortfolioToolStripButton.Enabled = deletePortfolioToolStripMenuItem.Enabled = editPortfolioToolStripButton.Enabled = editPortfolioToolStripMenuItem.Enabled = depositWithdrawCashToolStripButton.Enabled = depositWithdrawCashToolStripMenuItem.Enabled = isVisible;
        }

        private void AddTransactionToolStripButton_Click(object sender, EventArgs e)
        {
            if (PortfolioManagement.portfolios.Count <= 0)
            {
                ConfirmBox.Show("Please create portfolio", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Info);
                return;
            }
            // At 250 or more stored transactions no new one can be added. The count covers all
            // portfolios, not only the selected ones.
            if (PortfolioManagement.Transactions.Count >= 250)
            {
                ConfirmBox.Show("You have exceeded maximun number of transactions", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Info);
                return;
            }
            // Unlike the menu handlers, this dialog is built with no arguments.
            FrmTransaction transaction = new FrmTransaction();
            if (transaction.ShowDialog() == DialogResult.OK)
            {
                Calculate(transaction.NewTransaction);
                GetPortfolioBeta();
            }
        }

        private void SelectPortfolioToolStripButton_Click(object sender, EventArgs e)
        {
            // The list dialog receives the current selection, and on OK tport is replaced by the
            // dialog's choice. The refresh below runs even after Cancel.
            FrmPortfolioList frmSelectPF = new FrmPortfolioList(PortfolioManagement.tport);
            if (frmSelectPF.ShowDialog() == DialogResult.OK)
            {
                PortfolioManagement.tport = frmSelectPF.portfolios;
            }
            UpdateTransaction();
            UpdateProfitAndLossTotal();
            UpdateProfitAndLoss();
            UpdateTotal();
        }

        private void PortfolioAlertToolStripButton_Click(object sender, EventArgs e)
        {
            // At least one portfolio is required before the alert manager window is created
            // through the workspace manager with bounds from WindowsBound.Get.
            if (PortfolioManagement.portfolios.Count <= 0)
            {
                ConfirmBox.Show("Please create portfolio", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Info);
                return;
            }
            Core.WorkSpace.Manager.Create("Controls", "FrmPFAlertManager", null, WindowsBound.Get("FrmPFAlertManager"));
        }
        private void setAlertPortfolioToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void setAlertTransToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no valid selection a blank alert dialog opens. Otherwise it opens for the
            // selected transaction's token and portfolio name, and pfa keeps the last dialog
            // created.
            int index = tblTrans.SelectedRowIndex;
            if ((index < 0 || index >= tT.Count))
            {
                pfa = new FrmPFAlert();
                pfa.ShowDialog();
                return;
            }
            pfa = new FrmPFAlert(tT[rtT.Index(index)].Token, tT[rtT.Index(index)].Portfolio.Name);
            pfa.ShowDialog();
        }

        private void setAlertTransHoldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern as the transactions handler, using the selected transaction holding.
            int index = tblTransHoldings.SelectedRowIndex;
            if ((index < 0 || index >= tTH.Count))
            {
                pfa = new FrmPFAlert();
                pfa.ShowDialog();
                return;
            }
            pfa = new FrmPFAlert(tTH[rTH.Index(index)].Token, tTH[rTH.Index(index)].Portfolio.Name);
            pfa.ShowDialog();
        }

        private void setAlerConsHoldtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern, using the selected consolidated holding's token and portfolio.
            int index = tblConsHoldings.SelectedRowIndex;
            if ((index < 0 || index >= tCH.Count))
            {
                pfa = new FrmPFAlert();
                pfa.ShowDialog();
                return;
            }
            pfa = new FrmPFAlert(tCH[rCH.Index(index)].Token, tCH[rCH.Index(index)].Portfolio.Name);
            pfa.ShowDialog();
        }

        private void setAlertPLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the sell side's token and portfolio of the selected pair.
            int index = tblPL.SelectedRowIndex;
            if ((index < 0 || index >= tPL.Count))
            {
                pfa = new FrmPFAlert();
                pfa.ShowDialog();
                return;
            }
            pfa = new FrmPFAlert(tPL[rPL.Index(index)].SellTrans.Token, tPL[rPL.Index(index)].SellTrans.Portfolio.Name);
            pfa.ShowDialog();
        }

        #endregion

        #region Table Manager

        private void CopyxltoolStripButton1_Click(object sender, EventArgs e)
        {
            OnCopyExcel();
        }
        #endregion

    }
}
