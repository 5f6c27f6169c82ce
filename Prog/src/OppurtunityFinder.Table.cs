/*
 * Runs the opportunity finder window: on load it restores the last active search, or falls back to
 * the first suggested one, and posts the current scan criteria to the data server in the
 * background, caching the server's response in a local offline file. Saved searches are kept in
 * oppfin and listed in cbotemp, and the active name is shared through _activeSearchName and the
 * store key ACTIVE_SEARCH_KEY. That key is written on save, delete and window teardown and read
 * back on the next load. Results sit in _allrow against the _col columns, and the table's paint,
 * selection and double-click callbacks format those rows, colour them and publish the chosen
 * symbol's token. The sort buttons and the CSV export work on the same rows.
 */
using AppLogs;
using Charting.ChartData;
using Controls;
using Core;
using Core.Common;
using Core.Table;
using Images;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Strings;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WL;
using System.Threading.Tasks;
using System.IO;
using System.Text;

namespace Prog
{
    public partial class OppurtunityFinder : WndFrame
    {
        /// <summary>
        /// Sets up the window in order: default exchange, saved-search list, active search, then a
        /// fire-and-forget criteria upload, then the feature usage log.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The base form's load handling runs first, before any control state is changed here.
            base.OnLoad(e);
            string _curl = "https://" + LoginManager.DataServerIP;
            // The stored default exchange index is applied only when it falls inside the list,
            // e.g. with 3 exchanges an index of 3 or more leaves the selection unchanged.
            if (cboExchange.Items.Count > LoginManager.SetDefaultExchangeID)
                cboExchange.SelectedIndex = LoginManager.SetDefaultExchangeID;
            lblfindername.Text = "";
            // The saved-search list is filled before the active search is resolved, because
            // resolving it looks names up in the saved searches.
            LoadSavedSearches();
            // The name read here is the one OnHandleDestroyed wrote when the window last closed.
            _activeSearchName = Store.Get(ACTIVE_SEARCH_KEY);

            if (!string.IsNullOrEmpty(_activeSearchName))
            {
                LoadActiveSearch();
            }
            else
            {
                // No active search, load the first suggested opportunity (don't save as active yet)
                var suggestedOpps = GetSuggestedOpportunities();
                if (suggestedOpps.Count > 0)
                {
                    var firstSearch = suggestedOpps.First();
                    LoadAndActivateSearch(firstSearch.Key, firstSearch.Value);
                }
            }

            // The task is not awaited, so OnLoad returns at once and the feature count is logged
            // while the request may still be running.
            Task.Run(async () =>
            {
                string marketURL = _curl;
                string url = marketURL + "/OtherDataServices/oppfinder2/scandata/criteria";
                try
                {
                    // The controls are read through Invoke because WinForms controls must be
                    // touched on the UI thread; the background thread waits until the UI thread
                    // builds the anonymous object. The values therefore reflect whatever search is
                    // loaded when the UI thread gets to it.
                    var payload = Invoke((Func<object>)(() => new
                    {
                        condition1 = new
                        {
                            param = cboR1.SelectedItem?.ToString(),
                            from = txtFrom1.Text,
                            to = txtTo1.Text
                        },
                        condition2 = new
                        {
                            param = cboR2.SelectedItem?.ToString(),
                            from = txtFrom2.Text,
                            to = txtTo2.Text
                        },
                        condition3 = new
                        {
                            param = cboR3.SelectedItem?.ToString(),
                            from = txtFrom3.Text,
                            to = txtTo3.Text
                        },
                        exchange = cboExchange.SelectedItem?.ToString(),
                        sector = cboSectors.SelectedItem?.ToString(),
                        sectorName = cboSectors.SelectedItem?.ToString(),
                        sortType = _sortType,
                        sortBy = cboOrderByValue.SelectedItem?.ToString()
                    }));
                    var jsonPayload = Core.Common.JsonHelper.Serialize(payload);
                    using (var client = new System.Net.Http.HttpClient())
                    {
                        // A long 500-second timeout; when it expires, the exception lands in the
                        // catch below and is only logged.
                        client.Timeout = System.TimeSpan.FromSeconds(500);
                        var content = new System.Net.Http.StringContent(jsonPayload, Encoding.UTF8, "application/json");
                        var response = await client.PostAsync(url, content);
                        var resultString = await response.Content.ReadAsStringAsync();
                        // The reply is read dynamically and only its "response" member is kept; if
                        // the member is absent the value is null and nothing is written.
                        dynamic jsondata = Core.Common.JsonHelper.Deserialize<dynamic>(resultString);
                        var objectList = jsondata.response;
                        if (objectList != null)
                        {
                            var offlinedata = Core.Common.JsonHelper.Serialize(objectList);
                            // A JSON null serializes to the text "null", so this check keeps an
                            // empty reply from replacing the cached file.
                            if (!string.IsNullOrEmpty(offlinedata) && offlinedata != "null")
                            {
                                // The file lives in the Resource folder under the startup path and
                                // is overwritten on each successful call.
                                var filePath = System.Windows.Forms.Application.StartupPath + "\\Resource\\OppoFind_offline.txt";
                                File.WriteAllText(filePath, offlinedata);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the request, including Invoke on a window that has already
                    // closed, is logged and never shown to the user.
                    AppLogs.Logs.Write(ex, "Error : " + ex.Message);
                }
            });

            AppLogs.Logs.WriteFeatureCount("OPPORTUNITY");
        }

        /// <summary>
        /// Chooses which search to show: the stored active name as a saved search, then as a
        /// suggested search, and otherwise the first suggested search with the stored key cleared.
        /// </summary>
        private void LoadActiveSearch()
        {
            try
            {

                // Get suggested opportunities
                var suggestedOpps = GetSuggestedOpportunities();


                // If no active search, try to use the first saved search
                if (string.IsNullOrEmpty(_activeSearchName))
                {
                    // With no stored name, the first saved search is tried; on an empty list
                    // FirstOrDefault yields null and the lookups below fall through to the reset.
                    _activeSearchName = oppfin.GetWL().FirstOrDefault();

                }

                if (oppfin.Contains(_activeSearchName))
                {
                    var activeSearchData = oppfin.GetWLItems(_activeSearchName);
                    // Saved searches win over suggested ones of the same name; onsaveclick refuses
                    // such names, so a clash is not expected here.
                    LoadAndActivateSearch(_activeSearchName, activeSearchData);
                    return; // Exit after loading active search
                }
                else if (oppfin.GetWL().Count() == 0 || !oppfin.Contains(_activeSearchName))
                {
                    // Try to load the active search
                    if (suggestedOpps.ContainsKey(_activeSearchName))
                    {
                        LoadAndActivateSearch(_activeSearchName, suggestedOpps[_activeSearchName]);
                        return; // Exit after loading active search
                    }
                }
                // Reached when the name is neither saved nor suggested, e.g. a saved search
                // deleted elsewhere; the key is cleared so the stale name is not retried next
                // time.
                _activeSearchName = "";
                Store.Insert(ACTIVE_SEARCH_KEY, "");// Reset active search
                // On an empty dictionary FirstOrDefault returns a default pair whose key is null,
                // which the check below skips.
                var firstLoad = suggestedOpps.FirstOrDefault();
                if (!string.IsNullOrEmpty(firstLoad.Key))
                {
                    LoadAndActivateSearch(firstLoad.Key, firstLoad.Value);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Error loading active search");
            }
        }
        /// <summary>
        /// Deletes a saved search after the user confirms it, rebuilds the saved-search list, and
        /// moves the active search to the first suggested one if the deleted search was active.
        /// </summary>
        private void DeleteSavedSearch(string searchName)
        {
            if (ConfirmBox.Show(
                Strings.Strings.Get("MSG_OPPDELCONFIRM") +
                "\r\nName: " + searchName,
                ConfirmBox.Buttons.YesNo,
                ConfirmBox.Icons.Question) == DialogResult.Yes)
            {
                oppfin.DeleteWL(searchName);

                // The list is rebuilt after the delete so that cbotemp no longer shows the removed
                // name.
                Loadsubcbo();

                if (_activeSearchName == searchName)
                {
                    _activeSearchName = "";
                    Store.Insert(ACTIVE_SEARCH_KEY, "");// Reset active search
                    var suggestedOpps = GetSuggestedOpportunities();

                    if (suggestedOpps.Count > 0)
                    {
                        var firstSearch = suggestedOpps.First();
                        LoadAndActivateSearch(firstSearch.Key, firstSearch.Value);
                    }
                }

                RefreshSuggestions();
                ConfirmBox.Show("Search '" + searchName + "' deleted successfully.");
                // The flag is cleared after any deletion; onsaveclick reads it to decide whether a
                // newly saved search becomes the active one.
                ismaxcountreach = false;
            }
        }
        /// <summary>
        /// Fills cbotemp with the saved names and keeps a copy in oppfinder. Unlike Loadsubcbo, no
        /// "Select" placeholder is added.
        /// </summary>
        private void LoadSavedSearches()
        {
            try
            {
                oppfinder = oppfin.GetWL().ToList();
                cbotemp.Items.Clear();
                foreach (var oppfind in oppfinder)
                {
                    cbotemp.Items.Add(oppfind);
                }
            }
            catch (Exception)
            {
                // On failure oppfinder becomes an empty list, while cbotemp keeps whatever items
                // were added before the exception.
                oppfinder = new List<string>();
                return;
            }
        }
        /// <summary>
        /// Saves the current criteria under a name from the dialog and, when the save is not
        /// blocked by the maximum count, makes that name the active search.
        /// </summary>
        private void onsaveclick(object sender, EventArgs e)
        {
            using (var dialog = new SaveSearchDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Layout is suspended for the whole save; the finally block resumes it even
                    // when a return inside the try exits early.
                    SuspendLayout();
                    try
                    {
                        var name = dialog.SearchName;

                        // Check if name conflicts with suggested opportunities
                        var suggestedOpps = GetSuggestedOpportunities();
                        // Names used by suggested opportunities are reserved, so a lookup by name
                        // in LoadActiveSearch cannot confuse the two kinds.
                        if (suggestedOpps.ContainsKey(name))
                        {
                            ConfirmBox.Show(
                                $"Cannot save with name '{name}' as it's already used by a suggested opportunity. Please choose a different name.",
                                ConfirmBox.Buttons.OK,
                                ConfirmBox.Icons.Warning);
                            return;
                        }

                        if (oppfin.Contains(name))
                        {
                            if (ConfirmBox.Show(
                                $"Search '{name}' already exists. Do you want to overwrite it?",
                                ConfirmBox.Buttons.YesNo,
                                ConfirmBox.Icons.Question) == DialogResult.No)
                            {
                                return;
                            }
                        }

                        // After SaveSearch runs, ismaxcountreach tells whether the limit stopped
                        // the save; only when it is false is the name stored as active.
                        SaveSearch(name);

                        // Load the saved search as active
                        if (ismaxcountreach == false)
                        {
                            _activeSearchName = name;

                            // Writing the key now means the next load restores this search even if
                            // the window is not closed normally.
                            Store.Insert(ACTIVE_SEARCH_KEY, name);
                            if (lblfindername != null)
                            {
                                lblfindername.Text = name;
                            };
                            RefreshSuggestions();
                        }
                    }
                    catch (Exception ex)
                    {
                        ConfirmBox.Show(
                            $"Error saving search: {ex.Message}",
                            ConfirmBox.Buttons.OK,
                            ConfirmBox.Icons.Error);
                    }
                    finally
                    {
                        this.ResumeLayout(true);
                    }

                }
            }
        }

        /// <summary>
        /// Switches to descending order, highlights the descending button, and reruns the scan so
        /// the new order is applied at once.
        /// </summary>
        private void OnSortingDesc(object sender, EventArgs e)
        {
            // This value is also sent as sortType in the background criteria upload.
            _sortType = "DESC";
            if (_tsAsc != null)
                _tsAsc.BackColor = Themes.CurrentThemeId() == 0 ? Color.FromArgb(200, 200, 200) : Color.Transparent;
            if (_tsDesc != null)
                _tsDesc.BackColor = Color.LightSkyBlue;
            btnScan.Enabled = true;
            PerformScan();
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// The mirror of OnSortingDesc: it sets ascending order, swaps the highlight, rescans and
        /// refocuses the table.
        /// </summary>
        private void OnsortingAsc(object sender, EventArgs e)
        {
            _sortType = "ASC";
            if (_tsAsc != null)
                _tsAsc.BackColor = Color.LightSkyBlue;
            if (_tsDesc != null)
                _tsDesc.BackColor = Themes.CurrentThemeId() == 0 ? Color.FromArgb(200, 200, 200) : Color.Transparent;
            btnScan.Enabled = true;
            PerformScan();
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Opens the help link registered under "OPF"; an empty link or a missing entry does
        /// nothing.
        /// </summary>
        private void tb_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.MenuLinks.ContainsKey("OPF"))
            {
                var currentLink = FeatureMaster.MenuLinks["OPF"];
                if (currentLink == "")
                    return;
                Process.Start(currentLink);
            }
        }
        /// <summary>
        /// Exports the current rows as tab-separated text with a header row of localized column
        /// names, in UTF-16, whatever extension is chosen.
        /// </summary>
        private void OnCopyExcel(object sender, EventArgs e)
        {
            // The export is allowed only when the feature check accepts COPYTOEXCEL; otherwise it
            // returns with no message.
            if (!FeatureMaster.Accepted("COPYTOEXCEL"))
            {
                return;
            }
            SaveFileDialog _dialog = new SaveFileDialog();
            _dialog.AddExtension = true;
            _dialog.Filter = @"CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt";

            if (_dialog.ShowDialog() != DialogResult.OK)
                return;

            string filepath = _dialog.FileName;

            if (filepath.Trim() == "")
                return;

            var stbuilder = new System.Text.StringBuilder();

            // The header is built from the localized names of _col, in the same order the row loop
            // uses.
            string toexcel = _col.Aggregate("", (current, t) => current + (Strings.Strings.Get(t.ID) + "\t"));
            // With no rows the method returns after the dialog and no file is created.
            if (_allrow == null || _allrow.Length == 0)
                return;
            for (var v = 0; v < _allrow.Length; v++)
            {
                for (var w = 0; w < _col.Length; w++)
                {
                    string colid = _col[w].ID;
                    // These are prefix matches, so SYMBOL_CHANGE also covers SYMBOL_CHANGEPC,
                    // SYMBOL_TOTVOL covers SYMBOL_TOTVOLLK and SYMBOL_TOTVAL covers
                    // SYMBOL_TOTVALCR.
                    if (colid.StartsWith("SYMBOL_TPRICE") || colid.StartsWith("SYMBOL_CHANGE") || colid.StartsWith("SYMBOL_CHANGEPC")
                        || colid.StartsWith("SYM_RANGEPERC") || colid.StartsWith("SYM_BIDOFFERRATIO") || colid.StartsWith("SYM_SPREADPERC")
                        || colid.StartsWith("SYM_PERATIO") || colid.StartsWith("ONE_YER_RET") || colid.StartsWith("YER_TODATE_RET")
                        || colid.StartsWith("SYM_MARKETCAPCr") || colid.StartsWith("SYMBOL_TOTVOL") || colid.StartsWith("SYMBOL_TOTVAL")
                        || colid.StartsWith("WITHINYRHIGHOPP") || colid.StartsWith("52WKHIGH") || colid.StartsWith("WITHINYRLOWOPP")
                        || colid.StartsWith("52WKLOW") || colid.StartsWith("VOLCHGPC"))
                    {
                        double val = 0.0;
                        // A value that does not parse, such as an empty cell, stays 0 and is
                        // written as "0.00".
                        double.TryParse(_allrow[v][_col[w].ID].ToString(), out val);
                        // The number is written with a point under any culture, so a comma
                        // separator cannot break the column, e.g. 1234.5 is written as "1234.50".
                        stbuilder.Append(val.ToString("F2", System.Globalization.CultureInfo.InvariantCulture).Replace(",", "") + "\t");
                    }
                    else
                        stbuilder.Append(_allrow[v][_col[w].ID]?.ToString() + "\t");
                }
                stbuilder.Append("\r\n");
            }
            string finalToexcel = toexcel + "\r\n" + stbuilder;
            try
            {
                // FileMode.Create truncates an existing file, so a repeated export to the same
                // path replaces its contents.
                var sw = new System.IO.StreamWriter(new System.IO.FileStream(filepath, System.IO.FileMode.Create,
                    System.IO.FileAccess.ReadWrite), System.Text.Encoding.Unicode);
                using (sw)
                {
                    sw.Write(finalToexcel);
                }
            }
            catch (Exception ex)
            {
                // Write errors, such as a file locked by another program, are logged and the user
                // gets no message.
                Logs.Write(ex, "Copy to XL Issues in Opportunity Finder");
            }
        }
        /// <summary>
        /// Builds the five single-button tool strips (export, help, save, descending, ascending)
        /// and places each in its own panel.
        /// </summary>
        void LoadXl()
        {
            ToolStrip ts = new ToolStrip();
            var tb = new ToolStripButton(Images.Images.Get("COPYTOEXCEL"))
            {
                ToolTipText = Strings.Strings.Get("COPYTOEXCEL")
            };
            tb.Click += OnCopyExcel;
            ts.Items.Add(tb);
            ts.BackColor = Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.Cursor = Cursors.Hand;
            ts.Padding = new Padding(0);
            ts.Margin = new Padding(0);
            ts.Renderer = new ToolStripOverride();
            pnlImage.Controls.Add(ts);

            // The help strip uses CToolStrip rather than a plain ToolStrip; the other strips are
            // plain.
            ts = new CToolStrip();
            tb = new ToolStripButton(Images.Images.Get("HELP"));
            tb.ToolTipText = Strings.Strings.Get("HELP");
            tb.Click += tb_Click;
            ts.Items.Add(tb);
            ts.BackColor = Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.Cursor = Cursors.Hand;
            ts.Padding = new Padding(0);
            ts.Margin = new Padding(0);
            ts.Renderer = new ToolStripOverride();
            pnlhelp.Controls.Add(ts);

            ts = new ToolStrip();
            tb = new ToolStripButton(Images.Images.Get("OPPFINDERSAVE")) { ToolTipText = Strings.Strings.Get("SAVE") };
            tb.Click += onsaveclick;
            ts.Items.Add(tb);
            ts.BackColor = Themes.CurrentThemeId() == 0 ? Color.FromArgb(200, 200, 200) : Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.Renderer = new ToolStripOverride();
            ts.Cursor = Cursors.Hand;
            ts.Padding = new Padding(0);
            ts.Margin = new Padding(0);
            pnlsave.Controls.Add(ts);
            pnlsave.BorderWidth = 0;
            pnlsave.BorderColor = Color.Transparent;
            // The sort strips are kept in fields so that OnSortingDesc and OnsortingAsc can
            // recolour them; those handlers null-check the fields before use.
            _tsDesc = new ToolStrip();
            tb = new ToolStripButton(Images.Images.Get("OPPFINDERDESC")) { ToolTipText = Strings.Strings.Get("DESCENDING") };
            tb.Click += OnSortingDesc;
            _tsDesc.Items.Add(tb);
            _tsDesc.BackColor = Color.Transparent;
            _tsDesc.GripStyle = ToolStripGripStyle.Hidden;
            _tsDesc.Cursor = Cursors.Hand;
            _tsDesc.Renderer = new ToolStripOverride();
            _tsDesc.Padding = new Padding(0);
            _tsDesc.Margin = new Padding(0);
            pnldesc.Controls.Add(_tsDesc);
            _tsAsc = new ToolStrip();
            tb = new ToolStripButton(Images.Images.Get("OPPFINDERASC")) { ToolTipText = Strings.Strings.Get("ASCENDING") };
            tb.Click += OnsortingAsc;
            _tsAsc.Items.Add(tb);
            _tsAsc.BackColor = Color.Transparent;
            _tsAsc.GripStyle = ToolStripGripStyle.Hidden;
            _tsAsc.Cursor = Cursors.Hand;
            _tsAsc.Padding = new Padding(0);
            _tsAsc.Margin = new Padding(0);
            _tsAsc.Renderer = new ToolStripOverride();
            pnlasc.Controls.Add(_tsAsc);
        }
        /// <summary>
        /// Creates the result table's columns and commits them, so the empty table starts with no
        /// pending changes.
        /// </summary>
        private void GetInitialMarketData()
        {
            CreateTableStruct();
            _dtSymbolData.AcceptChanges();
        }

        /// <summary>
        /// Defines the result columns. Columns added without a type, such as RowId, Ticker,
        /// 52WKHIGH and 52WKLOW, hold strings. Adding a column name twice throws in
        /// DataColumnCollection, so this must run only once per table.
        /// </summary>
        private void CreateTableStruct()
        {
            _dtSymbolData.Columns.Add("RowId");
            _dtSymbolData.Columns.Add("Exchange");
            _dtSymbolData.Columns.Add("SYMBOL_ID");
            _dtSymbolData.Columns.Add("Ticker");
            _dtSymbolData.Columns.Add("SYMBOL_TPRICE", typeof(float));
            _dtSymbolData.Columns.Add("SYMBOL_CHANGE", typeof(float));
            _dtSymbolData.Columns.Add("SYMBOL_CHANGEPC", typeof(float));
            _dtSymbolData.Columns.Add("High", typeof(float));
            _dtSymbolData.Columns.Add("Low", typeof(float));
            _dtSymbolData.Columns.Add("Open", typeof(float));
            _dtSymbolData.Columns.Add("Close", typeof(float));
            _dtSymbolData.Columns.Add("SYMBOL_TOTVOLLK", typeof(double));
            _dtSymbolData.Columns.Add("SYM_BIDOFFERRATIO", typeof(double));
            _dtSymbolData.Columns.Add("SYM_RANGEPERC", typeof(double));
            _dtSymbolData.Columns.Add("SYM_SPREADPERC", typeof(double));
            _dtSymbolData.Columns.Add("ONE_YER_RET", typeof(float));
            _dtSymbolData.Columns.Add("YER_TODATE_RET", typeof(double));
            _dtSymbolData.Columns.Add("SYM_PERATIO", typeof(double));
            _dtSymbolData.Columns.Add("SYM_MARKETCAPCr", typeof(double));
            _dtSymbolData.Columns.Add("SYMBOL_TOTVALCR", typeof(double));
            // Token is the integer that the double-click, selection and volume-highlight code
            // parse from each row.
            _dtSymbolData.Columns.Add("Token", typeof(int));
            _dtSymbolData.Columns.Add("WITHINYRHIGHOPP", typeof(float));
            _dtSymbolData.Columns.Add("52WKHIGH");
            _dtSymbolData.Columns.Add("WITHINYRLOWOPP", typeof(float));
            _dtSymbolData.Columns.Add("52WKLOW");
            _dtSymbolData.Columns.Add("VOLCHGPC", typeof(double));
            _dtSymbolData.Columns.Add("FOURTEENDMAVG", typeof(double));
            _dtSymbolData.Columns.Add("FIFTYDMVG", typeof(double));
            _dtSymbolData.Columns.Add("HUNDREDDMVG", typeof(double));
            _dtSymbolData.Columns.Add("TWOHUNDREDDMVG", typeof(double));
            _dtSymbolData.Columns.Add("FOURTEENDMAVGFrmper", typeof(double));
            _dtSymbolData.Columns.Add("FIFTYDMVGFrmper", typeof(double));
            _dtSymbolData.Columns.Add("HUNDREDDMVGFrmper", typeof(double));
            _dtSymbolData.Columns.Add("TWOHUNDREDDMVGFrmper", typeof(double));
            _dtSymbolData.Columns.Add("MTBETA", typeof(double));
            _dtSymbolData.Columns.Add("MTALPHA", typeof(double));
            _dtSymbolData.Columns.Add("MTMAXDDN", typeof(double));
            _dtSymbolData.Columns.Add("ANNUALIZEDRETURN3YR", typeof(double));
            _dtSymbolData.Columns.Add("ANNUALIZEDRETURN5YR", typeof(double));
            _dtSymbolData.Columns.Add("MTSHARPERATIO", typeof(double));
            _dtSymbolData.Columns.Add("MTSORTINORATIO", typeof(double));
            _dtSymbolData.Columns.Add("MTINFORMATIONRATIO", typeof(double));
        }
        /// <summary>
        /// Opens the symbol context action for the double-clicked row's token; out-of-range rows
        /// are ignored.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _allrow == null || _allrow.Length <= rowIndex)
                return;
            int token;
            // A token that fails to parse leaves token at 0, and 0 is passed on.
            int.TryParse(_allrow[rowIndex]["Token"].ToString(), out token);
            _cMenuSym.DoubleClickEvent(token);
        }
        /// <summary>
        /// Runs only while the tab at index 1 is selected. It shows the row's ticker and OHLC
        /// values and publishes its token as the current symbol.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (tabControl1.SelectedIndex == 1)
            {
                if (cboExchange.Text == null || rowIndex < 0 || _allrow == null || _allrow.Length < 1 || _allrow.Length <= rowIndex)
                    return;

                this.RowIndex = rowIndex;
                // Missing values show as empty text rather than throwing.
                this.lblSymbolD.Text = _allrow[rowIndex]["Ticker"]?.ToString() ?? "";
                this.lblOpenD.Text = _allrow[rowIndex]["Open"]?.ToString() ?? "";
                this.lblHighD.Text = _allrow[rowIndex]["High"]?.ToString() ?? "";
                this.lblLowD.Text = _allrow[rowIndex]["Low"]?.ToString() ?? "";
                this.lblCloseD.Text = _allrow[rowIndex]["Close"]?.ToString() ?? "";

                int v1;
                // The parsed token, 0 when parsing fails, becomes the selection in the context
                // menu, the table, LoginManager and both event channels.
                int.TryParse(_allrow[rowIndex]["Token"].ToString(), out v1);
                _cMenuSym.selectedToken = v1;
                _tbl.selectedToken = v1;

                // Selection is cleared on every row except row 0.
                if (rowIndex > 0)
                    _tbl.ClearSelection(_tbl);

                LoginManager.LastTokenSelected = v1;
                if (this._workspace != "")
                {
                    // Linked windows get the token on the workspace channel when one is set, and
                    // all listeners get it through "SymbolChanged".
                    EventManager.Invoke(this._workspace, v1);
                }
                EventManager.Invoke("SymbolChanged", v1);
            }
        }
        /// <summary>
        /// Formats one cell as it is painted: sign colours, two-decimal numbers, NA for zero
        /// ratios, highlighted volume, and a fill colour for columns that match the active
        /// criteria.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || _allrow == null || _allrow.Length < 1 || _allrow.Length <= e.Row)
                return;
            // headerText is the localized column name; it is remapped below so that it can be
            // compared with the criterion names _cb1 to _cb4.
            string itemAtRow = _allrow[e.Row][e.ID].ToString();
            string headerText = Strings.Strings.Get(e.ID);
            // The "% above" mapping applies when any of the three criteria mentions it. The "%
            // below" mapping is applied afterwards to the result, so with both kinds selected a
            // header can pass through both maps.
            if (cboR1.SelectedItem.ToString().Contains("% above") || cboR2.SelectedItem.ToString().Contains("% above") || cboR3.SelectedItem.ToString().Contains("% above"))
            {
                if (columnnamemapping.ContainsKey(headerText))
                {
                    headerText = columnnamemapping[headerText];
                }
            }
            if (cboR1.SelectedItem.ToString().Contains("% below") || cboR2.SelectedItem.ToString().Contains("% below") || cboR3.SelectedItem.ToString().Contains("% below"))
            {
                if (columnnamemappingBelow.ContainsKey(headerText))
                {
                    headerText = columnnamemappingBelow[headerText];
                }
            }
            int rval = 0;
            Math.DivRem(e.Row, 3, out rval);

            if (e.ID.StartsWith("SYMBOL_CHANGE") || e.ID.StartsWith("ONE_YER_RET") || e.ID.StartsWith("YER_TODATE_RET"))
            {
                // A leading minus gives the down colour, and text starting with "0.00" keeps the
                // default colour. Any other text, e.g. "1.25", gets the up colour.
                if (itemAtRow.StartsWith("-"))
                {
                    e.TextColor = Core.Table.TableDefaults.ChangeDownColor;
                }
                else if (!itemAtRow.StartsWith("0.00"))
                {
                    e.TextColor = Core.Table.TableDefaults.ChangeUpColor;
                }
            }
            if (e.ID.StartsWith("SYMBOL_TPRICE") || e.ID.StartsWith("SYMBOL_CHANGE") || e.ID.StartsWith("SYMBOL_CHANGEPC")
                || e.ID.StartsWith("SYM_RANGEPERC") || e.ID.StartsWith("SYM_BIDOFFERRATIO") || e.ID.StartsWith("SYM_SPREADPERC")
                || e.ID.StartsWith("SYM_PERATIO") || e.ID.StartsWith("ONE_YER_RET") || e.ID.StartsWith("YER_TODATE_RET")
                || e.ID.StartsWith("SYM_MARKETCAPCr") || e.ID.StartsWith("SYMBOL_TOTVOL") || e.ID.StartsWith("SYMBOL_TOTVAL")
                || e.ID.StartsWith("WITHINYRHIGHOPP") || e.ID.StartsWith("52WKHIGH") || e.ID.StartsWith("WITHINYRLOWOPP")
                || e.ID.StartsWith("52WKLOW") || e.ID.StartsWith("VOLCHGPC")
                || e.ID.StartsWith("FOURTEENDMAVG") || e.ID.StartsWith("FIFTYDMVG")
                || e.ID.StartsWith("TWOHUNDREDDMVG") || e.ID.StartsWith("HUNDREDDMVG")
                || e.ID.StartsWith("MTBETA")
                || e.ID.StartsWith("MTALPHA")
                || e.ID.StartsWith("MTMAXDDN")
                || e.ID.StartsWith("ANNUALIZEDRETURN3YR")
                || e.ID.StartsWith("ANNUALIZEDRETURN5YR")
                || e.ID.StartsWith("MTSHARPERATIO")
                || e.ID.StartsWith("MTSORTINORATIO")
                || e.ID.StartsWith("MTINFORMATIONRATIO"))
            {
                double fVal;
                double.TryParse(itemAtRow, out fVal);
                // Numeric columns always show two decimals with a point. Unparseable text becomes
                // 0, e.g. "" shows as "0.00" and "12.345" as "12.35".
                e.CellValue = fVal.ToString("F2", System.Globalization.CultureInfo.InvariantCulture).Replace(",", "");
            }
            else
                e.CellValue = itemAtRow;
            if (e.ID.StartsWith("SYMBOL_TOTVOLLK"))
            {
                int token;
                int.TryParse(_allrow[e.Row]["Token"].ToString(), out token);
                // Volume is coloured blue, or a lighter blue outside theme 1, when the indicator
                // menu flags this token as unusual.
                if (_cMenuInd.isunusual(token))
                {
                    if (Themes.CurrentThemeId() == 1)
                        e.TextColor = Color.Blue;
                    else
                        e.TextColor = Color.FromArgb(0, 175, 240);
                }
            }
            if (e.ID.StartsWith("SYM_RANGEPERC") || e.ID.StartsWith("SYM_SPREADPERC") || e.ID.StartsWith("SYM_BIDOFFERRATIO"))
            {
                // The test is on the raw cell text, not the formatted value, so a stored "0.00" in
                // these three ratio columns is shown as NA.
                if (itemAtRow.Equals("0.00"))
                {
                    e.CellValue = "NA";
                }
            }
            // A column is filled when it matches a criterion whose combo is enabled; the _cb4
            // match below has no enabled check. Later matches overwrite the same fill, which is
            // the same colour for any match under one theme.
            if (cboR1.Enabled == true && headerText == _cb1)
            {
                if (Core.Table.Themes.CurrentThemeId() == 1)
                    e.FillColor = Color.FromArgb(220, 220, 255);
                else
                    e.FillColor = Color.FromArgb(140, 140, 140);
            }
            if (cboR2.Enabled == true && headerText == _cb2)
            {
                if (Core.Table.Themes.CurrentThemeId() == 1)
                    e.FillColor = Color.FromArgb(220, 220, 255);
                else
                    e.FillColor = Color.FromArgb(140, 140, 140);
            }
            if (cboR3.Enabled == true && headerText == _cb3)
            {
                if (Core.Table.Themes.CurrentThemeId() == 1)
                    e.FillColor = Color.FromArgb(220, 220, 255);
                else
                    e.FillColor = Color.FromArgb(140, 140, 140);
            }
            if (headerText == _cb4)
            {
                if (Core.Table.Themes.CurrentThemeId() == 1)
                    e.FillColor = Color.FromArgb(220, 220, 255);
                else
                    e.FillColor = Color.FromArgb(140, 140, 140);
            }
        }

        /// <summary>
        /// Releases table and token subscriptions and the loading panel, saves control values, and
        /// stores the active search name for the next OnLoad. The finally block makes sure the base
        /// handler runs even if a step throws.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            try
            {
                if (null != this._tbl)
                {
                    _tbl.RemoveTableList(this._tbl);
                }

                // Both token lists are removed only when they hold entries, so empty or missing
                // lists make no call.
                if (_oldTokens != null && _oldTokens.Count > 0)
                    BList.RemoveTradeFnOToken(_oldTokens);
                if (_idxTokens != null && _idxTokens.Count > 0)
                    BList.RemoveTradeFnOToken(_idxTokens);
                if (_loadingPanel != null)
                {
                    _loadingPanel.Dispose();
                    _loadingPanel = null;
                }
                DisposeAllControls(pnlSavedSearches);
                savecontrols();
                // This is written last, after the other cleanup, so a failure in an earlier step
                // skips it and leaves the previously stored name in place.
                Store.Insert(ACTIVE_SEARCH_KEY, _activeSearchName);
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Error in OnHandleDestroyed");
            }
            finally
            {
                base.OnHandleDestroyed(e);
            }
        }

        /// <summary>
        /// Restores criteria from a comma-separated store entry. The positions are fixed, and the
        /// method does nothing when the entry is missing or has fewer than 17 fields.
        /// </summary>
        private void SetControls()
        {
            string data = Store.Get("OPPFinder");
            if (string.IsNullOrEmpty(data)) return;

            string[] values = data.Split(new[] { ',' });

            if (values.Length < 17) return;
            // bool.Parse accepts only "True" or "False" in any case; any other text throws, and
            // this method does not catch it.
            chkR1.Checked = bool.Parse(values[0]);
            txtFrom1.Text = values[1];
            txtTo1.Text = values[2];
            chkR2.Checked = bool.Parse(values[3]);
            txtFrom2.Text = values[4];
            txtTo2.Text = values[5];
            chkR3.Checked = bool.Parse(values[6]);
            txtFrom3.Text = values[7];
            txtTo3.Text = values[8];
            // Fields 9 to 12 are not read here; the selections come from fields 13 to 15 and the
            // sort order from field 16.
            cboExchange.SelectedItem = values[13];
            cboSectors.SelectedItem = values[14];
            cboOrderByValue.SelectedItem = values[15];
            _sortType = values[16];
        }
        /// <summary>
        /// Rebuilds cbotemp with a "Select" placeholder at index 0 followed by the saved names,
        /// leaving the placeholder selected.
        /// </summary>
        void Loadsubcbo()
        {
            cbotemp.Items.Clear();
            cbotemp.Items.Add("Select");
            cbotemp.SelectedIndex = 0;
            var alloppfinders = oppfin.GetWL();
            // With no saved searches, only the placeholder remains.
            if (alloppfinders == null || alloppfinders.Length == 0)
                return;
            foreach (var finders in alloppfinders)
                cbotemp.Items.Add(finders);
        }
        /// <summary>
        /// Selects the given name in cbotemp. IndexOf returns -1 for an unknown name, which clears
        /// the selection, and any exception is swallowed.
        /// </summary>
        void Loaddefault(string def)
        {
            try
            {
                cbotemp.SelectedIndex = cbotemp.Items.IndexOf(def);
            }
            catch { };
        }

        /// <summary>
        /// Opens table customization using the layout that _tm supplies.
        /// </summary>
        private void OnCustomizeClick(object sender, EventArgs e)
        {
            _tbl.Customize(_tm.CustomizeTable());
        }
    }
}
