/*
 * Restores a saved scanner search from a "||"-delimited string into the form's controls, builds a
 * readable summary of the chosen criteria, then runs a scan if Scan is enabled and repopulates the
 * saved-search list. Two connector fields hold " AND " or " OR ": the first is placed before
 * criterion 2 in the summary, the second before criterion 3. Loading a search and clicking the
 * connector buttons both recolor each button pair so the highlighted button matches the stored
 * connector. Dispose stops the timer before releasing the component container.
 */
using AppLogs;
using Core;
using Data;
using Net;
using Newtonsoft.Json;
using Strings;
using System;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;

namespace Prog
{
    public partial class OppurtunityFinder : WndFrame
    {
        /// <summary>
        /// Reads indexes 1-3 as checkbox flags, 4-6 as combo indexes, 7-12 as from/to texts, 13-16
        /// as exchange, sector, order and sort type, 17-18 as connectors and 20 as an index
        /// selection; index 0 and 19 are not read. Any parse or range error is caught, logged and
        /// reported by search name, but controls set before the error keep their new values.
        /// </summary>
        void LoadAndActivateSearch(string searchName, string searchData)
        {
            try
            {
                string[] parts = searchData.Split(new[] { "||" }, StringSplitOptions.None);
                // Strings with fewer than 21 fields return silently with nothing changed, so from
                // here on indexes 0-20 all exist.
                if (parts.Length < 21) return;

                // Set checkboxes
                chkR1.Checked = bool.Parse(parts[1]);   // chkR1
                chkR2.Checked = bool.Parse(parts[2]);   // chkR2
                chkR3.Checked = bool.Parse(parts[3]);   // chkR3

                // Now call their CheckedChanged handlers
                chkR1_CheckedChanged(null, null);
                // The handlers run only after all three Checked values are set, so each sees the
                // final state of the others; they receive null sender and args.
                chkR2_CheckedChanged(null, null);
                chkR3_CheckedChanged(null, null);


                // An index beyond a combo's item count throws here and lands in the catch block.
                cboR1.SelectedIndex = int.Parse(parts[4]);    // cboR1
                cboR2.SelectedIndex = int.Parse(parts[5]);    // cboR2
                cboR3.SelectedIndex = int.Parse(parts[6]);    // cboR3

                // Set number textboxes
                txtFrom1.Text = parts[7];
                txtTo1.Text = parts[8];
                txtFrom2.Text = parts[9];
                txtTo2.Text = parts[10];
                txtFrom3.Text = parts[11];
                txtTo3.Text = parts[12];

                // Dropdowns
                cboExchange.SelectedIndex = int.Parse(parts[13]);
                cboSectors.SelectedItem = parts[14].ToString();

                cboOrderByValue.SelectedIndex = int.Parse(parts[15]);

                _sortType = parts[16];

                if (chkR2.Checked==true)
                {
                    // When chkR2 is unchecked, _boolCnt keeps whatever value it already had, while
                    // _boolCnt1 below is cleared.
                    _boolCnt = parts[17];              // _boolCnt

                }

                if (chkR3.Checked == true)
                {
                    _boolCnt1 = parts[18];             // _boolCnt1
                }
                else
                {
                    _boolCnt1 = "";
                }


                // Update bool buttons visual state
              

                
                if (_boolCnt == " AND ")
                {
                    // Matching needs the exact padded values; any other connector, including an
                    // empty one, leaves that button pair's colors as they were.
                    SetButtonState(btnAnd1, btnOr1,
                        Color.FromArgb(0, 123, 255),
                        Color.FromArgb(220, 220, 220));
                }
                else if (_boolCnt == " OR ")
                {
                    SetButtonState(btnOr1, btnAnd1,
                        Color.FromArgb(0, 123, 255),
                        Color.FromArgb(220, 220, 220));
                }

                
                if (_boolCnt1 == " AND ")
                {
                    SetButtonState(btnAnd2, btnOr2,
                        Color.FromArgb(0, 123, 255),
                        Color.FromArgb(220, 220, 220));
                }
                else if (_boolCnt1 == " OR ")
                {
                    SetButtonState(btnOr2, btnAnd2,
            Color.FromArgb(0, 123, 255),
            Color.FromArgb(220, 220, 220));
                }
                // Select index
                if (parts.Length > 20 && cboidxperf.Items.Count > 0)
                    cboidxperf.SelectedIndex = int.Parse(parts[20]);

                // Save active search in memory
                _activeSearchName = searchName;
                // Records the loaded name under ACTIVE_SEARCH_KEY alongside the in-memory field.
                Store.Insert(ACTIVE_SEARCH_KEY, searchName);
                GetSearchDetailsFromData(searchData);
                string runningsearchname = "";
                if (chkR1.Checked == true)
                 {

                    // The summary uses the raw from/to texts; with criteria 1 and 2 checked,
                    // ranges 10-20 and 1-5 and " AND ", the label reads "Stocks with N1 10-20
                    // AND  N2 1-5 ", where N1 and N2 are display names and the extra spaces come
                    // from the padded connector.
                    string criteria = GetCriteriaDisplayName(int.Parse(parts[4]));
                    runningsearchname = runningsearchname + criteria + " " + parts[7] + "-" + parts[8] + " ";
                }

                    if (parts.Length > 17 && chkR2.Checked == true)
                    {
                        // A connector is added only when some criterion text already precedes it,
                        // so an unchecked first criterion leaves no leading AND/OR.
                        if (runningsearchname.Length > 0)
                        {
                            runningsearchname = runningsearchname + " " + _boolCnt + " ";
                        }
                        string criteria2 = GetCriteriaDisplayName(int.Parse(parts[5]));
                        runningsearchname = runningsearchname + criteria2 + " " + parts[9] + "-" + parts[10] + " ";
                    }

                    if (parts.Length > 18 && chkR3.Checked == true)
                    {
                        if (runningsearchname.Length > 0)
                    {
                        runningsearchname = runningsearchname + " " + _boolCnt1 + " ";
                    }
                    string criteria3 = GetCriteriaDisplayName(int.Parse(parts[6]));
                        runningsearchname = runningsearchname + criteria3 + " " + parts[11] + "-" + parts[12] + " ";
                  }

                    lblexecutedtext.Text = "Stocks with " + runningsearchname;

                //Set the search name in right corner;
                lblfindername.Text = searchName;

                // Run scan
                if (btnScan.Enabled) btnScan_Click(null, null);
                // Refresh dropdown suggestions
                RefreshSuggestions();
            }
                
            catch (Exception ex)
            {
                Logs.Write(ex, "Error loading and activating search");
                ConfirmBox.Show("Error loading search: " + searchName);
            }
        }

        /// <summary>
        /// Turns a combo index into its localized display name through _comboitems; a negative or
        /// too-large index gives "Unknown" instead of throwing.
        /// </summary>
        private string GetCriteriaDisplayName(int index)
        {
            if (index < 0 || index >= _comboitems.Length)
                return "Unknown";

            return Strings.Strings.Get(_comboitems[index]);
        }
        private void btnAnd1_Click(object sender, EventArgs e)
        {

           
            _boolCnt = " AND ";

            // Highlight AND, grey OR
            SetButtonState(btnAnd1, btnOr1,
                Color.FromArgb(0, 123, 255),
                Color.FromArgb(220, 220, 220));
            // Choosing a connector enables Scan, the same flag LoadAndActivateSearch checks before
            // running a scan automatically.
            btnScan.Enabled = true;
        }

        /// <summary>
        /// Returns without change if either button is null or disposed. Hover and pressed colors
        /// are set equal to the base color so the shown color stays the same when the mouse is over
        /// or pressing the button.
        /// </summary>
        private void SetButtonState(Button activeBtn, Button inactiveBtn, Color activeColor, Color inactiveColor)
        {
            if (activeBtn == null || inactiveBtn == null) return;
            if (activeBtn.IsDisposed || inactiveBtn.IsDisposed) return;

            // ResumeLayout sits in finally so layout resumes even if a property assignment throws.
            SuspendLayout();
            try
            {
                // Active button style
                activeBtn.BackColor = activeColor;
                activeBtn.ForeColor = Color.White;
                activeBtn.FlatAppearance.BorderColor = activeColor;
                activeBtn.FlatAppearance.MouseOverBackColor = activeColor;
                activeBtn.FlatAppearance.MouseDownBackColor = activeColor;

                // Inactive button style
                inactiveBtn.BackColor = inactiveColor;
                inactiveBtn.ForeColor = Color.Black;
                inactiveBtn.FlatAppearance.BorderColor = inactiveColor;
                inactiveBtn.FlatAppearance.MouseOverBackColor = inactiveColor;
                inactiveBtn.FlatAppearance.MouseDownBackColor = inactiveColor;
            }
            finally
            {
                ResumeLayout(true);
            }
        }


        private void btnOr1_Click(object sender, EventArgs e)
        {
            _boolCnt = " OR ";


            // Highlight OR, grey AND
            SetButtonState(btnOr1, btnAnd1,
                Color.FromArgb(0, 123, 255),
                Color.FromArgb(220, 220, 220));
            btnScan.Enabled = true;
        }

        private void btnAnd2_Click(object sender, EventArgs e)
        {
            _boolCnt1 = " AND ";
            // This pair sets only back and fore colors and calls Refresh to repaint at once,
            // leaving FlatAppearance colors untouched, unlike the first pair's SetButtonState
            // path.
            btnAnd2.BackColor = Color.FromArgb(0, 123, 255);
            btnAnd2.ForeColor = Color.White;
            btnAnd2.Refresh();
            btnOr2.BackColor = Color.FromArgb(220, 220, 220);
            btnOr2.ForeColor = Color.Black;
            btnOr2.Refresh();
            btnScan.Enabled = true;
        }

        private void btnOr2_Click(object sender, EventArgs e)
        {
            _boolCnt1 = " OR ";
            btnOr2.BackColor = Color.FromArgb(0, 123, 255);
            btnOr2.ForeColor = Color.White;
            btnOr2.Refresh();
            btnAnd2.BackColor = Color.FromArgb(220, 220, 220);
            btnAnd2.ForeColor = Color.Black;
            btnAnd2.Refresh();
            btnScan.Enabled = true;
        }

        /// <summary>
        /// Reloads the saved-search dropdown so a newly loaded or saved search appears.
        /// </summary>
        private void RefreshSuggestions()
        {
            // Repopulate the saved searches dropdown
            PopulateSavedSearches();
        }


        protected override void Dispose(bool disposing)
        {
            // Timer and container are released only on an explicit dispose with a non-null
            // container; the timer is stopped first, then the container, and base.Dispose always
            // runs.
            if (disposing && (components != null))
            {
                // Stop timers before disposing container
                if (timer1 != null)
                {
                    timer1.Stop();
                    timer1.Dispose();
                }

                // Dispose the container last
               
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
