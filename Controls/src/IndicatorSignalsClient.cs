/*
 * Fetches indicator signals for a list of ISINs and turns them into a flat table.
 * GetIndicatorSignalsAsync fills the server host into the endpoint, posts the ISINs as JSON and
 * returns the parsed ApiResponse, or null after logging and showing any error. ConvertToDataTable
 * flattens that response into seven string columns, and DisplayInGrid binds the table to a
 * DataGridView and sets column widths by name, so the column names used in both methods must stay
 * in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AppLogs;
using Core;
using Newtonsoft.Json;

namespace Controls
{
    public class IndicatorSignalsClient
    {

        private string _apiUrl = "https://{0}/api/eodanalytics/BulkData/IndicatorSignalsByISIN/CASH/Daily";

        public async System.Threading.Tasks.Task<ApiResponse> GetIndicatorSignalsAsync(List<string> isins)
        {
            try
            {
                _apiUrl = string.Format(_apiUrl, LoginManager.DataServerIP);
                // Serializes to an object with a single identifiers array, e.g.
                // {"identifiers":["A","B"]}.
                var requestBody = new { identifiers = isins };
                var jsonData = JsonConvert.SerializeObject(requestBody);
                return await EndPointService.PostApiDataAsync<ApiResponse>(_apiUrl, jsonData);
            }
            catch (Exception ex)
            {
                // Any failure in formatting, serializing or posting is logged and shown to the
                // user, and null is returned, so callers must treat null as an error that has
                // already been reported.
                Logs.Error(ex);
                MessageBox.Show("Error: " + ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }


        public DataTable ConvertToDataTable(ApiResponse apiResponse)
        {
            if (apiResponse == null) return null;

            DataTable dt = new DataTable();
            dt.Columns.Add("Ticker", typeof(string));
            dt.Columns.Add("Exchange", typeof(string));
            dt.Columns.Add("ISIN", typeof(string));
            dt.Columns.Add("Indicator", typeof(string));
            dt.Columns.Add("Value", typeof(string));
            dt.Columns.Add("Signal", typeof(string));
            dt.Columns.Add("Status", typeof(string));

            if (apiResponse.Results != null)
            {
                foreach (var result in apiResponse.Results)
                {
                    // A result with a null or empty indicator list still gets one row, marked No
                    // Indicators with dashes, so the ticker stays visible.
                    if (result.Indicators == null || result.Indicators.Count == 0)
                    {
                        dt.Rows.Add(
                            result.Ticker,
                            result.Exchange,
                            result.ISIN,
                            "No Indicators",
                            "-",
                            "-",
                            "Processed"
                        );
                    }
                    else
                    {
                        foreach (var indicator in result.Indicators)
                        {
                            // One row per indicator, with Value fixed to four decimals in the
                            // current culture, e.g. 12.5 becomes 12.5000.
                            dt.Rows.Add(
                                result.Ticker,
                                result.Exchange,
                                result.ISIN,
                                indicator.Indicator,
                                indicator.Value.ToString("F4"),
                                indicator.Signal,
                                "Processed"
                            );
                        }
                    }
                }
            }

            // Rejected identifiers go into the Ticker column with their reason in Status, so
            // Status reads Processed only for rows built from Results.
            if (apiResponse.NotProcessed != null)
            {
                foreach (var notProcessed in apiResponse.NotProcessed)
                {
                    dt.Rows.Add(
                        notProcessed.Identifier,
                        "-",
                        "-",
                        "-",
                        "-",
                        "-",
                        notProcessed.Reason
                    );
                }
            }

            return dt;
        }


        public void DisplayInGrid(DataGridView gridView, ApiResponse apiResponse)
        {
            // A null response, including the one returned after a failed request, only shows a
            // notice and leaves the grid as it was.
            if (apiResponse == null)
            {
                MessageBox.Show("No data to display.", "Information",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DataTable dt = ConvertToDataTable(apiResponse);

            if (dt != null)
            {
                gridView.DataSource = dt;


                gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToDeleteRows = false;
                gridView.ReadOnly = true;
                gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


                // Widths are looked up by the column names created in ConvertToDataTable; the
                // Value column keeps its automatic width.
                gridView.Columns["Ticker"].Width = 100;
                gridView.Columns["Exchange"].Width = 80;
                gridView.Columns["ISIN"].Width = 150;
                gridView.Columns["Indicator"].Width = 150;
                gridView.Columns["Signal"].Width = 100;
                gridView.Columns["Status"].Width = 200;
            }
        }
    }
}
