/*
 * Polls a remote analytics service for symbols whose volume reaches a chosen multiple of their
 * recent average volume, and shows the accumulated hits in a virtual table. Cascading combo boxes
 * (exchange, then group, then index or watch list) and the bar settings are copied into a request
 * object by SetApiRequest. ApiResponse turns that request into either a watch-list subscription
 * call or a group URL call. LoadVolumeScanner appends the parsed results to one shared list, which
 * tbl_PaintCell, the sort handler and the row events read in reverse order. A background thread
 * repeats the load every 15 seconds until Apply or handle destruction clears its flag, and the
 * control settings are saved to Store as seven comma-separated fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Evviro.Constant;
using Core;
using Core.Table;
using Newtonsoft.Json;
using Controls;
using AppLogs;
using Symbols;

namespace Prog
{
    public partial class VolumeScanner : WndFrame
    {
        /// <summary>
        /// SetApiRequest fills this from the controls; LoadVolumeScanner then overwrites LastCount
        /// after each response, so the next poll sends the value the server returned last.
        /// </summary>
        private VolumeScannerRequest _volumeScannerRequest = new VolumeScannerRequest();
        /// <summary>
        /// Results from every poll are appended here. Table row r shows element Count-1-r, so with
        /// 5 items row 0 is index 4 and the newest appended entry is on top unless a sort reorders
        /// the list.
        /// </summary>
        private readonly List<VolumeScannerResponse> _volumeScannerData = new List<VolumeScannerResponse>();
        /// <summary>
        /// One client serves all calls; ApiResponse sets its default Authorization header again on
        /// each request.
        /// </summary>
        private readonly HttpClient _httpClient;
        private Table _table;
        private TableManager _tableManager;
        /// <summary>
        /// Scratch slot overwritten for every painted cell.
        /// </summary>
        private VolumeScannerResponse _volumeScannerResponse;
        /// <summary>
        /// Watch-list subscription id; while it is empty ApiResponse posts the watch list items to
        /// obtain one, and Apply clears it so the next load subscribes again.
        /// </summary>
        private string _subscriptionId;
        /// <summary>
        /// List index (not grid row) of the selected item; tbl_PaintCell compares each cell's list
        /// index against it.
        /// </summary>
        private int _rowselection;
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private Thread _thread;
        /// <summary>
        /// Reused by LoadUniqueSymbolList, which returns this same instance rather than a new list.
        /// </summary>
        private readonly List<int> UniqueTokens = new List<int>();
        /// <summary>
        /// Grid row to reselect when the grid regains focus.
        /// </summary>
        private int _tableRowIndex;
        private string _bearerToken = LoginManager.Jwdtoken;
        /// <summary>
        /// Counts the Unauthorized retries made for group requests in ApiResponse.
        /// </summary>
        private int _apiCallTryCount;
        /// <summary>
        /// Loop flag for the polling thread; Apply and OnHandleDestroyed set it to false.
        /// </summary>
        private bool _threadProceed = true;
        /// <summary>
        /// Keeps ChangeApplyButtonColor from highlighting Apply while the initial cascade of
        /// selection events runs; cleared once a load completes without an exception.
        /// </summary>
        private bool _isPageLoad = true;


        public VolumeScanner()
        {
            // The client is set up before Init runs, because Init already issues the first
            // request.
            _httpClient = new HttpClient();
            _httpClient.DefaultRequestHeaders.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
           
            // InitializeComponent must come before Init, which fills and selects the combo boxes
            // it creates.
            InitializeComponent();
            Init();
            // Tokens of loaded rows, kept for row-selection highlighting.
            VolumeScannerdata = new RowVector();
        }

        /// <summary>
        /// The first argument is the id that GetCellValue and tbl_SortColum switch on; TOKEN has no
        /// case in GetCellValue, so its cells paint empty.
        /// </summary>
        private readonly TableColumn[] _tableColumns =
            {
                new TableColumn("Exchange",50,(int) ColId.Exchange,true,false),
                new TableColumn("Name",90,(int) ColId.SymbolName,true,false),
                new TableColumn("AVG_VOLUME",80,(int) ColId.AVG_VOLUME,true,true),
                new TableColumn("SYMBOL_TOTVOL",80,(int) ColId.SYMBOL_TOTVOL,true,true,TableDefaults.VolumeLight,TableDefaults.VolumeDark),
                new TableColumn("VOLUME_MULTIPLIER",80,(int) ColId.VOLUME_MULTIPLIER,true,true),
                new TableColumn("TIME",140,(int) ColId.SYMBOL_DATETIME,true,true),
                new TableColumn("PRICE",100,(int) ColId.SYMBOL_LTP,true,true,TableDefaults.PriceLight,TableDefaults.PriceDark),
                new TableColumn("SYMBOL_CHANGEPC",80,(int) ColId.Change,true,true),
                new TableColumn("OPEN",80,(int) ColId.SYMBOL_OPEN,true,true),
                new TableColumn("HIGH",80,(int) ColId.SYMBOL_HIGH,true,true),
                new TableColumn("LOW",80,(int) ColId.SYMBOL_LOW,true,true),
                new TableColumn("TOKEN",50,(int) ColId.SYMBOL_TOKEN,false,true),
                new TableColumn("SYMBOL_AVG",50,(int) ColId.SYMBOL_AVGTPRICE,true,true),
            };

        /// <summary>
        /// Starts the thread created in Init; its loop sleeps 15 s before its first load, so the
        /// initial data comes from Init.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            _thread.Start();
        }

        /// <summary>
        /// Filling the exchange combo first selects index 0, whose handlers fill the group and
        /// index combos. Restored values are applied next, then the thread is created but not
        /// started. SetApiRequest reads SelectedItem of every combo, so each needs a selection by
        /// then.
        /// </summary>
        public void Init()
        {
            LoadComboBoxExchange();
            InitTable();
            SetControlValues();
            _thread = new Thread(ThreadStartMethod) { IsBackground = true, Name = "Volume Scanner Thread" };

            SetApiRequest();
            SetSentenceText();
            LoadVolumeScanner();
        }

        private void LoadComboBoxExchange()
        {
            comBoxExchange.Items.Clear();

            // Position i maps to market id UC.GetBrokerMktID(i);
            // comBoxExchangeGroup_SelectedIndexChanged relies on this when it converts the
            // selected position back to a market id.
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                comBoxExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }

            //WatchList Slide Request there fore we added WatchList at Last 11/9/18
            comBoxExchange.Items.Add("Watch List");
            // This raises SelectedIndexChanged, which fills the group and index combos.
            comBoxExchange.SelectedIndex = 0;
        }

        private void comBoxExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any filter change marks Apply as pending.
            ChangeApplyButtonColor();
            var exchange = comBoxExchange.SelectedItem.ToString();

            comBoxExchangeGroup.Items.Clear();
            comBoxIndex.Items.Clear();

            // A watch list has no groups: the group combo gets one disabled entry, and the index
            // combo lists watch list names with the first one selected.
            if (exchange == "Watch List")
            {
                comBoxExchangeGroup.Items.Add("Watch List");
                comBoxExchangeGroup.Enabled = false;

                comBoxIndex.Items.AddRange(WL.WList.GetWL());

                if (comBoxIndex.Items.Count > 0)
                    comBoxIndex.SelectedIndex = 0;

                return;
            }

            comBoxExchangeGroup.Enabled = true;

            // MCX gets no Indices entry, so for MCX the group list is Sectors, Others and the
            // positions of those entries move by one.
            if (exchange != "MCX")
                comBoxExchangeGroup.Items.Add("Indices");

            comBoxExchangeGroup.Items.Add("Sectors");
            comBoxExchangeGroup.Items.Add("Others");

            // The enum values are used as positions in the list just built. For any exchange not
            // named here no group is selected, so the index combo stays empty.
            switch (exchange)
            {
                case "NSE":
                    comBoxExchangeGroup.SelectedIndex = (int)ComboBoxExchangeGroup.Others;
                    break;
                case "BSE":
                    comBoxExchangeGroup.SelectedIndex = (int)ComboBoxExchangeGroup.Indices;
                    break;
                case "MCX":
                    comBoxExchangeGroup.SelectedIndex = (int)ComboBoxExchangeGroup.Sectors;
                    break;
            }
        }

        private void comBoxExchangeGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeApplyButtonColor();
            comBoxIndex.Items.Clear();

            var index = comBoxExchange.SelectedIndex;

            // Positions below the market count are broker markets; index entries are loaded only
            // when that market is active.
            if (index < UC.GetBrokerMktCount())
            {
                var exchangeIndexId = UC.GetBrokerMktID(index);

                if (UC.IsActiveMarket(exchangeIndexId))
                    LoadComboBoxIndex(exchangeIndexId);
            }
            //WatchList Slide Request there fore we added WatchList At Last 11/9/18
            else if (index >= UC.GetBrokerMktCount())
            {
                // The trailing watch list entry lists the watch list names instead.
                comBoxIndex.Items.AddRange(WL.WList.GetWL());
                if (comBoxIndex.Items.Count > 0) { 
                comBoxIndex.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Fills the index combo for the selected group of one market and picks a default entry.
        /// </summary>
        private void LoadComboBoxIndex(int exchangeIndexId)
        {
            var exchangeGroup = comBoxExchangeGroup.SelectedItem.ToString();
            var indices = SIMap.Indices(exchangeIndexId, "M");
            var sectors = SIMap.Indices(exchangeIndexId, "SR");

            if (exchangeGroup == "Indices" && indices != null && indices.Length > 0)
            {
                // Only indices whose mapped token list exists and has at most
                // FeatureMaster.TotalSymbol tokens are listed.
                foreach (var index in from index in indices let idxTokens = SIMap.MappedTokensList(exchangeIndexId, index) where idxTokens != null && idxTokens.Count <= FeatureMaster.TotalSymbol select index)
                    comBoxIndex.Items.Add(index);

                // IndexOf returns -1 when the name is missing, which leaves no selection.
                if (exchangeIndexId == ExchangeSegments.NseCm)
                    comBoxIndex.SelectedIndex = comBoxIndex.Items.IndexOf("NIFTY 50");

                if (exchangeIndexId == ExchangeSegments.BseCm)
                {
                    // BseCm prefers BSE500 and falls back to SENSEX when BSE500 was not listed.
                    comBoxIndex.SelectedIndex = comBoxIndex.Items.IndexOf("BSE500");
                    if (comBoxIndex.SelectedIndex == -1)
                        comBoxIndex.SelectedIndex = comBoxIndex.Items.IndexOf("SENSEX");
                }
            }

            if (exchangeGroup == "Sectors" && sectors != null && sectors.Length > 0)
            {
                // Sorted in place, so sectors appear alphabetically before the same size filter is
                // applied.
                Array.Sort(sectors);
                foreach (var index in from index in sectors let idxTokens = SIMap.MappedTokensList(exchangeIndexId, index) where idxTokens != null && idxTokens.Count <= FeatureMaster.TotalSymbol select index)
                    comBoxIndex.Items.Add(index);

                comBoxIndex.SelectedIndex = 0;
            }

            if (exchangeGroup == "Others")
            {
                // All Markets is offered only when this market's cash tokens fit within
                // FeatureMaster.TotalSymbol and the market is not CdsFo.
                var cashTokens = Symbols.Symbols.CashTokens(exchangeIndexId);
                if (cashTokens != null && cashTokens.Count <= FeatureMaster.TotalSymbol && exchangeIndexId != ExchangeSegments.CdsFo)
                    comBoxIndex.Items.Add("All Markets");

                // This list is always read from the NSE FO segment, whatever exchange is selected.
                cashTokens = Symbols.Symbols.CashInFO(ExchangeSegments.NseFo);
                if (cashTokens != null && cashTokens.Count <= FeatureMaster.TotalSymbol) comBoxIndex.Items.Add("Underlying FnO Scrips");

                comBoxIndex.Items.Add("All Futures");
                comBoxIndex.Items.Add("Near Futures");
                comBoxIndex.Items.Add("Next Futures");
                comBoxIndex.Items.Add("Far Futures");
                // Defaults to Underlying FnO Scrips; if it was not added, IndexOf gives -1 and
                // nothing is selected.
                comBoxIndex.SelectedIndex = comBoxIndex.Items.IndexOf("Underlying FnO Scrips");
            }
        }

        /// <summary>
        /// Runs on a background thread and hands each load to the UI thread through Invoke, since
        /// loading reads combo boxes and updates the table. Clearing _threadProceed ends the loop
        /// at its next check, after at most one more load.
        /// </summary>
        private void ThreadStartMethod()
        {
            while (_threadProceed)
            {
                Thread.Sleep(15000);

                if (InvokeRequired)
                {
                    Invoke((MethodInvoker)(() =>
                    {
                        LoadVolumeScanner();
                    }));
                }
                else
                {
                    LoadVolumeScanner();
                }
            }
        }

        private void InitTable()
        {
            // The grid is added to cPanel1, the fill row under the two settings rows.
            _tableManager = TableManagers.Get();
            _table = new Table(_tableManager, _tableColumns) { IsDragDropEnable = true };
            _table.PaintCell += tbl_PaintCell;
            _table.RowSelectionChanged += RowSelectionChangedEvent;
            _table.DoubleClick += TableDoubleClickEvent;
            // The row context menu is rebuilt with the selected token whenever the selection
            // changes.
            _table.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _table.Grid.GotFocus += TaleGotFocusEvent;
            _table.Grid.LostFocus += TaleLostFocusEvent;
            _table.SortColumn += tbl_SortColum;
            cPanel1.Controls.Add(_table.Grid);
            _table.Grid.Focus();
        }
        /// <summary>
        /// Only Name, TIME and SYMBOL_CHANGEPC are sorted by reordering the backing list; for any
        /// other column the list keeps its order. Reordering the list changes which item every row
        /// shows.
        /// </summary>
        private void tbl_SortColum()
        {
            var sc = _table.SortColumnId;
            if (sc == null) return;

            var so = _table.SortOrderColumn;
            if (sc == "Name" || sc == "TIME" || sc == "SYMBOL_CHANGEPC")
            {
                _volumeScannerData.Sort((VolumeScannerResponse a, VolumeScannerResponse b) =>
                {
                    return SortNumber(sc, @so, a, b);
                });
                _table.InvalidateTable();
            }
        }
        /// <summary>
        /// A negative sort order compares a to b and any other order compares b to a. Because row r
        /// shows element Count-1-r, an ascending list puts the largest value in the top row.
        /// </summary>
        private int SortNumber(string sc, int so, VolumeScannerResponse a, VolumeScannerResponse b)
        {
            switch (sc)
            {
                case "Name":
                    // The series is looked up only for a: when it is not "XX" both items compare
                    // by Ticker, otherwise by Name.
                    var series = Symbols.Symbols.Series(a.Token);
                    if (so < 0)
                    {
                        if (series != "XX")
                        {
                            return a.Ticker.CompareTo(b.Ticker);
                        }
                        return a.Name.CompareTo(b.Name);
                    }
                    else
                    {
                        if (series != "XX")
                        {
                            return b.Ticker.CompareTo(a.Ticker);
                        }
                        return b.Name.CompareTo(a.Name);
                    }
                case "SYMBOL_CHANGEPC":
                    if (so < 0)
                    {
                        return a.ChangePercent.CompareTo(b.ChangePercent);

                    }
                    return b.ChangePercent.CompareTo(a.ChangePercent);

                case "TIME":
                    if (so < 0)
                    {
                        return a.Time.CompareTo(b.Time);
                    }
                    return b.Time.CompareTo(a.Time);
            }
            // Any other id compares Ticker with b first.
            return b.Ticker.CompareTo(a.Ticker);

        }

        /// <summary>
        /// Converts the grid row to a list index, for example 5 items and row 1 give index 3.
        /// Out-of-range rows return early and leave _tableRowIndex at 0.
        /// </summary>
        private void RowSelectionChangedEvent(int rowIndex)
        {
            _tableRowIndex = 0;
            if (rowIndex < 0 || _volumeScannerData.Count <= rowIndex) return;
            _rowselection = _volumeScannerData.Count - 1 - rowIndex;
            // The token goes to the table and to the symbol menu, and the menu is rebuilt so its
            // actions target this symbol.
            _table.selectedToken = _volumeScannerData[_rowselection].Token;
            if (rowIndex >= 0)
            {
                _cMenuSym.selectedToken = _table.selectedToken;
                _table.ContextMenuStripRow = _cMenuSym.MkMenu(true);
                _table.ClearSelection(_table);
                _tableRowIndex = rowIndex;
            }
            _table.Grid.Rows[rowIndex].Selected = true;

        }

        private void TableDoubleClickEvent(int rowIndex)
        {
            try
            {
                if (rowIndex < 0) return;
                // Uses the same reverse mapping as painting; an out-of-range row throws and is
                // logged by the catch.
                var volumeScannerData =
                    _volumeScannerData[_volumeScannerData.Count - 1 - rowIndex];
                _cMenuSym.DoubleClickEvent(volumeScannerData.Token);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Re-enables row selection and reselects the remembered row. A value of 0 is handled by
        /// the fallback to row 0, which applies whenever any rows exist.
        /// </summary>
        public void TaleGotFocusEvent(object arg1, EventArgs arg2)
        {
            _table.ClearSelection(_table);
            _table.selectedToken = 0;
            _table.AllowRowSelect = true;
            if (_tableRowIndex > 0 && _tableRowIndex < _table.Grid.Rows.Count)
            {
                _table.Grid.Rows[_tableRowIndex].Selected = true;
                return;
            }
            if (_table.Grid.Rows.Count > 0)
                _table.Grid.Rows[0].Selected = true;
        }
        /// <summary>
        /// Turns selection off while the grid is unfocused, so a row is highlighted only while it
        /// has focus.
        /// </summary>
        public void TaleLostFocusEvent(object arg1, EventArgs arg2)
        {
            _table.AllowRowSelect = false;
            _table.Grid.ClearSelection();
        }


        /// <summary>
        /// Set in the constructor; LoadVolumeScanner adds tokens and Apply clears them.
        /// </summary>
        private RowVector VolumeScannerdata;

        /// <summary>
        /// Called per cell. It maps the row to the list in reverse, marks the cell selected when it
        /// is the item in _rowselection, and colours change values.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (_volumeScannerData.Count <= 0) return;

            var rowIndex = _volumeScannerData.Count - 1 - e.Row;
            _volumeScannerResponse = _volumeScannerData[rowIndex];
            e.Selected = _rowselection == rowIndex;
            if (_volumeScannerResponse != null)
            {
                var cellValue = GetCellValue(e.ID, _volumeScannerResponse);

                // "-1.25" takes the down colour, "0.00" and "NA" keep the default, and any other
                // value such as "1.25" takes the up colour.
                if (e.ID.StartsWith("SYMBOL_CHANGEPC"))
                {
                    if (cellValue.StartsWith("-"))
                    {
                        e.TextColor = TableDefaults.ChangeDownColor;
                    }
                    else if (!cellValue.StartsWith("0.00") && !cellValue.StartsWith("NA"))
                    {
                        e.TextColor = TableDefaults.ChangeUpColor;
                    }
                }

                e.CellValue = cellValue;
            }
        }


        /// <summary>
        /// Appends one batch of results, stores the returned LastCount for the next call, adds
        /// tokens, sets the row count, reapplies the current sort and repaints. Exceptions from the
        /// request or from parsing are logged here.
        /// </summary>
        private async Task LoadVolumeScanner()
        {
            try
            {
                var apiResponse = await ApiResponse();
                // A null result, as when a subscription fails, is treated as an empty response.
                if (string.IsNullOrWhiteSpace(apiResponse))
                {
                    Logs.Write("Empty response from Api");
                }
                else
                {
                    var volumeScannerResponse = JsonConvert.DeserializeObject<List<VolumeScannerResponse>>(apiResponse);

                    // Taken from the first element of the batch and sent back on the next poll.
                    _volumeScannerRequest.LastCount = volumeScannerResponse == null
                        ? "0"
                        : volumeScannerResponse.Select(x => x.LastCount).First();

                    _volumeScannerData.AddRange(volumeScannerResponse);

                    foreach (var data in _volumeScannerData)
                    {
                        VolumeScannerdata.Add(data.Token); //AddTokens for Rowselection Highlighting
                    }

                    _table.RowCount = _volumeScannerData.Count;
                    tbl_SortColum();
                    _table.InvalidateTable();
                }
                _isPageLoad = false;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        /// <summary>
        /// Returns the raw JSON body. Watch lists go through a subscription and a POST, while
        /// groups use a GET on a URL chosen by group name. The bearer header is attached unless
        /// RestApiAuth is "NAUTH".
        /// </summary>
        private async Task<string> ApiResponse()
        {
            if (LoginManager.RestApiAuth != "NAUTH")
                _httpClient.DefaultRequestHeaders.Authorization =
                    new AuthenticationHeaderValue("Bearer", LoginManager.DartsToken);

            //WatchList Slide Request there fore we added WatchList as Extra Dropdown FullPath Api(11/9/18)
            if (comBoxExchange.SelectedItem.ToString() == "Watch List")
            {
                // Subscribes only when no id is held, so polls after a successful subscribe reuse
                // it until Apply clears it.
                if (string.IsNullOrWhiteSpace(_subscriptionId))
                {
                    var stringContent = new StringContent(
                        JsonConvert.SerializeObject(WL.WList.GetWLItems(comBoxIndex.SelectedItem.ToString())),
                        Encoding.UTF8, "application/json");

                    var subscriptionApiResponse =
                        await _httpClient.PostAsync(string.Format(ApiUrl.SubscriptionApiUrl, LoginManager.AnalyticsIP),
                            stringContent);

                    // Throws HttpRequestException on a non-success status, which LoadVolumeScanner
                    // catches and logs.
                    subscriptionApiResponse.EnsureSuccessStatusCode();

                    var subscriptionApiResponseContent = await subscriptionApiResponse.Content.ReadAsStringAsync();
                    var subscriptionResponse =
                        JsonConvert.DeserializeObject<SubscriptionApiResponse>(subscriptionApiResponseContent);

                    // A failed subscription shows the server message and returns null, so nothing
                    // is added for this poll.
                    if (subscriptionResponse.IsSuccess)
                        _subscriptionId = subscriptionResponse.SubscriptionId;
                    else
                    {
                        Logs.Write(subscriptionResponse.Message);
                        ConfirmBox.Show(subscriptionResponse.Message);
                        return null;
                    }
                }

                // The URL format receives Minute, CandleCount, TimesBigger, LastCount, MaxCount,
                // the subscription id and the analytics host, in that order.
                var tokenApiUrl = string.Format(ApiUrl.TokensApiUrl, _volumeScannerRequest.Minute,
                    _volumeScannerRequest.CandleCount, _volumeScannerRequest.TimesBigger,
                    _volumeScannerRequest.LastCount, _volumeScannerRequest.MaxCount, _subscriptionId,
                    LoginManager.AnalyticsIP);

                Logs.Instance.Debug("VolumeScanner Api Url:\t" + tokenApiUrl);

                // The body is the JSON array [0].
                var content = new StringContent(JsonConvert.SerializeObject(new List<int>() { 0 }), Encoding.UTF8,
                    "application/json");

                var tokenApiResponse = await _httpClient.PostAsync(tokenApiUrl, content);
                // Unauthorized shows a message, aborts the polling thread and closes the hosting
                // form.
                if (tokenApiResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                        ConfirmBox.Show("Invalid token, please contact administrator");
                        _thread.Abort();
                        this.ParentForm.Close();
                }

                else
                {
                    if (_apiCallTryCount == 1)
                    {
                        ConfirmBox.Show("Invalid token, please contact administrator");
                        _thread.Abort();
                        this.ParentForm.Close();
                    }
                }

                // Other non-success statuses throw here and are logged by LoadVolumeScanner.
                tokenApiResponse.EnsureSuccessStatusCode();

                var responseString = await tokenApiResponse.Content.ReadAsStringAsync();
                Logs.Instance.Debug("Volume Scanner Response:\t" + responseString);

                return responseString;
            }


            // The index group URL is the default; the switch replaces it by the upper-cased group
            // name.
            var apiUrl = ApiUrl.IndexGroupApiUrl;

            switch (comBoxExchangeGroup.SelectedItem.ToString().ToUpper())
            {
                case "INDICES":
                    apiUrl = ApiUrl.IndexGroupApiUrl;
                    break;
                case "SECTORS":
                    apiUrl = ApiUrl.SectorsGroupApiUrl;
                    break;
                case "OTHERS":
                    apiUrl = ApiUrl.OthersGroupApiUrl;
                    break;
            }

            // Arguments in order are exchange, index, minute, candle count, multiplier, last
            // count, max count and the analytics host.
            var indexGroupApiUrl = string.Format(apiUrl, _volumeScannerRequest.Exchange, _volumeScannerRequest.Index,
             _volumeScannerRequest.Minute, _volumeScannerRequest.CandleCount, _volumeScannerRequest.TimesBigger,
             _volumeScannerRequest.LastCount, _volumeScannerRequest.MaxCount,
             LoginManager.AnalyticsIP);

            Logs.Instance.Debug("VolumeScanner Index Api Url:\t" + indexGroupApiUrl);

            var indexGroupApiResponse = await _httpClient.GetAsync(indexGroupApiUrl);

            // Unauthorized is retried after a 10 s wait with the counter raised. Starting from 0,
            // counts 0 to 3 pass the check, giving four retries before the counter reaches 4.
            if (indexGroupApiResponse.StatusCode == HttpStatusCode.Unauthorized
            && _apiCallTryCount <= 3)
            {
                await Task.Delay(10000);
                _apiCallTryCount++;
                _bearerToken = LoginManager.DartsToken;
                return await ApiResponse();

            }
            else if (_apiCallTryCount > 3)
            {
                ConfirmBox.Show("Invalid token, please contact administrator");
            }


            // Throws on any non-success status, which LoadVolumeScanner catches and logs.
            indexGroupApiResponse.EnsureSuccessStatusCode();

            var indexApiResponseContent = await indexGroupApiResponse.Content.ReadAsStringAsync();
            Logs.Instance.Debug("Volume Scanner Index Response:\t" + indexApiResponseContent);

            return indexApiResponseContent;
        }

        private async Task<string> GetBearerToken()
        {
            // The URL is built from the user name and the analytics host; the POST has no body and
            // the raw response text is returned.
            var authApiUrl = string.Format(ApiUrl.AuthenticateApiUrl, LoginManager.UserName, LoginManager.AnalyticsIP);

            var indexGroupApiResponse = await _httpClient.PostAsync(authApiUrl, null);

            indexGroupApiResponse.EnsureSuccessStatusCode();

            return await indexGroupApiResponse.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Resets the button look, drops the subscription, data and tokens, empties the table,
        /// rebuilds the request, validates the multiplier, then loads again and revives the polling
        /// thread when needed.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                btnApply.ResetBackColor();
                btnApply.ResetForeColor();
                btnApply.UseVisualStyleBackColor = true;
                _subscriptionId = string.Empty;
                _volumeScannerData.Clear();
                VolumeScannerdata.ClearTokens();
                _table.RowCount = 0;
                _table.InvalidateTable();
                // The polling flag and the button stay off while the request is rebuilt and
                // checked.
                _threadProceed = false;
                this.btnApply.Enabled = false;

                _table.RowCount = _volumeScannerData.Count;
                _table.InvalidateTable();

                SetApiRequest();

                if (ValidateFields(_volumeScannerRequest.TimesBigger))
                {
                    SetSentenceText();

                    LoadVolumeScanner();

                    this.btnApply.Enabled = true;
                    _threadProceed = true;
                    // A Thread cannot be restarted, so only a stopped thread is replaced. A thread
                    // still sleeping keeps running because _threadProceed was set back to true
                    // before its next check.
                    if ((_thread.ThreadState & System.Threading.ThreadState.Stopped) != 0)
                    {
                        _thread = new Thread(ThreadStartMethod) { IsBackground = true, Name = "Volume Scanner Thread" };
                        _thread.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            finally
            {
                // Runs even when validation fails, so the button never stays disabled.
                this.btnApply.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the selections into the request and resets LastCount to "0" and MaxCount to "50"
        /// on every rebuild.
        /// </summary>
        private void SetApiRequest()
        {
            _volumeScannerRequest.Exchange = comBoxExchange.SelectedItem.ToString();
            _volumeScannerRequest.Index = comBoxIndex.SelectedItem.ToString();
            _volumeScannerRequest.CandleCount = comBoxNumberOfBars.SelectedItem.ToString();
            _volumeScannerRequest.Minute = comBoxBarSize.SelectedItem.ToString();
            _volumeScannerRequest.TimesBigger = txtVolumeMultiplier.Text;
            _volumeScannerRequest.LastCount = "0";
            _volumeScannerRequest.MaxCount = "50";
        }

        private void SetSentenceText()
        {
            // Multiplier 2, 5 bars and 10 minutes give "...vol 2 times equal or greater than the
            // avg vol of last 5 bars(10 mins)".
            lblSentence.Text = string.Format("Scanning for symbols with vol {0} times equal or greater than the avg vol of last {1} bars({2} mins)", _volumeScannerRequest.TimesBigger, _volumeScannerRequest.CandleCount, _volumeScannerRequest.Minute);
            lblSentence.Visible = true;
        }

        /// <summary>
        /// Accepts whole numbers from 2 to 100 inclusive: "2" passes and "150" fails. Non-numeric
        /// text makes Convert.ToInt32 throw FormatException, which btnApply_Click catches and logs.
        /// </summary>
        private bool ValidateFields(string volumeMultiplier)
        {
            if (string.IsNullOrWhiteSpace(volumeMultiplier))
            {
                ConfirmBox.Show("Volume multiplier value is required");
                return false;
            }

            var value = Convert.ToInt32(volumeMultiplier);

            if (value < 2)
            {
                ConfirmBox.Show("Volume multiplier minimum value is 2");
                return false;
            }
            if (value > 100)
            {

                ConfirmBox.Show("Volume multiplier can't exceed 100");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prices use each token's format string; "N0" writes volumes with group separators and no
        /// decimals; "N1" writes the multiplier with one decimal, such as 2.5 as "2.5"; time uses a
        /// 12-hour clock with AM or PM. Unknown ids give an empty string.
        /// </summary>
        private string GetCellValue(string id, VolumeScannerResponse response)
        {
            var token = response.Token;

            switch (id)
            {
                case "Exchange":
                    return response.ExchangeName;
                case "Name":
                    return response.Ticker;
                case "PRICE":
                    return response.Price.ToString(Symbols.Symbols.PriceFormatString(token));
                case "TIME":
                    return response.Time.ToString("dd-MM hh:mm:ss tt");
                case "SYMBOL_CHANGEPC":
                    return response.ChangePercent.ToString(Symbols.Symbols.PriceFormatString(token));
                case "SYMBOL_TOTVOL":
                    return response.CurrentVolume.ToString("N0");
                case "SYMBOL_AVG":
                    return response.AvgPrice.ToString(Symbols.Symbols.PriceFormatString(token));
                case "AVG_VOLUME":
                    return response.PrevAvgVolume.ToString("N0");
                case "VOLUME_MULTIPLIER":
                    return response.TimesBigger.ToString("N1");
                case "OPEN":
                    return response.Open.ToString(Symbols.Symbols.PriceFormatString(token));
                case "HIGH":
                    return response.High.ToString(Symbols.Symbols.PriceFormatString(token));
                case "LOW":
                    return response.Low.ToString(Symbols.Symbols.PriceFormatString(token));
                default:
                    return string.Empty;
            }
        }

        private void chkBoxHide_CheckedChanged(object sender, EventArgs e)
        {
            // Collapses the second layout row, the bar settings, to height 0; 35 restores the
            // height the designer gives it.
            cTableLayoutPanel1.RowStyles[1].Height = chkBoxHide.Checked ? 0 : 35;
        }

        private void btnAddWatchList_Click(object sender, EventArgs e)
        {
            // Nothing loaded means nothing to add, so a message is shown instead of the dialog.
            if (_volumeScannerData.Count <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }

            var win = new SelectWatchListDialog(true);
            if (win.ShowDialog() != DialogResult.OK) return;

            var selectedWlName = win.SelectedWLName;

            // An empty watch list name ends the command without opening the symbol selection.
            if (selectedWlName == string.Empty) return;


            var dill = new SymbolsSelection(LoadUniqueSymbolList(), selectedWlName);

            dill.ShowDialog();
        }

        /// <summary>
        /// Deduplicates tokens in first-seen order, for example [5, 7, 5] becomes [5, 7].
        /// </summary>
        private List<int> LoadUniqueSymbolList()
        {
            UniqueTokens.Clear();

            foreach (var data in _volumeScannerData.Where(data => !UniqueTokens.Contains(data.Token)))
            {
                UniqueTokens.Add(data.Token);
            }

            return UniqueTokens;
        }

        /// <summary>
        /// Stops polling and saves the selections before the base handler runs, while the controls
        /// still hold their values.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {

            if (_volumeScannerData != null)
            {
                _volumeScannerData.Clear();
            }
            _threadProceed = false;
            if (_thread != null)
            {
                _thread.Abort();
            }
            SaveControlValues();
            base.OnHandleDestroyed(e);
        }

        private void SaveControlValues()
        {
            // Field order is exchange, group, index, bar size and bar count positions, the Hide
            // state and the multiplier text; SetControlValues reads them back in the same order.
            Store.Insert("VolumeScanner", comBoxExchange.SelectedIndex + "," + comBoxExchangeGroup.SelectedIndex + "," + comBoxIndex.SelectedIndex + "," + comBoxBarSize.SelectedIndex + "," + comBoxNumberOfBars.SelectedIndex + "," + chkBoxHide.Checked + "," + txtVolumeMultiplier.Text);

        }

        private void SetControlValues()
        {
            var controlValue = Store.Get("VolumeScanner");
            // RemoveEmptyEntries drops empty fields, so an empty multiplier leaves six fields and
            // the fallback branch runs.
            var controValues = controlValue.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            // Only exactly seven fields are restored, and negative positions become 0. Exchange is
            // set first because its handlers refill the group and index combos, which are then
            // overwritten by the saved positions.
            if (controValues.Length == 7)
            {
                comBoxExchange.SelectedIndex = int.Parse(controValues[0]) >= 0 ? int.Parse(controValues[0]) : 0;
                comBoxExchangeGroup.SelectedIndex = (int.Parse(controValues[1]) >= 0) ? int.Parse(controValues[1]) : 0;
                comBoxIndex.SelectedIndex = (int.Parse(controValues[2]) >= 0) ? int.Parse(controValues[2]) : 0;
                comBoxBarSize.SelectedIndex = (int.Parse(controValues[3]) >= 0) ? int.Parse(controValues[3]) : 0;
                comBoxNumberOfBars.SelectedIndex = (int.Parse(controValues[4]) >= 0) ? int.Parse(controValues[4]) : 0;
                chkBoxHide.Checked = bool.Parse(controValues[5]);
                txtVolumeMultiplier.Text = controValues[6] ?? "2";
            }
            else
            {
                // With no saved values, bar size and bar count default to their first entry, "5".
                comBoxBarSize.SelectedIndex = 0;
                comBoxNumberOfBars.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Paints Apply red to show unapplied changes, with black or white text depending on the
        /// theme; Apply's click resets the colours.
        /// </summary>
        private void ChangeApplyButtonColor()
        {
            if (_isPageLoad) return;

            if (Themes.CurrentThemeId() == (int)Theme.Light)
            {
                btnApply.BackColor = System.Drawing.Color.Red;
                btnApply.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                btnApply.BackColor = System.Drawing.Color.Red;
                btnApply.ForeColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Each of these edit handlers only marks Apply as pending; nothing is reloaded until Apply
        /// is clicked.
        /// </summary>
        private void comBoxIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeApplyButtonColor();
        }

        private void comBoxBarSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeApplyButtonColor();
        }

        private void comBoxNumberOfBars_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeApplyButtonColor();
        }

        private void txtVolumeMultiplier_TextChanged(object sender, EventArgs e)
        {
            ChangeApplyButtonColor();
        }
    }
}
