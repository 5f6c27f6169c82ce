/*
 * Shows a live time-and-sales grid for one symbol token, newest trade first, with up, down and
 * level tick counts and volumes, and a VWAP over a time range the user picks. Init registers the
 * token with TQData.Trades and subscribes UpdateSts to "TickQuery". Each matching event calls
 * SymbolTick, which classifies only the new trades into the parallel _symTick, _symbolHigh and
 * _symbolLow lists, refreshes the summary labels and resizes the grid; tbl_PaintCell then fills
 * cells on demand. A pool thread in GetTsValues polls once a second and, when _isTickUpdate is set
 * and a range is chosen, gathers in-range trades for ComputeVwap. btnCalc_Click sets the range
 * from the two masked boxes, clicking either box clears it, and a symbol change or handle
 * destruction releases the token.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using AppLogs;

using Controls;

using Core;

using Core.Table;
using Prog.Properties;
namespace Prog
{
    /// <summary>
    /// Derives from WndFrame, whose ToolBarContainer, TableContainer, CaptionText and
    /// AddToolBarItems are used below.
    /// </summary>
    public class TqTimeSales : WndFrame
    {
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Holds one direction per trade, '+', '-' or '='. Like _symbolHigh and _symbolLow it is
        /// indexed by trade index, not by display row.
        /// </summary>
        private readonly List<char> _symTick = new List<char>();
        private readonly List<float> _symbolLow = new List<float>();
        private readonly List<float> _symbolHigh = new List<float>();
        /// <summary>
        /// _uptick, _downTick and _equalTick sum volume per direction, while Upticks, Downticks and
        /// EqualTicks count trades. SelectSymbol zeroes all six together.
        /// </summary>
        private int _downTick,_equalTick;
        private float _percentageDownTick;
        private float _percentageUpTick;
        private Core.Table.Table _tbl;
        private TableManager _tm;
        private int _token;
        private int _totalTick;
        private int _uptick;
        private double _vwaPval;
        /// <summary>
        /// Each entry holds time, price, volume and price times volume for one trade inside the
        /// VWAP range. GetTsValues replaces the list on every pass.
        /// </summary>
        private List<Tuple<TimeSpan, float, int, float>> _tsVal= new List<Tuple<TimeSpan, float, int, float>>();
        /// <summary>
        /// Starts true, so the first poll pass can compute. The poll thread clears it, and
        /// UpdateSts and btnCalc_Click set it.
        /// </summary>
        private bool _isTickUpdate = true;
        /// <summary>
        /// _fromTimer and _toTimer bound the VWAP range as times of day. Both at 00:00 means no
        /// range.
        /// </summary>
        private TimeSpan _fromTimer;
        private TimeSpan _toTimer;

        /// <summary>
        /// Keyed by token, so after a symbol change a level trade takes the direction last stored
        /// for that token, or '=' if none is stored.
        /// </summary>
        private readonly Dictionary<int, char> _prevTick = new Dictionary<int, char>();
        /// <summary>
        /// Column IDs are also the field names passed to TQData.Trades.Value in tbl_PaintCell's
        /// default case.
        /// </summary>
        private readonly TableColumn[] _cols ={
			new TableColumn("SYMBOL_TIME",95, 0, true,false),
			new TableColumn("SYMBOL_TPRICE",95, 1, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
			new TableColumn("SYMBOL_TICK",30, 2, true, true),
			new TableColumn("SYMBOL_VOLUME",85, 3, true, true)
		};
        float _lowPrice;
        float _highPrice;
        private int Upticks;
        private int Downticks;
        private int EqualTicks;
        bool _isCloseCalled;
        private IContainer components;
        private CTableLayoutPanel tableLayoutPanel1;
        private CLabel lblnQty;
        private CLabel lblVolume;
        private CLabel lblnuptick;
        private CPanel panel1;
        private CLabel lblQtyuptick;
        private CLabel lblNumdown;
        private CLabel lblQtydowntick;
        private CLabel lblnumup;
        private CPanel pnlVWAP;
        private CLabel lblto;
        private CLabel lblfrm;
        private CLabel lblwawp;
        private CLabel lblvwapval;
        private MaskedTextBox txtTo;
        private MaskedTextBox txtfrom;
        private Button btnCalc;
        private CLabel cLabel1;
        private CLabel lbldiff;
        private CLabel lblextra;
        private CTableLayoutPanel cTableLayoutPanel1;
        private CPanel cPanel1;
        private CLabel cLabel2;
        private Button button1;
        private Button button2;
        private CPanel cPanel2;

        /// <summary>
        /// With _token left at 0, UpdateSts ignores every event because it requires tk &gt; 0. No
        /// poll thread is started here.
        /// </summary>
        public TqTimeSales()
        {
            Init();
        }

        public TqTimeSales(int tok)
        {
            _token = tok;
            Init();
            SetCaption();
            // Fills the grid with the trades already held for the token before any event arrives.
            SymbolTick();
            _fromTimer = TimeSpan.Parse("00:00");
            _toTimer = TimeSpan.Parse("00:00");
            // Both bounds start at 00:00, so the VWAP stays 0 until the user sets a range.
            Task.Factory.StartNew(() => { GetTsValues(); });
        }

        private void Init()
        {
            InitializeComponent();
            // The table manager is looked up by the class name, "TqTimeSales".
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Core.Table.Table(_tm, _cols);
            // Cells get their text through PaintCell, from the lists and the trade feed.
            // SymbolTick only sets RowCount.
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.Grid.MouseClick += Grid_MouseClick;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            panel1.Controls.Add(_tbl.Grid);

            CaptionText = Strings.Strings.Get("TIMESALES");
            AddToolBarItems(MkToolBar());

            // The token is registered with the trade feed before subscribing to "TickQuery", so
            // the first update can be read.
            TQData.Trades.InitToken(_token);
            TQData.Trades.AddTqToken(_token.ToString());

            EventManager.Add("TickQuery", UpdateSts);
            Logs.WriteFeatureCount("TRADEBACKLOG");
        }

        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            // A right-click hands the current token to the context menu so its commands act on
            // this symbol.
            if (e.Button.ToString() == "Right")
            {
                _cMenuSym.selectedToken = _token;
            }
            // The table gets the token on every click, left or right.
            _tbl.selectedToken = _token;
        }

        private ToolStripItem[] MkToolBar()
        {
            // The toolbar has one button, the symbol picker, which is wired to SelectSymbol.
            var t = new ToolStripItem[1];
            t[0] = new CToolButton("PICKER", "SYMBOLSELECTOR", NullEventSource.Source);
            t[0].Click += SelectSymbol;
            return t;
        }

        private void SelectSymbol(object sender, EventArgs e)
        {
            var dlg = SDlg.SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            // A token of 0 or below leaves the current symbol in place even after OK.
            if (dlg.Token > 0)
            {
                // Picking the symbol already shown changes nothing, and the token is not
                // registered a second time.
                if (dlg.Token == _token)
                    return;

                // The old token is released before the new one is registered, so this window never
                // holds two feed registrations.
                TQData.Trades.RemoveToken(_token);

                _token = dlg.Token;
                // The new symbol's ticks and totals start afresh, from its first trade.
                _symTick.Clear();
                _symbolHigh.Clear();
                _symbolLow.Clear();
                _uptick = _downTick = _equalTick = Upticks = Downticks = EqualTicks = 0;
                // Trade 0 sets _highPrice to 0 but leaves _lowPrice alone. Without this reset, the
                // new symbol's first low entry would carry the old symbol's price.
                _lowPrice = _highPrice = 0;
                TQData.Trades.InitToken(_token);
                TQData.Trades.AddTqToken(_token.ToString());
                // The VWAP range is kept, and _isTickUpdate is not set here. The VWAP label
                // therefore refreshes at the next event or the next OK press.
                SetCaption();
                SymbolTick();
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The base handler runs first, then this window's feed hooks are dropped.
            base.OnHandleDestroyed(e);
            // _isCloseCalled makes the unsubscribe and token release run only once per instance,
            // even if the handle is destroyed more than once.
            if (!_isCloseCalled)
            {
                EventManager.Remove("TickQuery", UpdateSts);
                TQData.Trades.RemoveToken(_token);
                _isCloseCalled = true;
            }
        }

        private void UpdateSts(object obj)
        {
            var tk = 0;
            // The event payload is a token. A payload that fails to parse leaves tk at 0, and the
            // tk > 0 check rejects it.
            int.TryParse(obj.ToString(), out tk);
            try
            {
                // Events for other tokens are ignored. Setting _isTickUpdate tells the poll thread
                // to recompute the VWAP on its next pass.
                if (_token == tk && tk > 0)
                {
                    _isTickUpdate = true;
                    // The event may arrive on a non-UI thread, and SymbolTick updates labels, so
                    // it is marshalled to the UI thread here.
                    if (InvokeRequired)
                    {
                        Invoke((MethodInvoker) delegate { SymbolTick(); });
                    }
                    else
                        SymbolTick();
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so the subscription stays in place after a
                // failed update.
                Logs.Write(e);
            }
        }

        /// <summary>
        /// Appends only trades not yet seen: the loop resumes at _symTick.Count, so _symTick,
        /// _symbolHigh and _symbolLow stay parallel, one entry per trade index, and repeated calls
        /// add nothing when no trade has arrived.
        /// </summary>
        private void SymbolTick()
        {
            // count is read once, so trades that arrive during the loop wait for the next call.
            var count = TQData.Trades.Count(_token);
            for (var i = _symTick.Count; i < count; i++)
            {
                float prevPrice = 0;
                float currentPrice = 0;
                // Trade 0 keeps both prices at 0, so its difference is 0 and it takes the carried
                // direction, or '=' when this token has none yet.
                if (i > 0)
                {
                    // A price that fails to parse reads as 0, so it counts as a fall or rise
                    // against its neighbour.
                    float.TryParse(TQData.Trades.Value(_token, i, "SYMBOL_TPRICE"), out currentPrice);
                    float.TryParse(TQData.Trades.Value(_token, i - 1, "SYMBOL_TPRICE"), out prevPrice);
                }
                var priceDiff = currentPrice - prevPrice;
                // _lowPrice holds the last price that fell and _highPrice the last that rose or
                // stayed level; both are fields, so they carry over between calls.
                if (currentPrice < prevPrice) {
                    _lowPrice = currentPrice;
                }
                else  {
                    _highPrice = currentPrice;
                }

                var tickVol = 0;
                // A volume that fails to parse is 0. The trade still counts in the trade totals
                // but adds no volume.
                int.TryParse(TQData.Trades.Value(_token, i, "SYMBOL_VOLUME"), out tickVol);

                var tick = '=';
                // Prices 10.00 then 10.05 give '+'. A repeat of 10.05 carries '+', and a move to
                // 10.00 gives '-'.
                if (priceDiff > 0)
                {
                    tick = '+';
                }
                else if (priceDiff < 0)
                {
                    tick = '-';
                }
                else
                    tick = _prevTick.ContainsKey(_token) ? _prevTick[_token] : '=';

                switch (tick)
                {
                    case '+':
                        _uptick += tickVol;
                        Upticks++;
                        break;

                    case '-':
                        _downTick += tickVol;
                        Downticks++;
                        break;

                    case '=':
                        _equalTick += tickVol ;
                        EqualTicks ++;
                        break;
                }

                // Stored after every trade, so the next level trade repeats it, whether it comes
                // in this call or a later one.
                _prevTick[_token] = tick;

                // The three lists grow together, so one index names the same trade in each.
                _symbolHigh.Add(_highPrice);
                _symbolLow.Add(_lowPrice);
                _symTick.Add(tick);
            }

            // Totals come from the running sums, not only from the new trades, so the labels cover
            // every trade since the token was set.
            _totalTick = _uptick + _downTick + _equalTick;
            var _totNumTick = Upticks + Downticks + EqualTicks;

            // The float cast keeps this from being integer division: 300 up-volume out of 1200
            // gives 25.
            _percentageUpTick = (float)_uptick/_totalTick*100;
            _percentageDownTick = (float)_downTick / _totalTick * 100;

            // Trade counts give a second pair of percentages: 3 up-trades out of 12 show 25 %.
            var pTotNumUpTick = ((float)Upticks / _totNumTick) * 100;
            var pTotNumDwnTick = ((float)Downticks / _totNumTick) * 100;

            lblnumup.Text = Upticks.ToString("N0") + " (" + pTotNumUpTick.ToString("N0") + " %) ";
            lblNumdown.Text = Downticks.ToString("N0") + " (" + pTotNumDwnTick.ToString("N0") + " %) ";
            // Shows up minus down, as a trade count in lbldiff and as volume in lblextra. For
            // example, 5 up and 8 down trades give -3.
            lbldiff.Text = (Upticks - Downticks).ToString("N0");
            lblextra.Text = (_uptick - _downTick).ToString("N0");

            lblQtyuptick.Text = _uptick.ToString("N0") + " (" + _percentageUpTick.ToString("N0") +
                                    " %) ";
            lblQtydowntick.Text = _downTick.ToString("N0") + " (" + _percentageDownTick.ToString("N0") +
                                      " %) ";

            // RowCount equals the trade count, and tbl_PaintCell uses it to map display rows back
            // to trade indexes.
            _tbl.RowCount = count;
            _tbl.InvalidateTable();
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            string s;
            // The grid lists newest first, so display row 0 maps to the last trade: with 10 rows,
            // display row 0 reads trade 9.
            var row = _tbl.RowCount - e.Row - 1;

            switch (e.ID)
            {
                case "Exchange":
                    s = Symbols.Symbols.MarketName(_token);
                    break;

                case "SYMBOL_ID":
                    s = Symbols.Symbols.Ticker(_token);
                    break;

                case "SYMBOL_HIGH":
                    var temHigh = _symbolHigh[row];
                    s = temHigh.ToString();
                    break;

                case "SYMBOL_LOW":
                    var temLow = _symbolLow[row];
                    s = temLow.ToString();
                    break;

                case "SYMBOL_TICK":
                    s = _symTick[row].ToString();
                    break;

                case "SYMBOL_TPRICE":
                    // Price text follows the stored direction: green for '+' and red for '-'. A
                    // '=' leaves TextColor unset.
                    var tick = _symTick[row].ToString();
                    s = TQData.Trades.Value(_token,row,e.ID);
                    if (tick == "+")
                    {
                        e.TextColor = Color.Green;
                    }
                    else if (tick == "-")
                    {
                        e.TextColor = Color.Red;
                    }
                    break;

                default:
                    // SYMBOL_TIME and SYMBOL_VOLUME land here and are read straight from the feed
                    // at the mapped trade index.
                    s = TQData.Trades.Value(_token, row, e.ID);
                    break;
            }

            e.CellValue = s;
        }

        /// <summary>
        /// Runs on a pool thread until the window is disposed and polls once a second. It
        /// recomputes only after UpdateSts or the OK button sets _isTickUpdate, and it clears that
        /// flag after each pass, a pass skipped for want of rows too. Label writes go through
        /// Invoke because this is not the UI thread.
        /// </summary>
        private void GetTsValues()
        {
            while (!IsDisposed)
            {
                try
                {
                    // A fresh list on each pass keeps trades from an earlier pass or range out of
                    // the sum.
                    _tsVal=new List<Tuple<TimeSpan, float, int, float>>();
                    // The last trade time gates the work, not the local clock. Nothing is computed
                    // until that time passes _fromTimer.
                    var systemTime = LoginManager.LastTradeDateTime;
                    if (_isTickUpdate && systemTime.TimeOfDay > _fromTimer)
                    {
                        // Both bounds at 00:00 means no range is chosen, so the label shows 0.
                        if ((_fromTimer == TimeSpan.Parse("00:00") && _toTimer == TimeSpan.Parse("00:00")) || (systemTime.TimeOfDay < _fromTimer))
                        {
                            lblvwapval.Invoke((MethodInvoker) delegate { lblvwapval.Text = "0"; });
                        }
                        else
                        {
                            if (_tbl.RowCount == 0)
                                continue;
                            var rc = _tbl.RowCount;
                            // Every trade is scanned, not only the new ones, because the range may
                            // have changed since the last pass.
                            for (int i = 0; i < rc; i++)
                            {
                                // Time must be exactly HH:mm:ss, and price and volume must parse.
                                // Any failure throws, the empty catch ends the pass, and the label
                                // keeps its previous text.
                                var dt = DateTime.ParseExact(TQData.Trades.Value(_token, i, "SYMBOL_TIME"), "HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                                float temPrice = float.Parse(TQData.Trades.Value(_token, i, "SYMBOL_TPRICE"));
                                var temVolume = int.Parse(TQData.Trades.Value(_token, i, "SYMBOL_VOLUME"));
                                // pTotal is one numerator term of the VWAP: 25.50 at 200 gives
                                // 5100.
                                var pTotal = temPrice*temVolume;
                                // Both bounds are inclusive. Because _toTimer carries 59 seconds,
                                // To 15:30 still takes a trade at 15:30:59.
                                if (dt.TimeOfDay >= _fromTimer && dt.TimeOfDay <= _toTimer)
                                {
                                    _tsVal.Add(new Tuple<TimeSpan, float, int, float>(dt.TimeOfDay,
                                        temPrice, temVolume, pTotal));
                                }
                            }
                            // Runs on this same pool thread. It reads _tsVal and posts the result
                            // to the label.
                            ComputeVwap();
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    _isTickUpdate = false;
                    Thread.Sleep(1000); // 1 second
                }
            }
        }

        /// <summary>
        /// VWAP is the sum of price times volume divided by total volume. For 100 at 10.00 and 300
        /// at 10.40 that is (1000 + 3120) / 400 = 10.30.
        /// </summary>
        private void ComputeVwap()
        {
            try
            {
                // With no trades in range the VWAP is 0, not the previous range's value.
                _vwaPval = 0;
                if (_tsVal.Count > 0)
                {
                    // Volumes are summed as int and price-times-volume as float, which is then
                    // widened to double. The division is done in double.
                    var sumVol = _tsVal.Sum(t => t.Item3);
                    double total = _tsVal.Sum(t => t.Item4);
                    _vwaPval = total/sumVol;
                }
                // An empty range leaves the value at 0, shown as plain "0" because "####.00" would
                // print ".00".
                if (_vwaPval == 0)
                {
                    lblvwapval.Invoke((MethodInvoker) delegate{ lblvwapval.Text = "0"; });
                }
                else
                {
                    // "####.00" always prints two decimals, so 10.3 shows as "10.30".
                    lblvwapval.Invoke((MethodInvoker)delegate { lblvwapval.Text = _vwaPval.ToString("####.00"); });
                }
            }
            catch
            {
            }
        }

        private void SetCaption()
        {
            // The caption is "Time & Sales - ", the market name, a dot and the symbol name. It
            // replaces the caption Init sets, since the constructors call SetCaption after Init.
            CaptionText = "Time & Sales - " + Symbols.Symbols.MarketName(_token) + "." +
                          Symbols.Symbols.Name(_token);
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
            // Paints over the panel's own outer border in its back colour, then redraws only the
            // top edge in black.
            using (Pen p = new Pen(tableLayoutPanel1.BackColor, 2))
            {
                // Create coordinates for corners of rectangle.
                int left = 0;
                int top = 0;
                int width = tableLayoutPanel1.Width;
                int height = tableLayoutPanel1.Height;

                // Draw line on four sides of rectangle.
                e.Graphics.DrawRectangle(p, left, top, width, height);
            }

            // Draw on top of original border.
            using (Pen p = new Pen(Color.Black, 2))
            {
                // Create coordinates for corners of rectangle.
                int left = 0;
                int top = 0;
                int width = tableLayoutPanel1.Width;
                int height = 0;
               
                // Draw top border in black.
                e.Graphics.DrawLine(p, left, top, width, height);
            }

        }

        /// <summary>
        /// The range is cleared before validation, so rejected input leaves both bounds at 00:00
        /// and the VWAP at 0. The button stays disabled until either time box is clicked.
        /// </summary>
        private void btnCalc_Click(object sender, EventArgs e)
        {
            btnCalc.Enabled = false;
            // The poll thread recomputes on its next pass, even with no new trade.
            _isTickUpdate = true;
            _fromTimer = TimeSpan.Parse("00:00");
            _toTimer = TimeSpan.Parse("00:00");
            

            // Accepts hours 00 to 23 and minutes 00 to 59.
            Regex rx100 = new Regex(@"(([0-1][0-9])|([2][0-3])):([0-5][0-9])"); 
            // The pattern has no ^ or $ anchors, so IsMatch accepts it anywhere in the text.
            if (!rx100.IsMatch(txtfrom.Text))
            {
                ConfirmBox.Show("From date value should be HH:mm format...", ConfirmBox.Buttons.BtnOK,
                ConfirmBox.Icons.Warning);
                return;
            }
            if (!rx100.IsMatch(txtTo.Text))
            {
                ConfirmBox.Show("To date value should be HH:mm format...", ConfirmBox.Buttons.BtnOK,
                ConfirmBox.Icons.Warning);
                return;
            }

            TimeSpan fromTime;
            // Text that fails to parse gives TimeSpan.Zero.
            TimeSpan.TryParse(txtfrom.Text, out fromTime);
            TimeSpan toTime;
            // Appending ":59" makes the end minute cover all of its seconds.
            TimeSpan.TryParse(txtTo.Text + ":59", out toTime);

            // From 15:30 with To 15:00 gives 15:00:59, which is below 15:30:00, so the range is
            // refused.
            if (toTime < fromTime)
            {
                lblvwapval.Text = "0";
                txtfrom.Focus();
                ConfirmBox.Show("To Time value should be greater than From Time...");
                return;
            }
            else if ((toTime > TimeSpan.Parse("23:59") & fromTime > TimeSpan.Parse("23:59")))
            {
                lblvwapval.Text = "0";
                txtTo.Focus();
                ConfirmBox.Show("To Time value should be less or equal 23:59");
                return;
            }
            else if (toTime > TimeSpan.Parse("09:00"))
            {
                // The range is stored only when the To time is after 09:00. To 08:59 becomes
                // 08:59:59, which fails that test, so both bounds stay at 00:00 and the VWAP stays
                // 0.
                _fromTimer = fromTime;
                _toTimer = toTime;
            }
        }

        /// <summary>
        /// Clicking either time box drops the current range and shows 0 until OK is pressed again.
        /// </summary>
        private void txtTo_Click(object sender, EventArgs e)
        {
            lblvwapval.Text = "0";
            _fromTimer = TimeSpan.Parse("00:00");
            _toTimer = TimeSpan.Parse("00:00");
            btnCalc.Enabled = true;
        }

        private void txtfrom_Click(object sender, EventArgs e)
        {
            lblvwapval.Text = "0";
            _fromTimer = TimeSpan.Parse("00:00");
            _toTimer = TimeSpan.Parse("00:00");
            btnCalc.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the feed token is released in
            // OnHandleDestroyed. Disposal also ends the poll loop, which checks IsDisposed on
            // every pass.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Places the grid panel above a 135-pixel summary block. In that block, column 0 holds the
        /// Up and Down captions with arrow images, and columns 1 and 2 hold trade counts and
        /// volumes. Row 3 holds the Diff pair and row 4 the VWAP range controls. The "1234"
        /// placeholders are replaced on the first SymbolTick. The boxes show 15:00 and 15:30, but
        /// the constructor leaves both bounds at 00:00 until OK is pressed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.lblQtyuptick = new Core.CLabel(true);
            this.lblNumdown = new Core.CLabel(true);
            this.lblnQty = new Core.CLabel(true);
            this.lblQtydowntick = new Core.CLabel(true);
            this.lblnumup = new Core.CLabel(true);
            this.lblVolume = new Core.CLabel(true);
            this.pnlVWAP = new Core.CPanel();
            this.btnCalc = new System.Windows.Forms.Button();
            this.txtTo = new System.Windows.Forms.MaskedTextBox();
            this.txtfrom = new System.Windows.Forms.MaskedTextBox();
            this.lblvwapval = new Core.CLabel(true);
            this.lblto = new Core.CLabel(true);
            this.lblfrm = new Core.CLabel(true);
            this.lblwawp = new Core.CLabel(true);
            this.cLabel1 = new Core.CLabel(true);
            this.lbldiff = new Core.CLabel(true);
            this.lblextra = new Core.CLabel(true);
            this.cPanel1 = new Core.CPanel();
            this.button2 = new System.Windows.Forms.Button();
            this.cLabel2 = new Core.CLabel(true);
            this.cPanel2 = new Core.CPanel();
            this.lblnuptick = new Core.CLabel(true);
            this.button1 = new System.Windows.Forms.Button();
            this.panel1 = new Core.CPanel();
            this.cTableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlVWAP.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(363, 24);
            // 
            // TableContainer
            // 
            this.TableContainer.BackColor = System.Drawing.SystemColors.Control;
            this.TableContainer.Controls.Add(this.cTableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 24);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(363, 470);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.cTableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel1, 2);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblQtyuptick, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblNumdown, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblnQty, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblQtydowntick, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblnumup, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblVolume, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlVWAP, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbldiff, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblextra, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.cPanel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cPanel2, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 331);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(359, 135);
            this.tableLayoutPanel1.TabIndex = 9;
            this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
            // 
            // lblQtyuptick
            // 
            this.lblQtyuptick.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblQtyuptick.AutoSize = true;
            this.lblQtyuptick.BackColor = System.Drawing.SystemColors.Control;
            this.lblQtyuptick.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQtyuptick.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblQtyuptick.Location = new System.Drawing.Point(315, 31);
            this.lblQtyuptick.Name = "lblQtyuptick";
            this.lblQtyuptick.Size = new System.Drawing.Size(40, 17);
            this.lblQtyuptick.TabIndex = 8;
            this.lblQtyuptick.Text = "1234";
            this.lblQtyuptick.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblNumdown
            // 
            this.lblNumdown.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblNumdown.AutoSize = true;
            this.lblNumdown.BackColor = System.Drawing.SystemColors.Control;
            this.lblNumdown.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumdown.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNumdown.Location = new System.Drawing.Point(171, 58);
            this.lblNumdown.Name = "lblNumdown";
            this.lblNumdown.Size = new System.Drawing.Size(40, 17);
            this.lblNumdown.TabIndex = 5;
            this.lblNumdown.Text = "1234";
            this.lblNumdown.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblnQty
            // 
            this.lblnQty.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblnQty.AutoSize = true;
            this.lblnQty.BackColor = System.Drawing.SystemColors.Control;
            this.lblnQty.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnQty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblnQty.Location = new System.Drawing.Point(305, 5);
            this.lblnQty.Name = "lblnQty";
            this.lblnQty.Size = new System.Drawing.Size(50, 17);
            this.lblnQty.TabIndex = 7;
            this.lblnQty.Text = "Volume";
            this.lblnQty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblQtydowntick
            // 
            this.lblQtydowntick.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblQtydowntick.AutoSize = true;
            this.lblQtydowntick.BackColor = System.Drawing.SystemColors.Control;
            this.lblQtydowntick.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQtydowntick.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblQtydowntick.Location = new System.Drawing.Point(315, 58);
            this.lblQtydowntick.Name = "lblQtydowntick";
            this.lblQtydowntick.Size = new System.Drawing.Size(40, 17);
            this.lblQtydowntick.TabIndex = 9;
            this.lblQtydowntick.Text = "1234";
            this.lblQtydowntick.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblnumup
            // 
            this.lblnumup.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblnumup.AutoSize = true;
            this.lblnumup.BackColor = System.Drawing.SystemColors.Control;
            this.lblnumup.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnumup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblnumup.Location = new System.Drawing.Point(171, 31);
            this.lblnumup.Name = "lblnumup";
            this.lblnumup.Size = new System.Drawing.Size(40, 17);
            this.lblnumup.TabIndex = 4;
            this.lblnumup.Text = "1234";
            this.lblnumup.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblVolume
            // 
            this.lblVolume.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblVolume.AutoSize = true;
            this.lblVolume.BackColor = System.Drawing.SystemColors.Control;
            this.lblVolume.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVolume.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblVolume.Location = new System.Drawing.Point(150, 5);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(61, 17);
            this.lblVolume.TabIndex = 0;
            this.lblVolume.Text = "# of Ticks";
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlVWAP
            // 
            this.pnlVWAP.BorderColor = System.Drawing.Color.Transparent;
            this.pnlVWAP.BorderRadius = 0;
            this.pnlVWAP.BorderWidth = 1;
            this.tableLayoutPanel1.SetColumnSpan(this.pnlVWAP, 3);
            this.pnlVWAP.Controls.Add(this.btnCalc);
            this.pnlVWAP.Controls.Add(this.txtTo);
            this.pnlVWAP.Controls.Add(this.txtfrom);
            this.pnlVWAP.Controls.Add(this.lblvwapval);
            this.pnlVWAP.Controls.Add(this.lblto);
            this.pnlVWAP.Controls.Add(this.lblfrm);
            this.pnlVWAP.Controls.Add(this.lblwawp);
            this.pnlVWAP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVWAP.Location = new System.Drawing.Point(4, 108);
            this.pnlVWAP.Name = "pnlVWAP";
            this.pnlVWAP.Size = new System.Drawing.Size(351, 27);
            this.pnlVWAP.TabIndex = 12;
            // 
            // btnCalc
            // 
            this.btnCalc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnCalc.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalc.Location = new System.Drawing.Point(181, 2);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new System.Drawing.Size(40, 22);
            this.btnCalc.TabIndex = 19;
            this.btnCalc.Text = "OK";
            this.btnCalc.UseVisualStyleBackColor = true;
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            // 
            // txtTo
            // 
            this.txtTo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtTo.BackColor = System.Drawing.SystemColors.Control;
            this.txtTo.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtTo.Location = new System.Drawing.Point(138, 3);
            this.txtTo.Margin = new System.Windows.Forms.Padding(0);
            this.txtTo.Mask = "00:00";
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(43, 22);
            this.txtTo.TabIndex = 18;
            this.txtTo.Text = "1530";
            this.txtTo.ValidatingType = typeof(System.DateTime);
            this.txtTo.Click += new System.EventHandler(this.txtTo_Click);
            // 
            // txtfrom
            // 
            this.txtfrom.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtfrom.BackColor = System.Drawing.SystemColors.Control;
            this.txtfrom.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtfrom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtfrom.Location = new System.Drawing.Point(77, 3);
            this.txtfrom.Margin = new System.Windows.Forms.Padding(0);
            this.txtfrom.Mask = "00:00";
            this.txtfrom.Name = "txtfrom";
            this.txtfrom.Size = new System.Drawing.Size(41, 22);
            this.txtfrom.SkipLiterals = false;
            this.txtfrom.TabIndex = 17;
            this.txtfrom.Text = "1500";
            this.txtfrom.Click += new System.EventHandler(this.txtfrom_Click);
            // 
            // lblvwapval
            // 
            this.lblvwapval.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblvwapval.AutoSize = true;
            this.lblvwapval.BackColor = System.Drawing.SystemColors.Control;
            this.lblvwapval.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblvwapval.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblvwapval.Location = new System.Drawing.Point(227, 5);
            this.lblvwapval.Name = "lblvwapval";
            this.lblvwapval.Size = new System.Drawing.Size(16, 17);
            this.lblvwapval.TabIndex = 16;
            this.lblvwapval.Text = "0";
            this.lblvwapval.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblto
            // 
            this.lblto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblto.AutoSize = true;
            this.lblto.BackColor = System.Drawing.SystemColors.Control;
            this.lblto.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblto.Location = new System.Drawing.Point(121, 4);
            this.lblto.Name = "lblto";
            this.lblto.Size = new System.Drawing.Size(21, 17);
            this.lblto.TabIndex = 15;
            this.lblto.Text = "To";
            // 
            // lblfrm
            // 
            this.lblfrm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblfrm.AutoSize = true;
            this.lblfrm.BackColor = System.Drawing.SystemColors.Control;
            this.lblfrm.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblfrm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblfrm.Location = new System.Drawing.Point(38, 6);
            this.lblfrm.Name = "lblfrm";
            this.lblfrm.Size = new System.Drawing.Size(37, 17);
            this.lblfrm.TabIndex = 12;
            this.lblfrm.Text = "From";
            // 
            // lblwawp
            // 
            this.lblwawp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblwawp.AutoSize = true;
            this.lblwawp.BackColor = System.Drawing.SystemColors.Control;
            this.lblwawp.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblwawp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblwawp.Location = new System.Drawing.Point(3, 6);
            this.lblwawp.Name = "lblwawp";
            this.lblwawp.Size = new System.Drawing.Size(40, 17);
            this.lblwawp.TabIndex = 11;
            this.lblwawp.Text = "VWAP";
            // 
            // cLabel1
            // 
            this.cLabel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cLabel1.AutoSize = true;
            this.cLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.cLabel1.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cLabel1.Location = new System.Drawing.Point(35, 84);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(33, 17);
            this.cLabel1.TabIndex = 13;
            this.cLabel1.Text = "Diff  ";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbldiff
            // 
            this.lbldiff.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbldiff.AutoSize = true;
            this.lbldiff.BackColor = System.Drawing.SystemColors.Control;
            this.lbldiff.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldiff.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbldiff.Location = new System.Drawing.Point(171, 84);
            this.lbldiff.Name = "lbldiff";
            this.lbldiff.Size = new System.Drawing.Size(40, 17);
            this.lbldiff.TabIndex = 14;
            this.lbldiff.Text = "1234";
            // 
            // lblextra
            // 
            this.lblextra.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblextra.AutoSize = true;
            this.lblextra.BackColor = System.Drawing.SystemColors.Control;
            this.lblextra.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblextra.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblextra.Location = new System.Drawing.Point(315, 84);
            this.lblextra.Name = "lblextra";
            this.lblextra.Size = new System.Drawing.Size(40, 17);
            this.lblextra.TabIndex = 15;
            this.lblextra.Text = "1234";
            // 
            // cPanel1
            // 
            this.cPanel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cPanel1.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel1.BorderRadius = 0;
            this.cPanel1.BorderWidth = 1;
            this.cPanel1.Controls.Add(this.button2);
            this.cPanel1.Controls.Add(this.cLabel2);
            this.cPanel1.Location = new System.Drawing.Point(4, 56);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(64, 22);
            this.cPanel1.TabIndex = 17;
            // 
            // button2
            // 
            this.button2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.button2.BackColor = System.Drawing.SystemColors.Control;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button2.Image = global::Prog.Properties.Resources.down;
            this.button2.Location = new System.Drawing.Point(42, 0);
            this.button2.Margin = new System.Windows.Forms.Padding(0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(22, 19);
            this.button2.TabIndex = 17;
            this.button2.TabStop = false;
            this.button2.UseVisualStyleBackColor = false;
            // 
            // cLabel2
            // 
            this.cLabel2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cLabel2.AutoSize = true;
            this.cLabel2.BackColor = System.Drawing.SystemColors.Control;
            this.cLabel2.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cLabel2.Location = new System.Drawing.Point(0, 0);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(39, 17);
            this.cLabel2.TabIndex = 0;
            this.cLabel2.Text = "Down";
            // 
            // cPanel2
            // 
            this.cPanel2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cPanel2.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel2.BorderRadius = 0;
            this.cPanel2.BorderWidth = 1;
            this.cPanel2.Controls.Add(this.lblnuptick);
            this.cPanel2.Controls.Add(this.button1);
            this.cPanel2.Location = new System.Drawing.Point(4, 30);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(64, 19);
            this.cPanel2.TabIndex = 18;
            // 
            // lblnuptick
            // 
            this.lblnuptick.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblnuptick.AutoSize = true;
            this.lblnuptick.BackColor = System.Drawing.SystemColors.Control;
            this.lblnuptick.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnuptick.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblnuptick.Location = new System.Drawing.Point(16, 1);
            this.lblnuptick.Name = "lblnuptick";
            this.lblnuptick.Size = new System.Drawing.Size(23, 17);
            this.lblnuptick.TabIndex = 1;
            this.lblnuptick.Text = "Up";
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Franklin Gothic Book", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button1.Image = global::Prog.Properties.Resources.up;
            this.button1.Location = new System.Drawing.Point(42, -1);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(22, 19);
            this.button1.TabIndex = 16;
            this.button1.TabStop = false;
            this.button1.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.BorderColor = System.Drawing.Color.Transparent;
            this.panel1.BorderRadius = 0;
            this.panel1.BorderWidth = 1;
            this.cTableLayoutPanel1.SetColumnSpan(this.panel1, 2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(353, 325);
            this.panel1.TabIndex = 10;
            // 
            // cTableLayoutPanel1
            // 
            this.cTableLayoutPanel1.ColumnCount = 2;
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.cTableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.cTableLayoutPanel1.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.cTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.cTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 2;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(359, 466);
            this.cTableLayoutPanel1.TabIndex = 11;
            // 
            // TqTimeSales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TqTimeSales";
            this.Size = new System.Drawing.Size(363, 494);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlVWAP.ResumeLayout(false);
            this.pnlVWAP.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cPanel2.PerformLayout();
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
