/*
 * Shows how far a price sits from its 52-week low and high, for either an index or a symbol,
 * inside a small fixed-size window. Frmyrtap reads a token or index name and a sector flag from
 * its Args in SetText, then in OnLoad docks one _52WeekMeter inside itself. The meter's OnLoad
 * fetches the 52-week extremes and their dates, which fills yrlow, yrhigh and the day counts.
 * updateLabelValues then reads the current price, and Update52WeekRange passes everything to the
 * range bar. UpdateIndex and UpdateSTS events repeat those last two steps, and OnHandleDestroyed
 * unregisters the handlers and disposes the tooltip panel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Core;
using AppLogs;
using ExData;
using System.Collections.Generic;
using Symbols;

namespace Controls
{
    /// <summary>
    /// Immutable holder of a token and two float values, all set once in the constructor.
    /// </summary>
    public class Weightage
    {
        public readonly int Token;
        public readonly float weightage;
        public readonly float Beta;
        public Weightage(int t, float wta,float bet)
        {
            Token = t;
            weightage = wta;
            Beta = bet;
        }
    }

    /// <summary>
    /// Shows how far the current price sits from its 52-week low and high, as two percentage labels
    /// and a range bar with a quote tooltip. issector 0 means an index and any other value a
    /// symbol.
    /// </summary>
    public class _52WeekMeter : UserControl
    {
        /// <summary>
        /// For a symbol this is the constructor's tok, and for an index it is IndexPosition(idx);
        /// UpdateSTS compares incoming tokens against it.
        /// </summary>
        private int token;
        /// <summary>
        /// Whole days since the 52-week low and high, computed once in OnLoad; both are 0 when the
        /// index date string is "0.0".
        /// </summary>
        private int lowday;
        private int highday;
        /// <summary>
        /// 0 selects the index data source and snap control, and any other value selects the symbol
        /// ones.
        /// </summary>
        private int issector;

        /// <summary>
        /// Set only by the Get52Wk* calls in OnLoad, so later refreshes reuse these extremes and
        /// only the price changes.
        /// </summary>
        private float yrlow;
        private float yrhigh;
        /// <summary>
        /// Current price and change percent, re-read on every updateLabelValues call.
        /// </summary>
        private float ltp;
        private float chgpc;
        /// <summary>
        /// Only the day differences computed from these dates are kept in lowday and highday.
        /// </summary>
        DateTime high52WkDate, currentDate, low52WkDate;

        /// <summary>
        /// Raw yyyyMMdd strings, shown on the bar as dd-MM-yyyy through GetDateFormat; "0.0" is
        /// shorter than 8 characters, so it shows as "-".
        /// </summary>
        private string high52DateStr;
        private string low52DateStr;

        /// <summary>
        /// Display name set by updateLabelValues and appended to the parent's title in OnLoad.
        /// </summary>
        private String s = "";
        /// <summary>
        /// Stays "" for the symbol constructors; for an index, OnLoad stops early while it is
        /// empty.
        /// </summary>
        private string idxname="";
        private Panel pnlSnap;
        private SnapQuoteDQ snapQuate;
        private ucIndexDQNew snapIdx;
        /// <summary>
        /// Holds the last date built by getdateformat.
        /// </summary>
        DateTime rs;
        /// <summary>
        /// Leaves token 0, issector 0 and idxname "", so OnLoad only registers ThemeChanged and
        /// returns; InitSnapQuate is not run, so pnlSnap stays null.
        /// </summary>
        public _52WeekMeter()
        {
            InitializeComponent();
            ApplyTheme();
        }

        /// <summary>
        /// InitSnapQuate must follow InitializeComponent because it hands the panel to
        /// weekRangeBar, which only exists afterwards.
        /// </summary>
        public _52WeekMeter(int tok, int sector)
        {
            token = tok;
            issector = sector;
            InitializeComponent();
            InitSnapQuate();
            ApplyTheme();
        }
        public _52WeekMeter(int tok, int sector, string idx)
        {
            // For an index, tok is not used; the token comes from the index's position for idx.
            token = global::Data.Index.IndexPosition(idx);
            idxname = idx;
            issector = sector;
            InitializeComponent();
            InitSnapQuate();
            ApplyTheme();
        }

        /// <summary>
        /// Reads price and change percent from the Index or Symbol store depending on issector,
        /// then computes both percentages from the stored extremes.
        /// </summary>
        private void updateLabelValues()
        {
            if (issector == 0) // index
            {
                float.TryParse(global::Data.Index.Value(token, "INDEX_CHANGE_PERCENT"), out chgpc);
                string price = global::Data.Index.Value(token, "INDEX_CURRENTVALUE");
                // float.Parse throws if the price is not numeric, while the change percent falls
                // back to 0 through TryParse.
                ltp = float.Parse(price);
                s = idxname;
            }
            else // symbol
            {
                string price = global::Data.Symbol.Value(token, "SYMBOL_TPRICE");
                ltp = float.Parse(price);
                s = Symbols.Symbols.Name(token);
                float.TryParse(global::Data.Symbol.Value(token, "SYMBOL_CHANGEPC"), out chgpc);
            }

            // These are float divisions, so a zero yrhigh or yrlow gives Infinity or NaN rather
            // than an exception. With ltp 120, yrlow 100 and yrhigh 150, highchgper is +20.00
            // (from the low) and lowchgper is -20.00 (from the high).
            float lowchgper = (ltp - yrhigh) / yrhigh * 100;
            float highchgper = (ltp - yrlow) / yrlow * 100;

            string updown = highchgper > 0 ? "+" : "";
            // The left label pairs the change from the low with lowday, so with ltp 120, yrlow 100
            // and lowday 30 it reads "+20.00 % in 30 days".
            chgperLbl1.Text = updown + highchgper.ToString("F2") + " % in " + lowday + " days";
            chgperDayLbl1.Text = " from 52 week low";
            // No sign is prefixed here; a negative value carries its own minus from ToString.
            chgperLbl2.Text = lowchgper.ToString("F2") + " % in " + highday + " days";
            chgperDayLbl2.Text = " from 52 week high";
        }

        private static string GetDateFormat(string date)
        {
            // Expects yyyyMMdd and returns dd-MM-yyyy. Anything shorter than 8 characters becomes
            // "-".
            if(date=="" || date.Length < 8) return "-";
            string year = date.Substring(0, 4);
            string month = date.Substring(4, 2);
            string day = date.Substring(6, 2);
            return day + "-" + month + "-" + year;

        }

        /// <summary>
        /// Pushes the stored extremes, price, change percent, dates and tick size into the bar,
        /// then repaints it.
        /// </summary>
        private void Update52WeekRange()
        {
            string ticksize = global::Data.Symbol.Value(token, "SYMBOL_TICK");
            string highDate = GetDateFormat(high52DateStr);
            string lowDate = GetDateFormat(low52DateStr);

            string distFromLtp, distFromLtpPer;
            // A zero extreme means there is no 52-week data, so "NA" is shown instead of dividing
            // by yrlow. With low 100 and high 150, the bar shows 50 and "50.00%".
            if (yrhigh != 0 && yrlow != 0)
            {
                 // The middle label is the width of the range, high minus low, formatted with the
                 // token's price format; dflp is that width as a percent of the low.
                 float dfl = yrhigh - yrlow;
                 float dflp = (yrhigh - yrlow) / yrlow * 100;
                 distFromLtp = dfl.ToString(Symbols.Symbols.PriceFormatString(token));
                 distFromLtpPer = dflp.ToString("N2") + "%";
            }
            else
            {
                distFromLtp = distFromLtpPer = "NA";
            }
            weekRangeBar.MinValue = yrlow;
            weekRangeBar.MidLabel = distFromLtp;
            weekRangeBar.MidValue = " ("+distFromLtpPer+")";
            weekRangeBar.MaxValue = yrhigh;
            weekRangeBar.LTP = ltp;
            weekRangeBar.chgper = chgpc;
            weekRangeBar.Token = token;
            weekRangeBar.MinLabel = lowDate;
            weekRangeBar.MaxLabel = highDate;
            weekRangeBar.Tick = ticksize;
            weekRangeBar.Invalidate();
        }

        /// <summary>
        /// Saves an image of the parent, so the capture covers the whole hosting form.
        /// </summary>
        private void OnImageClick(object sender, EventArgs e)
        {
            WinImage.saveimage(this.Parent);
        }

        #region TableLayoutPanel_Specific

        /// <summary>
        /// Builds the panel shown as the range bar's tooltip: an ucIndexDQNew for an index, a
        /// SnapQuoteDQ for a symbol.
        /// </summary>
        private void InitSnapQuate()
        {
           
            pnlSnap = new Panel();
            pnlSnap.BorderStyle = BorderStyle.FixedSingle;
            pnlSnap.Padding = new Padding(0, 0, 0, 0);
            pnlSnap.Margin = new Padding(0, 0, 0, 0);
            pnlSnap.Size = new Size(810, 290);
            if (issector == 0)
            {
                // This local shadows the field, so the field keeps the name passed to the
                // constructor.
                string idxname = global::Data.Index.Value(token, "INDEX_NAME");
                idxname=idxname.ToUpper();
                snapIdx = new ucIndexDQNew(idxname);

                // For an index, this also resizes the meter itself to match the panel.
                this.Size = pnlSnap.Size = new Size(498, 517);
                snapIdx.Dock = DockStyle.Fill;
                pnlSnap.Controls.Add(snapIdx); 
                // The panel's width follows the width of the quote control it holds.
                pnlSnap.Width = snapIdx.Width;
            }
            
            else
            {
                snapQuate = new SnapQuoteDQ(token);
                snapQuate.Dock = DockStyle.Fill;
                pnlSnap.Controls.Add(snapQuate);
                pnlSnap.Width = snapQuate.Width;
            }
            // pnlSnap is only handed to the range bar as tooltip content and is never added to
            // this control's Controls, which is why OnHandleDestroyed disposes it itself.
            weekRangeBar.SetTooltipControl(pnlSnap);
            pnlSnap.BringToFront();
        }
       
        #endregion
        #region Events

        private void ThemeChanged(object obj)
        {
            ApplyTheme();
        }
        /// <summary>
        /// Theme id 0 gives white text on black, and any other id black text on white. Failures are
        /// logged rather than thrown.
        /// </summary>
        private void ApplyTheme()
        {
            try
            {
                if (TableLayoutPanel1 == null) return;
                bool isLightTheme = Core.Table.Themes.CurrentThemeId() == 0;
                System.Drawing.Color foreColor = isLightTheme ? System.Drawing.Color.White : System.Drawing.Color.Black;
                System.Drawing.Color backColor = isLightTheme ? System.Drawing.Color.Black : System.Drawing.Color.White;
                
                weekRangeBar.BackColor = backColor;
                weekRangeBar.ForeColor = foreColor;
                this.BackColor = backColor;
                this.ForeColor = foreColor;

                // These panel colours stay the same in every theme, so their text is kept black to
                // stay readable.
                textPnl1.BackColor = System.Drawing.Color.FromArgb(172, 220, 196);
                textPnl2.BackColor = System.Drawing.Color.FromArgb(255, 209, 209);
                
                textPnl1.ForeColor = System.Drawing.Color.Black;
                textPnl2.ForeColor = System.Drawing.Color.Black;


                Invalidate(); // redraw after changes
            }
            catch (Exception ex)
            {
                Logs.Error("52weekmeter, can't apply theme: " + ex.Message);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // ThemeChanged is registered before the early returns below. The live-update handlers
            // are added only after the first fill succeeds.
            EventManager.Add("ThemeChanged", ThemeChanged);
            if (issector == 0)           // for index
            {
                // With no index name nothing is fetched, and the labels keep their designer text.
                if (idxname == "") return;
                // These calls set yrlow and yrhigh as a side effect, so they must run before the
                // two updates below.
                lowday = Get52WkLowData(idxname);
                highday = Get52WkHighData(idxname);
            }
            else                         // for symbol
            {
                int tk = token;
                // A token of 0 means no symbol is set, so the control stays at its designer
                // values.
                if (tk == 0) return;
                lowday = Get52WkLowData(tk);
                highday = Get52WkHighData(tk);
            }

            // Runs first so that ltp and chgpc are set before Update52WeekRange hands them to the
            // bar. It also sets s, which the title line needs.
            updateLabelValues();
            Update52WeekRange();
            // Needs a parent control, here the hosting form.
            this.Parent.Text = Strings.Strings.Get("ONEYRTAP") + "-" + s;
            EventManager.Add("UpdateIndex", UpdateIndex);
            EventManager.Add("UpdateSTS", UpdateSTS);
            // Counted once per load that gets past the early returns.
            Logs.WriteFeatureCount("YRMETER");
            ApplyTheme();
        }

        /// <summary>
        /// TryParse leaves yrlow at 0 on non-numeric input, which makes Update52WeekRange show
        /// "NA". The returned value is whole days between the current date and the low date.
        /// </summary>
        private int Get52WkLowData(int sectok)
        {
            currentDate = LoginManager.CurrentDate;

            float.TryParse(LiveScannerData.GetW52Low(sectok), out yrlow);
            low52DateStr = LiveScannerData.GetW52LowDate(sectok);
            low52WkDate = LoginManager.GetTime(low52DateStr);
            return currentDate.Subtract(low52WkDate).Days;
        }

        private int Get52WkHighData(int sectok)
        {
            currentDate = LoginManager.CurrentDate;

            float.TryParse(LiveScannerData.GetW52High(sectok), out yrhigh);
            high52DateStr = LiveScannerData.GetW52HighDate(sectok);
            high52WkDate = LoginManager.GetTime(high52DateStr);
            return currentDate.Subtract(high52WkDate).Days;
        }

        /// <summary>
        /// Used for indexes. Unlike the int overload, float.Parse throws on a non-numeric low, and
        /// the date goes through getdateformat rather than LoginManager.GetTime.
        /// </summary>
        private int Get52WkLowData(string sectok)
        {
           
            low52DateStr = LiveScannerData.GetW52LowDate(sectok);
            currentDate = LoginManager.CurrentDate;
            yrlow = float.Parse(LiveScannerData.GetW52Low(sectok));
            // A date of "0.0" means no date, so 0 days is returned. yrlow is already parsed by
            // then, so the bar still gets the value.
            if (low52DateStr == "0.0") return 0;
                low52WkDate = getdateformat(low52DateStr);
            return currentDate.Subtract(low52WkDate).Days;
        }

        /// <summary>
        /// Mirrors the string low overload for the 52-week high and sets yrhigh.
        /// </summary>
        private int Get52WkHighData(string sectok)
        {
            high52DateStr = LiveScannerData.GetW52HighDate(sectok);
            currentDate = LoginManager.CurrentDate;
            yrhigh = float.Parse(LiveScannerData.GetW52High(sectok));
            if (high52DateStr == "0.0") return 0;
            high52WkDate = getdateformat(high52DateStr);
            return currentDate.Subtract(high52WkDate).Days;
        }

        private DateTime getdateformat(string ndata)
        {
            // Short input gives default(DateTime), so the day count becomes the days since year 1.
            if (ndata == null || ndata=="" || ndata.Length < 8) return default(DateTime);
            // Only the first 8 characters are read; anything after them is ignored.
            int.TryParse(ndata.Substring(0, 4), out int year);
            int.TryParse(ndata.Substring(4, 2), out int month);
            int.TryParse(ndata.Substring(6, 2), out int day);
            // If month or day fails to parse it stays 0, and the DateTime constructor throws
            // ArgumentOutOfRangeException.
            rs = new DateTime(year, month, day);
            return rs;
        }

        /// <summary>
        /// Removes the three handlers so that no refresh or theme event reaches the control after
        /// its handle is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            EventManager.Remove("UpdateSTS", UpdateSTS);
            EventManager.Remove("UpdateIndex", UpdateIndex);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            pnlSnap?.Dispose();
        }

        /// <summary>
        /// Not filtered by token, so every index update refreshes the labels and bar.
        /// </summary>
        private void UpdateIndex(object obj)
        {
            updateLabelValues();
            Update52WeekRange();
        }

        private void UpdateSTS(object obj)
        {
            int tok = 0;
            // UpdateSTS fires for every symbol, so updates for other tokens are ignored. A
            // non-numeric argument parses to 0.
            int.TryParse(obj.ToString(), out tok);
            if (tok != token) return;

            updateLabelValues();
            Update52WeekRange();
        }

        #endregion

        #region UserControl Events
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion // UserControl Events
		
		/// <summary>
		/// Two-column table: a 45-pixel top row holds the low panel on the left and the high panel
		/// on the right, and the bar spans both columns below. The label texts set here are
		/// replaced on the first fill.
		/// </summary>
		private void InitializeComponent()
		{
            this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.weekRangeBar = new Controls.DayRangeBar();
            this.textPnl2 = new Core.CPanel();
            this.chgperDayLbl2 = new System.Windows.Forms.Label();
            this.chgperLbl2 = new System.Windows.Forms.Label();
            this.textPnl1 = new Core.CPanel();
            this.chgperDayLbl1 = new System.Windows.Forms.Label();
            this.chgperLbl1 = new System.Windows.Forms.Label();
            this.TableLayoutPanel1.SuspendLayout();
            this.textPnl2.SuspendLayout();
            this.textPnl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableLayoutPanel1
            // 
            this.TableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.TableLayoutPanel1.ColumnCount = 2;
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TableLayoutPanel1.Controls.Add(this.weekRangeBar, 0, 1);
            this.TableLayoutPanel1.Controls.Add(this.textPnl2, 1, 0);
            this.TableLayoutPanel1.Controls.Add(this.textPnl1, 0, 0);
            this.TableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.TableLayoutPanel1.Margin = new System.Windows.Forms.Padding(1);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            this.TableLayoutPanel1.RowCount = 2;
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel1.Size = new System.Drawing.Size(535, 123);
            this.TableLayoutPanel1.TabIndex = 1;
            // 
            // weekRangeBar
            // 
            this.weekRangeBar.chgper = 0F;
            this.TableLayoutPanel1.SetColumnSpan(this.weekRangeBar, 2);
            this.weekRangeBar.Location = new System.Drawing.Point(0, 45);
            this.weekRangeBar.LTP = 50F;
            this.weekRangeBar.Margin = new System.Windows.Forms.Padding(0);
            this.weekRangeBar.MaxLabel = "dd/mm/yyyy";
            this.weekRangeBar.MaxValue = 100F;
            this.weekRangeBar.MidLabel = "chg";
            this.weekRangeBar.MidValue = "0";
            this.weekRangeBar.MinimumSize = new System.Drawing.Size(150, 80);
            this.weekRangeBar.MinValue = 0F;
            this.weekRangeBar.Name = "weekRangeBar";
            this.weekRangeBar.RectBarHeight = 39;
            this.weekRangeBar.ShowChangePercent = true;
            this.weekRangeBar.Size = new System.Drawing.Size(535, 80);
            this.weekRangeBar.TabIndex = 1;
            this.weekRangeBar.Text = "dayRangeBar1";
            this.weekRangeBar.Tick = "";
            this.weekRangeBar.Token = 0;
            // 
            // textPnl2
            // 
            this.textPnl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.textPnl2.BorderColor = System.Drawing.Color.Transparent;
            this.textPnl2.BorderRadius = 4;
            this.textPnl2.BorderWidth = 0;
            this.textPnl2.Controls.Add(this.chgperDayLbl2);
            this.textPnl2.Controls.Add(this.chgperLbl2);
            this.textPnl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textPnl2.Location = new System.Drawing.Point(269, 2);
            this.textPnl2.Margin = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.textPnl2.Name = "textPnl2";
            this.textPnl2.Padding = new System.Windows.Forms.Padding(2);
            this.textPnl2.Size = new System.Drawing.Size(260, 41);
            this.textPnl2.TabIndex = 3;
            // 
            // chgperDayLbl2
            // 
            this.chgperDayLbl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chgperDayLbl2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chgperDayLbl2.ForeColor = System.Drawing.Color.Black;
            this.chgperDayLbl2.Location = new System.Drawing.Point(2, 22);
            this.chgperDayLbl2.Margin = new System.Windows.Forms.Padding(0);
            this.chgperDayLbl2.Name = "chgperDayLbl2";
            this.chgperDayLbl2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.chgperDayLbl2.Size = new System.Drawing.Size(256, 17);
            this.chgperDayLbl2.TabIndex = 3;
            this.chgperDayLbl2.Text = "in 321 days from low";
            this.chgperDayLbl2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chgperLbl2
            // 
            this.chgperLbl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.chgperLbl2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chgperLbl2.ForeColor = System.Drawing.Color.Black;
            this.chgperLbl2.Location = new System.Drawing.Point(2, 2);
            this.chgperLbl2.Margin = new System.Windows.Forms.Padding(0);
            this.chgperLbl2.Name = "chgperLbl2";
            this.chgperLbl2.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.chgperLbl2.Size = new System.Drawing.Size(256, 17);
            this.chgperLbl2.TabIndex = 2;
            this.chgperLbl2.Text = "0.01% down";
            this.chgperLbl2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textPnl1
            // 
            this.textPnl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(220)))), ((int)(((byte)(196)))));
            this.textPnl1.BorderColor = System.Drawing.Color.Transparent;
            this.textPnl1.BorderRadius = 4;
            this.textPnl1.BorderWidth = 1;
            this.textPnl1.Controls.Add(this.chgperDayLbl1);
            this.textPnl1.Controls.Add(this.chgperLbl1);
            this.textPnl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textPnl1.Location = new System.Drawing.Point(6, 2);
            this.textPnl1.Margin = new System.Windows.Forms.Padding(6, 2, 2, 2);
            this.textPnl1.Name = "textPnl1";
            this.textPnl1.Padding = new System.Windows.Forms.Padding(2);
            this.textPnl1.Size = new System.Drawing.Size(259, 41);
            this.textPnl1.TabIndex = 2;
            // 
            // chgperDayLbl1
            // 
            this.chgperDayLbl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chgperDayLbl1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chgperDayLbl1.ForeColor = System.Drawing.Color.Black;
            this.chgperDayLbl1.Location = new System.Drawing.Point(2, 22);
            this.chgperDayLbl1.Margin = new System.Windows.Forms.Padding(0);
            this.chgperDayLbl1.Name = "chgperDayLbl1";
            this.chgperDayLbl1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.chgperDayLbl1.Size = new System.Drawing.Size(255, 17);
            this.chgperDayLbl1.TabIndex = 1;
            this.chgperDayLbl1.Text = "in 321 days from low";
            this.chgperDayLbl1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chgperLbl1
            // 
            this.chgperLbl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.chgperLbl1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chgperLbl1.ForeColor = System.Drawing.Color.Black;
            this.chgperLbl1.Location = new System.Drawing.Point(2, 2);
            this.chgperLbl1.Margin = new System.Windows.Forms.Padding(0);
            this.chgperLbl1.Name = "chgperLbl1";
            this.chgperLbl1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.chgperLbl1.Size = new System.Drawing.Size(255, 17);
            this.chgperLbl1.TabIndex = 0;
            this.chgperLbl1.Text = "0.00% up";
            this.chgperLbl1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _52WeekMeter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.RosyBrown;
            this.Controls.Add(this.TableLayoutPanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "_52WeekMeter";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(537, 125);
            this.TableLayoutPanel1.ResumeLayout(false);
            this.textPnl2.ResumeLayout(false);
            this.textPnl1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        private IContainer components;
        private TableLayoutPanel TableLayoutPanel1;
        private DayRangeBar weekRangeBar;
        private CPanel textPnl1;
        private Label chgperDayLbl1;
        private Label chgperLbl1;
        private CPanel textPnl2;
        private Label chgperDayLbl2;
        private Label chgperLbl2;

    }

    /// <summary>
    /// Form that hosts one _52WeekMeter filling its client area and closes on Escape.
    /// </summary>
    public class Frmyrtap : WSForm
	{
		private Controls._52WeekMeter YRT;
		private int token;
		/// <summary>
		/// Set by the int constructor or by SetText, and read in OnLoad to pick the meter
		/// constructor.
		/// </summary>
		public int issector;

		/// <summary>
		/// Index name taken from the first item of a three-item Args.
		/// </summary>
		public string indx = "";

        public Frmyrtap()
		{
            InitializeComponent();
        }
      
        private const int WM_KEYUP =  0x0101;
        private IContainer components;

        protected override bool ProcessKeyPreview(ref Message m) //represents a Windows message.
        {
            if (m.Msg == WM_KEYUP)// Message that is posted when a nonsystem key is released
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)// The virtual-key code of the keyboard input.
                {
                    // Closes on key release. The message is still passed to the base handler
                    // afterwards.
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        public Frmyrtap(int issec)
        {
            InitializeComponent();
            issector = issec;
        }
        #region IWinForm Members

        /// <summary>
        /// Accepts any arguments.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Args layout: two items are {token, sector flag}, three items are {index name, sector
        /// flag, …}. Any other length leaves the current values.
        /// </summary>
        protected override void SetText()
        {
            // A direct cast, so Args of any other type throws; int.Parse also throws on
            // non-numeric items.
            String[] str = (String[])Args;

            if (str == null) return;
            if (str.Length == 2)
            {
                token = int.Parse(str[0]);
                issector = int.Parse(str[1]);
            }
            if (str.Length == 3)
            {
                issector = int.Parse(str[1]);
                // The three-item form leaves token unchanged, since the meter takes its token from
                // the index name.
                indx = str[0];
            }

        }

        protected override void OnLoad(EventArgs e)
        {
             base.OnLoad(e);
            // The window opens at a fixed position instead of a system-chosen one.
            StartPosition=FormStartPosition.Manual;
            Location= new Point(40,45);
            this.Text = Strings.Strings.Get("ONEYRTAP");
            // Only 0 (index) and 1 (symbol) create the meter.
            if (issector == 1)
            {
                YRT = new _52WeekMeter(token,issector);
            }
            if(issector == 0)
			{
                YRT = new _52WeekMeter(token, issector,indx);
            }
            YRT.Dock=DockStyle.Fill;
            // Once the meter loads, it overwrites the title set above with the same string plus
            // "-" and the name.
            Controls.Add(YRT);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed single border with no maximize box keeps the window at its designed size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Frmyrtap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 118);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Frmyrtap";
            this.Text = "Frmyrtap";
            this.ResumeLayout(false);

        }
    }
}
