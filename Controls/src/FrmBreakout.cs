#region "PAGE DESCRIPTION"
// <summary>
// Displays EOD Breakout items for the selected exchange.
// Calls EOD Breakout API, shows breakout list in watchlist table, and adds selected items to watchlist.
// </summary>
#endregion

using AppLogs;
using Core;
using Core.Table;
using Data;
using Images;
using Strings;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WL;
using Newtonsoft.Json;

namespace Controls
{
	/// <summary>
	/// Fetches an end-of-day breakout list for NSE or BSE cash and shows the tickers that currently
	/// have a nonzero last price in a four-column table. The Load event and the GO button both run
	/// LoadBreakoutDataAsync, which reads a static per-exchange cache or calls the API, subscribes
	/// new tokens on demand, then builds rows from Data.Symbol values and sorts them by change
	/// percent. Rows live in _items under _itemsLock, and painting, selection, double-click,
	/// sorting and the UpdateSymbol event all read or rewrite that list. The UpdateSymbol handler
	/// refreshes prices on every fourth call. Closing sets _isDisposed, drops the token
	/// subscriptions and the event, and saves the window placement that OnLoad restores.
	/// </summary>
	public class FrmBreakout : WSForm
	{
		#region "Class Variables"
		private TableManager _tm;
		private Table _tbl;
		/// <summary>
		/// Grid row N paints _items[N]. Each load replaces the whole list, and UpdateItems changes
		/// its rows in place, so reads and writes here take _itemsLock.
		/// </summary>
		private List<BreakoutItem> _items = new List<BreakoutItem>();
		private readonly object _itemsLock = new object();

		/// <summary>
		/// The exchange code, NSECASH or BSECASH, is appended to this base to form the request URL.
		/// </summary>
		private string breakoutUrl = LoginManager.HttpProtocal + LoginManager.DataServerIP + "/api/eodanalytics/breakout/";

		/// <summary>
		/// Holds the last price painted for each token; the next paint compares against it to
		/// choose the tick-up or tick-down fill.
		/// </summary>
		private ConcurrentDictionary<int, float> _flashDataLtp = new ConcurrentDictionary<int, float>();

		private const string NSECASH_KEY = "NSECASH";
		private const string BSECASH_KEY = "BSECASH";
		/// <summary>
		/// Static, so every instance of the form shares it. Only non-empty responses are stored, so
		/// once an exchange is cached, GO shows the cached list and does not call the API again.
		/// </summary>
		private static readonly Dictionary<string, BreakoutResponse> _apiCache = new Dictionary<string, BreakoutResponse>();
		private static readonly object _cacheLock = new object();

		/// <summary>
		/// Counts UpdateSymbol calls so that only every fourth call refreshes the rows.
		/// </summary>
		private int count = 0;
		/// <summary>
		/// Sort order read by CompareItems: 0 sorts ascending and any other value sorts descending.
		/// </summary>
		private int so;
		/// <summary>
		/// Column id read by CompareItems; it is copied from _tbl.SortColumnId on each sort.
		/// </summary>
		private string sc;
		/// <summary>
		/// Static list of tokens already subscribed on demand, shared by every instance; it stops
		/// repeat subscriptions and is cleared when a form closes.
		/// </summary>
		private static List<int> OnDemandTokens = new List<int>();
		private readonly SymCMenu _cMenuSym = new SymCMenu();
		private string _lastSortColumn = "";
		private int _lastSortOrder = 0;
		private bool _isDisposed;

		/// <summary>
		/// The column ids here must match the case labels in CompareItems and Tbl_PaintCell, or the
		/// column stays blank and unsorted.
		/// </summary>
		private readonly TableColumn[] BO = new TableColumn[]
		{
			new TableColumn("Ticker", 100, 0, true, false),
			new TableColumn("SYMBOL_TPRICE", 85, 1, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
			new TableColumn("SYMBOL_CHANGEPC", 80, 2, true, true),
			new TableColumn("SYMBOL_TOTVOL", 100, 3, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
		};

		/// <summary>
		/// Stays true until the first load finishes. While it is true, combo changes do not
		/// highlight GO, including the selection set in the constructor.
		/// </summary>
		private bool _isPageLoad = true;

		#endregion

		#region "Constructors"

		public FrmBreakout()
		{
			InitializeComponent();
			this.cboexg.Items.Add("NSE");
			this.cboexg.Items.Add("BSE");
			// Setting the index raises cboexg_SelectedIndexChanged, but _isPageLoad is still true,
			// so GO keeps its normal colours.
			this.cboexg.SelectedIndex = 0;
			CreateTable();
			_tbl.PaintCell += Tbl_PaintCell;
			// FrmBreakout_FormClosing removes this subscription by passing a new delegate with the
			// same target and method.
			EventManager.Add("UpdateSymbol", new EventManager.CommandEventHandler(UpdateSymbol));
			LoadHelpIcon();
			this.FormClosing += FrmBreakout_FormClosing;
			this.Load += FrmBreakout_Load;
            this.tableLayoutPanel1.Controls.Remove(this.img);
        }

		/// <summary>
		/// This is an async void handler, so it must catch here: LoadBreakoutDataAsync logs any
		/// error and then rethrows it.
		/// </summary>
		private async void FrmBreakout_Load(object sender, EventArgs e)
		{
			try
			{
				await LoadBreakoutDataAsync();
			}
			catch (Exception ex)
			{
				Logs.Error("Error loading breakout data: " + ex.Message);
				MessageBox.Show("Error loading data. Please try again.",
								"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
        #endregion

        #region "Methods"
        /// <summary>
        /// base.OnLoad raises Load, so the data load starts before the saved placement is applied.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (Properties.Settings.Default.FrmBreakoutMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Properties.Settings.Default.FrmBreakoutWinLocation;
                this.Size = Properties.Settings.Default.FrmBreakoutWinSize;
            }
            else if (Properties.Settings.Default.FrmBreakoutMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.FrmBreakoutWinLocation;
                this.Size = Properties.Settings.Default.FrmBreakoutWinSize;
            }
            else
            {
                this.Location = Properties.Settings.Default.FrmBreakoutWinLocation;
                this.Size = Properties.Settings.Default.FrmBreakoutWinSize;
            }

            // Checks that the saved location lies on some screen. For example, with two screens
            // and the point on neither, i=0 continues and i=1 is the last screen, so every setting
            // of this settings class returns to its default.
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Properties.Settings.Default.FrmBreakoutWinLocation))
                    break;
                if (i != screens.Length - 1)
                    continue;
                Properties.Settings.Default.Reset();
                return;
            }
        }

        private void CreateTable()
		{
			_tm = TableManagers.Get();
			_tbl = new Table(_tm, BO);
			_tbl.IsDragDropEnable = true;
			_tbl.PaintCell += Tbl_PaintCell;
			_tbl.SortColumn += TblSortColumn;
			// The table reports a row index, which indexes _items directly.
			_tbl.RowSelectionChanged += (_) => tbl_RowSelectionChanged(_);
			_tbl.DoubleClick += (_) => tbl_DoubleClick(_);
			_tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
			panel1.Padding = new Padding(0, 5, 0, 0);
			_tbl.Grid.Dock = DockStyle.Fill;
			panel1.Controls.Add(_tbl.Grid);
		}

		/// <summary>
		/// Passes the selected token to the context menu, the table and LoginManager. An empty list
		/// or a token of 0 or below leaves the earlier selection in place.
		/// </summary>
		private void tbl_RowSelectionChanged(int rowIndex)
		{
			if (_isDisposed) return;

			lock (_itemsLock)
			{
				if (rowIndex < 0 || _items == null || _items.Count <= 0) return;
				int selectedToken = _items[rowIndex].Token;
				if (selectedToken <= 0) return;

				_cMenuSym.selectedToken = selectedToken;
				_tbl.selectedToken = selectedToken;
				global::Core.LoginManager.LastTokenSelected = selectedToken;
			}
		}

		private void tbl_DoubleClick(int rowIndex)
		{
			if (_isDisposed) return;

			lock (_itemsLock)
			{
				if (rowIndex < 0 || _items == null || _items.Count <= 0) return;
				int token = _items[rowIndex].Token;
				if (token > 0)
				{
					_cMenuSym.DoubleClickEvent(token);
				}
			}
		}

		/// <summary>
		/// A click on the same column flips the order between 0 and 1, and a new column starts at
		/// 1, which sorts descending. For example, the first click on Ticker gives Z to A and the
		/// second gives A to Z.
		/// </summary>
		private void TblSortColumn()
		{
			sc = _tbl.SortColumnId;
			if (sc == null) return;

			if (sc == _lastSortColumn)
			{
				_lastSortOrder = (_lastSortOrder == 0) ? 1 : 0;
			}
			else
			{
				_lastSortOrder = 1;
				_lastSortColumn = sc;
			}
			so = _lastSortOrder;

			lock (_itemsLock)
			{
				if (_items == null || _items.Count == 0) return;
				_items.Sort((x, y) => CompareItems(x, y));
			}
			_tbl.InvalidateTable();
		}

		/// <summary>
		/// An unknown column id gives 0 for every pair, which leaves the rows in no set order.
		/// </summary>
		private int CompareItems(BreakoutItem x, BreakoutItem y)
		{
			int result = 0;
			switch (sc)
			{
				case "Ticker":
					result = string.Compare(x.Ticker, y.Ticker, StringComparison.Ordinal);
					break;
				case "SYMBOL_TPRICE":
					result = x.Price.CompareTo(y.Price);
					break;
				case "SYMBOL_CHANGEPC":
					result = x.ChangePc.CompareTo(y.ChangePc);
					break;
				case "SYMBOL_TOTVOL":
					result = x.Volume.CompareTo(y.Volume);
					break;
			}
			return (so != 0) ? -result : result;
		}

		/// <summary>
		/// Sends every row's positive token to the chosen watchlist, not only the selected row. A
		/// cancelled dialog or a blank watchlist name stops here.
		/// </summary>
		private void Btnwatch_Click(object sender, EventArgs e)
		{
			List<int> tokens = new List<int>();
			lock (_itemsLock)
			{
				if (_items != null && _items.Count > 0)
				{
					tokens = _items.Select(r => r.Token).Where(t => t > 0).ToList();
				}
			}

			if (tokens.Count == 0)
			{
				MessageBox.Show("No tokens available. Please fetch breakout data first.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			SelectWatchListDialog wldlg = new SelectWatchListDialog(true);
			if (wldlg.ShowDialog() != DialogResult.OK) return;

			string wlname = wldlg.SelectedWLName;
			if (wlname == "") return;

			SymbolsSelection dlg = new SymbolsSelection(tokens, wlname);
			dlg.ShowDialog();
		}

		private static BreakoutResponse GetCachedData(string cacheKey)
		{
			lock (_cacheLock)
			{
				if (_apiCache.ContainsKey(cacheKey))
					return _apiCache[cacheKey];
				return null;
			}
		}

		/// <summary>
		/// Inserts the response or overwrites it, so the latest non-empty response for a key wins.
		/// </summary>
		private static void SetCachedData(string cacheKey, BreakoutResponse data)
		{
			lock (_cacheLock)
			{
				if (!_apiCache.ContainsKey(cacheKey))
					_apiCache.Add(cacheKey, data);
				else
					_apiCache[cacheKey] = data;
			}
		}

		private async Task LoadBreakoutDataAsync()
		{
			if (_isDisposed) return;

			try
			{
				string selectedItem = cboexg.SelectedItem as string;
				if (string.IsNullOrEmpty(selectedItem)) return;

				// Any selection other than "NSE" maps to BSECASH.
				string exgCode = (selectedItem == "NSE") ? NSECASH_KEY : BSECASH_KEY;

				BreakoutResponse data = GetCachedData(exgCode);
				if (data == null)
				{
					data = await EndPointService.GetApiDataAsync<BreakoutResponse>(breakoutUrl + exgCode);
					// Empty responses are not cached, so a later load asks the API again.
					if (data != null && data.BreakOut != null && data.BreakOut.Count > 0)
					{
						SetCachedData(exgCode, data);
					}
				}

				// An empty result clears the rows and the flash prices. Resetting _lastSortColumn
				// makes the next sort start as if on a new column.
				if (data == null || data.BreakOut == null || data.BreakOut.Count == 0)
				{
					lock (_itemsLock) { _items.Clear(); }
					_lastSortColumn = "";
					_tbl.RowCount = 0;
					_flashDataLtp.Clear();
					if (!_isDisposed)
					{
						_tbl.InvalidateTable();
					}
					return;
				}

				// Only the first group in the response is shown.
				BreakoutGroup grp = data.BreakOut[0];
				var newItems = new List<BreakoutItem>();

				// Collect tokens that need on-demand subscription
				List<int> onDemandTokens = new List<int>();
				foreach (var item in grp.Tickers ?? Enumerable.Empty<BreakoutTickerItem>())
				{
					if (item.Token > 0 && !string.IsNullOrEmpty(item.Ticker) && !OnDemandTokens.Contains(item.Token))
					{
						onDemandTokens.Add(item.Token);
					}
				}

				// Subscribe on-demand tokens
				if (onDemandTokens.Count > 0)
				{
					// Tokens join the static list before the subscription is awaited. The pause
					// comes before the Symbol reads below, and any ticker whose price still reads
					// 0 after it is dropped.
					OnDemandTokens.AddRange(onDemandTokens);
					await DataParseSnap.AddOnDemandFnOTokens(onDemandTokens);
					await Task.Delay(900);
				}

				// Bind data - resolve ltp/chg/vol from Symbol cache
				foreach (var item in grp.Tickers ?? Enumerable.Empty<BreakoutTickerItem>())
				{
					if (item.Token <= 0 || string.IsNullOrEmpty(item.Ticker)) continue;

					// If the parse fails, ltp stays 0, so a missing or unreadable price also drops
					// the row.
					double.TryParse(Data.Symbol.Value(item.Token, "SYMBOL_TPRICE"), out double ltp);

					// Skip items with LTP 0 (non-existent or not traded)
					if (ltp == 0) continue;

					// An unreadable change or volume becomes 0, and the row is kept.
					double.TryParse(Data.Symbol.Value(item.Token, "SYMBOL_CHANGEPC"), out double chg);
					double.TryParse(Data.Symbol.Value(item.Token, "SYMBOL_TOTVOL"), out double vol);

					var bi = new BreakoutItem
					{
						Token = item.Token,
						Ticker = item.Ticker,
						Price = ltp,
						ChangePc = chg,
						Volume = vol
					};
					newItems.Add(bi);
				}

				lock (_itemsLock)
				{
					// The list reference is swapped under the lock; RowCount is set afterwards
					// from the local list.
					_items = newItems;
				}
				_tbl.RowCount = newItems.Count;

				// Resetting the order makes every load end sorted by change percent, descending.
				// If the last column was SYMBOL_CHANGEPC, the order toggles from 0 to 1; otherwise
				// a new column starts at 1.
				_lastSortOrder = 0;
				_tbl.SortColumnId = "SYMBOL_CHANGEPC";
				TblSortColumn();
				if (!_isDisposed)
				{
					_tbl.InvalidateTable();
				}
			}
			catch (Exception ex)
			{
				Logs.Error("Error occured in Breakout api: " + ex.Message);
				// Rethrown so that FrmBreakout_Load and btngo_Click show the error box.
				throw;
			}
			finally
			{
				// Runs on success, on failure and on early returns. Clearing _isPageLoad here lets
				// later combo changes highlight GO.
				if (!_isDisposed)
				{
					img.Visible = false;
					_isPageLoad = false;
				}
			}
		}

		private async void btngo_Click(object sender, EventArgs e)
		{
			if (_isDisposed) return;

			// Clears the highlight set by ChangeApplyButtonColor, showing that the selection has
			// been applied.
			btngo.ResetBackColor();
			btngo.ResetForeColor();
			btngo.UseVisualStyleBackColor = true;

			try
			{
				await LoadBreakoutDataAsync();
			}
			catch (Exception ex)
			{
				Logs.Error("Error in btngo_Click: " + ex.Message);
				MessageBox.Show("Error loading data. Please try again.",
								"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cboexg_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangeApplyButtonColor();
		}

		private void LoadHelpIcon()
		{
			CToolStrip cts = new CToolStrip();
			ToolStripButton btn = new ToolStripButton(Images.Images.Get("HELP"));
			btn.ToolTipText = Strings.Strings.Get("HELP");
			btn.Click += new EventHandler(HelpClick);
			cts.Items.Add(btn);
			cts.BackColor = Color.Transparent;
			cts.GripStyle = ToolStripGripStyle.Hidden;
			cts.Cursor = Cursors.Hand;
			pnlhelp.Controls.Add(cts);
		}

		/// <summary>
		/// Opens the link stored under the "BRT" key. A missing key or an empty link does nothing.
		/// </summary>
		private void HelpClick(object sender, EventArgs e)
		{
			if (FeatureMaster.MenuLinks.ContainsKey("BRT"))
			{
				string link = FeatureMaster.MenuLinks["BRT"];
				if (link == "") return;
				System.Diagnostics.Process.Start(link);
			}
		}

		private void Tbl_PaintCell(PaintCellArgs e)
		{
			if (_isDisposed) return;

			BreakoutItem item = null;
			lock (_itemsLock)
			{
				if (_items == null || e.Row < 0 || e.Row >= _items.Count) return;
				item = _items[e.Row];
			}

			switch (e.ID)
			{
				case "Ticker":
					e.CellValue = item.Ticker;
					break;

				case "SYMBOL_TPRICE":
					{
						e.CellValue = item.Price.ToString("0.00");
						float newData = (float)item.Price;
						int token = item.Token;
						// On a token's first paint, GetOrAdd returns the new price, so nothing
						// flashes. Later, old 100.5 and new 101 give TickUp. A repaint at the same
						// price clears the highlight, because the stored value is overwritten on
						// every paint.
						float oldData = _flashDataLtp.GetOrAdd(token, newData);
						_flashDataLtp[token] = newData;
						if (oldData > 0 && newData > oldData)
						{
							e.FillColor = TableDefaults.TickUp;
							e.TextColor = Color.Black;
						}
						else if (oldData > 0 && newData < oldData)
						{
							e.FillColor = TableDefaults.TickDown;
							e.TextColor = Color.Black;
						}
						else
						{
							e.TextColor = TableDefaults.ItemsColor;
						}
						break;
					}

				case "SYMBOL_CHANGEPC":
					// A change of exactly zero keeps the table's default text colour.
					e.CellValue = item.ChangePc.ToString("0.00") + "%";
					if (item.ChangePc < 0)
						e.TextColor = TableDefaults.ChangeDownColor;
					else if (item.ChangePc > 0)
						e.TextColor = TableDefaults.ChangeUpColor;
					break;

				case "SYMBOL_TOTVOL":
					// For example, 1234567 is shown as "1,234,567".
					e.CellValue = item.Volume.ToString("#,##0");
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// The event may arrive off the UI thread, so the refresh is marshalled with Invoke; obj is
		/// not used.
		/// </summary>
		private void UpdateSymbol(object obj)
		{
			if (_tbl == null || _isDisposed) return;

			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(delegate { UpdateSymbolInternal(); }));
			}
			else
			{
				UpdateSymbolInternal();
			}
		}

		/// <summary>
		/// With count starting at 0, calls one to three only increment it, and the fourth resets it
		/// and refreshes the rows.
		/// </summary>
		private void UpdateSymbolInternal()
		{
			if (_isDisposed) return;

			if (count >= 3)
			{
				count = 0;
				UpdateItems();
				if (!_isDisposed)
					_tbl.InvalidateTable();
			}
			else
			{
				count++;
			}
		}

		/// <summary>
		/// Rereads all three values for each row in place. If a parse fails, the value becomes 0,
		/// and a 0 price differs from any nonzero price, so it is written too.
		/// </summary>
		private void UpdateItems()
		{
			if (_isDisposed) return;

			lock (_itemsLock)
			{
				if (_items == null) return;
				foreach (BreakoutItem bi in _items)
				{
					double.TryParse(Data.Symbol.Value(bi.Token, "SYMBOL_TPRICE"), out double ltp);
					double.TryParse(Data.Symbol.Value(bi.Token, "SYMBOL_CHANGEPC"), out double chg);
					double.TryParse(Data.Symbol.Value(bi.Token, "SYMBOL_TOTVOL"), out double vol);
					if (Math.Abs(ltp - bi.Price) > 0.0001) bi.Price = ltp;
					bi.ChangePc = chg;
					bi.Volume = vol;
				}
			}
		}

		/// <summary>
		/// The flag is set first, so handlers that run during or after closing return early.
		/// </summary>
		private void FrmBreakout_FormClosing(object sender, FormClosingEventArgs e)
		{
			_isDisposed = true;
			BList.RemoveTradeFnOToken(OnDemandTokens);
			EventManager.Remove("UpdateSymbol", new EventManager.CommandEventHandler(UpdateSymbol));

			lock (_itemsLock) { _items.Clear(); }
			_flashDataLtp.Clear();

			if (OnDemandTokens.Count > 0)
			{
				OnDemandTokens.Clear();
			}

			// When maximised or minimised, RestoreBounds is saved so that OnLoad gets the
			// normal-window bounds.
			if (this.WindowState == FormWindowState.Maximized)
			{
				Properties.Settings.Default.FrmBreakoutWinLocation = this.RestoreBounds.Location;
				Properties.Settings.Default.FrmBreakoutWinSize = this.RestoreBounds.Size;
				Properties.Settings.Default.FrmBreakoutMaximised = true;
				Properties.Settings.Default.FrmBreakoutMinimised = false;
			}
			else if (this.WindowState == FormWindowState.Normal)
			{
				Properties.Settings.Default.FrmBreakoutWinLocation = this.Location;
				Properties.Settings.Default.FrmBreakoutWinSize = this.Size;
				Properties.Settings.Default.FrmBreakoutMaximised = false;
				Properties.Settings.Default.FrmBreakoutMinimised = false;
			}
			else
			{
				Properties.Settings.Default.FrmBreakoutWinLocation = this.RestoreBounds.Location;
				Properties.Settings.Default.FrmBreakoutWinSize = this.RestoreBounds.Size;
				Properties.Settings.Default.FrmBreakoutMaximised = false;
				Properties.Settings.Default.FrmBreakoutMinimised = true;
			}
			Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Both themes use orange; theme 0 gets black text and every other theme gets white.
		/// </summary>
		private void ChangeApplyButtonColor()
		{
			if (!_isPageLoad)
			{
				if (global::Core.Table.Themes.CurrentThemeId() == 0)
				{
					btngo.BackColor = Color.FromArgb(255, 165, 0);
					btngo.ForeColor = Color.Black;
				}
				else
				{
					btngo.BackColor = Color.FromArgb(255, 165, 0);
					btngo.ForeColor = Color.White;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #endregion

        #region Designer Code

        private System.ComponentModel.IContainer components = null;
		private Core.CTableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.ComboBox cboexg;
		private System.Windows.Forms.Button btngo;
		private Core.CPanel panel1;
		private System.Windows.Forms.StatusStrip img;
		private System.Windows.Forms.Button Btnwatch;
		private Core.CPanel pnlhelp;
		private Panel pnlFooter;
		private Label lblInfo;
		private FlowLayoutPanel flpRight;
		/// <summary>
		/// Btnwatch is first placed in cell (2,2), but adding it to flpRight later moves it,
		/// because a control has only one parent.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
			this.cboexg = new System.Windows.Forms.ComboBox();
			this.btngo = new System.Windows.Forms.Button();
			this.panel1 = new Core.CPanel();
			this.img = new System.Windows.Forms.StatusStrip();
			this.Btnwatch = new System.Windows.Forms.Button();
			this.pnlhelp = new Core.CPanel();
			this.pnlFooter = new Panel();
			this.lblInfo = new Label();
			flpRight = new FlowLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
			this.tableLayoutPanel1.Controls.Add(this.cboexg, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btngo, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
			// The loading strip is not put in the footer's cell: the constructor keeps it out of
			// the layout, and Mono refuses two controls in one cell.
			this.tableLayoutPanel1.Controls.Add(this.Btnwatch, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.pnlhelp, 3, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 10);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(780, 540);
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.tableLayoutPanel1.TabIndex = 0;
			this.cboexg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboexg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboexg.FormattingEnabled = true;
			this.cboexg.Location = new System.Drawing.Point(3, 1);
			this.cboexg.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
			this.cboexg.Name = "cboexg";
			this.cboexg.Size = new System.Drawing.Size(54, 22);
			this.cboexg.TabIndex = 0;
			this.cboexg.SelectedIndexChanged += new System.EventHandler(this.cboexg_SelectedIndexChanged);
			this.btngo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			this.btngo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btngo.Location = new System.Drawing.Point(61, 1);
			this.btngo.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
			this.btngo.Name = "btngo";
			this.btngo.Size = new System.Drawing.Size(33, 22);
			this.btngo.TabIndex = 1;
			this.btngo.Text = "GO";
			this.btngo.UseVisualStyleBackColor = true;
			this.btngo.Click += new System.EventHandler(this.btngo_Click);
			this.panel1.BorderColor = System.Drawing.Color.Transparent;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.BorderWidth = 1;
			this.tableLayoutPanel1.SetColumnSpan(this.panel1, 4);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.panel1.Location = new System.Drawing.Point(3, 28);
			this.panel1.Margin = new System.Windows.Forms.Padding(1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(774, 481);
			this.panel1.TabIndex = 2;
			this.img.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.tableLayoutPanel1.SetColumnSpan(this.img, 2);
			this.img.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.img.Location = new System.Drawing.Point(0, 518);
			this.img.Name = "img";
			this.img.Size = new System.Drawing.Size(98, 22);
			this.img.TabIndex = 3;
			this.img.Text = "statusStrip1";
			this.img.Visible = false;
			this.Btnwatch.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.tableLayoutPanel1.SetColumnSpan(this.Btnwatch, 2);
			this.Btnwatch.FlatAppearance.BorderColor = System.Drawing.Color.Green;
			this.Btnwatch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Green;
			this.Btnwatch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.Btnwatch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Btnwatch.Location = new System.Drawing.Point(659, 514);
			this.Btnwatch.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
			this.Btnwatch.Name = "Btnwatch";
			this.Btnwatch.Size = new System.Drawing.Size(118, 23);
			this.Btnwatch.TabIndex = 4;
			this.Btnwatch.Text = "Add to Watchlist";
			this.Btnwatch.UseVisualStyleBackColor = true;
			this.Btnwatch.Click += new System.EventHandler(this.Btnwatch_Click);
			this.pnlhelp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.pnlhelp.BorderColor = System.Drawing.Color.Transparent;
			this.pnlhelp.BorderWidth = 1;
			this.pnlhelp.Location = new System.Drawing.Point(742, 3);
			this.pnlhelp.Name = "pnlhelp";
			this.pnlhelp.Size = new System.Drawing.Size(35, 25);
			this.pnlhelp.TabIndex = 5;
			pnlFooter.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlFooter.Margin = new System.Windows.Forms.Padding(0);
			flpRight.Dock = System.Windows.Forms.DockStyle.Right;
			flpRight.AutoSize = true;
			flpRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			flpRight.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			flpRight.Margin = new System.Windows.Forms.Padding(0);
			Btnwatch.Margin = new System.Windows.Forms.Padding(0, 3, 5, 3);
			flpRight.Controls.Add(Btnwatch);
			lblInfo.Text = "* Based on EOD data";
			lblInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblInfo.AutoSize = false; lblInfo.Width = 200; lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			lblInfo.Dock = System.Windows.Forms.DockStyle.Left; lblInfo.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
			lblInfo.ForeColor = System.Drawing.Color.DimGray;
			pnlFooter.Controls.Add(flpRight); pnlFooter.Controls.Add(lblInfo);
			tableLayoutPanel1.Controls.Add(pnlFooter, 0, 2);
			tableLayoutPanel1.SetColumnSpan(pnlFooter, 4);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 560);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "FrmBreakout";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Text = "Breakout";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
        #endregion

		#region "Nested Types"

		/// <summary>
		/// A mutable row: UpdateItems changes Price, ChangePc and Volume in place while the table
		/// paints from the same objects.
		/// </summary>
		private class BreakoutItem
		{
			public int Token { get; set; }
			public string Ticker { get; set; }
			public double Price { get; set; }
			public double ChangePc { get; set; }
			public double Volume { get; set; }
		}

		#endregion
    }
}
