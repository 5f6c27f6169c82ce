/*
 * A screener window lets the user pick up to three numeric criteria, an exchange or watchlist, and
 * a sort column, and shows the matching symbols in a grid. Every constructor runs Init, which
 * builds the designer controls, styles the criteria panels and AND/OR buttons, and fills the
 * exchange and criterion combo boxes. Init then creates the results table over the fixed column
 * set and wires its selection, focus and paint events. LoadKeymetricsData downloads per-market
 * metrics in parallel, at most three at a time, and skips the work if it completed less than five
 * minutes earlier. The rounded-corner helpers share one path builder, so panels and buttons use
 * the same clipping rule.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Strings;
using Core;
using Core.Table;

namespace Prog
{
public partial class OppurtunityFinder : WndFrame
{
    /// <summary>
    /// Set only by the bool constructor. Init reads it when it creates the table, so it must be
    /// assigned before Init runs.
    /// </summary>
    private readonly bool _colfill;

    /// <summary>
    /// Enables user painting with optimized double buffering before Init creates the child
    /// controls. UpdateStyles makes the new style bits take effect at once.
    /// </summary>
    public OppurtunityFinder()
    {
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.OptimizedDoubleBuffer, true);
        UpdateStyles();
        Init();
    }

    public OppurtunityFinder(bool colfill)
    {
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.OptimizedDoubleBuffer, true);
        UpdateStyles();
        // Assigned before Init because Init copies it into the table's FillLastColumn.
        _colfill = colfill;
        Init();
    }

    /// <summary>
    /// Returns a fixed map of two entries. Each value is a "||"-delimited record whose first field
    /// repeats its key, so a caller can split the value and still recover the name.
    /// </summary>
    private Dictionary<string, string> GetSuggestedOpportunities()
    {
        var suggestions = new Dictionary<string, string>
        {
            ["opportunity1"] = "opportunity1||True||True||True||4||14||0||10||100||0||100||100||500||0||Underlying FnO Scrips||5||DESC|| AND || AND ||18-11-2025||-1",
            ["opportunity2"] = "opportunity2||True||True||True||12||7||5||2||5||10||100||10||100||0||Underlying FnO Scrips||6||DESC|| AND || AND ||18-11-2025||0"
        };
        return suggestions;
    }

    /// <summary>
    /// Set by PopulateExchange to the broker market count minus one. It bounds the loop over broker
    /// market indexes.
    /// </summary>
    private int marketcount;

    private System.Windows.Forms.Panel _loadingPanel;
    private System.Data.DataRow[] _allrow;
    private string _cb1;
    private string _cb2;
    private string _cb3;
    private List<int> _idxTokens;
    private bool _isIdx;
    private bool _isIdx2;
    private bool _isIdx3;
    private int _mid;
    private int _oldselInd;
    private int _oldselXch;
    private int _selInd;
    private int _si;
    /// <summary>
    /// Created in Init over the _col definitions and table manager _tm; its Grid is the control
    /// hosted in pnlTable.
    /// </summary>
    private Core.Table.Table _tbl;
    private TableManager _tm;
    private int _totalAskQty;
    private int _totalBidQty;


    /// <summary>
    /// Rebuilds two lookups from a localized moving-average column caption to the matching
    /// localized "above" or "below" criterion caption. Dictionary.Add throws on a duplicate key, so
    /// both maps are cleared first to let this run more than once.
    /// </summary>
    private void Loaddict()
    {
        columnnamemapping.Clear();
        columnnamemappingBelow.Clear();
        columnnamemapping.Add(Strings.Strings.Get("FOURTEENDMAVG"),Strings.Strings.Get("ABOVEFOURTEENDMAVG"));
        columnnamemapping.Add(Strings.Strings.Get("FIFTYDMVG"), Strings.Strings.Get("ABOVEFIFTYDMVG"));
        columnnamemapping.Add(Strings.Strings.Get("HUNDREDDMVG"), Strings.Strings.Get("ABOVEHUNDREDDMVG"));
        columnnamemapping.Add(Strings.Strings.Get("TWOHUNDREDDMVG"), Strings.Strings.Get("ABOVETWOHUNDREDDMVG"));

        columnnamemappingBelow.Add(Strings.Strings.Get("FOURTEENDMAVG"), Strings.Strings.Get("BELOWFOURTEENDMAVG"));
        columnnamemappingBelow.Add(Strings.Strings.Get("FIFTYDMVG"), Strings.Strings.Get("BELOWFIFTYDMVG"));
        columnnamemappingBelow.Add(Strings.Strings.Get("HUNDREDDMVG"), Strings.Strings.Get("BELOWHUNDREDDMVG"));
        columnnamemappingBelow.Add(Strings.Strings.Get("TWOHUNDREDDMVG"), Strings.Strings.Get("BELOWTWOHUNDREDDMVG"));
    }
    /// <summary>
    /// _workspace is readonly, so it can only be set here, before Init runs. This constructor
    /// leaves the paint styles to Init.
    /// </summary>
    public OppurtunityFinder(string ws)
    {
        _workspace = ws;
        Init();
    }

    public OppurtunityFinder(int tok)
    {
        Init();
    }

    /// <summary>
    /// Order matters here. InitializeComponent must come first because every later step touches
    /// designer controls. The table is created only after the combo boxes and captions are ready,
    /// and GetInitialMarketData runs last, after the grid's events are attached.
    /// </summary>
    private void Init()
    {
        InitializeComponent();

        // Enable double buffering on saved searches panel to prevent flicker
        if (pnlSavedSearches != null)
        {
            // DoubleBuffered is a protected property of Control, so it is set through reflection
            // with the NonPublic, Instance and SetProperty flags. The null binder uses the default
            // member lookup.
            typeof(Panel).InvokeMember("DoubleBuffered",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | 
                System.Reflection.BindingFlags.SetProperty, null, pnlSavedSearches, new object[] { true });
        }
        
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        UpdateStyles();
        // Each criteria panel is clipped to a 6-pixel-radius outline, which gives 12-pixel corner
        // arcs. The clip is recomputed on every resize.
        ApplyRoundedCorners(pnlCriteria1, radius: 6);
        ApplyRoundedCorners(pnlCriteria2, radius: 6);
        ApplyRoundedCorners(pnlCriteria3, radius: 6);


        // Both AND buttons start highlighted in blue and both OR buttons in grey, which matches
        // the " AND " default of _boolCnt and _boolCnt1.
        btnAnd1.BackColor = System.Drawing.Color.FromArgb(0, 123, 255);
        btnAnd1.ForeColor = System.Drawing.Color.White;

        btnOr1.BackColor = System.Drawing.Color.FromArgb(220, 220, 220);
        btnOr1.ForeColor = System.Drawing.Color.Black;
        
        btnAnd2.BackColor = System.Drawing.Color.FromArgb(0, 123, 255);
        btnAnd2.ForeColor = System.Drawing.Color.White;
        
        btnOr2.BackColor = System.Drawing.Color.FromArgb(220, 220, 220);
        btnOr2.ForeColor = System.Drawing.Color.Black;

        PopulateExchange();


        // The interval is in milliseconds. The countdown value is reset to 30 here, the same as
        // its field default.
        timer1.Interval = 1000;
        _remainingSeconds = 30;

       
        InitCaptions();
        Loaddict();
        
        InitComboBoxTexts();

        
        LoadXl();
        _tm = TableManagers.Get();
        _tbl = new Core.Table.Table(_tm, _col) { IsDragDropEnable = true };
        _tbl.FillLastColumn = _colfill;
        // The grid is placed in pnlTable before its row count is zeroed, so the table shows empty
        // until data arrives.
        pnlTable.Controls.Add(_tbl.Grid);
        _tbl.RowCount = 0;
        _tbl.FillLastColumn = false;
        CaptionText = Strings.Strings.Get("OPPURTUNITYFINDER");
        _tbl.DoubleClick += tbl_DoubleClick;
        _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
        _tbl.Grid.GotFocus += tbl_gotfocus;
        _tbl.PaintCell += tbl_PaintCell;
        // The row context menu comes from the symbol menu built with MkMenu(true).
        _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
        GetInitialMarketData();
    }

    /// <summary>
    /// Setting Region clips the panel to the rounded path, but a Region does not follow size
    /// changes. The Resize handler therefore rebuilds it from the new client rectangle. A null
    /// panel is ignored.
    /// </summary>
    private void ApplyRoundedCorners(Panel panel, int radius)
    {
        if (panel == null)
        {
            return;
        }

        var path = CreateRoundedRectanglePath(panel.ClientRectangle, radius);
        panel.Region = new Region(path);
        panel.Resize += (s, e) =>
        {
            var currentPanel = s as Panel;
            if (currentPanel != null)
            {
                var updatedPath = CreateRoundedRectanglePath(currentPanel.ClientRectangle, radius);
                currentPanel.Region = new Region(updatedPath);
            }
        };
    }

    /// <summary>
    /// Adds four quarter arcs clockwise, starting at the top-left corner at 180 degrees, then
    /// closes the figure. A radius of 0 gives a plain rectangle. The diameter is capped by width
    /// and height: radius 6 on a 10-pixel-tall panel gives diameter 12, which is clamped to 10, so
    /// the short sides become fully round.
    /// </summary>
    private System.Drawing.Drawing2D.GraphicsPath CreateRoundedRectanglePath(System.Drawing.Rectangle bounds, int radius)
    {
        int diameter = radius * 2;
        var path = new System.Drawing.Drawing2D.GraphicsPath();

        if (radius == 0)
        {
            path.AddRectangle(bounds);
            return path;
        }

        if (diameter > bounds.Width) diameter = bounds.Width;
        if (diameter > bounds.Height) diameter = bounds.Height;

        path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
        path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
        path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
        path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
        path.CloseAllFigures();

        return path;
    }

    private List<string> oppfinder = new List<string>();
    private string _activeSearchName = string.Empty;
    /// <summary>
    /// This is the Win32 message that turns redrawing of a window on or off. It is sent through the
    /// SendMessage import below.
    /// </summary>
    private const int WM_SETREDRAW = 0x000B;
    const string ACTIVE_SEARCH_KEY = "ActiveSearch";

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Returns at once if the last full load finished less than 5 minutes ago, so a call 4 minutes
    /// after a load does nothing and one 6 minutes after reloads. The timestamp is written only
    /// after WhenAll completes. If any download throws, the timestamp stays unset and the next call
    /// tries every market again.
    /// </summary>
    private async System.Threading.Tasks.Task LoadKeymetricsData(string _curl)
    {
        string cacheKey = "KeyMetrics_LastLoad";
        // Check cache (valid for 5 minutes)
        if (_keyMetricsCacheTime.ContainsKey(cacheKey))
        {
            if ((DateTime.Now - _keyMetricsCacheTime[cacheKey]).TotalMinutes < 5)
            {
                AppLogs.Logs.Instance.Trace("Using cached key metrics data");
                return;
            }
        }

        var downloadTasks = new List<System.Threading.Tasks.Task>();
        // With five eligible markets, three tasks download at once, and the fourth waits in
        // WaitAsync until one of them releases a slot.
        System.Threading.SemaphoreSlim semaphore = new System.Threading.SemaphoreSlim(3); // Limit to 3 concurrent downloads

        for (int i1 = 0; i1 < UC.GetActiveMktCount(); i1++)
        {
            int market = UC.GetAciveMktID(i1);
            string mname = UC.GetMarketName(market);

            // Markets with no name, and the one named "MCX", get no download task.
            if (string.IsNullOrEmpty(mname) || mname == "MCX") continue;

            string KMurl = _curl + "/api/eodanalytics/keymetrics/" + mname;

            // KMurl and mname are declared inside the loop, so each task captures its own copy
            // instead of the last iteration's values.
            downloadTasks.Add(System.Threading.Tasks.Task.Run(async () =>
            {
                await semaphore.WaitAsync();
                try
                {
                    await BetavaluesDownloadAndProcess(KMurl, mname);
                }
                finally
                {
                    // Releasing in finally means a failed download still frees its slot, so the
                    // tasks waiting behind it are not blocked.
                    semaphore.Release();
                }
            }));
        }

        // Wait for all downloads to complete
        await System.Threading.Tasks.Task.WhenAll(downloadTasks);

        // Update cache timestamp
        _keyMetricsCacheTime[cacheKey] = DateTime.Now;
    }

    /// <summary>
    /// Sets the window, button and detail label captions. The scan button uses a fixed literal,
    /// while the other captions come from the localized string table.
    /// </summary>
    private void InitCaptions()
    {
        Text = Strings.Strings.Get("OPPURTUNITYFINDER");
        btnScan.Text = "FETCH RECORDS";
        lblSymbol.Text = Strings.Strings.Get("SYMBOL");
        lblOpen.Text = Strings.Strings.Get("OPEN");
        lblHigh.Text = Strings.Strings.Get("HIGH");
        lblLow.Text = Strings.Strings.Get("LOW");
        lblClose.Text = Strings.Strings.Get("CLOSE");
    }

    /// <summary>
    /// Static, so it is shared by every instance of this window.
    /// </summary>
    private static List<int> _oldTokens;
    private readonly Controls.SecCmenu _cMenuInd = new Controls.SecCmenu();
    private readonly Controls.SymCMenu _cMenuSym = new Controls.SymCMenu();

    /// <summary>
    /// The combo box stays disabled and holds only the watchlist entry unless the user's
    /// entitlement is above UserDiamond. In that case it lists the names of the first marketcount
    /// broker markets, with "MCX" removed. In both branches marketcount becomes the broker market
    /// count minus one, so four broker markets list indexes 0 to 2.
    /// </summary>
    private void PopulateExchange()
    {
        cboExchange.Items.Clear();
        cboExchange.Enabled = false;

        marketcount = Core.UC.GetBrokerMktCount();

        if (marketcount == 3)
        {
            marketcount = Core.UC.GetBrokerMktCount() - 1;
        }
        else
        {
            marketcount = Core.UC.GetBrokerMktCount() - 1;
        }

        if (LoginManager.Entitlement > FeatureMaster.UserDiamond)
        {
            for (int i1 = 0; i1 < marketcount; i1++)
            {
                cboExchange.Items.Add(Core.UC.GetMarketName(Core.UC.GetBrokerMktID(i1)));
            }

            // Both casings are removed. Remove does nothing when an item is absent.
            if (cboExchange.Items.Contains("MCX") || cboExchange.Items.Contains("mcx"))
            {
                cboExchange.Items.Remove("MCX");
                cboExchange.Items.Remove("mcx");
            }

            cboExchange.Enabled = true;
        }

        // The watchlist entry is always appended last, after any exchange names.
        cboExchange.Items.Add(Strings.Strings.Get("WATCHLIST"));
    }

    /// <summary>
    /// When the grid gains focus, any old selection is cleared and the remembered RowIndex is
    /// reselected, or row 0 while RowIndex is still -1. With no rows, both the table's and the
    /// login manager's selected token are reset to 0.
    /// </summary>
    private void tbl_gotfocus(object sender, EventArgs e)
    {
        if (_tbl == null) return;
        _tbl.ClearSelection(_tbl);
        if (_tbl.Grid.Rows.Count > 0)
        {
            if (RowIndex >= 0)
            {
                _tbl.Grid.Rows[RowIndex].Selected = true;
            }
            else
            {
                _tbl.Grid.Rows[0].Selected = true;
            }
        }
        else
        {
            _tbl.selectedToken = 0;
            LoginManager.LastTokenSelected = 0;
        }
    }
    /// <summary>
    /// Turns a button into a flat, borderless, rounded control. The Paint handler fills the rounded
    /// path with BackColor and draws the centered text itself. Resize and BackColorChanged rebuild
    /// the clipping region, and GotFocus repeatedly clears the default-button state. A null button
    /// is ignored.
    /// </summary>
    private void ApplyRoundedButton(System.Windows.Forms.Button button, int radius = 6)
    {
        if (button == null)
        {
            return;
        }

        button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        button.FlatAppearance.BorderSize = 0;
        // The border takes the back color at the time of this call; later color changes do not
        // update it.
        button.FlatAppearance.BorderColor = button.BackColor;
        button.TabStop = false; // Prevent focus stealing
        button.NotifyDefault(false); // Prevent default button behavior
        UpdateButtonRegion(button, radius);

        button.Resize += (s, e) =>
        {
            var currentButton = s as System.Windows.Forms.Button;
            if (currentButton != null && !currentButton.IsDisposed)
            {
                UpdateButtonRegion(currentButton, radius);
            }
        };

        button.Paint += (s, e) =>
        {
            var currentButton = s as System.Windows.Forms.Button;
            if (currentButton == null)
            {
                return;
            }

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (var backgroundBrush = new System.Drawing.SolidBrush(currentButton.BackColor))
            {
                var path = CreateRoundedRectanglePath(currentButton.ClientRectangle, radius);
                e.Graphics.FillPath(backgroundBrush, path);
            }

            System.Windows.Forms.TextRenderer.DrawText(
                e.Graphics,
                currentButton.Text,
                currentButton.Font,
                currentButton.ClientRectangle,
                currentButton.ForeColor,
                System.Windows.Forms.TextFormatFlags.HorizontalCenter | System.Windows.Forms.TextFormatFlags.VerticalCenter);
        };

        button.BackColorChanged += (s, e) =>
        {
            var currentButton = s as System.Windows.Forms.Button;
            if (currentButton != null && !currentButton.IsDisposed)
            {
                UpdateButtonRegion(currentButton, radius);
                currentButton.Invalidate();
            }
        };

        button.GotFocus += (s, e) =>
        {
            var currentButton = s as System.Windows.Forms.Button;
            if (currentButton != null && !currentButton.IsDisposed)
            {
                currentButton.NotifyDefault(false);
            }
        };
    }

    /// <summary>
    /// Invalidate marks the button dirty, and Update forces the repaint to happen now instead of on
    /// the next message-loop pass.
    /// </summary>
    private void RefreshButtonAppearance(System.Windows.Forms.Button btn, int radius)
    {
        if (btn == null || btn.IsDisposed)
        {
            return;
        }
        UpdateButtonRegion(btn, radius);
        btn.Invalidate();
        btn.Update();
    }

    /// <summary>
    /// The old Region holds a GDI+ handle, so it is disposed before being replaced. Disposed or
    /// null buttons are skipped, because resize and color events can arrive late.
    /// </summary>
    private void UpdateButtonRegion(System.Windows.Forms.Button button, int radius)
    {
        if (button == null || button.IsDisposed)
        {
            return;
        }

        if (button.Region != null)
        {
            button.Region.Dispose();
            button.Region = null;
        }

        var path = CreateRoundedRectanglePath(button.ClientRectangle, radius);
        button.Region = new System.Drawing.Region(path);
    }

    /// <summary>
    /// Paints a dotted light-grey one-pixel rounded border on a CPanel. Other senders are ignored.
    /// </summary>
    private void DrawLightBorder(object sender, PaintEventArgs e)
    {
        var panel = sender as CPanel;
        if (panel == null)
        {
            return;
        }

        using (var borderPen = new Pen(Color.FromArgb(200, 200, 200), 1))
        {
            borderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int radius = 6;
            // The rectangle is one pixel smaller than the panel, so the right and bottom strokes
            // fall inside the client area. Unlike CreateRoundedRectanglePath, the 12-pixel corner
            // size is not reduced for small panels.
            var bounds = new Rectangle(0, 0, panel.Width - 1, panel.Height - 1);

            // Create rounded rectangle path for border
            using (var path = new System.Drawing.Drawing2D.GraphicsPath())
            {
                int cornerSize = radius * 2;
                path.AddArc(bounds.X, bounds.Y, cornerSize, cornerSize, 180, 90);
                path.AddArc(bounds.Right - cornerSize, bounds.Y, cornerSize, cornerSize, 270, 90);
                path.AddArc(bounds.Right - cornerSize, bounds.Bottom - cornerSize, cornerSize, cornerSize, 0, 90);
                path.AddArc(bounds.X, bounds.Bottom - cornerSize, cornerSize, cornerSize, 90, 90);
                path.CloseAllFigures();

                e.Graphics.DrawPath(borderPen, path);
            }
        }
    }

    /// <summary>
    /// The three criterion combos get the localized _comboitems in array order, so each selected
    /// index equals an array index. The defaults pick SYM_PERATIO (2), SYM_MARKETCAPCr (3) and
    /// YER_TODATE_RET (5). The order-by default, index 2 of _comboitems1, picks MKT_CHGPERC.
    /// Reordering either array changes these defaults.
    /// </summary>
    private void InitComboBoxTexts()
    {
        // Clear items
        cboR1.Items.Clear();
        cboR2.Items.Clear();
        cboR3.Items.Clear();
        cboOrderByValue.Items.Clear();

        // Add translated items
        foreach (var item in _comboitems)
        {
            cboR1.Items.Add(Strings.Strings.Get(item));
            cboR2.Items.Add(Strings.Strings.Get(item));
            cboR3.Items.Add(Strings.Strings.Get(item));
        }

        foreach (var item in _comboitems1)
        {
            cboOrderByValue.Items.Add(Strings.Strings.Get(item));
        }

        // Set default selections
        cboR1.SelectedIndex = 2;    // Default indices for consistency
        cboR2.SelectedIndex = 3;
        cboR3.SelectedIndex = 5;
        cboOrderByValue.SelectedIndex = 2;
        _sortType = "ASC"; // Default sort type
    }

    /// <summary>
    /// These are string-table keys for the criterion list, localized when the combos are filled.
    /// The ABOVE/BELOW moving-average keys match the values stored by Loaddict.
    /// </summary>
    private readonly string[] _comboitems = new[]
    {
        "SYMBOL_TPRICE",
        "MKT_CHGPERC",
        "SYM_PERATIO",
        "SYM_MARKETCAPCr",
        "ONE_YER_RET",
        "YER_TODATE_RET",
        "SYM_RANGEPERC",
        "SYMBOL_TOTVOLLK",
        "SYMBOL_TOTVALCR",
        "WITHINYRHIGHOPP",
        "WITHINYRLOWOPP",
        "VOLCHGPC",
        "OUTPERF",
        "UNDERPERF",
        "ABOVEFOURTEENDMAVG",
        "ABOVEFIFTYDMVG",
        "ABOVEHUNDREDDMVG",
        "ABOVETWOHUNDREDDMVG",
        "BELOWFOURTEENDMAVG",
        "BELOWFIFTYDMVG",
        "BELOWHUNDREDDMVG",
        "BELOWTWOHUNDREDDMVG",
        "MTBETA",
        "MTALPHA",
        "MTMAXDDN",
        "ANNUALIZEDRETURN3YR",
        "ANNUALIZEDRETURN5YR",
        "MTSHARPERATIO",
        "MTSORTINORATIO",
        "MTINFORMATIONRATIO",
    };
    /// <summary>
    /// These are string-table keys for the order-by list. It starts with "Ticker" and leaves out
    /// OUTPERF, UNDERPERF and the above/below moving-average entries.
    /// </summary>
    private readonly string[] _comboitems1 = new[]
    {   
        "Ticker",
        "SYMBOL_TPRICE",
        "MKT_CHGPERC",
        "SYM_PERATIO",
        "SYM_MARKETCAPCr",
        "ONE_YER_RET",
        "YER_TODATE_RET",
        "SYM_RANGEPERC",
        "SYMBOL_TOTVOLLK",
        "SYMBOL_TOTVALCR",
        "WITHINYRHIGHOPP",
        "WITHINYRLOWOPP",
        "VOLCHGPC",
        "MTBETA",
        "MTALPHA",
        "MTMAXDDN",
        "ANNUALIZEDRETURN3YR",
        "ANNUALIZEDRETURN5YR",
        "MTSHARPERATIO",
        "MTSORTINORATIO",
        "MTINFORMATIONRATIO",
    };
    private readonly DataTable _dtSymbolData = new DataTable();
    /// <summary>
    /// The surrounding spaces let the value be placed directly between two criterion expressions.
    /// </summary>
    private string _boolCnt = " AND ";
    private string _boolCnt1 = " AND ";
    private string _scanExp1 = "";
    private string _scanExp2 = "";
    private string _scanExp3 = "";
    private string _cb4 = "";
    private string _wlName = "";
    private readonly string _workspace = "";
   private readonly Dictionary<string, string> columnnamemapping = new Dictionary<string, string>();
   private readonly Dictionary<string, string> columnnamemappingBelow = new Dictionary<string, string>();
    /// <summary>
    /// Defines the 29 grid columns, whose third argument runs from 0 to 28 in declaration order.
    /// The price and volume columns also carry light and dark color pairs from TableDefaults.
    /// </summary>
    private readonly TableColumn[] _col =
    {
        new TableColumn("Exchange", 15, 0, true, false), new TableColumn("Ticker", 100, 1, true, false),
        new TableColumn("SYMBOL_TPRICE", 65, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
        new TableColumn("SYMBOL_CHANGE", 60, 3, true, true), new TableColumn("SYMBOL_CHANGEPC", 62, 4, true, true),
        new TableColumn("SYMBOL_TOTVOLLK", 60, 5, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
        new TableColumn("SYMBOL_TOTVALCR", 60, 6, true, true),
        new TableColumn("SYM_RANGEPERC", 60, 7, true, true),
        new TableColumn("ONE_YER_RET", 60, 8, true, true),
        new TableColumn("YER_TODATE_RET", 60, 9, true, true),
        new TableColumn("SYM_PERATIO", 60, 10, true, true),
        new TableColumn("SYM_MARKETCAPCr", 75, 11, true, true),
        new TableColumn("WITHINYRHIGHOPP", 55, 12, true, true),
        new TableColumn("52WKHIGH", 65, 13, true, true),
        new TableColumn("WITHINYRLOWOPP", 55, 14, true, true),
        new TableColumn("52WKLOW", 65, 15, true, true),
        new TableColumn("VOLCHGPC", 70, 16, true, true),
        new TableColumn("FOURTEENDMAVG",70 ,17 ,true ,true),
        new TableColumn("FIFTYDMVG", 70, 18, true, true),
        new TableColumn("HUNDREDDMVG", 70, 19, true, true),
        new TableColumn("TWOHUNDREDDMVG",70 ,20 ,true ,true),
        new TableColumn("MTBETA",70 ,21 ,true ,true),
        new TableColumn("MTALPHA", 70, 22, true, true),
        new TableColumn("MTMAXDDN",70 ,23 ,true ,true),
        new TableColumn("ANNUALIZEDRETURN3YR",70 ,24 ,true ,true),
        new TableColumn("ANNUALIZEDRETURN5YR", 70, 25, true, true),
        new TableColumn("MTSHARPERATIO",70 ,26 ,true ,true),
        new TableColumn("MTSORTINORATIO",70 ,27 ,true ,true),
        new TableColumn("MTINFORMATIONRATIO", 70, 28, true, true),

    };
    /// <summary>
    /// Maps a cache key to the time its load finished. LoadKeymetricsData uses the single key
    /// "KeyMetrics_LastLoad".
    /// </summary>
    private Dictionary<string, DateTime> _keyMetricsCacheTime = new Dictionary<string, DateTime>();
    /// <summary>
    /// A value of -1 means no row is remembered, so tbl_gotfocus selects the first row instead.
    /// </summary>
    private int RowIndex = -1;
    private string _lastNoResultsCriteria = "";
    private Dictionary<string, System.Windows.Forms.Button> _searchButtons = new Dictionary<string, System.Windows.Forms.Button>();
    private ToolStrip _tsAsc;
    private ToolStrip _tsDesc;
    string _sortField = null;
    string _sortType = null;
    string cardsearchdata = "";
    private int _remainingSeconds = 30;
    private bool ismaxcountreach;

    /// <summary>
    /// Designer-generated fields follow. They are created by InitializeComponent, which Init calls
    /// before using any of them.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private CTableLayoutPanel tlTop;
    private CLabel lblCriteriaHeader;
    private CTableLayoutPanel cTableLayoutPanel1;
    private CPanel pnlCriteria1Header;
    private CCheckBox chkR1;
    private CLabel cLabel1;
    private CPanel pnlCriteria1;
    private CLabel lblCriteria1;
    private System.Windows.Forms.ComboBox cboR1;
    private CLabel lblFrom1;
    private FloatValues txtFrom1;
    private CLabel lblTo1;
    private FloatValues txtTo1;
    private CPanel cPanel1;
    private System.Windows.Forms.Button btnAnd1;
    private System.Windows.Forms.Button btnOr1;
    private CTableLayoutPanel cTableLayoutPanel2;
    private CPanel pnlCriteria2Header;
    private CCheckBox chkR2;
    private CLabel lblCriteria2;
    private CPanel pnlCriteria2;
    private CLabel cLabel2;
    private System.Windows.Forms.ComboBox cboR2;
    private CLabel lblFrom2;
    private FloatValues txtFrom2;
    private CLabel lblTo2;
    private FloatValues txtTo2;
    private CPanel cPanel2;
    private System.Windows.Forms.Button btnAnd2;
    private System.Windows.Forms.Button btnOr2;
    private CTableLayoutPanel cTableLayoutPanel3;
    private CPanel pnlCriteria3Header;
    private CCheckBox chkR3;
    private CLabel lblCriteria3;
    private CPanel pnlCriteria3;
    private CLabel cLabel3;
    private System.Windows.Forms.ComboBox cboR3;
    private CLabel lblFrom3;
    private FloatValues txtFrom3;
    private CLabel lblTo3;
    private FloatValues txtTo3;
    private System.Windows.Forms.ComboBox cboidxperf;
    private CLabel lblExchange;
    private System.Windows.Forms.ComboBox cboExchange;
    private CLabel lblWatchlist;
    private System.Windows.Forms.ComboBox cboSectors;
    private CLabel lblOrderBy;
    private System.Windows.Forms.ComboBox cboOrderByValue;
    private System.Windows.Forms.Button btnReset;
    private CPanel pnlSaveSearch;
    private CLabel label1;
    private System.Windows.Forms.TextBox txttemp;
    private System.Windows.Forms.Button btncreate;
    private CLabel label2;
    private System.Windows.Forms.ComboBox cbotemp;
    private System.Windows.Forms.Button btnsave;
    private System.Windows.Forms.Button btndel;
    private CPanel pnlhelp;
    private CPanel pnlImage;
    private CTableLayoutPanel tlBottom;
    private CLabel lblCloseD;
    private CLabel lblClose;
    private CLabel lblHighD;
    private CLabel lblHigh;
    private CLabel lblOpenD;
    private CLabel lblOpen;
    private CLabel lblSymbolD;
    private CLabel lblSymbol;
    private CLabel lblLow;
    private CLabel lblLowD;
    private CCheckBox checkBox1;
    private System.Windows.Forms.Button btnAddtoWatchList;
    private System.Windows.Forms.Label lblTime;
    private CPanel pnlTable;
    /// <summary>
    /// Its interval is set to 1000 ms in Init, right after InitializeComponent.
    /// </summary>
    private System.Windows.Forms.Timer timer1;
    private CTableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabSuggestions;
    /// <summary>
    /// Init turns on double buffering for this panel through reflection, because the property is
    /// not public.
    /// </summary>
    private CFlowLayoutPanel pnlSavedSearches;
    private System.Windows.Forms.TabPage tabResults;
    private System.Windows.Forms.Button btnScan;
    private CPanel cPanel3;
    private CPanel pnlsave;
    private CPanel pnldesc;
    private CPanel pnlasc;
    private CLabel lblexecutedtext;
    private CLabel cLabel4;
    private CPanel pnlSeparator;
    private CPanel cPanel4;
    private CLabel lblfindername;
    private CLabel lblShowingResultsFor;
    private CPanel pnlVerticalSeparator;
    private CPanel cPanel5;
    private CPanel cPanel6;
    private CLabel lblRemainingTime;
    private CLabel lblfetchRecords;
    private CLabel lblstaticvalue;
}
}
