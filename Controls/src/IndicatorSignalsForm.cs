/*
 * Form that shows one comma-joined line of indicator signals per ticker for the ISINs handed to
 * its constructor. The constructor builds the grid and at once starts LoadDataAsync, which asks
 * IndicatorSignalsClient for signals, drops results without indicators, flattens the rest with
 * ConvertToDataTable and groups those rows by ticker into a two-column summary table bound to the
 * grid. A static counter goes up on each load and down when a window handle is destroyed, and all
 * instances share it.
 */
using Core;
using AppLogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Controls
{
    public class IndicatorSignalsForm : WSForm
    {
        private CDataGridView dgvIndicators;
        private Button btnLoadData;
        private Button btnRefresh;
        private Label lblTitle;
        private Label lblStatus;
        private Panel panelTop;
        private Panel panelGrid;
        private TextBox txtISINs;
        private Label lblISINs;
        private IndicatorSignalsClient _client;
        /// <summary>
        /// Shared by every instance; changed only in OnLoad and OnHandleDestroyed.
        /// </summary>
        public static int IndicatorFrmCount = 0;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The constructor replaces this with the caller's list itself, not a copy, so later
        /// changes to that list show up on the next load.
        /// </summary>
        private List<string> ISINIndicator = new List<string>();

        public IndicatorSignalsForm(List<string> tickerISIN)
        {
            InitializeComponent();
            // The client, and the grid built by InitializeCustomControls, must exist before the
            // load below, which uses both.
            _client = new IndicatorSignalsClient();
            ISINIndicator = tickerISIN;
            InitializeCustomControls();

            // The load runs up to its first await, and the constructor returns while the request
            // is still pending; the grid fills in when the request completes.
            BtnLoadData_Click(null, null);

        }

        private void InitializeCustomControls()
        {

            panelTop = new Panel
            {
                Dock = DockStyle.Top,
                Height = 50,
                BackColor = Color.FromArgb(240, 240, 240),
                Padding = new Padding(5)
            };

            lblTitle = new Label
            {
                Text = "Indicator Signals",
                Font = new Font("Segoe UI", 12, FontStyle.Bold),
                Location = new Point(15, 10),
                AutoSize = true,
                ForeColor = Color.FromArgb(64, 64, 64)
            };

            panelTop.Controls.Add(lblTitle);

            panelGrid = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(2)
            };

            dgvIndicators = new CDataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = Color.White,
                BorderStyle = BorderStyle.None,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
                EnableHeadersVisualStyles = false,
                RowHeadersVisible = false,
                MultiSelect = false,
                AllowUserToResizeRows = false,
                ColumnHeadersHeight = 35,
                RowTemplate = { Height = 28 }
            };

            dgvIndicators.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 10f, FontStyle.Regular);
            dgvIndicators.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9f);

            panelGrid.Controls.Add(dgvIndicators);

            Color newBorderColor = Color.FromArgb(230, 230, 230);
            ApplyLightBordersToGrid(dgvIndicators, newBorderColor);

            // panelTop is added last so docking lays it out first, taking its 50 pixels at the top
            // before the Fill panel takes the rest of the space.
            this.Controls.Add(panelGrid);
            this.Controls.Add(panelTop);
        }
        /// <summary>
        /// Called before the grid has a data source, so the header loop finds no columns and only
        /// the grid-wide border and color settings take effect.
        /// </summary>
        private void ApplyLightBordersToGrid(DataGridView grid, Color borderColor)
        {
            grid.GridColor = borderColor;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            grid.BorderStyle = BorderStyle.None;

            foreach (DataGridViewColumn col in grid.Columns)
            {
                if (col.HeaderCell.Style != null)
                {
                    col.HeaderCell.Style.SelectionBackColor = grid.ColumnHeadersDefaultCellStyle.BackColor;
                }
            }
        }
        /// <summary>
        /// Both handlers only await LoadDataAsync, which catches exceptions from its body, so
        /// nothing escapes these async void methods.
        /// </summary>
        private async void BtnLoadData_Click(object sender, EventArgs e)
        {

            await LoadDataAsync();
        }

        private async void BtnRefresh_Click(object sender, EventArgs e)
        {

            await LoadDataAsync();
        }

        private async System.Threading.Tasks.Task LoadDataAsync()
        {
            try
            {
                // Reset in finally, so the wait cursor is cleared after success, after a null
                // response and after an error.
                this.Cursor = Cursors.WaitCursor;
                List<string> isins = ISINIndicator;

                ApiResponse response = await _client.GetIndicatorSignalsAsync(isins);

                // A null response has already been reported by the client, so nothing changes; a
                // null Results list makes the filter below throw into the catch.
                if (response != null)
                {
                    // Keep only the results that carry at least one indicator
                    response.Results = response.Results
                                .Where(x => x.Indicators != null && x.Indicators.Count > 0)
                                .ToList();
                    // After the filter, the detail table holds only indicator rows and
                    // not-processed rows; the not-processed rows carry their reason in Status and
                    // are dropped by the grouping below.
                    DataTable dt = _client.ConvertToDataTable(response);
                    if (dt != null)
                    {
                        DataTable summaryDt = new DataTable();
                        summaryDt.Columns.Add("Ticker", typeof(string));
                        summaryDt.Columns.Add("Indicator Signals", typeof(string));

                        // Keeps Processed rows whose Indicator is non-empty, groups them by Ticker
                        // in response order and joins each group, e.g. ticker ABC with RSI/Buy and
                        // MACD/Sell gives the line "RSI - Buy, MACD - Sell"; tickers are then
                        // sorted.
                        var groupedData = dt.AsEnumerable()
                            .Where(row => row["Status"].ToString() == "Processed")
                            .Where(row => !string.IsNullOrEmpty(row["Indicator"].ToString()))
                            .GroupBy(row => row["Ticker"].ToString())
                            .Select(g => new
                            {
                                Ticker = g.Key,
                                Signals = string.Join(", ", g.Select(row =>
                                    $"{row["Indicator"]} - {row["Signal"]}"))
                            })
                            .OrderBy(x => x.Ticker);

                        foreach (var item in groupedData)
                        {
                            summaryDt.Rows.Add(item.Ticker, item.Signals);
                        }

                        // Binding a new table replaces whatever an earlier load showed.
                        dgvIndicators.DataSource = summaryDt;


                        dgvIndicators.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                        dgvIndicators.AllowUserToAddRows = false;
                        dgvIndicators.AllowUserToDeleteRows = false;
                        dgvIndicators.ReadOnly = true;
                        dgvIndicators.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


                        // These names must match the summaryDt columns above, or the lookup yields
                        // null and setting Width throws.
                        dgvIndicators.Columns["Ticker"].Width = 150;
                        dgvIndicators.Columns["Indicator Signals"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                }
            }
            catch (Exception ex)
            {
                if (lblStatus != null)
                {
                    lblStatus.Text = "Error occurred";
                    lblStatus.ForeColor = Color.Red;
                }
                MessageBox.Show("Error loading data:\n" + ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Both Accept overloads return true for any argument without inspecting it.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        private async void IndicatorSignalsForm_Load(object sender, EventArgs e)
        {

        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each load adds one to the shared count; the matching decrement is in
            // OnHandleDestroyed.
            IndicatorFrmCount++;
            this.Load += new EventHandler(IndicatorSignalsForm_Load);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            IndicatorFrmCount--;
            base.OnHandleDestroyed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 250);
            this.Name = "IndicatorSignalsForm";
            this.Text = "Indicator Signals";
            this.ResumeLayout(false);
        }
    }
}
