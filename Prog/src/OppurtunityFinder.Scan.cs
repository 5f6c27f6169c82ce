/*
 * Scans a universe of symbol tokens with up to three range criteria and shows the matching rows,
 * and it also keeps named searches. isallowed rebuilds _idxTokens from the exchange and sector
 * selection or from a watchlist. PerformScan reloads _dtSymbolData from those tokens, builds a
 * DataTable filter string and stores the sorted matches in _allrow, which the watchlist export
 * reads. timer1 reruns the scan every 30 seconds, and _lastNoResultsCriteria stops the same empty
 * result from raising its message box again. Saved searches are "||"-delimited records in oppfin,
 * which cbotemp_SelectedIndexChanged reads back into the controls field by field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AppLogs;
using Charting.Graph;
using Charting.ChartData;
using Controls;
using Core;
using Data;
using System.Linq;
using ExData;
using Symbols;
using Strings;
using WL;

namespace Prog
{
    public partial class OppurtunityFinder : WndFrame
    {
        /// <summary>
        /// Builds a pipe-joined fingerprint of every input that shapes a scan: each row's checkbox,
        /// type index and texts, then exchange, sector item, order-by index, sort type and both
        /// connectors. For example, row 1 checked with type 3 and range 5 to 10 starts the key with
        /// "True|3|5|10|". PerformScan compares this key with _lastNoResultsCriteria.
        /// </summary>
        private string GetCurrentCriteriaKey()
        {
            // Include criteria and enable flags so repeated empty results for the same criteria are detected
            return string.Format("{0}|{1}|{2}|{3}|", chkR1.Checked, cboR1.SelectedIndex, txtFrom1.Text, txtTo1.Text) +
                   string.Format("{0}|{1}|{2}|{3}|", chkR2.Checked, cboR2.SelectedIndex, txtFrom2.Text, txtTo2.Text) +
                   string.Format("{0}|{1}|{2}|{3}|", chkR3.Checked, cboR3.SelectedIndex, txtFrom3.Text, txtTo3.Text) +
                   string.Format("{0}|{1}|", cboExchange.SelectedIndex, cboSectors.SelectedItem) +
                   string.Format("{0}|{1}|{2}|{3}", cboOrderByValue.SelectedIndex, _sortType, _boolCnt, _boolCnt1);
        }

        /// <summary>
        /// Reloads the data table from _idxTokens, converts the three From/To text pairs into
        /// numeric bounds, joins the checked rows into one Select filter and shows the sorted
        /// matches. The timer calls it every 30 seconds.
        /// </summary>
        private void PerformScan()
        {
            // Clears the previous results before reloading, so a failed or empty scan leaves no
            // stale rows in the grid or in _allrow.
            _dtSymbolData.Clear();
            _allrow = null;
            _tbl.RowCount = (0);
            String symbols = "";
            // Returns before the try block when there is no token list, so the finally block that
            // re-enables btnScan does not run on this path.
            if (_idxTokens == null) return;
            int index = 1;
            // The post-increment hands UpdateDataTable a 1-based running index: the first token
            // gets 1, the second gets 2.
            _idxTokens.ForEach((t) => UpdateDataTable(index++, t));
            _dtSymbolData.AcceptChanges();
            try
            {
                DataRow[] allrow;
                float f2;
                float t1, t2, t3, f3, f4, f5;
                float numberofdays = 0;
                // TryParse sets its output to 0 on failure, so an empty or non-numeric box acts as
                // a bound of 0. t1 to t3 are the upper bounds and f3 to f5 the lower bounds.
                float.TryParse(txtTo1.Text.Trim(), out t1);
                float.TryParse(txtTo2.Text.Trim(), out t2);
                float.TryParse(txtTo3.Text.Trim(), out t3);
                float.TryParse(txtFrom1.Text.Trim(), out f3);
                float.TryParse(txtFrom2.Text.Trim(), out f4);
                float.TryParse(txtFrom3.Text.Trim(), out f5);
                if (chkR1.Checked)
                {
                    // For "% below" types the To text becomes the negated lower bound and the From
                    // text the negated upper bound. From 5 and To 10 give the range -10 to -5. A
                    // box that fails to parse here resets that bound to 0. A null SelectedItem
                    // throws and the catch below logs it.
                    if (cboR1.SelectedItem.ToString().Contains("% below"))
                    { if (float.TryParse(txtTo1.Text.Trim(), out f3)) { f3 = -(Math.Abs(f3)); } if (float.TryParse(txtFrom1.Text.Trim(), out t1)) { t1 = -(Math.Abs(t1)); } }
                }
                if (chkR2.Checked)
                {
                    if (cboR2.SelectedItem.ToString().Contains("% below"))
                    { if (float.TryParse(txtTo2.Text.Trim(), out f4)) { f4 = -(Math.Abs(f4)); } if (float.TryParse(txtFrom2.Text.Trim(), out t2)) { t2 = -(Math.Abs(t2)); } }
                }
                if (chkR3.Checked)
                {
                    if (cboR3.SelectedItem.ToString().Contains("% below"))
                    { if (float.TryParse(txtTo3.Text.Trim(), out f5)) { f5 = -(Math.Abs(f5)); } if (float.TryParse(txtFrom3.Text.Trim(), out t3)) { t3 = -(Math.Abs(t3)); } }
                }

                // While the index-performance combo is enabled, the bounds for types 12 and 13 are
                // made relative to the chosen index's change percent. A value that does not parse
                // leaves the shift at 0.
                if (cboidxperf.Enabled == true)
                {
                    float idxchngpc;
                    float.TryParse(Index.Value(Index.IndexPosition(cboidxperf.Text), "INDEX_CHANGE_PERCENT"), out idxchngpc);
                    // Type 12 shifts both bounds by the index change, and it does so after any "%
                    // below" negation. With an index change of 1.5, From 2 and To 4 become the
                    // range 3.5 to 5.5.
                    if (cboR1.SelectedIndex == 12)
                    {
                        t1 = idxchngpc + t1;
                        f3 = idxchngpc + f3;
                    }
                    if (cboR2.SelectedIndex == 12)
                    {
                        t2 = idxchngpc + t2;
                        f4 = idxchngpc + f4;
                    }
                    if (cboR3.SelectedIndex == 12)
                    {
                        t3 = idxchngpc + t3;
                        f5 = idxchngpc + f5;
                    }
                    // Type 13 re-reads the raw texts and mirrors them around the index change:
                    // upper = change - From and lower = change - To. With a change of 1.5, From 2
                    // and To 4 give the range -2.5 to -0.5. Any earlier adjustment of these bounds
                    // is discarded.
                    if (cboR1.SelectedIndex == 13)
                    {
                        float.TryParse(txtTo1.Text.Trim(), out numberofdays);
                        float.TryParse(txtFrom1.Text.Trim(), out f2);
                        t1 = idxchngpc - f2;
                        f3 = idxchngpc - numberofdays;
                    }
                    if (cboR2.SelectedIndex == 13)
                    {
                        float.TryParse(txtTo2.Text.Trim(), out numberofdays);
                        float.TryParse(txtFrom2.Text.Trim(), out f2);
                        t2 = idxchngpc - f2;
                        f4 = idxchngpc - numberofdays;
                    }
                    if (cboR3.SelectedIndex == 13)
                    {
                        float.TryParse(txtTo3.Text.Trim(), out numberofdays);
                        float.TryParse(txtFrom3.Text.Trim(), out f2);
                        t3 = idxchngpc - f2;
                        f5 = idxchngpc - numberofdays;
                    }
                }
                // Each checked row needs a nonzero value inside its inclusive range. _boolCnt
                // joins row 1 to the next checked row, and _boolCnt1 joins row 2 or row 3 to the
                // row after it. The connectors are pasted in without padding, so they must carry
                // their own spaces, as " AND " or " OR " do. DataTable expressions bind AND
                // tighter than OR, so each range pair stays grouped. For example, "E <> 0 AND (E
                // >= 5 AND E <= 10)" is the filter for row 1 alone.
                if (chkR1.Checked && chkR2.Checked && chkR3.Checked)
                {
                    symbols = _scanExp1 + "<> 0 AND " + _scanExp2 + " <> 0 AND " + _scanExp3 + " <> 0 AND (" + _scanExp1 + " >= " + f3.ToString() + " AND " + _scanExp1 + " <= " + t1.ToString() + _boolCnt + _scanExp2 + " >= " + f4.ToString() + " AND " + _scanExp2 + " <= " + t2.ToString() + _boolCnt1 + _scanExp3 + " >= " + f5.ToString() + " AND " + _scanExp3 + " <= " + t3.ToString() + ")";
                }
                else if (chkR1.Checked && chkR2.Checked)
                {
                    symbols = _scanExp1 + " <> 0 AND " + _scanExp2 + " <> 0 AND (" + _scanExp1 + " >= " + f3.ToString() + " AND " + _scanExp1 + " <= " + t1.ToString() + _boolCnt + _scanExp2 + " >= " + f4.ToString() + " AND " + _scanExp2 + " <= " + t2.ToString() + ")";
                }
                else if (chkR2.Checked && chkR3.Checked)
                {
                    symbols = _scanExp2 + " <> 0 AND " + _scanExp3 + " <> 0 AND (" + _scanExp2 + " >= " + f4.ToString() + " AND " + _scanExp2 + " <= " + t2.ToString() + _boolCnt1 + _scanExp3 + " >= " + f5.ToString() + " AND " + _scanExp3 + " <= " + t3.ToString() + ")";
                }
                else if (chkR1.Checked && chkR3.Checked)
                {
                    symbols = _scanExp1 + " <> 0 AND " + _scanExp3 + " <> 0 AND (" + _scanExp1 + " >= " + f3.ToString() + " AND " + _scanExp1 + " <= " + t1.ToString() + _boolCnt + _scanExp3 + " >= " + f5.ToString() + " AND " + _scanExp3 + " <= " + t3.ToString() + ")";
                }
                else if (chkR1.Checked)
                {
                    symbols = _scanExp1 + " <> 0 AND (" + _scanExp1 + " >= " + f3.ToString() + " AND " + _scanExp1 + " <= " + t1.ToString() + ")";
                }
                else if (chkR2.Checked)
                {
                    symbols = _scanExp2 + " <> 0 AND (" + _scanExp2 + " >= " + f4.ToString() + " AND " + _scanExp2 + " <= " + t2.ToString() + ")";
                }
                else if (chkR3.Checked)
                {
                    symbols = _scanExp3 + " <> 0 AND (" + _scanExp3 + " <> 0 AND " + _scanExp3 + " >= " + f5.ToString() + " AND " + _scanExp3 + " <= " + t3.ToString() + ")";
                }
                // With no row checked the filter stays empty, so nothing is selected and the grid
                // keeps the zero row count set at the start.
                if (symbols != "")
                {

                    _tbl.RowCount = (_dtSymbolData.Rows.Count);
                    string msg;
                    // Maps the order-by index to a column of _dtSymbolData. The cases must stay in
                    // the same order as the entries of cboOrderByValue, and any index above 20
                    // falls back to SYMBOL_ID.
                    switch (cboOrderByValue.SelectedIndex)
                    {
                        case 0:
                            _sortField = "Ticker";
                            break;
                        case 1:
                            _sortField = "SYMBOL_TPRICE";
                            break;
                        case 2:
                            _sortField = "SYMBOL_CHANGEPC";
                            break;
                        case 3:
                            _sortField = "SYM_PERATIO";
                            break;
                        case 4:
                            _sortField = "SYM_MARKETCAPCr";
                            break;
                        case 5:
                            _sortField = "ONE_YER_RET";
                            break;
                        case 6:
                            _sortField = "YER_TODATE_RET";
                            break;
                        case 7:
                            _sortField = "SYM_RANGEPERC";
                            break;
                        case 8:
                            _sortField = "SYMBOL_TOTVOLLK";
                            break;
                        case 9:
                            _sortField = "SYMBOL_TOTVALCR";
                            break;
                        case 10:
                            _sortField = "WITHINYRHIGHOPP";
                            break;
                        case 11:
                            _sortField = "WITHINYRLOWOPP";
                            break;
                        case 12:
                            _sortField = "VOLCHGPC";
                            break;
                        case 13:
                            _sortField = "MTBETA";
                            break;
                        case 14: _sortField = "MTALPHA"; break;
                        case 15: _sortField = "MTMAXDDN"; break;
                        case 16: _sortField = "ANNUALIZEDRETURN3YR"; break;
                        case 17: _sortField = "ANNUALIZEDRETURN5YR"; break;
                        case 18: _sortField = "MTSHARPERATIO"; break;
                        case 19: _sortField = "MTSORTINORATIO"; break;
                        case 20: _sortField = "MTINFORMATIONRATIO"; break;

                        default:
                            _sortField = "SYMBOL_ID";
                            break;
                    }
                    // The sort string is the column followed by _sortType, so _sortType must be a
                    // direction keyword that Select accepts. A bad column or expression throws and
                    // is logged by the catch.
                    allrow = _dtSymbolData.Select(symbols, _sortField + " " + _sortType);
                    _allrow = allrow;
                    // Records the captions of the criteria and the sort combo used for this result
                    // set.
                    _cb1 = cboR1.SelectedItem.ToString();
                    _cb2 = cboR2.SelectedItem.ToString();
                    _cb3 = cboR3.SelectedItem.ToString();
                    _cb4 = cboOrderByValue.SelectedItem.ToString();
                    // On an empty result the grid and the detail labels are blanked, and the
                    // message box appears only when the criteria key differs from the last empty
                    // one. The 30-second refresh therefore does not pop it up again for unchanged
                    // criteria.
                    if (_allrow.Length < 1)
                    {
                        lblTime.Text = "";
                        lblSymbolD.Text = "---";
                        lblOpenD.Text = "---";
                        lblHighD.Text = "---";
                        lblLowD.Text = "---";
                        lblCloseD.Text = "---";
                        _dtSymbolData.Clear();
                        _tbl.RowCount = (0);
                        _tbl.Grid.Invalidate();
                        lblfetchRecords.Text = (_allrow.Length) + " Row(s) ";
                        string currentCriteriaKey = GetCurrentCriteriaKey();
                        if (_lastNoResultsCriteria != currentCriteriaKey)
                        {
                            MessageBox.Show("No results found for the selected criteria...", Strings.Strings.Get("APPTITLE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            _lastNoResultsCriteria = currentCriteriaKey;
                        }
                        // The finally block still runs after this return, so btnScan is
                        // re-enabled.
                        return;
                    }
                    _tbl.RowCount = (_allrow.Length);
                    // Clearing the marker after a non-empty result lets a later empty result for
                    // the same criteria show its message again.
                    _lastNoResultsCriteria = "";
                    _tbl.Grid.Invalidate();
                    // Remembers the saved search that was selected when the scan matched, stored
                    // under the "OPPFinder" key.
                    if (cbotemp != null && cbotemp.SelectedIndex >= 0 && !string.IsNullOrEmpty(cbotemp.SelectedItem.ToString()))
                    {
                        Store.Insert("OPPFinder", cbotemp.SelectedItem.ToString().Trim());
                    }
                    msg = (_allrow.Length) + " " + Strings.Strings.Get("ROWSRETURNED");
                    msg += "      " + Strings.Strings.Get("TIME") + " : " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                    lblfetchRecords.Text = (_allrow.Length) + " Row(s) ";

                    // On the second tab the detail labels show the first row in sort order.
                    if (tabControl1.SelectedIndex == 1)
                    {
                        lblSymbolD.Text = _allrow[0]["Ticker"]?.ToString() ?? "";
                        lblOpenD.Text = _allrow[0]["Open"]?.ToString() ?? "";
                        lblHighD.Text = _allrow[0]["High"]?.ToString() ?? "";
                        lblLowD.Text = _allrow[0]["Low"]?.ToString() ?? "";
                        lblCloseD.Text = _allrow[0]["Close"]?.ToString() ?? "";
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse, filter and control errors end the scan here and are only logged, so the
                // user sees no error dialog.
                Logs.Write(ex);
            }
            finally
            {
                // re-enable the scan button so the user can initiate a new scan.
                btnScan.Enabled = true;
            }
        }
        /// <summary>
        /// Rebuilds _idxTokens from the current exchange and sector or watchlist selection. It
        /// returns false when the list is empty or larger than FeatureMaster.TotalSymbol. As side
        /// effects it updates _mid and _wlName and the on-demand subscription.
        /// </summary>
        private bool isallowed()
        {
            // A new list is created on every call, so a false return leaves _idxTokens empty
            // rather than holding the previous universe.
            _idxTokens = new List<int>();
            List<int> tkns = new List<int>();
            if (cboExchange.Enabled == true)
            {
                // _si values from 0 up to marketcount refer to markets. Higher values refer to
                // watchlists, which get _mid 0 and are loaded by name.
                if (_si >= 0 && _si < marketcount)
                {
                    int old = cboSectors.SelectedIndex;
                    // The active-market test still sees the previous _mid, because _mid is
                    // replaced two lines later. The next line re-enables the combo in every case,
                    // so the enabled check below always passes on this path.
                    if (!UC.IsActiveMarket(_mid)) { cboSectors.Enabled = false; }
                    cboSectors.Enabled = true;
                    _mid = UC.GetBrokerMktID(cboExchange.SelectedIndex);
                    string tmp = cboSectors.SelectedItem.ToString();
                    if (cboSectors.Enabled == true)
                    {
                        // "All Markets" with a previous sector index of 0 loads every derivative
                        // token when _mid is 3 and every cash token otherwise. "Underlying FnO
                        // Scrips" loads cash tokens that have F&O, and any other entry is looked
                        // up as a mapped sector name.
                        if (old == 0 && tmp == "All Markets") { tkns = _mid == 3 ? Symbols.Symbols.FODerivative(_mid) : Symbols.Symbols.CashTokens(_mid); }//All cash market symbols or FO
                        else if (tmp == "Underlying FnO Scrips") { tkns = Symbols.Symbols.CashInFO(_mid); }
                        else { tkns = SIMap.MappedTokensList(_mid, tmp); }
                    }
                }
                else if (_si >= marketcount)
                {
                    _mid = 0;
                    _wlName = cboSectors.SelectedItem.ToString();
                    tkns = WList.GetWLItems(_wlName);
                }
            }
            else
            {
                _wlName = cboSectors.SelectedItem.ToString(); tkns = WList.GetWLItems(_wlName);
            }
            if (tkns == null || tkns.Count <= 0) return false;
            // When over the limit, the sector combo goes back to the last accepted index, but only
            // if the exchange has not changed. Setting SelectedIndex raises
            // cboSectors_SelectedIndexChanged again with that index.
            if (tkns.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                if (_mid == _oldselXch) cboSectors.SelectedIndex = _oldselInd;
                return false;
            }
            // Tokens whose market id is 3 are left out of the scan list.
            foreach (int x in tkns)
                if (Symbols.Symbols.MarketID(x) != 3)
                    _idxTokens.Add(x);
            // Update OnDemand subscription for F&O tokens
            if (_idxTokens.Count > 0)
            {
                if (LoginManager.IsOnDemandSubscribe)
                {
                    DataParseSnap.AddOnDemandFnOTokens(_idxTokens);
                    // Old tokens are unsubscribed only when an earlier non-empty list had a
                    // different count. A new list of the same size as the old one keeps the old
                    // subscriptions.
                    if (_oldTokens != null && _oldTokens.Count > 0 && _oldTokens.Count != _idxTokens.Count)
                    { BList.RemoveTradeFnOToken(_oldTokens); }
                    // ToList stores a separate copy to compare against on the next call.
                    _oldTokens = _idxTokens.ToList();
                }
            } return true;
        }
        /// <summary>
        /// Sends the tokens of the current scan result to a chosen watchlist through the
        /// SymbolsSelection dialog. It needs a non-empty _allrow from PerformScan.
        /// </summary>
        private void btnAddtoWatchList_Click(object sender, EventArgs e)
        {
            if (_allrow == null || _allrow.Length == 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }
            List<int> tkns = new List<int>();
            var dlg = new SelectWatchListDialog(true);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string wllname = dlg.SelectedWLName;
                if (wllname == "")
                {
                    return;
                }
                // Collects distinct tokens in result order. A Token value that does not parse
                // becomes 0, and that 0 is added only once.
                foreach (DataRow r in _allrow) { int tk; int.TryParse(r["Token"].ToString(), out tk); if (!tkns.Contains(tk)) tkns.Add(tk); }
                var wl = new SymbolsSelection(tkns, wllname);
                wl.ShowDialog();
            }
        }
        /// <summary>
        /// Counts down once per tick. At zero it reruns the scan and restarts from 30, so the label
        /// shows 30 and then 29 on the next tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            _remainingSeconds--;
            if (_remainingSeconds > 0)
            {
                lblRemainingTime.Text = string.Format("Refreshes in {0} sec(s)", _remainingSeconds);
            }
            else
            {
                lblRemainingTime.Text = "Refreshing...";
                // PerformScan can open a modal MessageBox, which pumps messages. Disabling the
                // timer stops ticks from firing and starting a nested scan while it is open.
                timer1.Enabled = false; // Pause during scan
                PerformScan();
                _remainingSeconds = 30; // reset
                timer1.Enabled = true; // Resume after scan
                lblRemainingTime.Text = string.Format("Refreshes in {0} sec(s)", _remainingSeconds);
            }
        }
        /// <summary>
        /// Any edit to a bound re-enables scanning, and the five handlers below do the same for
        /// their boxes.
        /// </summary>
        private void txtFrom1_TextChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }
        private void txtTo1_TextChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }
        private void txtFrom2_TextChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }
        private void txtTo2_TextChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }
        private void txtFrom3_TextChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }
        private void txtTo3_TextChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }
        private void cboSectors_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Invalidate last-empty marker since the underlying universe or nature of search changed.
            _lastNoResultsCriteria = "";
            btnScan.Enabled = true;
            // _selInd is read again by the separator step below.
            _selInd = cboSectors.SelectedIndex;
            // Only an accepted selection becomes the fallback that isallowed restores when the
            // symbol limit is exceeded.
            if (isallowed()) { _oldselXch = _mid; _oldselInd = _selInd; }
            // Entries starting with "____" act as separators. Selection moves to the entry above,
            // which raises this handler again for that entry.
            if (cboSectors.SelectedItem.ToString().StartsWith("____")) { cboSectors.SelectedIndex = _selInd - 1; }
            tbl_gotfocus(null, null);
        }
        private void cboOrderByValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the marker lets an empty result under the new sort show its message again,
            // and the handler below does the same for the sort type.
            _lastNoResultsCriteria = "";
            btnScan.Enabled = true;
            tbl_gotfocus(null, null);
        }
        private void cboOrderByType_SelectedIndexChanged(object sender, EventArgs e)
        {
            _lastNoResultsCriteria = "";
            btnScan.Enabled = true;
            tbl_gotfocus(null, null);
        }
        /// <summary>
        /// Serializes the current inputs as a JSON dictionary under "Search_" plus the name. It
        /// also keeps a comma-joined name list under "SavedSearches" and adds the name to cbotemp.
        /// These keys are separate from the "||" records in oppfin.
        /// </summary>
        private void SaveCurrentSearch(string searchName)
        {
            // Build criteria object
            try
            {
                var criteriaObj = new System.Collections.Generic.Dictionary<string, object>
                {
                    ["Criteria1_Enabled"] = chkR1.Checked,
                    ["Criteria1_Type"] = cboR1.SelectedIndex,
                    ["Criteria1_From"] = txtFrom1.Text,
                    ["Criteria1_To"] = txtTo1.Text,
                    ["Criteria2_Enabled"] = chkR2.Checked,
                    ["Criteria2_Type"] = cboR2.SelectedIndex,
                    ["Criteria2_From"] = txtFrom2.Text,
                    ["Criteria2_To"] = txtTo2.Text,
                    ["Criteria3_Enabled"] = chkR3.Checked,
                    ["Criteria3_Type"] = cboR3.SelectedIndex,
                    ["Criteria3_From"] = txtFrom3.Text,
                    ["Criteria3_To"] = txtTo3.Text,
                    ["Bool1"] = _boolCnt,
                    ["Bool2"] = _boolCnt1,
                    ["Exchange"] = cboExchange.SelectedIndex,
                    ["Watchlist"] = cboSectors.SelectedIndex,
                    ["OrderByValue"] = cboOrderByValue.SelectedIndex,
                    ["OrderByType"] = _sortType
                };

                string criteriaJson = Newtonsoft.Json.JsonConvert.SerializeObject(criteriaObj);
                Store.Insert("Search_" + searchName, criteriaJson);

                // Update list of all saved searches
                if (!oppfinder.Contains(searchName))
                {
                    oppfinder.Add(searchName);
                }

                // Save list of saved search names
                string savedList = string.Join(",", oppfinder);
                Store.Insert("SavedSearches", savedList);

                // Update ComboBox
                if (!cbotemp.Items.Contains(searchName))
                {
                    cbotemp.Items.Add(searchName);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the user gets no notice.
                Logs.Error("Failed to save search: " + ex.Message);
            }
        }
        /// <summary>
        /// Saves the current inputs under a name in oppfin. It overwrites an existing name and adds
        /// a new name only while fewer than 10 searches are stored.
        /// </summary>
        private void SaveSearch(string Searchname)
        {


            string searchName = Searchname;
            if (searchName == "")
            {
                return;
            }
            // At least one criterion combo must be enabled before a search can be saved.
            if (!cboR1.Enabled && !cboR2.Enabled && !cboR3.Enabled)
            {
                ConfirmBox.Show("Please fill the values");
                return;
            }
            // The cap of 10 is checked before the existence test, so even updating an existing
            // name is refused once 10 are stored. ismaxcountreach records that refusal for other
            // code.
            if (oppfin.GetWL().Length >= 10)
            {
                ConfirmBox.Show("Maximum range permissible is 10");
                ismaxcountreach = true;
                return;
            }
            if (oppfin.Contains(searchName))
            {
                // Record layout, 21 fields split on "||": 0 name, 1-3 checkboxes, 4-6 type
                // indices, 7-12 From/To texts of rows 1-3, 13 exchange index, 14 sector text, 15
                // order-by index, 16 sort type, 17-18 connectors, 19 save date, 20
                // index-performance index. The loader reads fields by these positions.
                oppfin.AddWLItems(searchName, searchName + "||" + chkR1.Checked.ToString() + "||" + chkR2.Checked.ToString() + "||" + chkR3.Checked.ToString() + "||" + cboR1.SelectedIndex.ToString() + "||" + cboR2.SelectedIndex.ToString() + "||" + cboR3.SelectedIndex.ToString() + "||" + txtFrom1.Text + "||" + txtTo1.Text + "||" + txtFrom2.Text + "||" + txtTo2.Text + "||" + txtFrom3.Text + "||" + txtTo3.Text + "||" + cboExchange.SelectedIndex.ToString() + "||" + cboSectors.SelectedItem.ToString() + "||" + cboOrderByValue.SelectedIndex.ToString() + "||" + _sortType + "||" + _boolCnt + "||" + _boolCnt1 + "||" + DateTime.Now.ToString("dd/MM/yyyy") + "||" + cboidxperf.SelectedIndex.ToString());
                ConfirmBox.Show(string.Format("Search {0} modified and saved", searchName));
                RefreshSuggestions(); // Refresh suggestions after modification
            }
            if (!(oppfin.Contains(searchName)))
            {
                oppfin.AddWLItems(searchName, searchName + "||" + chkR1.Checked.ToString() + "||" + chkR2.Checked.ToString() + "||" + chkR3.Checked.ToString() + "||" + cboR1.SelectedIndex.ToString() + "||" + cboR2.SelectedIndex.ToString() + "||" + cboR3.SelectedIndex.ToString() + "||" + txtFrom1.Text + "||" + txtTo1.Text + "||" + txtFrom2.Text + "||" + txtTo2.Text + "||" + txtFrom3.Text + "||" + txtTo3.Text + "||" + cboExchange.SelectedIndex.ToString() + "||" + cboSectors.SelectedItem.ToString() + "||" + cboOrderByValue.SelectedIndex.ToString() + "||" + _sortType + "||" + _boolCnt + "||" + _boolCnt1 + "||" + DateTime.Now.ToString("dd/MM/yyyy") + "||" + cboidxperf.SelectedIndex.ToString());
                // Loadsubcbo reloads the saved-search list so the new name can be selected.
                Loadsubcbo();
                ConfirmBox.Show("Search saved as " + searchName);
                RefreshSuggestions(); // Refresh suggestions after saving
            }
            txttemp.Text = "";
        }
        /// <summary>
        /// Creates a new saved search from txttemp with the same checks and record layout as
        /// SaveSearch. An existing name is silently skipped and only the box is cleared, and a
        /// successful save switches to the suggestions tab.
        /// </summary>
        private void btncreate_Click(object sender, EventArgs e)
        {
            string searchName = txttemp.Text;
            if (searchName == "")
            {
                return;
            }
            if (!cboR1.Enabled && !cboR2.Enabled && !cboR3.Enabled)
            {
                ConfirmBox.Show("Please fill the values");
                return;
            }
            if (oppfin.GetWL().Length >= 10)
            {
                ConfirmBox.Show("Maximum range permissible is 10");
                return;
            }
            if (!oppfin.Contains(searchName))
            {
                oppfin.AddWLItems(searchName, searchName + "||" + chkR1.Checked.ToString() + "||" + chkR2.Checked.ToString() + "||" + chkR3.Checked.ToString() + "||" + cboR1.SelectedIndex.ToString() + "||" + cboR2.SelectedIndex.ToString() + "||" + cboR3.SelectedIndex.ToString() + "||" + txtFrom1.Text + "||" + txtTo1.Text + "||" + txtFrom2.Text + "||" + txtTo2.Text + "||" + txtFrom3.Text + "||" + txtTo3.Text + "||" + cboExchange.SelectedIndex.ToString() + "||" + cboSectors.SelectedItem.ToString() + "||" + cboOrderByValue.SelectedIndex.ToString() + "||" + _sortType + "||" + _boolCnt + "||" + _boolCnt1 + "||" + DateTime.Now.ToString("dd/MM/yyyy") + "||" + cboidxperf.SelectedIndex.ToString());
                Loadsubcbo();
                ConfirmBox.Show("Search saved as " + searchName);
                RefreshSuggestions(); // Refresh suggestions after saving
                tabControl1.SelectedTab = tabSuggestions;
            }
            txttemp.Text = "";
        }
        /// <summary>
        /// Overwrites the record of the name selected in cbotemp without the 10-search cap. The
        /// button is enabled only for indices above 0, so SelectedItem is set here.
        /// </summary>
        private void btnsave_Click(object sender, EventArgs e)
        {
            string searchName = cbotemp.SelectedItem.ToString().Trim();
            if (oppfin.Contains(searchName))
            {
                oppfin.AddWLItems(searchName, searchName + "||" + chkR1.Checked.ToString() + "||" + chkR2.Checked.ToString() + "||" + chkR3.Checked.ToString() + "||" + cboR1.SelectedIndex.ToString() + "||" + cboR2.SelectedIndex.ToString() + "||" + cboR3.SelectedIndex.ToString() + "||" + txtFrom1.Text + "||" + txtTo1.Text + "||" + txtFrom2.Text + "||" + txtTo2.Text + "||" + txtFrom3.Text + "||" + txtTo3.Text + "||" + cboExchange.SelectedIndex.ToString() + "||" + cboSectors.SelectedItem.ToString() + "||" + cboOrderByValue.SelectedIndex.ToString() + "||" + _sortType + "||" + _boolCnt + "||" + _boolCnt1 + "||" + DateTime.Now.ToString("dd/MM/yyyy") + "||" + cboidxperf.SelectedIndex.ToString());
                ConfirmBox.Show(string.Format("Search {0} modified and saved", searchName));
            }
        }
        private void cbotemp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 counts as no saved search, so save and delete stay disabled and no controls
            // are changed.
            if (cbotemp.SelectedIndex <= 0)
            {
                btnsave.Enabled = false;
                btndel.Enabled = false;
                return;
            }
            btnsave.Enabled = true;
            btndel.Enabled = true;
            string searchName = cbotemp.SelectedItem.ToString().Trim();
            // look up the saved search for the combobox selection and apply it to the controls
            if (searchName.Length > 0)
            {
                // StringSplitOptions.None keeps empty fields from blank text boxes, so every value
                // stays at its fixed position. Records with fewer than 21 fields are ignored.
                string[] searchdata = oppfin.GetWLItems(searchName).Split(new string[] { "||" }, StringSplitOptions.None);
                if (searchdata.Length >= 21)
                {
                    chkR1.Checked = bool.Parse(searchdata[1]);
                    chkR2.Checked = bool.Parse(searchdata[2]);
                    chkR3.Checked = bool.Parse(searchdata[3]);
                    // CheckedChanged fires only when the value changes, so the handlers are called
                    // directly to apply their effects even when the saved state matches the
                    // current one.
                    chkR1_CheckedChanged(null, null);
                    chkR2_CheckedChanged(null, null);
                    chkR3_CheckedChanged(null, null);
                    cboR1.SelectedIndex = int.Parse(searchdata[4]);
                    cboR2.SelectedIndex = int.Parse(searchdata[5]);
                    cboR3.SelectedIndex = int.Parse(searchdata[6]);
                    txtFrom1.Text = searchdata[7];
                    txtTo1.Text = searchdata[8];
                    txtFrom2.Text = searchdata[9];
                    txtTo2.Text = searchdata[10];
                    txtFrom3.Text = searchdata[11];
                    txtTo3.Text = searchdata[12];
                    cboExchange.SelectedIndex = int.Parse(searchdata[13]);
                    // The sector is restored by its stored text rather than by index, after the
                    // exchange index has been set.
                    cboSectors.SelectedItem = searchdata[14].ToString();
                    cboOrderByValue.SelectedIndex = int.Parse(searchdata[15]);
                    _sortType = searchdata[16];
                    _boolCnt = searchdata[17];
                    _boolCnt1 = searchdata[18];
                    // Replays the saved connectors through their button handlers. A value other
                    // than " OR " or " AND " is stored in the field but clicks no button.
                    if (_boolCnt == " OR ") btnOr1_Click(null, null); else if (_boolCnt == " AND ") btnAnd1_Click(null, null);
                    if (_boolCnt1 == " OR ") btnOr2_Click(null, null); else if (_boolCnt1 == " AND ") btnAnd2_Click(null, null);
                    cboidxperf.SelectedIndex = int.Parse(searchdata[20]);
                    tbl_gotfocus(null, null);
                }
            }
        }
        /// <summary>
        /// Deletes the selected saved search after a Yes answer, then reloads the list and the
        /// suggestions.
        /// </summary>
        private void btndel_Click(object sender, EventArgs e)
        {
            string searchName = cbotemp.SelectedItem.ToString().Trim();
            if (oppfin.Contains(searchName))
            {
                if (ConfirmBox.Show(Strings.Strings.Get("MSG_OPPDELCONFIRM") + "\r\nName: " + searchName, ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    oppfin.DeleteWL(searchName);
                    Loadsubcbo();
                    RefreshSuggestions(); // Refresh suggestions after deletion
                }
            }
        }
        /// <summary>
        /// Checked, it hides the top panel and moves the table to row 0 spanning three rows, with
        /// the bottom panel at row 2. Unchecked, it restores top at row 0, table at row 2 with a
        /// span of 1, and bottom at row 3.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
               tableLayoutPanel1.SetRow(pnlTable, 0);
               tlTop.Hide();
               tableLayoutPanel1.SetRow(tlBottom, 2);
                tableLayoutPanel1.SetRowSpan(pnlTable, 3);
            }
            else
            {
                tlTop.Show();
                tableLayoutPanel1.SetRow(tlTop, 0);
                tableLayoutPanel1.SetRow(pnlTable, 2);
                tableLayoutPanel1.SetRow(tlBottom, 3);
                tableLayoutPanel1.SetRowSpan(pnlTable, 1);
            }
            tbl_gotfocus(null, null);
        }
    }
}
