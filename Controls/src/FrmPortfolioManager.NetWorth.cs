/*
 * Fills the portfolio net-worth grid, opens portfolio analysis, fetches portfolio betas from the
 * data server, and handles creating, editing and deleting portfolios. The grid always has two more
 * rows than there are portfolios: one row per portfolio, then a blank row, then a totals row.
 * Every painted value is recomputed from PortfolioManagement each time a cell is painted. The edit
 * and delete handlers change the shared lists in PortfolioManagement, then resize the grid and
 * save, so the paint code always sees the current list.
 */
using AppLogs;
using Core;
using Core.Table;
using Data;
using ExData;
using Newtonsoft.Json;
using Strings;
using Symbols;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Forms;
using WL;

namespace Controls
{
    public partial class FrmPortfolioManager : WSForm
    {
        #region TableBind
        /// <summary>
        /// The grid has RowCount = portfolios.Count + 2. With 3 portfolios, RowCount is 5: rows 0–2
        /// are portfolios, row 3 is left blank, and row 4 is the totals row painted at the end of
        /// this method.
        /// </summary>
        private void tblNetWorth_PaintCell(PaintCellArgs e)
        {
            // The blank row between the portfolios and the totals row gets no value, fill or text
            // colour.
            if (e.Row == tblNetWorth.RowCount - 2)
            {
                return;
            }

            if (e.Row < tblNetWorth.RowCount - 2) // if its an actual data packet
            {
                // The row index maps straight onto the portfolios list. This guard keeps a grid
                // whose RowCount is out of step with the list from indexing past its end.
                if (PortfolioManagement.portfolios != null && PortfolioManagement.portfolios.Count > 0 && e.Row < PortfolioManagement.portfolios.Count)
                {
                    string portfolioName = PortfolioManagement.portfolios[e.Row].Name;
                    switch (e.ID)
                    {
                        case "PORTFOLIO":
                            // The default portfolio is marked by a yellow cell fill.
                            if (PortfolioManagement.portfolios[e.Row].IsDefault)
                                e.FillColor = Color.Yellow;
                            e.CellValue = portfolioName;
                            return;
                        case "PORTANALYSIS":
                            if (portfolioName == "Total" && string.IsNullOrEmpty(portfolioName))
                            {
                                e.DrawPAImage = false;
                                return;
                            }
                            // Without the portfolio-analysis feature, the method returns before
                            // setting DrawPAImage or the tooltip.
                            if (!FeatureMaster.AcceptedSilent("PORTFOLIOANALYSIS"))
                            {
                                return;
                            }
                            e.DrawPAImage = true;
                            tblNetWorth.Grid.Rows[e.Row].Cells[e.ID].ToolTipText = "Click to view Portfolio Analysis for " + portfolioName;
                            return;
                        // Net worth is NetAmount + current holding value + sell value − buy value
                        // − commission. For example, 10000 + 5000 + 2000 − 6000 − 50 = 10950.
                        case "NETWORTH":
                            // Any exception while summing, such as a failed lookup by portfolio
                            // name, leaves the cell blank and does not stop the paint.
                            try
                            {
                                double val = PortfolioManagement.portfolios[e.Row].NetAmount + PortfolioManagement.getTotalCHV[portfolioName] +
                                             PortfolioManagement.getTotalSellValue(portfolioName) -
                                             PortfolioManagement.getTotalBuyValue(portfolioName) - PortfolioManagement.getTotalCommPaid(portfolioName);
                                e.CellValue = val.ToString("N2");
                            }
                            catch (Exception)
                            {
                                e.CellValue = "";
                            }
                            return;
                        // The share is this portfolio's net worth over the net worth of all
                        // portfolios, times 100. With 10950 out of a 21900 total, the cell shows
                        // 50.00%. The total is recomputed over every portfolio for every cell
                        // painted in this column.
                        case "NETWORTHPER":
                            double totalportfolios = 0;
                            foreach (Portfolio p in PortfolioManagement.portfolios)
                            {
                                totalportfolios += p.NetAmount + PortfolioManagement.getTotalCHV[p.Name] +
                                    PortfolioManagement.getTotalSellValue(p.Name) - PortfolioManagement.getTotalBuyValue(p.Name) - PortfolioManagement.getTotalCommPaid(p.Name);
                            }
                            double portper = (PortfolioManagement.portfolios[e.Row].NetAmount + PortfolioManagement.getTotalCHV[portfolioName] +
                                PortfolioManagement.getTotalSellValue(portfolioName) - PortfolioManagement.getTotalBuyValue(portfolioName) - PortfolioManagement.getTotalCommPaid(portfolioName)) / totalportfolios * 100;
                            e.CellValue = string.Format("{0:N2}%", portper);
                            return;
                        // Cash balance uses the same terms as net worth but leaves out the current
                        // holding value. With the numbers above it is 10000 + 2000 − 6000 − 50 =
                        // 5950.
                        case "CASHBALANCE":
                            double cashbalance = PortfolioManagement.portfolios[e.Row].NetAmount + PortfolioManagement.getTotalSellValue(portfolioName) -
                                                    PortfolioManagement.getTotalBuyValue(portfolioName) - PortfolioManagement.getTotalCommPaid(portfolioName);
                            e.CellValue = cashbalance.ToString("N2");
                            return;
                        case "CURRENTHOLDVALUE":
                            e.CellValue = PortfolioManagement.getTotalCHV[portfolioName].ToString("N2");
                            return;
                        case "PORTFOLIOBETA":
                            e.CellValue = PortfolioManagement.portfolios[e.Row].PortfolioBeta.ToString("N2");
                            return;
                    }
                }
                return;
            }
            // Only the totals row reaches this point. Its fill depends on the active table theme:
            // light gray for theme 1 and gray for all others.
            switch (Core.Table.Themes.CurrentThemeId())
            {
                case 1:
                    e.FillColor = Color.LightGray;
                    break;
                default:
                    e.FillColor = Color.Gray;
                    break;
            }

            e.TextColor = Color.Black;
            // Columns with no case here, such as the analysis icon and beta, get no value in the
            // totals row.
            switch (e.ID)
            {
                case "PORTFOLIO":
                    e.CellValue = Strings.Strings.Get("TOTAL");
                    return;
                // The total net worth repeats the per-row formula summed over all portfolios. It
                // is therefore the same denominator the share column uses.
                case "NETWORTH":
                    double totalportfolios = 0;
                    foreach (Portfolio p in PortfolioManagement.portfolios)
                    {
                        totalportfolios += p.NetAmount + PortfolioManagement.getTotalCHV[p.Name] +
                            PortfolioManagement.getTotalSellValue(p.Name) - PortfolioManagement.getTotalBuyValue(p.Name) - PortfolioManagement.getTotalCommPaid(p.Name);
                    }
                    e.CellValue = totalportfolios.ToString("N2");
                    return;
                case "NETWORTHPER":
                    // The totals row shows a fixed 100.00% rather than summing the per-row shares.
                    e.CellValue = string.Format("{0:N2}%", 100);
                    return;
                case "CASHBALANCE":
                    double cashbalance = 0;
                    foreach (Portfolio p in PortfolioManagement.portfolios)
                    {
                        cashbalance += p.NetAmount + PortfolioManagement.getTotalSellValue(p.Name) -
                                                    PortfolioManagement.getTotalBuyValue(p.Name) - PortfolioManagement.getTotalCommPaid(p.Name);
                    }
                    e.CellValue = cashbalance.ToString("N2");
                    return;
                case "CURRENTHOLDVALUE":
                    {
                        double totalholdingval = 0;
                        foreach (Portfolio p in PortfolioManagement.portfolios)
                        {
                            totalholdingval += PortfolioManagement.getTotalCHV[p.Name];
                        }
                        e.CellValue = totalholdingval.ToString("N2");
                        return;
                    }
            }
        }

        /// <summary>
        /// Edit, delete and deposit/withdraw cash only apply to a portfolio, so these buttons are
        /// disabled on the blank row and the totals row.
        /// </summary>
        private void tblNetWorth_RowSelectionChanged(int rowIndex)
        {
            editPortfolioToolStripButton.Enabled = rowIndex < tblNetWorth.RowCount - 2;
            deletePortfolioToolStripButton.Enabled = rowIndex < tblNetWorth.RowCount - 2;
            depositWithdrawCashToolStripButton.Enabled = rowIndex < tblNetWorth.RowCount - 2;
        }

        private void tblNetWorth_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            // A click only acts on the analysis column of a portfolio row, and only when the
            // analysis feature is enabled.
            if (FeatureMaster.AcceptedSilent("PORTFOLIOANALYSIS") && columnId == "PORTANALYSIS" && rowIndex < tblNetWorth.RowCount - 2)
            {
                Thread.Sleep(10);
                string portfolioName = GetPortfolioNameFromRowIndex(rowIndex);

                if (!string.IsNullOrEmpty(portfolioName))
                {
                    Console.WriteLine("Selected Portfolio: " + portfolioName);

                    if (columnId == "PORTANALYSIS")
                    {
                        // GetPortfolioRequest must run before the form is built. It refills the
                        // static holdingweightage, CloseValueHoldings and ISIN collections that
                        // are passed to the constructor on the next line.
                        PortfolioAnalysisRequest request = GetPortfolioRequest(portfolioName);
                        // Only one analysis window is allowed at a time, tracked by the flag in
                        // LoginManager. A second click shows a message instead of opening another
                        // window.
                        if (!LoginManager.isPortfolioAnalysisOpen)
                        {
                            PortfolioAnalysisV2 frm = new PortfolioAnalysisV2(request, holdingweightage, CloseValueHoldings, "PORTFOLIOTRACKER", ISIN);
                            frm.Show();
                        }
                        else
                        {
                            MessageBox.Show("Portfolio analysis already open");
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Builds the analysis request for one portfolio and, as a side effect, replaces the three
        /// static collections with fresh ones for that portfolio. Any earlier references to the old
        /// collections keep their old contents. Holdings whose token has no ticker are left out of
        /// the request and out of all three collections.
        /// </summary>
        public static PortfolioAnalysisRequest GetPortfolioRequest(string portfolioName)
        {
            PortfolioAnalysisRequest request = new PortfolioAnalysisRequest
            {
                PortfolioName = portfolioName,
                Stocks = new List<StockData>()
            };
            ISIN = new List<string>();
            CloseValueHoldings = new Dictionary<string, float>();
            holdingweightage = new Dictionary<string, double>();

            // This total includes holdings without a ticker as well. Because those holdings are
            // skipped below, the weightages of the included holdings can sum to less than 100.
            double totalPortfolioValue = 0;
            totalPortfolioValue = PortfolioManagement.ConsHoldings
                .Where(h => h.Portfolio.Name.Equals(portfolioName))
                .Sum(h => h.MarketValue);

            foreach (var consHolding in PortfolioManagement.ConsHoldings)
            {
                if (consHolding.Portfolio.Name.Equals(portfolioName))
                {
                    string ticker = Symbols.Symbols.Ticker(consHolding.Token);
                    string isin = Symbols.Symbols.GetISINByToken(consHolding.Token);

                    if (!string.IsNullOrEmpty(ticker))
                    {
                        // One ISIN entry is added for each holding that has a ticker, so two
                        // holdings with the same ticker add the ISIN twice.
                        ISIN.Add(isin);
                        // A stored close value that is not numeric text is taken as 0.
                        float close;
                        float.TryParse(Data.Symbol.Value(consHolding.Token, "SYMBOL_CLOSE"), out close);
                        // When two holdings share a ticker, the later holding's close value
                        // replaces the earlier one instead of being added to it.
                        if (!CloseValueHoldings.ContainsKey(ticker))
                        {                           
                            CloseValueHoldings.Add(ticker, close);
                        }
                        else
                        {
                            CloseValueHoldings[ticker] = close;
                        }

                        // A stock entry is added for every holding with a ticker, so repeated
                        // tickers produce repeated entries in the request.
                        request.Stocks.Add(new StockData
                        {
                            Ticker = ticker,
                            CurrentValue = consHolding.MarketValue,
                            CostValue = consHolding.BuyValue
                        });

                        double weightage = 0;

                        // A zero total market value leaves every weightage at 0 and avoids
                        // dividing by zero.
                        if (totalPortfolioValue != 0)
                        {
                            // Weightage is a percentage of the portfolio's total market value. For
                            // example, a holding worth 2500 in a portfolio worth 10000 gets 25.
                            weightage = (consHolding.MarketValue / totalPortfolioValue) * 100;
                        }

                        // As with close values, a repeated ticker keeps the weightage of the last
                        // holding seen rather than the sum.
                        if (!holdingweightage.ContainsKey(ticker)) holdingweightage.Add(ticker, weightage);
                        else
                        {
                            holdingweightage[ticker] = weightage;
                        }
                    }
                }
            }
            return request;
        }
        #endregion
        #region HelperMethod
        /// <summary>
        /// Returns an empty string for the blank row, the totals row, negative indexes, or a row
        /// index beyond the portfolios list. Any exception is logged and also produces an empty
        /// string.
        /// </summary>
        private string GetPortfolioNameFromRowIndex(int rowIndex)
        {
            try
            {
                if (rowIndex >= 0 && rowIndex < tblNetWorth.RowCount - 2 && PortfolioManagement.portfolios != null && rowIndex < PortfolioManagement.portfolios.Count)
                {
                    return PortfolioManagement.portfolios[rowIndex].Name;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                Logs.Error(ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// Sends one request per portfolio to the data server's portfolio-beta endpoint. Each
        /// result is written to the portfolio whose name matches the name in the response. The beta
        /// column shows these values after the grid is invalidated.
        /// </summary>
        private async Task GetPortfolioBeta()
        {
            if (PortfolioManagement.portfolios != null && PortfolioManagement.portfolios.Count > 0)
            {
                // The URL is built from the protocol and server address held in LoginManager, so
                // it follows whatever server the session is using.
                string portfolioBetaUrl = $"{LoginManager.HttpProtocal}{LoginManager.DataServerIP}/api/eodanalytics/portfolio/calculateportfoliobeta";
                foreach (var portfolio in PortfolioManagement.portfolios)
                {
                    PortfolioRequest request = new PortfolioRequest()
                    {
                        PortfolioName = portfolio.Name,
                        BetaType = "LTBeta",
                        Stocks = new List<Stock>()
                    };
                    foreach (var consHolding in PortfolioManagement.ConsHoldings)
                    {
                        if (consHolding.Portfolio.Name.Equals(portfolio.Name))
                        {
                            // Each holding in this portfolio is sent with its buy value as
                            // CurrentValue, and the request asks for the "LTBeta" beta type.
                            request.Stocks.Add(new Stock()
                            {
                                Ticker = Symbols.Symbols.Ticker(consHolding.Token),
                                CurrentValue = consHolding.BuyValue
                            });
                        }
                    }
                    var data = JsonConvert.SerializeObject(request);
                    var response = await EndPointService.PostApiDataAsync<PortfolioResponse>(portfolioBetaUrl, data);
                    // A null response returns at once. Portfolios later in the list are not
                    // requested, and the grid is not invalidated.
                    if (response == null) return;
                    // The result is matched by the name the server returns, not by the loop
                    // variable. A response naming an unknown portfolio changes nothing.
                    var selectedPortfolio = PortfolioManagement.portfolios.FirstOrDefault(p => p.Name == response.PortfolioName);
                    if (selectedPortfolio != null)
                    {
                        selectedPortfolio.PortfolioBeta = response.PortfolioBeta;
                    }
                }
                // Invalidating the table repaints every cell, so the new PortfolioBeta values
                // appear in the beta column.
                tblNetWorth.InvalidateTable();
            }
        }

    #endregion
    #region Event

    private void CreatePortfolioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // At most three portfolios can exist. A fourth create attempt shows a message and
            // returns before the dialog opens.
            if (PortfolioManagement.portfolios.Count >= 3)
            {
                ConfirmBox.Show("You have exceeded maximum permissible portfolio(s)");
                return;
            }
            FrmPortfolio fp = new FrmPortfolio();
            fp.Size = new Size(350, 350);
            if (fp.ShowDialog() == DialogResult.OK)
            {
                // The new portfolio is added to three places: the portfolios list, the tport name
                // list and the totCHV map, where it starts with a holding value of 0.
                PortfolioManagement.portfolios.Add(fp.portfolio);
                PortfolioManagement.tport.Add(fp.portfolio.Name);
                PortfolioManagement.totCHV.Add(fp.portfolio.Name, 0d);
                if (PortfolioManagement.portfolios.Count >= 1)
                {
                    // The grid is resized to the portfolio count plus the blank row and the totals
                    // row.
                    tblNetWorth.RowCount = PortfolioManagement.portfolios.Count + 2;
                }
                else
                {
                    tblNetWorth.RowCount = 0;
                }
            }

            if (PortfolioManagement.portfolios.Count > 0)
            {
                ShowHideIcon(true);
            }

        }
        /// <summary>
        /// Only portfolio rows can be edited. The blank row, the totals row and no selection all
        /// return at once.
        /// </summary>
        private void EditPortfolioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tblNetWorth.SelectedRowIndex < 0 || tblNetWorth.SelectedRowIndex >= tblNetWorth.RowCount - 2)
                return;
            iseditportfolio = true;
            // The old name is read before the dialog runs, so the matching entry in tport can
            // still be found after a rename.
            string oldname = PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex].Name;
            FrmPortfolio fp = new FrmPortfolio(PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex]);
            if (fp.ShowDialog() == DialogResult.OK)
            {
                // Only one portfolio may be the default. Choosing default here clears the flag on
                // every portfolio first, then sets it on this one.
                if (fp.portfolio.IsDefault)
                {
                    foreach (Portfolio p in PortfolioManagement.portfolios)
                    {
                        p.IsDefault = false;
                    }
                    PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex].IsDefault = true;
                }
                else
                {
                    PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex].IsDefault = false;
                }
                PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex].Name = fp.portfolio.Name;

                // The renamed entry is put back at the old name's position in tport, so the order
                // of names does not change.
                for (int x = 0; x < PortfolioManagement.tport.Count; x++)
                {
                    if (PortfolioManagement.tport[x] == oldname)
                    {
                        PortfolioManagement.tport.Remove(oldname);
                        PortfolioManagement.tport.Insert(x, fp.portfolio.Name);
                        break;
                    }
                }
                // Changes are saved only when the dialog returns OK. Column 0 is redrawn either
                // way.
                PortfolioManagement.SavePortfolios();
            }
            tblNetWorth.InvalidateColumn(0);
        }
        private void DeletePortfolioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Deletion uses the same row check as editing, so the blank row and the totals row
            // cannot be deleted.
            if (tblNetWorth.SelectedRowIndex < 0 || tblNetWorth.SelectedRowIndex >= tblNetWorth.RowCount - 2)
                return;
            if (ConfirmBox.Show(Strings.Strings.Get("MSG_CONFIRMDELPORTFOLIO") + " \"" + PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex].Name + "\"", Core.ConfirmBox.Buttons.YesNo, Core.ConfirmBox.Icons.Warning) == DialogResult.Yes)
            {
                // Removes every transaction that belongs to this portfolio, matched by object
                // reference. The index is stepped back after each removal so the item that shifts
                // into slot i is checked too.
                for (int i = 0; i < PortfolioManagement.Transactions.Count; i++)
                {
                    if (PortfolioManagement.Transactions[i].Portfolio == PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex])
                    {
                        PortfolioManagement.Transactions.RemoveAt(i);
                        i--;
                    }
                }
                tblTrans.RowCount = PortfolioManagement.Transactions.Count;

                // Consolidated holdings are rebuilt from scratch by replaying the remaining
                // transactions in order. When no transactions remain, the holdings table and its
                // index are cleared and the table is emptied.
                PortfolioManagement.ConsHoldings.Clear();
                if (PortfolioManagement.Transactions.Count == 0)
                {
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

                // Profit-and-loss entries are removed when their buy transaction belonged to the
                // deleted portfolio, using the same step-back pattern as above.
                for (int i = 0; i < PortfolioManagement.PandLs.Count; i++)
                {
                    if (PortfolioManagement.PandLs[i].BuyTrans.Portfolio == PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex])
                    {
                        PortfolioManagement.PandLs.RemoveAt(i);
                        i--;
                    }
                }

                UpdateProfitAndLoss();
                // The portfolio's name entries in tport and totCHV are removed while the selected
                // index still points at it.
                string tport = PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex].Name;
                if (PortfolioManagement.tport.Contains(tport))
                {
                    PortfolioManagement.tport.Remove(tport);
                }

                if (PortfolioManagement.totCHV.ContainsKey(tport))
                {
                    PortfolioManagement.totCHV.Remove(tport);
                }

                // The portfolio itself is removed last, because every step above finds it through
                // SelectedRowIndex.
                PortfolioManagement.portfolios.RemoveAt(tblNetWorth.SelectedRowIndex);

                // With no portfolios left, the grid has no blank or totals row and the icons are
                // hidden. Otherwise the grid keeps the count + 2 layout.
                if (PortfolioManagement.portfolios.Count == 0)
                {
                    ShowHideIcon(false);
                    tblNetWorth.RowCount = 0;
                }
                else
                {
                    tblNetWorth.RowCount = PortfolioManagement.portfolios.Count + 2;
                }
                UpdateTotal();
                PortfolioManagement.SavePortfolios();
            }
        }
        /// <summary>
        /// The context menu follows the same rule as the toolbar buttons: portfolio actions are
        /// enabled only above the blank row and the totals row.
        /// </summary>
        private void ContextMenuStripPortfolio_Opening(object sender, CancelEventArgs e)
        {
            if (tblNetWorth.SelectedRowIndex < tblNetWorth.RowCount - 2)
            {
                editPortfolioToolStripMenuItem.Enabled = true;
                deletePortfolioToolStripMenuItem.Enabled = true;
                depositWithdrawCashToolStripMenuItem.Enabled = true;
            }
            else
            {
                editPortfolioToolStripMenuItem.Enabled = false;
                deletePortfolioToolStripMenuItem.Enabled = false;
                depositWithdrawCashToolStripMenuItem.Enabled = false;
            }
        }

        #endregion

        #region DisposeMethod
        /// <summary>
        /// Disposes the designer component container when the form is disposed explicitly, then
        /// lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
