/*
 * Restores the form's filters, AND/OR toggles, sort order, results grid and detail labels to
 * defaults. It also loads key metrics in the background and afterwards repaints the table on the
 * UI thread if rows are present.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using Core;
using Newtonsoft.Json;
using System.Collections.Generic;
using AppLogs;
namespace Prog
{
    public partial class OppurtunityFinder : WndFrame
    {
        private void btnReset_Click(object sender, EventArgs e)
        {
            btnReset.NotifyDefault(false);
            lblexecutedtext.Text = "";
            lblfindername.Text = "";
            lblfetchRecords.Text = "0 Row(s) ";
            chkR1.Checked = true;
            chkR2.Checked = false;
            chkR3.Checked = false;
            txtFrom1.Text = "";
            txtTo1.Text = "";
            txtFrom2.Text = "";
            txtTo2.Text = "";
            txtFrom3.Text = "";
            txtTo3.Text = "";
            // These index defaults throw if a combo holds fewer items than the index plus one.
            cboR1.SelectedIndex = 2;
            cboR2.SelectedIndex = 3;
            cboR3.SelectedIndex = 5;
            cboOrderByValue.SelectedIndex = 2;
            // Ascending sort and AND joins match the button colors set below.
            _sortType = "ASC";
            _boolCnt = " AND ";
            _boolCnt1 = " AND ";
            btnAnd1.BackColor = Color.FromArgb(76, 175, 80);
            btnAnd1.ForeColor = Color.White;
            btnOr1.BackColor = Color.FromArgb(220, 220, 220);
            btnOr1.ForeColor = Color.Black;
            btnAnd2.BackColor = Color.FromArgb(76, 175, 80);
            btnAnd2.ForeColor = Color.White;
            btnOr2.BackColor = Color.FromArgb(220, 220, 220);
            btnOr2.ForeColor = Color.Black;
            // Emptying the data and setting RowCount to zero before invalidating makes the grid
            // repaint empty.
            _dtSymbolData.Clear();
            _allrow = null;
            _tbl.RowCount = 0;
            _tbl.Grid.Invalidate();
            lblTime.Text = "";
            lblSymbolD.Text = "---";
            lblOpenD.Text = "---";
            lblHighD.Text = "---";
            lblLowD.Text = "---";
            lblCloseD.Text = "---";
        }

        private static readonly object Locker = new object();

        private static List<KeyMetricsData> KeyMetricsStocks = new List<KeyMetricsData>();
        /// <summary>
        /// Static, so shared by every instance of the form.
        /// </summary>
        private static Dictionary<int, KeyMetricsData> dctKeyMetricsData = new Dictionary<int, KeyMetricsData>();//KeyMetricsData

        /// <summary>
        /// Checks for a disposed form or missing handle after the await, because BeginInvoke needs
        /// a live handle; errors are logged, not rethrown.
        /// </summary>
        private async Task LoadKeymetricsDataAsync(string _curl)
        {
            try
            {
                await LoadKeymetricsData(_curl);


                if (IsDisposed || !IsHandleCreated)
                    return;

                // Queues the repaint without waiting for it.
                BeginInvoke((Action)(() =>
                {
                    if (_tbl != null && _allrow != null && _allrow.Length > 0)
                    {
                        _tbl.InvalidateTable();
                    }
                }));
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Background key metrics loading failed");
            }
        }
    }
}
