/*
 * Builds the main window's command surface at start-up: the menu bar, the left toolbar, the search
 * panel and two painted quote strips, one for chosen indices and one for the futures that
 * FunctionsUtil maps to chosen indices. Init must run first. It creates the strips and reads the
 * saved panel flags from the PanelCtrls store entry before building the menus, whose View check
 * marks mirror those flags, and it registers the handlers that later repaint the strips and the
 * menu bar. Each strip keeps an array of list positions, loaded from and written back to Inds.dat
 * in the user folder. Each strip's Paint handler rebuilds one hit rectangle per position, and the
 * mouse handlers test the pointer against these to open a chart or aim the context menu. A
 * one-second timer advances the server clocks and repaints the menu bar, which draws the logo and
 * the time string formatted by UpdateLtDateTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using Core;
using Core.Table;
using Data;
using ExData;
using Symbols;
using System.Threading;
using Prog;
using Prog.WorkSpaces;
using AppLogs;
using Strings;
using Controls;
using WL;

namespace Commands
{
    public class Commands
    {
        /// <summary>
        /// Menu strip built by MkMenuBar. The server-time timer, ThemeChanged, UpdateMarketState
        /// and UpdateLtDateTime all invalidate it, so it has to exist before they fire; Init starts
        /// the timer only after the menu bar has been added.
        /// </summary>
        private static MenuStrip _ms;
        /// <summary>
        /// Left-docked toolbar built by MkToolBar; Init sets the left dock's first control visible
        /// or hidden from AppFrame.IsLeftSideToolbar.
        /// </summary>
        private static CToolStrip _ts;
        /// <summary>
        /// Strip that paints the indices chosen in _ind; it carries only a selector button, the
        /// view drop-down and an optional right-aligned pulse button as real items, and the quotes
        /// are drawn by tsIndices_Paint.
        /// </summary>
        private static CToolStrip _tsIndices;
        /// <summary>
        /// Strip that paints the futures of the indices chosen in _indFut; its only item is the
        /// selector button, and the quotes are drawn by tsFUTIndices_Paint.
        /// </summary>
        private static CToolStrip _tsFutIndices;
        /// <summary>
        /// Positions into FutIndices, not into SIMap.Indices, one per segment of the futures strip
        /// in display order. It starts empty, so the futures strip paints nothing until Inds.dat or
        /// the selection dialog fills it.
        /// </summary>
        private static int[] _indFut = new int[0];
        /// <summary>
        /// Started by Init with a 1000 ms interval; see serverTimeUpdater_Elapsed.
        /// </summary>
        static System.Timers.Timer _serverTimeUpdater;
        /// <summary>
        /// Search panel docked at the bottom of the control panel; SetScripFocus moves keyboard
        /// focus into it.
        /// </summary>
        static SearchPanelUC _searchuc;
        /// <summary>
        /// Names of the indices that have at least one underlying future, in SIMap.Indices order.
        /// GetFutIndices rebuilds it, so if the index set changes, the numbers in _indFut then
        /// point at different names.
        /// </summary>
        private static List<string> FutIndices = [];
        /// <summary>
        /// Index-view drop-down on the indices strip; ThemeChanged recolours its drop-down because
        /// the colours are copied from Themes and TableDefaults only when it is built.
        /// </summary>
        static ToolStripDropDownButton _tdb;

        /// <summary>
        /// Name list the futures mouse handlers fill just before resolving a position to a name.
        /// </summary>
        static string[] _idxpFut;
        /// <summary>
        /// Hit rectangles of the futures strip, rebuilt on every paint. Slot i matches _indFut[i];
        /// a slot whose future was skipped keeps an empty rectangle that contains no point. It
        /// stays null until the first paint, and the mouse handlers return early while it is null.
        /// </summary>
        static Rectangle[] _rpFut;
        /// <summary>
        /// Segment under the mouse, shared by both strips; every mouse handler resets it to -1 and
        /// recomputes it before using it, so a value left by the other strip is never read.
        /// </summary>
        static int _ip;

        /// <summary>
        /// Copy of SIMap.Indices taken by the index-strip handlers just before they turn a position
        /// in _ind into a name.
        /// </summary>
        static string[] _idxp;
        /// <summary>
        /// Hit rectangles of the indices strip, rebuilt on every paint with one slot per entry of
        /// _ind; slots that were skipped, or that lie past the point where the loop stopped for
        /// lack of width, stay empty.
        /// </summary>
        static Rectangle[] _rp;
        /// <summary>
        /// Turns an index token into a future token through GetCashFUT; every futures-strip method
        /// goes through it, and a result of zero or less means there is no future to show.
        /// </summary>
        private static readonly FunctionsUtil FuUtil = new();
        /// <summary>
        /// Context menu of the indices strip; tsIndices_MouseMove stores the hovered index position
        /// and name on it, so the menu acts on the segment last under the pointer.
        /// </summary>
        private static readonly SecCmenu CMenuInd = new();
        /// <summary>
        /// Context menu of the futures strip; tsFUTIndices_MouseMove stores the hovered future
        /// token on it.
        /// </summary>
        private static readonly SymCMenu CMenuSym = new();
        /// <summary>
        /// Set once Inds.dat has been parsed; until then tsIndices_Paint draws nothing, even if
        /// _ind already holds values.
        /// </summary>
        private static bool _dataLoaded = false;
        /// <summary>
        /// Names of indices whose painted segment has intersected the strip's display area;
        /// tsIndices_Paint only adds to it, and a name is added once.
        /// </summary>
        private static List<string> _visibleIndices = [];

        static System.Windows.Forms.Timer _watchdogTimer;
        private const bool ShowOutofScopeOmsItems = false;

        /// <summary>
        /// Positions into SIMap.Indices for the indices strip, in display order; loaded from the
        /// first section of Inds.dat and replaced by OnSelectIndices.
        /// </summary>
        static int[] _ind = new int[0];
        /// <summary>
        /// Last market state received; -1 means none yet, so the first real value always differs
        /// and triggers a repaint.
        /// </summary>
        private static int _mstate = -1;
        /// <summary>
        /// Time text drawn on the menu bar after "Time: "; it stays empty until UpdateLtDateTime
        /// gets a value it can parse.
        /// </summary>
        private static string _ltd = "";
        /// <summary>
        /// Builds the window's controls in a fixed order. The futures strip is added to the control
        /// panel first, then the indices strip, then the search panel, so while the panel holds
        /// only these three they sit at Controls indexes 0, 1 and 2, which the saved-settings block
        /// relies on. The PanelCtrls flags are applied before MkMenuBar runs, so the View menu
        /// check marks start in step with what is shown.
        /// </summary>
        public static void Init()
        {
            Events.Init();
            new TableManagers();

            AppFrame.TickerPanel.Controls.Add(Ticker.Instance());
            // This first visibility uses the IsTicPnl value AppFrame holds before the saved
            // settings are read; once PanelCtrls is parsed, the ticker's visibility is set again
            // from the stored flag.
            if (AppFrame.IsTicPnl) (Ticker.Instance()).Visible = true;
            else if (!AppFrame.IsTicPnl) (Ticker.Instance()).Visible = false;

            WorkSpace.SetWorkSpaceManager(new MDIWorkSpace());
            MkFutToolBar();
            // The positions Inds.dat gives the strip refer to this list.
            GetFutIndices();
            AppFrame.ControlPanel.Controls.Add(_tsFutIndices);

            MkIndicesBar();
            AppFrame.ControlPanel.Controls.Add(_tsIndices);
            _searchuc = SearchPanelUC.Instance;
            _searchuc.Dock = DockStyle.Bottom;
            AppFrame.ControlPanel.Controls.Add(_searchuc);
            SetScripFocus(_searchuc);

            // PanelCtrls holds comma-separated booleans in this order: ticker, status bar,
            // navigation panel, indices strip, futures strip, search panel and an optional
            // left-toolbar flag. For example, "True,True,False,True,False,True" hides the
            // navigation panel and the futures strip and shows the rest.
            string data = Store.Get("PanelCtrls");
            if (data != "")
            {
                string[] arr = data.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
                // With fewer than six fields, every panel keeps its current state. bool.Parse
                // accepts True or False in any letter case, and the seventh field is read only
                // when it exists.
                if (arr.Length >= 6)
                {
                    AppFrame.IsTicPnl = bool.Parse(arr[0]);
                    AppFrame.IsStatPnl = bool.Parse(arr[1]);
                    AppFrame.IsNavPnl = bool.Parse(arr[2]);
                    AppFrame.IsCtrlPnl = bool.Parse(arr[3]);
                    AppFrame.IsCtrlPnlFUT = bool.Parse(arr[4]);
                    AppFrame.IsCtrlPnlRRSearchPanel = bool.Parse(arr[5]);

                    // The ticker was added as the ticker panel's only control in Init, which is
                    // why index 0 is used here.
                    AppFrame.TickerPanel.Controls[0].Visible = AppFrame.IsTicPnl;
                    AppFrame.StatusBar.Visible = AppFrame.IsStatPnl;
                    AppFrame.NavigationPanel.Visible = AppFrame.IsNavPnl;
                    // The indexes follow the add order above: 0 is the futures strip, 1 the
                    // indices strip and 2 the search panel.
                    if (AppFrame.ControlPanel.Controls.Count >= 3)
                    {
                        AppFrame.ControlPanel.Controls[1].Visible = AppFrame.IsCtrlPnl;
                    }
                    AppFrame.ControlPanel.Controls[0].Visible = AppFrame.IsCtrlPnlFUT;
                    AppFrame.ControlPanel.Controls[2].Visible = AppFrame.IsCtrlPnlRRSearchPanel;
                    if (arr.Length > 6)
                    {
                        AppFrame.IsLeftSideToolbar = bool.Parse(arr[6]);
                    }

                }
            }
            else
            {
                // With no saved settings, the futures strip starts hidden and every other panel
                // keeps its default.
                AppFrame.ControlPanel.Controls[0].Visible = false;
            }
            // The toolbar is built after the flags are read, so the saved left-toolbar flag can be
            // applied straight after it is docked.
            MkToolBar();
            // The 'L' argument docks the toolbar on the left; the next line then shows or hides
            // the first control of that left dock from the saved flag.
            AppFrame.AddToolBar(_ts, 'L');
            AppFrame.ToolStripPanelDockLeft.Controls[0].Visible = AppFrame.IsLeftSideToolbar;

            AppFrame.AddMenuBar(MkMenuBar());
            // The shortcut keys that the menus show reach the order windows through the key filter.
            Application.AddMessageFilter(new Prog.KeyMessageFilter());

            // EventManager calls each of these handlers by name with a single object argument,
            // which is why they all take one object parameter.
            EventManager.Add("UpdateMarketState", UpdateMarketState);
            EventManager.Add("UpdateLTDateTime", UpdateLtDateTime);
            EventManager.Add("SaveUserData", SaveUserData);
            EventManager.Add("SetScripFocus", SetScripFocus);

            // No SynchronizingObject is set, so Elapsed runs on a thread-pool thread rather than
            // the UI thread.
            _serverTimeUpdater = new System.Timers.Timer();
            _serverTimeUpdater.Elapsed += new ElapsedEventHandler(serverTimeUpdater_Elapsed);
            _serverTimeUpdater.Interval = 1000;
            _serverTimeUpdater.Start();

            // The default work space (Workspace ▸ Set as Default Workspace) opens in the work
            // area once the main window shows.
            AppFrame.AppForm.Shown += (s, e) => WorkSpaceManager.OpenDefaultWorkSpace();
        }

        /// <summary>
        /// Ignores its argument so it can serve as an EventManager handler; Init also calls it
        /// directly to give the search panel focus at start-up.
        /// </summary>
        private static void SetScripFocus(object obj)
        {
            _searchuc.SetFocus(true);
        }

        /// <summary>
        /// Each tick adds one second in place to every entry of LoginManager.ServerDateTime, so
        /// those clocks keep advancing by local count, and then invalidates the menu strip so it
        /// repaints.
        /// </summary>
        static void serverTimeUpdater_Elapsed(object sender, ElapsedEventArgs e)
        {
            for (var i = 0; i < LoginManager.ServerDateTime.Length; i++)
            {
                LoginManager.ServerDateTime[i] = LoginManager.ServerDateTime[i].AddSeconds(1.0);
            }
            _ms.Invalidate();
        }

        /// <summary>
        /// The strip is fixed at 40 pixels high with AutoSize off, because its quotes are drawn in
        /// Paint rather than laid out as items; the mouse handlers work against the rectangles that
        /// Paint records.
        /// </summary>
        static void MkFutToolBar()
        {
            _tsFutIndices = new CToolStrip
            {
                GripStyle = ToolStripGripStyle.Hidden,
                Stretch = true,
                AutoSize = false,
                ImageScalingSize = new Size(24, 24)
            };
            _tsFutIndices.Size = new Size(_tsFutIndices.Width, 40);
            _tsFutIndices.Paint += new PaintEventHandler(tsFUTIndices_Paint);
            _tsFutIndices.MouseMove += new MouseEventHandler(tsFUTIndices_MouseMove);
            _tsFutIndices.MouseLeave += new EventHandler(tsFUTIndices_MouseLeave);
            _tsFutIndices.MouseClick += new MouseEventHandler(tsFUTIndices_MouseClick);

            // Selector button that opens the index selection dialog for this strip.
            var tb = new CToolButton("SELECTINDICES", "SYMBOLSELECTOR")
            {
                ImageScaling = ToolStripItemImageScaling.None,
                Size = new Size(10, 10)
            };
            tb.Click += new EventHandler(OnSelectFutIndices);
            _tsFutIndices.Items.Add(tb);

            _tsFutIndices.ContextMenuStrip = CMenuSym.MkMenu(true);
        }

        /// <summary>
        /// Refreshes FutIndices before the dialog opens, so the positions it shows and returns
        /// match the list that Paint and the mouse handlers read. A null result keeps the current
        /// selection, but Inds.dat is rewritten either way.
        /// </summary>
        private static void OnSelectFutIndices(object sender, EventArgs e)
        {
            GetFutIndices();
            int[] ind = SelectIndicesDialog.Show(_indFut ,true);
            if (ind != null)
            {
                _indFut = ind;
            }
            _tsFutIndices.Invalidate();
            // Saves both strips' positions and the sparkline flag together, because Inds.dat holds
            // all three in one line.
            WriteIndexPanelList();
        }

        /// <summary>
        /// Finds the first recorded segment that contains the click point and, when one is found,
        /// opens its chart; clicks made before the first paint are ignored.
        /// </summary>
        private static void tsFUTIndices_MouseClick(object sender, MouseEventArgs e)
        {
            if (_rpFut == null)
            {
                return;
            }
            var pt = e.Location;
            _ip = -1;
            for (int i = 0; i < _rpFut.Length; i++)
            {
                if (_rpFut[i].Contains(pt))
                {
                    _ip = i;
                    break;
                }
            }

            if (_ip > -1)
            {
                OnFutChartClick();
            }
        }

        /// <summary>
        /// Opens the main chart for the clicked future. MAINCHART must be accepted by
        /// FeatureMaster. The segment's position is resolved through FutIndices to an index token
        /// and then to a future token, and nothing happens when no future is found.
        /// </summary>
        static void OnFutChartClick()
        {
            if (!FeatureMaster.Accepted("MAINCHART"))
            {
                return;
            }

            _idxpFut = SIMap.Indices();

            string futIdxSymbol = "";
            // The checks on _ip and on the stored position keep the lookup inside both arrays, for
            // example after FutIndices has shrunk; when they fail, an empty name goes through the
            // token lookups instead.
            if (_indFut != null && _ip >= 0 && _ip < _indFut.Length && _indFut[_ip] < FutIndices.Count)
                futIdxSymbol = FutIndices[_indFut[_ip]];
            int idxtoken = IndexTokenList.GetIdxToken(futIdxSymbol);
            int futuretoken = FuUtil.GetCashFUT(idxtoken, 1);

            if (futuretoken <= 0)
            {
                    return;
            }

            // The futures chart request carries a future token, whereas OnChartClick sends an
            // index name.
            EventManager.Invoke("MAINCHART", new ChartSelection(futuretoken));
            
        }

        private static void tsFUTIndices_MouseLeave(object sender, EventArgs e)
        {
            _tsFutIndices.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Tracks the segment under the pointer. Because there is no break, the last rectangle
        /// containing the point wins; segments are laid out left to right without overlap. The
        /// hovered future token goes to CMenuSym, so a right-click acts on it, and SymbolChanged is
        /// raised on every move over a segment that has a future.
        /// </summary>
        private static void tsFUTIndices_MouseMove(object sender, MouseEventArgs e)
        {
            if (_rpFut == null)
            {
                return;
            }
            var pt = e.Location;
            _ip = -1;
            for (int i = 0; i < _rpFut.Length; i++)
            {
                if (_rpFut[i].Contains(pt))
                {
                    _ip = i;
                }
            }

            if (_ip > -1)
            {
                // The name list is rebuilt from FutIndices on every move, so it always matches the
                // list that the stored positions refer to.
                _idxpFut = FutIndices.ToArray();

                string futIdxSymbol = "";
                if (_idxpFut != null && _indFut.Length > _ip)
                    futIdxSymbol = _idxpFut[_indFut[_ip]];

                int idxtoken = IndexTokenList.GetIdxToken(futIdxSymbol);
                int futuretoken = FuUtil.GetCashFUT(idxtoken, 1);

                if (futuretoken <= 0)
                {
                    return;
                }

                CMenuSym.selectedToken = futuretoken;

                EventManager.Invoke("SymbolChanged", futuretoken);
            }

            // The hand cursor is set on any move once the strip has been painted, except when a
            // hovered segment has no future; MouseLeave restores the default cursor.
            _tsFutIndices.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Rebuilds FutIndices from the current index names, keeping only those that
        /// Symbols.UnderlyingFutures reports at least one future for. For example, with indices A,
        /// B and C where only A and C have futures, FutIndices becomes A, C; position 1 then means
        /// C on the futures strip, while on the indices strip it means B.
        /// </summary>
        public static void GetFutIndices()
        {
            string[] IdxSym = SIMap.Indices();
            FutIndices = new List<string>();
            // When SIMap.Indices is null or empty, FutIndices stays empty, and the futures strip
            // paints no segments.
            if (IdxSym == null || IdxSym.Length < 1) return;
            for (int i = 0; i < IdxSym.Length; i++)
            {
                int idxtoken = IndexTokenList.GetIdxToken(IdxSym[i]);
                int futuretoken = FuUtil.GetCashFUT(idxtoken, 1);
                List<int> fu_List = Symbols.Symbols.UnderlyingFutures(idxtoken);
                if (fu_List == null || fu_List.Count == 0)
                {
                    continue;
                }
                FutIndices.Add(IdxSym[i]);
            }
        }

        /// <summary>
        /// Paints one segment per entry of _indFut and records its hit rectangle. The name sits on
        /// the top row and the price on the bottom row of a column as wide as the wider of the two
        /// plus 1 pixel. The change and its percentage form a second column 2 pixels to the right.
        /// A thin gray separator follows each segment except the last.
        /// </summary>
        private static void tsFUTIndices_Paint(object sender, PaintEventArgs e)
        {
            // Nothing is drawn, and _rpFut keeps its previous rectangles, while no position is
            // chosen.
            if (_indFut == null || _indFut.Length == 0)
            {
                return;
            }
            var ts = sender as CToolStrip;
            if (ts == null)
            {
                return;
            }
            Rectangle padding = ts.ClientRectangle;
            Graphics g = e.Graphics;
            Font boldFont = new Font(TableDefaults.ItemsFont.Name, 12f, FontStyle.Bold);
            Font boldFont2 = new Font(TableDefaults.ItemsFont.Name, 13f, FontStyle.Bold);
            Font normalFont = new Font(TableDefaults.ItemsFont.Name, 10f, FontStyle.Regular);

            Brush bName = new SolidBrush(TableDefaults.IndexPanelName);
            Brush bPrice = new SolidBrush(TableDefaults.IndexPanelPrice);
            Brush bChange = new SolidBrush(TableDefaults.IndexPanelChange);

            // Half the strip height is one text row. On a 40-pixel strip h is 20, so rows cover y
            // 0 to 19 and 20 to 39.
            int h = (int)(padding.Height / 2);
            // The first segment begins 35 pixels from the left edge.
            int left = 35;
            StringFormat sf = new StringFormat() { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center };
            List<string> idxSym = FutIndices;
            // A fresh array the same length as _indFut, so slot i always matches position i even
            // when a position is skipped.
            _rpFut = new Rectangle[_indFut.Length];
            for (int i = 0; i < _indFut.Length; i++)
            {
                // Positions beyond the end of FutIndices are skipped; their slot stays empty and
                // left does not move.
                if (idxSym != null && idxSym.Count > _indFut[i])
                {
                    int idxtoken = IndexTokenList.GetIdxToken(idxSym[_indFut[i]]);
                    int futuretoken = FuUtil.GetCashFUT(idxtoken, 1);

                    if (futuretoken <= 0)
                        continue;

                    string name = Symbols.Symbols.Name(futuretoken);
                    string price = Symbol.Value(futuretoken, "SYMBOL_TPRICE");

                    // The column width is the wider of the name at 12-point bold and the price at
                    // 13-point bold, plus 1. For example, a name 70 pixels wide and a price 84
                    // pixels wide give a column 85 pixels wide.
                    SizeF stringSize = g.MeasureString(name, boldFont);
                    SizeF stringSize1 = g.MeasureString(price, boldFont2);
                    if (stringSize1.Width > stringSize.Width)
                    {
                        stringSize = stringSize1;
                    }

                    Rectangle r = new Rectangle(left, 0, (int)stringSize.Width + 1, h);
                    g.DrawString(name, boldFont, bName, r, sf);

                    Rectangle r1 = new Rectangle(left, r.Bottom, r.Width, h);
                    g.DrawString(price, boldFont2, bPrice, r1, sf);

                    string change = Symbol.Value(futuretoken, "SYMBOL_CHANGE");
                    string changepc = Symbol.Value(futuretoken, "SYMBOL_CHANGEPC");
                    // TryParse leaves 0 for text that is not a number, so a missing price counts
                    // as no price and the change figures are forced to 0.00.
                    float.TryParse(price, out float ltprice);
                    if (ltprice <= 0f)
                    {
                        change = "0.00";
                        changepc = "0.00";
                    }

                    SizeF stringSize2 = g.MeasureString(change, normalFont);
                    SizeF stringSize3 = g.MeasureString(changepc + "%", normalFont);
                    if (stringSize3.Width > stringSize2.Width)
                    {
                        stringSize2 = stringSize3;
                    }

                    // A negative change picks red and a positive one picks ChangeUpColor; a change
                    // of exactly zero leaves the brush as it is.
                    if (change != "" && float.Parse(change) < 0f)
                    {
                        bChange = new SolidBrush(System.Drawing.Color.Red);
                    }
                    else if (change != "" && float.Parse(change) > 0f)
                    {
                        bChange = new SolidBrush(TableDefaults.ChangeUpColor);
                    }

                    // The change column starts 2 pixels right of the name column and is as wide as
                    // the wider of the change text and the percentage text with its % sign, plus
                    // 1.
                    Rectangle r2 = new Rectangle(r.Right + 2, 0, (int)stringSize2.Width + 1, h);
                    g.DrawString(change, normalFont, bChange, r2, sf);

                    Rectangle r3 = new Rectangle(r2.X, r2.Bottom, r2.Width, h);
                    g.DrawString(changepc + "%", normalFont, bChange, r3, sf);

                    // The hit rectangle spans from the name column's left edge to the change
                    // column's right edge, over the full strip height, so a click on any part of
                    // the quote selects it.
                    Rectangle r4 = new Rectangle(r.Left, 0, r3.Right - r.Left, padding.Height);
                    _rpFut[i] = r4;


                    // For a 40-pixel strip the separator starts at y = 20 - (40 - 6) / 2 = 3 and
                    // is 34 pixels tall, so it is centred with 3 pixels clear at the top and
                    // bottom. The next segment starts 4 pixels after it.
                    if (i != _indFut.Length - 1)
                    {
                        Rectangle r5 = new Rectangle(r3.Right + 4, h - (padding.Height - 6) / 2, 1, padding.Height - 6);
                        g.FillRectangle(System.Drawing.Brushes.LightGray, r5);
                        // Only this branch advances left, so a skipped position leaves no gap, and
                        // the next drawn segment takes its place.
                        left = r5.Right + 4;
                    }
                }
            }

            bName.Dispose();
            bChange.Dispose();
            sf.Dispose();

        }

        /// <summary>
        /// Builds the indices strip and its items, then loads Inds.dat to fill both strips'
        /// positions and the sparkline flag. The UpdateIndex, ThemeChanged and GlobalFontChanged
        /// registrations at the end are reached only when the file exists and is not empty; the
        /// early returns above skip them.
        /// </summary>
        static void MkIndicesBar()
        {
            _tsIndices = new CToolStrip
            {
                GripStyle = ToolStripGripStyle.Hidden,
                Stretch = true,
                AutoSize = false,
                ImageScalingSize = new Size(24, 24)
            };
            _tsIndices.Size = new Size(_tsIndices.Width, 40);
            _tsIndices.Paint += new PaintEventHandler(tsIndices_Paint);
            _tsIndices.MouseMove += new MouseEventHandler(tsIndices_MouseMove);
            _tsIndices.MouseLeave += new EventHandler(tsIndices_MouseLeave);
            _tsIndices.MouseClick += new MouseEventHandler(tsIndices_MouseClick);

            var tb = new CToolButton("SELECTINDICES", "SYMBOLSELECTOR")
            {
                ImageScaling = ToolStripItemImageScaling.None,
                Size = new Size(16, 16)
            };
            // The selector button lets the user choose which positions of SIMap.Indices the strip
            // shows.
            tb.Click += new EventHandler(OnSelectIndices);
            _tsIndices.Items.Add(tb);

            _tsIndices.ContextMenuStrip = CMenuInd.MkMenu();

            _tdb = new ToolStripDropDownButton
            {
                ToolTipText = Strings.Strings.Get("INDICEVIEW"),
                Image = Images.Images.Get("INDICE"),
                ImageScaling = ToolStripItemImageScaling.None,
                Size = new Size(16, 16)
            };
            _tdb.DropDown.BackColor = Themes.Color1;
            _tdb.DropDown.ForeColor = TableDefaults.ItemsColor;
            // Each view entry is added only when its feature key is accepted, so the drop-down can
            // end up with no entries at all.
            if (FeatureMaster.AcceptedSilent("INDICESMAP"))
            {
                var mi0 = new ToolStripMenuItem { Text = Strings.Strings.Get("MAP") };
                mi0.Click += new EventHandler(tsmnuMap_Click);
                _tdb.DropDownItems.Add(mi0);
            }
            if (FeatureMaster.AcceptedSilent("INDICESVIEW"))
            {
                var mi1 = new ToolStripMenuItem { Text = Strings.Strings.Get("VIEW") };
                mi1.Click += new EventHandler(tsmnuView_Click);
                _tdb.DropDownItems.Add(mi1);
            }
            if (FeatureMaster.AcceptedSilent("SRSLEVELS"))
            {
                var mi2 = new ToolStripMenuItem { Text = Strings.Strings.Get("INDICESSRSLEVELS") };
                mi2.Click += new EventHandler(tsmnuRSI_Click);
                _tdb.DropDownItems.Add(mi2);
            }
            if (FeatureMaster.AcceptedSilent("IDXPERF"))
            {
                var mi3 = new ToolStripMenuItem { Text = Strings.Strings.Get("IDXPER") };
                mi3.Click += new EventHandler(tsmnuIdxPer_Click);
                _tdb.DropDownItems.Add(mi3);
            }
            if (FeatureMaster.AcceptedSilent("WEIGHTAGEBETA"))
            {
                var mi4 = new ToolStripMenuItem { Text = Strings.Strings.Get("WEIGHTAGEBETA") };
                mi4.Click += new EventHandler(tsmnuWeigtege_Click);
                _tdb.DropDownItems.Add(mi4);
            }
            _tsIndices.Items.Add(_tdb);


            // The pulse button is right-aligned. tsIndices_Paint and tsIndices_MouseClick reserve
            // 35 pixels at the right edge whenever this same feature is accepted, so quotes do not
            // run under it and clicks there are not taken as quote clicks.
            if (FeatureMaster.AcceptedSilent("MARKETPULSE"))
            {
                var tb3 = new CToolButton("MARKETPULSE", "MARKETPULSE")
                {
                    ImageScaling = ToolStripItemImageScaling.None,
                    Size = new Size(16, 16),
                    Alignment = ToolStripItemAlignment.Right
                };
                _tsIndices.Items.Add(tb3);
            }

            // When the user folder has no Inds.dat, GetEmbeddedResource writes the default from
            // the assembly. If the file is still missing after that, the strips keep their empty
            // positions.
            var fpath = LoginManager.UserPath + "\\Inds.dat";
            if (!File.Exists(fpath))
            {
                GetEmbeddedResource(fpath);
                if (!File.Exists(fpath))
                {
                    return;
                }
            }
            using (var sr = new StreamReader(fpath))
            {

                var str = sr.ReadToEnd();
                if (string.IsNullOrEmpty(str))
                {
                    return;
                }
                // The file holds up to three sections separated by "||": index positions, future
                // positions, and the sparkline flag. For example, "3,5,||0,2,||1" splits into
                // "3,5,", "0,2," and "1", and each list then splits on commas into 3 and 5, and 0
                // and 2, with empty entries dropped.
                string[] arr = str.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                for (int n = 0; n < arr.Length; n++)
                {
                    String[] arr1 = arr[n].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    switch (n)
                    {
                        case 0:
                            // Section 0 sizes both arrays. When the file has only this section,
                            // the futures strip gets the same numbers, but they then point into
                            // FutIndices, so they can name different indices than on the indices
                            // strip.
                            _ind = new int[arr1.Length];
                            _indFut = new int[arr1.Length];
                            for (int i = 0; i < arr1.Length; i++)
                            {
                                // An entry that fails to parse leaves 0 in its slot, so that slot
                                // shows the first name of its list.
                                try
                                {
                                    _ind[i] = int.Parse(arr1[i]);
                                    if (arr.Length == 1)
                                    {
                                        _indFut[i] = int.Parse(arr1[i]);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            break;
                        case 1:
                            // A second section replaces the copy made from section 0, with its own
                            // length.
                            _indFut = new int[arr1.Length];
                            for (int i = 0; i < arr1.Length; i++)
                            {
                                try
                                {
                                    _indFut[i] = int.Parse(arr1[i]);
                                }
                                catch
                                {
                                }
                            }
                            break;
                        case 2:
                            // Only the text "1" turns the sparkline on. Trim removes the line end
                            // that WriteIndexPanelList's WriteLine appends after this section.
                            LoginManager.ShowIndexSparkline = (arr[n].Trim() == "1");
                            break;
                        default:
                            break;
                    }
                }

                // Init calls this before the strips are shown, so SafeInvalidate is used in case
                // their window handles do not exist yet.
                _dataLoaded = true;
                SafeInvalidate(_tsIndices);
                SafeInvalidate(_tsFutIndices);
            }

            EventManager.Add("UpdateIndex", UpdateIndex);
            EventManager.Add("ThemeChanged", ThemeChanged);
            EventManager.Add("GlobalFontChanged", ThemeChanged);
        }

        /// <summary>
        /// Requests a repaint in a way that works from any thread and before the handle exists.
        /// With a handle, it invalidates directly or, off the UI thread, through BeginInvoke, which
        /// queues the call without waiting. Without a handle, it defers the invalidate until
        /// HandleCreated fires. Exceptions raised while doing so are swallowed.
        /// </summary>
        private static void SafeInvalidate(Control control)
        {
            if (control == null) return;

            if (control.IsHandleCreated)
            {
                try
                {
                    if (control.InvokeRequired)
                    {
                        control.BeginInvoke((Action)(() => control.Invalidate()));
                    }
                    else
                    {
                        control.Invalidate();
                    }
                }
                catch
                {
                }
            }
            else
            {
                // Each call made before the handle exists adds another HandleCreated handler; they
                // all run once the handle is created.
                control.HandleCreated += (s, e) =>
                {
                    try
                    {
                        control.Invalidate();
                    }
                    catch { }
                };
            }
        }


        /// <summary>
        /// These drop-down handlers open their window through the work space manager, using the
        /// window bounds saved under each form's name in WindowsBound.
        /// </summary>
        private static void tsmnuWeigtege_Click(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("Controls", "FrmWeightageandbeta", null, WindowsBound.Get("FrmWeightageandbeta"));
        }

        private static void tsmnuIdxPer_Click(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("Controls", "FrmIdxHis", null, WindowsBound.Get("FrmIdxHis"));
        }

        private static void tsmnuRSI_Click(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("SectorRSLevels", null, WindowsBound.Get("FrmSRSLevels"));
        }

        private static void tsmnuView_Click(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("FrmSectors", null, WindowsBound.Get("FrmSectors"));
        }

        /// <summary>
        /// The indices map opens through Views.Show rather than the work space manager, again with
        /// its saved bounds.
        /// </summary>
        private static void tsmnuMap_Click(object sender, EventArgs e)
        {
            Views.Show("IndicesMap", Strings.Strings.Get("INDICESMAPIND"), WindowsBound.Get("FrmIndicesMap"), null);
        }

        /// <summary>
        /// Serves both ThemeChanged and GlobalFontChanged. The strips and the menu bar read fonts
        /// and colours from TableDefaults and Themes at paint time, so repainting them is enough;
        /// the drop-down's colours were copied when it was built and must be set again.
        /// </summary>
        private static void ThemeChanged(object obj)
        {
            _ms.Invalidate();
            _tsIndices.Invalidate();
            _tsFutIndices.Invalidate();
            _tdb.DropDown.BackColor = Themes.Color1;
            _tdb.DropDown.ForeColor = TableDefaults.ItemsColor;
        }

        /// <summary>
        /// Finds the clicked index segment and opens its chart. Clicks inside the 35 pixels
        /// reserved for the pulse button are ignored. The point is moved 3 pixels right before the
        /// test, so a click up to 3 pixels left of a segment selects it, while one in a segment's
        /// last 3 pixels may miss.
        /// </summary>
        private static void tsIndices_MouseClick(object sender, MouseEventArgs e)
        {
            if (_rp == null)
            {
                return;
            }
            var ts = sender as CToolStrip;
            if (ts == null)
            {
                return;
            }
            var pt = e.Location;
            Rectangle r = ts.ClientRectangle;
            int mpOffsetWidth = FeatureMaster.AcceptedSilent("MARKETPULSE") ? 35 : 0;

            if (pt.X >= r.Width - mpOffsetWidth)
            {
                return;
            }

            _ip = -1;
            pt.X = pt.X + 3;
            for (int i = 0; i < _rp.Length; i++)
            {
                if (_rp[i].Contains(pt))
                {
                    _ip = i;
                    break;
                }
            }

            if (_ip > -1)
            {
                OnChartClick();
            }

        }

        private static void tsIndices_MouseLeave(object? sender, EventArgs e)
        {
            _tsIndices.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Stores the hovered index's position and name on CMenuInd, so the strip's context menu
        /// acts on it. The last rectangle that contains the point wins, and the hand cursor is set
        /// once the strip has been painted.
        /// </summary>
        private static void tsIndices_MouseMove(object sender, MouseEventArgs e)
        {
            if (_rp == null)
            {
                return;
            }
            var pt = e.Location;
            _ip = -1;
            for (int i = 0; i < _rp.Length; i++)
            {
                if (_rp[i].Contains(pt))
                {
                    _ip = i;
                }
            }

            if (_ip > -1)
            {
                _idxp = SIMap.Indices();

                string indexname = "";
                // The check only guards _ind against _ip; the stored position itself indexes the
                // fresh SIMap.Indices copy.
                if (_idxp != null && _ind.Length > _ip)
                    indexname = _idxp[_ind[_ip]];

                // Index.IndexPosition maps the name to the value the context menu keeps as its
                // selected token.
                CMenuInd.selectedToken = Index.IndexPosition(indexname);
                CMenuInd.idxname = indexname;
            }

            _tsIndices.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Opens the main chart for the clicked index; MAINCHART must be accepted by FeatureMaster,
        /// and the chart request carries the index name in upper case.
        /// </summary>
        static void OnChartClick()
        {
            if (!FeatureMaster.Accepted("MAINCHART"))
            {
                return;
            }

            _idxp = SIMap.Indices();

            string indexname = "";
            if (_idxp != null)
                indexname = _idxp[_ind[_ip]];

            EventManager.Invoke("MAINCHART", new ChartSelection(indexname.ToUpper()));
        }

        /// <summary>
        /// Writes the default Inds.dat from the assembly resource. The resource text is written
        /// twice, joined by "||" and a line break, so both strips start with the same positions. No
        /// third section is written, so the sparkline flag keeps its current value. Any error is
        /// logged and no file is written.
        /// </summary>
        static void GetEmbeddedResource(string fpath)
        {
            try
            {
                var tt = typeof(Commands);
                // This overload scopes the resource name by the Commands type's namespace, so the
                // resource is looked up as Inds.dat inside that namespace; a null stream means the
                // resource is absent.
                Stream stream = tt.Assembly.GetManifestResourceStream(tt, "Inds.dat");
                if (stream == null)
                {
                    return;
                }
                using (var sr = new StreamReader(stream))
                {
                    string scrips = sr.ReadToEnd();
                    string scripsFut = scrips;
                    // The line break ends up inside the second section, but int.Parse accepts
                    // leading and trailing white space, so those numbers still parse.
                    scripsFut += "||\r\n";
                    scripsFut += scrips;
                    File.WriteAllText(fpath, scripsFut);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Commands");
            }
        }

        /// <summary>
        /// Every index update repaints both strips, since both read their values from live data at
        /// paint time.
        /// </summary>
        private static void UpdateIndex(object obj)
        {
            _tsIndices.Invalidate();
            _tsFutIndices.Invalidate();
        }

        /// <summary>
        /// Paints the chosen indices left to right until the width runs out. Each segment is a name
        /// and price column, then a change column if it fits, then a sparkline if it is on and
        /// fits, then a separator. Each segment records its hit rectangle. For example, on an
        /// 800-pixel strip with the pulse button, the usable width is 765 and the first segment
        /// starts at 50; a 60-pixel name and a 70-pixel price give a column from 50 to 128.
        /// </summary>
        static void tsIndices_Paint(object sender, PaintEventArgs e)
        {
            if (!_dataLoaded || _ind == null || _ind.Length == 0)
            {
                return;
            }
            var ts = sender as CToolStrip;
            if (ts == null)
            {
                return;
            }
            Rectangle pad = ts.ClientRectangle;
            Graphics g = e.Graphics;
            // Fonts: name at 11-point bold, price at 12-point bold, and change and percentage at
            // 10-point regular.
            Font regularFont = new Font(TableDefaults.ItemsFont.Name, 11f, FontStyle.Bold);
            Font regularFont2 = new Font(TableDefaults.ItemsFont.Name, 12f, FontStyle.Bold);
            Font regularFont3 = new Font(TableDefaults.ItemsFont.Name, 10f, FontStyle.Regular);
            Brush bName = new SolidBrush(TableDefaults.IndexPanelName);
            Brush bPrice = new SolidBrush(TableDefaults.IndexPanelPrice);
            Brush bChange = new SolidBrush(TableDefaults.IndexPanelChange);

            int h = (int)(pad.Height / 2);
            int left = 50;
            // The right edge used for layout sits 35 pixels in when the pulse button is shown,
            // matching the zone the click handler ignores.
            int mpOffsetWidth = FeatureMaster.AcceptedSilent("MARKETPULSE") ? 35 : 0;
            int remainingWidth = pad.Width - mpOffsetWidth;
            StringFormat sf = new StringFormat() { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center };
            string[] idxSym = SIMap.Indices();
            _rp = new Rectangle[_ind.Length];


            // The visibility test below uses the strip's display area, not its full client area.
            Rectangle visibleBounds = ts.DisplayRectangle; // visible content area
            for (int i = 0; i < _ind.Length; i++)
            {
                try
                {
                    // Positions past the end of the current name list are skipped, and their hit
                    // slot stays empty.
                    if (idxSym == null || idxSym.Length <= _ind[i])
                        continue;

                    string idxname = idxSym[_ind[i]];
                    // Names are drawn in gray here, whatever the IndexPanelName colour is.
                    bName = new SolidBrush(System.Drawing.Color.Gray);
                    int idxpos = Index.IndexPosition(idxname);
                    // Price, change and change percentage are read by the index's position, so an
                    // unknown name gives whatever Index returns for that position.
                    string price = Index.Value(idxpos, "INDEX_CURRENTVALUE");
                    string change = Index.Value(idxpos, "INDEX_CHANGE");
                    string changepc = Index.Value(idxpos, "INDEX_CHANGE_PERCENT");
                    float.TryParse(price, out float ltprice);
                    if (ltprice <= 0f)
                    {
                        change = "0.00";
                        changepc = "0.00";
                    }
                    // A negative change picks red and a positive one IndexPanelChange; a zero
                    // change keeps the brush as it is.
                    if (!string.IsNullOrEmpty(change) && float.Parse(change) < 0f)
                    {
                        bChange = new SolidBrush(System.Drawing.Color.Red);
                    }
                    else if (!string.IsNullOrEmpty(change) && float.Parse(change) > 0f)
                    {
                        bChange = new SolidBrush(TableDefaults.IndexPanelChange);
                    }


                    // Estimate sizes
                    SizeF sizeName = g.MeasureString(idxname, regularFont);
                    SizeF sizePrice = g.MeasureString(price, regularFont2);
                    // The name and price column is the wider of the two texts plus 8 pixels. In
                    // the 800-pixel example that is 78, so the column covers x 50 to 128.
                    int w1 = (int)Math.Max(sizeName.Width, sizePrice.Width) + 8;

                    // The loop stops before drawing when fewer than 60 pixels remain; this and
                    // later slots stay empty.
                    if (remainingWidth - left < 60)
                        break;

                    // Draw name and price
                    Rectangle rName = new Rectangle(left, 0, w1, h);
                    g.DrawString(idxname, regularFont, bName, rName, sf);

                    Rectangle rPrice = new Rectangle(left, rName.Bottom, w1, h);
                    g.DrawString(price, regularFont2, bPrice, rPrice, sf);

                    // Next content begins 3 pixels after the column. In the example left becomes
                    // 131.
                    left = rName.Right + 3;

                    // Measure change and %
                    int w2 = (int)g.MeasureString(change, regularFont3).Width + 8;
                    int w3 = (int)g.MeasureString(changepc + "%", regularFont3).Width + 8;
                    int maxWidth = Math.Max(w2, w3);

                    Rectangle rChange = Rectangle.Empty;
                    int totalWidth = remainingWidth - left;
                    bool drawChange = false;

                    // The change column is drawn only when it fits with 10 pixels to spare. In the
                    // example, widths of 50 and 60 give maxWidth 60, and 765 - 131 = 634 is
                    // enough, so it covers x 131 to 191 and left becomes 194.
                    if (totalWidth >= maxWidth + 10)
                    {
                        rChange = new Rectangle(left, 0, maxWidth, h);
                        g.DrawString(change, regularFont3, bChange, rChange, sf);

                        Rectangle rChangePc = new Rectangle(rChange.X, rChange.Bottom, maxWidth, h);
                        g.DrawString(changepc + "%", regularFont3, bChange, rChangePc, sf);

                        left = rChange.Right + 3;
                        drawChange = true;
                    }

                    // Draw sparkline before separator
                    Rectangle sparkRect = Rectangle.Empty;
                    // The sparkline is drawn only when it is switched on and the change column was
                    // drawn. It keeps 10 pixels clear for a separator, or 3 after the last
                    // segment, and needs at least 30 pixels. In the example, 765 - 194 - 10 = 561
                    // leaves room, so it is 110 wide from 194 to 304, and left becomes 307.
                    if (LoginManager.ShowIndexSparkline && drawChange)
                    {
                        int availRight = remainingWidth - left;
                        int gap = (i == _ind.Length - 1) ? availRight - 3 : availRight - 10;

                        if (gap >= 30)
                        {
                            int sparkWidth = Math.Min(110, gap);
                            sparkRect = new Rectangle(left, rName.Top + 5, sparkWidth, pad.Height - 10);
                            try
                            {
                                DrawSparkline(g, sparkRect, changepc, idxname);
                            }
                            catch (Exception ex)
                            {
                                Logs.Error(ex);
                            }
                            left = sparkRect.Right + 3;
                        }
                    }

                    // Draw separator after sparkline
                    if (i < _ind.Length - 1)
                    {
                        // A 1-pixel separator goes between segments only when more than 8 pixels
                        // remain; the next segment starts 5 pixels after it, at 313 in the
                        // example.
                        if (remainingWidth - left > 8)
                        {
                            Rectangle rSep = new Rectangle(left, h - (pad.Height - 6) / 2, 1, pad.Height - 6);
                            g.FillRectangle(System.Drawing.Brushes.LightGray, rSep);
                            left = rSep.Right + 5;
                        }
                    }

                    // Final segment bounds
                    int endX = sparkRect.Width > 0 ? sparkRect.Right :
                               rChange.Width > 0 ? rChange.Right :
                               rName.Right;

                    Rectangle segmentRect = new Rectangle(rName.Left, 0, endX - rName.Left, pad.Height);
                    _rp[i] = segmentRect;

                    // Check if visible after draw
                    if (visibleBounds.IntersectsWith(segmentRect) && !_visibleIndices.Contains(idxname))
                    {
                        _visibleIndices.Add(idxname); // mark as on screen
                    }

                    // Loop guard
                    if (left >= remainingWidth - 25)
                        break;
                }
                catch (Exception ex)
                {
                    Logs.Error(ex);
                }
            }

            bName.Dispose();
            bChange.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// Draws a price line for the index inside rect. The tick prices are reduced to at most 100
        /// points and smoothed with a 5-point moving average, then scaled so the lowest value sits
        /// at the bottom and the highest at the top. The previous close is drawn as a dashed gray
        /// line when it falls within that range. The line is red when the change text starts with a
        /// minus sign and green otherwise.
        /// </summary>
        static void DrawSparkline(Graphics g, Rectangle rect, string chg, string indexName)
        {
            var prices = TickData.GetIndexTickPrice(indexName)?.ToArray();
            // Fewer than two ticks cannot form a line, so nothing is drawn.
            if (prices == null || prices.Length < 2)
                return;

            // Step 1: Downsample to fixed 100-point representation
            int fixedPoints = 100;
            List<float> downsampledPrices = new();

            // With more than 100 ticks, 100 evenly spaced ticks are picked, always including the
            // first and the last. For 199 ticks the step is 198 / 99 = 2, so ticks 0, 2, 4 and so
            // on up to 198 are used; with 100 or fewer, every tick is kept.
            if (prices.Length > fixedPoints)
            {
                float step = (prices.Length - 1) / (float)(fixedPoints - 1);
                for (int i = 0; i < fixedPoints; i++)
                {
                    int index = (int)Math.Round(i * step);
                    downsampledPrices.Add(prices[index]);
                }
            }
            else
            {
                downsampledPrices = [.. prices];
            }

            // Step 2: Apply moving average smoothing
            int windowSize = 5;
            // Smoothing shortens the series by windowSize - 1, so 100 points become 96; a series
            // shorter than 5 is returned unchanged.
            float[] smoothedPrices = MovingAverage(downsampledPrices.ToArray(), windowSize);

            if (smoothedPrices == null || smoothedPrices.Length < 2)
                return;

            // Step 3: Normalize for drawing
            float min = smoothedPrices.Min();
            float max = smoothedPrices.Max();
            // When every smoothed value is equal, scaling would divide by zero, so a flat line
            // across the middle is drawn instead, coloured by the sign of the change.
            if (Math.Abs(max - min) < 0.0001f)
            {
                float middleY = rect.Top + rect.Height / 2;
                using (var flatPen = new Pen(chg.StartsWith("-") ? Color.Red : Color.Green, 1.5f))
                {
                    g.DrawLine(flatPen, rect.Left, middleY, rect.Right, middleY);
                }
                return;
            }

            var points = new PointF[smoothedPrices.Length];
            int n = smoothedPrices.Length - 1;
            if (n == 0) n = 1; // prevent division by zero
            for (int i = 0; i < smoothedPrices.Length; i++)
            {
                // Points spread evenly from the left edge to the right edge, and y grows downward.
                // With rect from y 5 to 35, min 100, max 110 and a value of 105, y = 35 - 0.5 × 30
                // = 20.
                float x = rect.X + (i * rect.Width) / (float)n;
                float y = rect.Bottom - ((smoothedPrices[i] - min) / (max - min)) * rect.Height;
                points[i] = new PointF(x, y);
            }

            // The dashed reference line is skipped when the previous close lies outside the
            // smoothed range, so it is never drawn outside rect.
            float prevClose = (float)ExData.EODDatas.GetPDayClose(indexName);

            if (prevClose >= min && prevClose <= max)
            {
                float yLine = rect.Bottom - ((prevClose - min) / (max - min)) * rect.Height;
                using (var pen = new Pen(Color.Gray, 1)
                { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                {
                    g.DrawLine(pen, rect.Left, yLine, rect.Right, yLine);
                }
            }

            g.DrawLines(new Pen(chg.StartsWith("-") ? Color.Red : Color.Green, 1.5f), points);
        }

        /// <summary>
        /// Simple moving average: element i is the mean of data[i] to data[i + windowSize - 1], so
        /// the result has data.Length - windowSize + 1 elements. For example, 1, 2, 3, 4, 5, 6 with
        /// a window of 5 gives 3 and 4. Input shorter than the window is returned as is.
        /// </summary>
        static float[] MovingAverage(float[] data, int windowSize)
        {
            if (data.Length < windowSize)
                return data; // not enough to smooth


            float[] smoothed = new float[data.Length - windowSize + 1];
            for (int i = 0; i < smoothed.Length; i++)
            {
                smoothed[i] = data.Skip(i).Take(windowSize).Average();
            }
            return smoothed;
        }
        /// <summary>
        /// Shows the selection dialog with the current positions; a null result keeps them. The
        /// strip is repainted and Inds.dat rewritten either way.
        /// </summary>
        private static void OnSelectIndices(object sender, EventArgs e)
        {
            int[] ind = SelectIndicesDialog.Show(_ind);
            if (ind != null)
            {
                _ind = ind;
            }
            _tsIndices.Invalidate();
            WriteIndexPanelList();
        }

        /// <summary>
        /// Writes the file in the format MkIndicesBar reads. For example, index positions 3 and 5,
        /// future positions 0 and 2, and the sparkline on give "3,5,||0,2,||1" followed by a line
        /// end; the trailing commas inside sections are dropped as empty entries when read.
        /// </summary>
        static void WriteIndexPanelList()
        {
            using (var sw = new StreamWriter(LoginManager.UserPath + "\\Inds.dat"))
            {
                string data = _ind.Aggregate("", (current, t) => current + (t + ","));
                data += "||";
                data += _indFut.Aggregate("", (current, t) => current + (t + ","));
                data += "||";
                data += LoginManager.ShowIndexSparkline ? "1" : "0";
                sw.WriteLine(data.TrimEnd(new char[] { ',' }));  //use single write here to avoid multiple write on exit scenario
            }
        }

        /// <summary>
        /// Unboxes the state as an int, so any other boxed type throws here. The menu strip
        /// repaints only when the value differs from the last one seen.
        /// </summary>
        static void UpdateMarketState(object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (_mstate == (int)obj)
            {
                return;
            }
            _mstate = (int)obj;
            _ms.Invalidate();
        }

        /// <summary>
        /// Converts the Julian value with DTConverter and reads the result by position: characters
        /// 0 to 3 are the year, 4 to 5 the month, 6 to 7 the day, 9 to 10 the hour, 12 to 13 the
        /// minute and 15 to 16 the second. Characters 8, 11 and 14 are skipped as separators. Any
        /// failure is logged, and the previous time stays on screen.
        /// </summary>
        static void UpdateLtDateTime(object obj)
        {
            if (obj == null)
            {
                return;
            }
            try
            {
                var dt = DTConverter.DateTimeFromJulian((int)obj);
                // A result whose year starts with 19 is dropped, and the menu bar keeps the
                // previous time.
                if (dt.StartsWith("19"))
                {
                    return;
                }
                var year = Convert.ToInt32(dt.Substring(0, 4));
                var strmon = dt.Substring(4, 2);
                var day = Convert.ToInt32(dt.Substring(6, 2));
                var hr = Convert.ToInt32(dt.Substring(9, 2));
                var m = Convert.ToInt32(dt.Substring(12, 2));
                var s = Convert.ToInt32(dt.Substring(15, 2));
                var mon = Convert.ToInt32(strmon);
                var d = new DateTime(year, mon, day, hr, m, s);
                // MMM gives the month abbreviation of the current culture.
                _ltd = d.ToString("dd-MMM-yyyy HH:mm:ss");
                _ms.Invalidate();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Handles the save request only for the name Inds.dat; any other name is ignored.
        /// </summary>
        static void SaveUserData(object obj)
        {
            if (obj == null)
            {
                return;
            }
            try
            {
                var fileName = obj.ToString();
                if (fileName == "Inds.dat")
                {
                    WriteIndexPanelList();
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Draws the image at its own size, centred in rect. For example, a 20 × 20 image in a 100
        /// × 30 rectangle lands 40 pixels in and 5 pixels down; an image larger than rect overhangs
        /// it equally on both sides.
        /// </summary>
        static void DrawImage(Graphics g, Rectangle rect, Image img)
        {
            if (g == null || rect == Rectangle.Empty || img == null)
            {
                return;
            }
            var r = rect;
            r.X = rect.X + (rect.Width - img.Width) / 2;
            r.Y = rect.Y + (rect.Height - img.Height) / 2;
            r.Width = img.Width;
            r.Height = img.Height;
            g.DrawImage(img, r);
        }

        /// <summary>
        /// Builds the left toolbar from feature-gated buttons in groups. Buttons are created with
        /// NullEventSource.Source, and none gets a click handler here. CanOverflow is off, so
        /// buttons that do not fit are not moved to an overflow drop-down.
        /// </summary>
        static void MkToolBar()
        {

            _ts = new CToolStrip
            {
                ImageScalingSize = new Size(18, 18),
                Stretch = true,
                CanOverflow = false
            };

            // SMART NAVIGATION AREA
            if (FeatureMaster.AcceptedSilent("Smart"))
            {
                var sn = new CToolButton("SMART", "SMART", NullEventSource.Source, "");
                _ts.Items.Add(sn);
            }

            // STD. AREA
            if (FeatureMaster.AcceptedSilent("StandardAndTrades"))
            {
                var stdtrd = new CToolButton("STANDARDANDTRADES", "STANDARDANDTRADES", NullEventSource.Source, "");
                _ts.Items.Add(stdtrd);
            }
            if (FeatureMaster.AcceptedSilent("LinkedChart"))
            {
                var stdtrd = new CToolButton("STANDARDWITHCHARTS", "STANDARDWITHCHARTS", NullEventSource.Source, "");
                _ts.Items.Add(stdtrd);
            }
            // News-type buttons are left out in safe mode as well as when their feature is not
            // accepted.
            if (FeatureMaster.AcceptedSilent("StandardAndNews") && !LoginManager.IsSafeMode)
            {
                var stdnws = new CToolButton("STANDARDWITHNEWS", "STANDARDWITHNEWS", NullEventSource.Source, "");
                _ts.Items.Add(stdnws);
            }
            if (FeatureMaster.AcceptedSilent("StandardAndScanner"))
            {
                var stdscn = new CToolButton("STANDARDWITHSCAN", "STANDARDWITHSCAN", NullEventSource.Source, "");
                _ts.Items.Add(stdscn);
            }
            if (FeatureMaster.AcceptedSilent("ScanAndChart"))
            {
                var stdscnchrt = new CToolButton("SCANANDCHART", "SCANANDCHART", NullEventSource.Source, "");
                _ts.Items.Add(stdscnchrt);
            }
            if (FeatureMaster.AcceptedSilent("MarketOverview"))
            {
                var mktvw = new CToolButton("MARKETOVERVIEW", "MARKETOVERVIEW", NullEventSource.Source, "");
                _ts.Items.Add(mktvw);
            }

            // COMPARE AREA
            if (FeatureMaster.AcceptedSilent("MultiWatch2"))
            {
                var compr2 = new CToolButton("MULTIWATCH2", "MULTIWATCH2", NullEventSource.Source, "");
                _ts.Items.Add(compr2);
            }
            if (FeatureMaster.AcceptedSilent("MultiWatch4"))
            {
                var compr4 = new CToolButton("MULTIWATCH4", "MULTIWATCH4", NullEventSource.Source, "");
                _ts.Items.Add(compr4);
            }

            // Charting AREA
            if (FeatureMaster.AcceptedSilent("Charting"))
            {
                var ctrt = new CToolButton("CHARTING", "CHARTING", NullEventSource.Source, "");
                _ts.Items.Add(ctrt);
            }

            // OPPORTUNITIES FINDERS AREA
            if (FeatureMaster.AcceptedSilent("Opportunitywks"))
            {
                var oppwrkshts = new CToolButton("OPPFINWKS", "OPPFINWKS", NullEventSource.Source, "");
                _ts.Items.Add(oppwrkshts);
            }

            // F&O SPECIFIC AREA
            if (FeatureMaster.AcceptedSilent("FOCorner"))
            {
                var fotcrnr = new CToolButton("FOCORNER", "FOCORNER", NullEventSource.Source, "");
                _ts.Items.Add(fotcrnr);
            }

            // ************** N E X T  P A C K ***************
            _ts.Items.Add(new ToolStripSeparator());

            // SMART SCANNER
            if (FeatureMaster.AcceptedSilent("TOPSTOCKS"))
            {
                var tstks = new CToolButton("TOPSTOCKS", "TOPSTOCKS", NullEventSource.Source);
                _ts.Items.Add(tstks);
            }
            if (FeatureMaster.AcceptedSilent("HEATMAP"))
            {
                var hmap = new CToolButton("HEATMAP", "HEATMAP", NullEventSource.Source);
                _ts.Items.Add(hmap);
            }
            if (FeatureMaster.AcceptedSilent("MKTDYNAMICS"))
            {
                var mktdynmisc = new CToolButton("MKTDYNAMICS", "MKTDYNAMICS", NullEventSource.Source);
                _ts.Items.Add(mktdynmisc);
            }
            if (FeatureMaster.AcceptedSilent("MKTMETER"))
            {
                var mktmtr = new CToolButton("MKTMETER", "MKTMETER", NullEventSource.Source);
                _ts.Items.Add(mktmtr);
            }
            if (FeatureMaster.AcceptedSilent("LIVESCANNER"))
            {
                var lvscr = new CToolButton("LIVESCANNER", "LIVESCANNER", NullEventSource.Source);
                _ts.Items.Add(lvscr);
            }
            if (FeatureMaster.AcceptedSilent("TRENDSCANNER"))
            {
                var tr_scr = new CToolButton("TRENDSCANNER", "TRENDSCANNER", NullEventSource.Source);
                _ts.Items.Add(tr_scr);
            }
            if (FeatureMaster.AcceptedSilent("RSSYMCROSS"))
            {
                var rsscr = new CToolButton("SCRSLEVELS", "SCRSLEVELS", NullEventSource.Source);
                _ts.Items.Add(rsscr);
            }
            if (FeatureMaster.AcceptedSilent("OPPORTUNITY"))
            {
                var oppfin = new CToolButton("OPPURTUNITYFINDER", "OPPURTUNITYFINDER", NullEventSource.Source);
                _ts.Items.Add(oppfin);
            }
            if (FeatureMaster.AcceptedSilent("UNUSUALVOL"))
            {
                var unusualvol = new CToolButton("UNUSUALVOL", "UNUSUALVOL", NullEventSource.Source);
                _ts.Items.Add(unusualvol);
            }
            // ************** N E X T  P A C K ***************
            _ts.Items.Add(new ToolStripSeparator());


            // ANNOUNCEMENT AREA
            if (FeatureMaster.AcceptedSilent("RESEARCHCALL"))
            {
                var rschcal = new CToolButton("RESEARCHCALL", "RESEARCHCALL", NullEventSource.Source);
                _ts.Items.Add(rschcal);
            }
            if (FeatureMaster.AcceptedSilent("ANN") && !LoginManager.IsSafeMode)
            {
                var nums = new CToolButton("ANNOUNCEMENTS", "ANNOUNCEMENTS", NullEventSource.Source);
                _ts.Items.Add(nums);
            }
            if (FeatureMaster.AcceptedSilent("TPFNEWS") && !LoginManager.IsSafeMode)
            {
                var tpfnews = new CToolButton("TPFNEWS", "TPFNEWS", NullEventSource.Source);
                _ts.Items.Add(tpfnews);
            }
            if (FeatureMaster.AcceptedSilent("BOARDMEETINGS") && !LoginManager.IsSafeMode)
            {
                var boardmeetings = new CToolButton("BOARDMEETINGS", "BOARDMEETINGS", NullEventSource.Source);
                _ts.Items.Add(boardmeetings);
            }

        }


        #region Menu
        /// <summary>
        /// Builds the top menus, adds them to the strip, then fills each one by its place in the
        /// list. With a valid order system and a vendor menu, there are 11 menus, and WATCHLIST is
        /// at index 5. Without one, there are 7, and WATCHLIST is at index 1. The indexes used
        /// below must change together with the list.
        /// </summary>
        static MenuStrip MkMenuBar()
        {
            _ms = new MenuStrip();
            var x = new List<CMenu> { new("FILE") };
            if (LoginManager.IsOMSValid)
            {
                x.Add(new CMenu("ORDERS"));
                x.Add(new CMenu("LIMIT"));
                x.Add(new CMenu("FUNDTRANSFER"));
                // ODIN gets REPORTS, while NOW, DOTEX, OBLERIA and INTELLECT get PLUS. Any other
                // vendor adds no menu at position 4, and the positions 5 to 10 below would then
                // shift.
                if (TradeFactory.OmsVendorInitialized is OmsVendor.ODIN && LoginManager.IsOMSValid)
                {
                    x.Add(new CMenu("REPORTS"));
                }
                if (TradeFactory.OmsVendorInitialized is OmsVendor.NOW && LoginManager.IsOMSValid)
                {
                    x.Add(new CMenu("PLUS"));
                }
                if (TradeFactory.OmsVendorInitialized is OmsVendor.DOTEX && LoginManager.IsOMSValid)
                {
                    x.Add(new CMenu("PLUS"));
                }
                if (TradeFactory.OmsVendorInitialized is OmsVendor.OBLERIA && LoginManager.IsOMSValid)
                {
                    x.Add(new CMenu("PLUS"));
                }
                if (TradeFactory.OmsVendorInitialized is OmsVendor.INTELLECT && LoginManager.IsOMSValid)
                {
                    x.Add(new CMenu("PLUS"));
                }
            }
            x.Add(new CMenu("WATCHLIST"));
            x.Add(new CMenu("VIEW"));
            x.Add(new CMenu("WORKSPACE"));
            x.Add(new CMenu("TOOLS"));
            x.Add(new CMenu("FNOANALYSIS"));
            x.Add(new CMenu("HELP"));
            _ms.Items.AddRange([.. x]);
            MkFileMenu(x[0]);
            if (LoginManager.IsOMSValid)
            {
                MkTradeMenu(x[1]);
                MkLimitMenu(x[2]);
                MkFundTransferMenu(x[3]);
                if (TradeFactory.OmsVendorInitialized is OmsVendor.ODIN && LoginManager.IsOMSValid)
                {
                    MkReportMenu(x[4]);
                }
                if (TradeFactory.OmsVendorInitialized is OmsVendor.INTELLECT && LoginManager.IsOMSValid) 
                {
                    MkPlusMenu(x[4]);
                }
                if (TradeFactory.OmsVendorInitialized is OmsVendor.DOTEX && LoginManager.IsOMSValid) 
                {
                    MkPlusMenu(x[4]);
                }

                if (TradeFactory.OmsVendorInitialized is OmsVendor.NOW && LoginManager.IsOMSValid)
                {
                    MkPlusMenu(x[4]);
                }
                if (TradeFactory.OmsVendorInitialized is OmsVendor.OBLERIA && LoginManager.IsOMSValid)
                {
                    MkPlusMenu(x[4]);
                }
                MkWatchListMenu(x[5]);
                MkViewMenu(x[6]);
                MkWorkSpaceMenu(x[7]);
                MkToolsMenu(x[8]);
                MkFnoMenu(x[9]);
                MkHelpMenu(x[10]);
            }
            else
            {
                MkWatchListMenu(x[1]);
                MkViewMenu(x[2]);
                MkWorkSpaceMenu(x[3]);
                MkToolsMenu(x[4]);
                MkFnoMenu(x[5]);
                MkHelpMenu(x[6]);
            }
            // The strip's own Paint draws the background gradient, the logo and the time text.
            _ms.Paint += new PaintEventHandler(ms_Paint);
            return _ms;
        }

        /// <summary>
        /// Adds one item per fund-transfer feature entry; the FUNDTRANS entry is added only for
        /// users whose type ID starts with C, and every other entry is always added.
        /// </summary>
        private static void MkFundTransferMenu(CMenu menu)
        {
            foreach (var item in FeatureMaster.Fundtransfer)
            {
                string key = item.Key;
                var om = item.Value;
                var mi = new CMenuItem(om.featurename, om.featurename, NullEventSource.Source);
                if (om.featurename == "FUNDTRANS")
                {
                    if (LoginManager.UserTypeID.StartsWith("C"))
                    {
                        menu.DropDownItems.Add(mi);
                    }
                    continue;
                }
                menu.DropDownItems.Add(mi);
            }
        }


        /// <summary>
        /// Fills the strip with a vertical gradient from Themes.Color2 at the top to Color1 at the
        /// bottom. It then places the logo flush against the right edge and the "Time: " text just
        /// left of it, centred vertically. Without a logo, the text itself sits flush right.
        /// </summary>
        static void ms_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = _ms.ClientRectangle;
            var lb = new LinearGradientBrush(r, Themes.Color2, Themes.Color1, LinearGradientMode.Vertical);
            g.FillRectangle(lb, r);
            Font f = new Font(_ms.Font.FontFamily, _ms.Font.Size, FontStyle.Bold);
            // This rectangle starts exactly at the strip's right edge and serves only as the
            // anchor from which the logo and text are placed leftward.
            Rectangle ri = new Rectangle(r.Right, r.Y, r.Width, r.Height);
            g.DrawRectangle(new Pen(Brushes.Transparent), ri);
            RectangleF rf = ri;
            Brush b = new SolidBrush(TableDefaults.ItemsColor);
            Image i = Res.Images.Get("LOGO");
            if (i != null)
            {
                rf = new RectangleF(rf.X - i.Width, ri.Y, i.Width, ri.Height);
            }
            Rectangle r1 = new Rectangle((int)rf.X, 0, (int)rf.Width, (int)rf.Height);
            DrawImage(g, r1, i);
            string t = "Time: " + _ltd;
            SizeF szf = g.MeasureString(t, f);
            // The text's right edge meets the logo's left edge, and its top is half the strip
            // height minus half the text height.
            rf = new RectangleF(rf.X - szf.Width, ri.Height / 2 - szf.Height / 2, szf.Width, szf.Height);
            g.DrawString(t, f, b, rf);
            b.Dispose();
        }

        /// <summary>
        /// Builds the View menu. The panel toggles are check items whose starting state comes from
        /// the AppFrame flags, which Init reads from PanelCtrls before this runs. The search panel
        /// and side toolbar toggles are always present; the other toggles depend on their feature
        /// keys.
        /// </summary>
        static void MkViewMenu(CMenu menu)
        {
            CMenuItem mi;
            if (FeatureMaster.AcceptedSilent("TICKER"))
            {
                mi = new CMenuItem("TICKER", NullEventSource.Source)
                {
                    Checked = AppFrame.IsTicPnl,
                    CheckOnClick = true
                };
                menu.DropDownItems.Add(mi);
            }


            if (FeatureMaster.AcceptedSilent("STATUSBAR"))
            {
                mi = new CMenuItem("STATUSBAR", NullEventSource.Source)
                {
                    Checked = AppFrame.IsStatPnl,
                    CheckOnClick = true
                };
                menu.DropDownItems.Add(mi);
            }

            if (FeatureMaster.AcceptedSilent("NAVIGATEBAR"))
            {
                mi = new CMenuItem("NAVIGATION", NullEventSource.Source)
                {
                    Checked = AppFrame.IsNavPnl,
                    CheckOnClick = true
                };
                menu.DropDownItems.Add(mi);
            }

            if (FeatureMaster.AcceptedSilent("INDICESPNL"))
            {
                mi = new CMenuItem("INDICESPANEL", NullEventSource.Source)
                {
                    Checked = AppFrame.IsCtrlPnl,
                    CheckOnClick = true
                };
                menu.DropDownItems.Add(mi);
            }
            // The index futures toggle is also left out for users subscribed only to MCX.
            if (FeatureMaster.AcceptedSilent("INDEXFUTPNL") && !LoginManager.MCXonlySubscribe)
            {
                mi = new CMenuItem("INDEXFUT", NullEventSource.Source)
                {
                    Checked = AppFrame.IsCtrlPnlFUT,
                    CheckOnClick = true
                };
                menu.DropDownItems.Add(mi);
            }
            mi = new CMenuItem("SEARCHPANEL", NullEventSource.Source)
            {
                Checked = AppFrame.IsCtrlPnlRRSearchPanel,
                CheckOnClick = true
            };
            menu.DropDownItems.Add(mi);

            mi = new CMenuItem("SIDETOOLBAR", NullEventSource.Source)
            {
                Checked = AppFrame.IsLeftSideToolbar,
                CheckOnClick = true
            };
            menu.DropDownItems.Add(mi);

            menu.DropDownItems.Add(new ToolStripSeparator());

            // ANNOUNCEMENT AREA
            if (FeatureMaster.AcceptedSilent("NEWLYUPDSCRIPS"))
            {
                mi = new CMenuItem("NEWLYUPDATEDSCRIPS", "NEWLYUPDATEDSCRIPS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }

            // In safe mode the news flash item and the other news-type items below are left out.
            if (!LoginManager.IsSafeMode)
            {
                mi = new CMenuItem("NEWFLASH", "NEWFLASH", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }

            if (FeatureMaster.AcceptedSilent("BULKBLOCK"))
            {
                mi = new CMenuItem("BULKBLOCKDEALS", "BULKBLOCKDEALS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("GROSSDELDATA"))
            {
                mi = new CMenuItem("GROSSDELDATA", "GROSSDELDATA", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("FIIACTIVITY"))
            {
                mi = new CMenuItem("FIIACTIVITIES", "FIIACTIVITIES", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("MARKETTURNOVER"))
            {
                mi = new CMenuItem("MARKETTURNOVER", "MARKETTURNOVER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }


            if (FeatureMaster.AcceptedSilent("INDICES"))
            {
                // Indices and sectors add ready-made submenus built by their own classes rather
                // than single items.
                menu.DropDownItems.Add(Indices.MakeMenu("INDICE"));
            }
            if (FeatureMaster.AcceptedSilent("SECTORMAP"))
            {
                menu.DropDownItems.Add(Sectors.MakeMenu("SECTORSS"));
            }
            menu.DropDownItems.Add(new ToolStripSeparator());
            // WORLD MARKET
            if (FeatureMaster.AcceptedSilent("WORLDMARKET") && !LoginManager.IsSafeMode)
            {
                mi = new CMenuItem("WORLDMARKET", "WORLDMARKET", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            menu.DropDownItems.Add(new ToolStripSeparator());

            if (FeatureMaster.AcceptedSilent("ALERTSMANAGER"))
            {
                mi = new CMenuItem("ALERTSMANAGER", "ALERTSMANAGER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("INDICATORALERT"))
            {
                mi = new CMenuItem("INDICATORALERTMGR", "ALERTSMANAGER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            menu.DropDownItems.Add(new ToolStripSeparator());
            // ANNOUNCEMENT AREA
            if (FeatureMaster.AcceptedSilent("RESEARCHCALL"))
            {
                mi = new CMenuItem("RESEARCHCALL", "RESEARCHCALL", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("ANN") && !LoginManager.IsSafeMode)
            {
                mi = new CMenuItem("ANNOUNCEMENTS", "ANNOUNCEMENTS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("BOARDMEETINGS") && !LoginManager.IsSafeMode)
            {
                mi = new CMenuItem("BOARDMEETINGS", "BOARDMEETINGS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("EARNINGSREPORT") && !LoginManager.IsSafeMode)
            {
                mi = new CMenuItem("EARNINGSREPORT", "EARNINGS_REPORT_IMG", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }

            if (FeatureMaster.AcceptedSilent("BUSINESSUPDATE") && !LoginManager.IsSafeMode)
            {
                mi = new CMenuItem("BUSINESSUPDATE", "LIST1", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }

            if (FeatureMaster.AcceptedSilent("TPFNEWS") && !LoginManager.IsSafeMode)
            {
                mi = new CMenuItem("TPFNEWS", "TPFNEWS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("DJNEWS") && !LoginManager.IsSafeMode)
            {
                mi = new CMenuItem("NEWS", "NEWS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
        }

        /// <summary>
        /// Builds the File menu; download master, clean-up and exit are always present, and the
        /// remaining entries depend on their feature keys.
        /// </summary>
        static void MkFileMenu(CMenu menu)
        {
            CMenuItem mi;
            if (FeatureMaster.AcceptedSilent("CHANGEPWD"))
            {
                mi = new CMenuItem("CHANGEPWD", "CHANGEPWD", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("CHANGEPASSWORD"))
            {
                mi = new CMenuItem("CHANGEPASSWORD", "CHANGEPASSWORD", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("SUBSCRIPTIONSTATUS"))
            {
                mi = new CMenuItem("SUBSCRIPTIONSTATUS", "SUBSCRIPTIONSTATUS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("MARKETEXCHANGESTATUS"))
            {
                mi = new CMenuItem("MARKETEXCHANGESTATUS", "MARKETEXCHANGESTATUS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("FILECLEARWINDOWPERSISTANCE"))
            {
                mi = new CMenuItem("FILECLEARWINDOWPERSISTANCE", "FILECLEARWINDOWPERSISTANCE", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("RESET"))
            {
                mi = new CMenuItem("RESET", "RESET", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            menu.DropDownItems.Add(new ToolStripSeparator());

            mi = new CMenuItem("DOWNLOADMASTER", "DOWNLOADMASTER", NullEventSource.Source);
            menu.DropDownItems.Add(mi);

            menu.DropDownItems.Add(new ToolStripSeparator());
            if (FeatureMaster.AcceptedSilent("CONFIGURE"))
            {
                menu.DropDownItems.Add(Configuration.MakeMenu("CONFIGURE"));
            }

            menu.DropDownItems.Add(new ToolStripSeparator());
            // Lock workspace is hidden for one vendor even when its feature is accepted.
            if (TradeFactory.OmsVendorInitialized != OmsVendor.INTELLECT && FeatureMaster.AcceptedSilent("LOCKWS"))
            {
                mi = new CMenuItem("LOCKWS", "LOCKWS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("BACKUP"))
            {
                menu.DropDownItems.Add(BackupData.MakeMenu("BACKUP"));
            }
            if (FeatureMaster.AcceptedSilent("RESTORE"))
            {
                menu.DropDownItems.Add(RestoreData.MakeMenu("RESTORE"));
            }
            menu.DropDownItems.Add(CleanUpData.MakeMenu("CLEANUP"));

            menu.DropDownItems.Add(new ToolStripSeparator());


            mi = new CMenuItem("EXIT", "EXIT", NullEventSource.Source);
            menu.DropDownItems.Add(mi);
        }

        /// <summary>
        /// Builds the Workspace menu from feature-gated layouts, followed by the work space
        /// management entries.
        /// </summary>
        static void MkWorkSpaceMenu(CMenu menu)
        {
            CMenuItem mi;
            if (FeatureMaster.AcceptedSilent("HomePage"))
            {
                mi = new CMenuItem("HOMEPAGE", "HOME", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("DashBoard"))
            {
                mi = new CMenuItem("DASHBOARD", "DASHBOARD", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("TraderWorkspace"))
            {
                mi = new CMenuItem("TRADERWORKSPACE", "TRADER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("Smart"))
            {
                mi = new CMenuItem("SMART", "SMART", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("Standard"))
            {
                mi = new CMenuItem("STANDARD", "STANDARD", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("StandardAndTrades"))
            {
                mi = new CMenuItem("STANDARDANDTRADES", "STANDARDANDTRADES", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("LinkedChart"))
            {
                mi = new CMenuItem("STANDARDWITHCHARTS", "STANDARDWITHCHARTS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("StandardAndFO"))
            {
                mi = new CMenuItem("STANDARDWITHFO", "STANDARDWITHFO", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("StandardAndNews") && !LoginManager.IsSafeMode)
            {
                mi = new CMenuItem("STANDARDWITHNEWS", "STANDARDWITHNEWS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("StandardAndScanner"))
            {
                mi = new CMenuItem("STANDARDWITHSCAN", "STANDARDWITHSCAN", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("ScanAndChart"))
            {
                mi = new CMenuItem("SCANANDCHART", "SCANANDCHART", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("ScanTradesWithCharts"))
            {
                mi = new CMenuItem("SCANANDTRADESWITHCHARTS", "TOPSTOCKHISTORY", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("MarketOverview"))
            {
                mi = new CMenuItem("MARKETOVERVIEW", "MARKETOVERVIEW", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("Trader"))
            {
                mi = new CMenuItem("TRADER", "TRADER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("MultiWatch2"))
            {
                mi = new CMenuItem("MULTIWATCH2", "MULTIWATCH2", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("MultiWatch4"))
            {
                mi = new CMenuItem("MULTIWATCH4", "MULTIWATCH4", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("AdvChartWorkspace"))
            {
                mi = new CMenuItem("ADVCHARTWORKSPACE", "TIMESUMMARY", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("MultiCharts2"))
            {
                mi = new CMenuItem("MULTICHARTS2", "WS7", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("MultiCharts4"))
            {
                mi = new CMenuItem("MULTICHARTS4", "WS8", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("MultiCharts"))
            {
                mi = new CMenuItem("MULTICHARTS", "OHLWATCH", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("Charting"))
            {
                mi = new CMenuItem("CHARTING", "CHARTING", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("Opportunitywks"))
            {
                mi = new CMenuItem("OPPFINWKS", "OPPFINWKS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("FOCorner"))
            {
                mi = new CMenuItem("FOCORNER", "FOCORNER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }

            if (FeatureMaster.AcceptedSilent("CREATEWORKSPACE"))
            {
                mi = new CMenuItem("CREATEWORKSPACE", "CREATEWORKSPACE", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("DELETEWORKSPACE"))
            {
                mi = new CMenuItem("DELETEWORKSPACE", "DELETEWORKSPACE", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("CUSTOMWORKSPACE"))
            {
                menu.DropDownItems.Add(WorkSpaceManager.MkCustomWorkSpaceMenu("CUSTOMWORKSPACE"));
            }
            if (FeatureMaster.AcceptedSilent("SPREADWORKSPACE"))
            {
                mi = new CMenuItem("SPREADWORKSPACE", "SPREADWORKSPACE", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            menu.DropDownItems.Add(new ToolStripSeparator());
            // The only item in these menus that gets a click handler here; the default it saves is
            // what Init opens when the main window is shown.
            mi = new CMenuItem("SETDEFAULTWORKSPACE", NullEventSource.Source);
            mi.Click += new EventHandler(SetDefaultWorkSpace);
            menu.DropDownItems.Add(mi);
            menu.DropDownItems.Add(new ToolStripSeparator());
            if (FeatureMaster.AcceptedSilent("POPOUTWS"))
            {
                mi = new CMenuItem("POPOUTWORKSPACE", "POPOUTWORKSPACE", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
        }
        /// <summary>
        /// Hands the choice to WorkSpaceManager.SetDefaultWorkspace; the sender and arguments are
        /// not used.
        /// </summary>
        static void SetDefaultWorkSpace(object sender, EventArgs e)
        {
            WorkSpaceManager.SetDefaultWorkspace();
        }

        /// <summary>
        /// Builds the Watchlist menu. Exchange watchlists appear only when BROKERXCH is accepted
        /// and the entitlement is above UserDiamond, with one submenu per active market in UC's
        /// order.
        /// </summary>
        static void MkWatchListMenu(CMenu menu)
        {
            CMenuItem mi;
            if (FeatureMaster.AcceptedSilent("BROKERXCH") && LoginManager.Entitlement > FeatureMaster.UserDiamond)
            {
                int marketcounter = UC.GetActiveMktCount();
                for (var i = 0; i < marketcounter; i++)
                {
                    CMenu xchwl = MakeWL.MakeExgWL(UC.GetMarketName(UC.GetAciveMktID(i)));
                    menu.DropDownItems.Add(xchwl);
                }
            }

            if (FeatureMaster.AcceptedSilent("MYWATCH"))
            {
                menu.DropDownItems.Add(MakeWL.MakeMYWL("MYWATCH"));
                string[] recWatch = WList.GetBkrWL();
                // The recommended watchlist submenu needs both an entitlement above UserDiamond
                // and at least one list from WList.GetBkrWL.
                if (LoginManager.Entitlement > FeatureMaster.UserDiamond && recWatch.Length > 0)
                {
                    var myrecmdwatchMenu = MakeWL.MakeBkrWL("RECOMMNEDEDWAT");
                    menu.DropDownItems.Add(myrecmdwatchMenu);
                }
            }

            menu.DropDownItems.Add(new ToolStripSeparator());
            if (FeatureMaster.AcceptedSilent("CREATEWL"))
            {
                mi = new CMenuItem("CREATE", "NEW", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
                // Unlike ShortcutKeyDisplayString, ShortcutKeys binds the key, so F4 triggers this
                // item while the menu belongs to the form.
                mi.ShortcutKeys = (Keys.F4);
            }
            if (FeatureMaster.AcceptedSilent("DELETEWL"))
            {
                mi = new CMenuItem("DELETE", "DELETE", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
        }

        /// <summary>
        /// Builds the Tools menu from feature-gated scanners, reports and downloads; the technical
        /// report submenu brings its own separator after it.
        /// </summary>
        static void MkToolsMenu(CMenu menu)
        {
            CMenuItem mi;
            if (FeatureMaster.AcceptedSilent("MARKETPULSE"))
            {
                mi = new CMenuItem("MARKETPULSE", "MARKETPULSE", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }

            // SMART SCANNERS
            if (FeatureMaster.AcceptedSilent("HEATMAP"))
            {
                mi = new CMenuItem("HEATMAP", "HEATMAP", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("MKTDYNAMICS"))
            {
                mi = new CMenuItem("MKTDYNAMICS", "MKTDYNAMICS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("MARKETBREADTH"))
            {
                mi = new CMenuItem("MARKETBREADTH", "MARKETBREADTH", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("MKTMETER"))
            {
                mi = new CMenuItem("MKTMETER", "MKTMETER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("SYMBOLMETER"))
            {
                mi = new CMenuItem("SYMBOLMETER", "SYMBOLMETER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }

            if (FeatureMaster.AcceptedSilent("INDEXMETER") && !LoginManager.MCXonlySubscribe)
            {
                mi = new CMenuItem("INDEXMETER", "INDEXMETER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("ALLTIMESALES"))
            {
                mi = new CMenuItem("ALLTIMESALESFILTER", "ALLTSFILTER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            // One live scanner item is shown when any of its three feature keys is accepted.
            if (FeatureMaster.AcceptedSilent("LIVESCANNER") || FeatureMaster.AcceptedSilent("LIVESCANNERFO") || FeatureMaster.AcceptedSilent("LIVESCANNERCURFO"))
            {
                mi = new CMenuItem("LIVESCANNER", "LIVESCANNER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("TRENDSCANNER"))
            {
                mi = new CMenuItem("TRENDSCANNER", "TRENDSCANNER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("VOLUMESCANNER"))
            {
                mi = new CMenuItem("VOLUMESCANNER", "VOLUMESCANNER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("RSSYMCROSS"))
            {
                mi = new CMenuItem("SCRSLEVELS", "SCRSLEVELS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("MEANREVERSION"))
            {
                mi = new CMenuItem("MEANREVERSION", "MEANREVERSION", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("INTRAHL"))
            {
                mi = new CMenuItem("INTRAHL", "INTRAHL", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("CIRCUITBRKRS"))
            {
                mi = new CMenuItem("CIRCUITBREAKER", "CIRCUITBREAKER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("OPPORTUNITY"))
            {
                mi = new CMenuItem("OPPURTUNITYFINDER", "OPPURTUNITYFINDER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("UNUSUALVOL"))
            {
                mi = new CMenuItem("UNUSUALVOL", "UNUSUALVOL", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("OHLWATCH"))
            {
                mi = new CMenuItem("OHLWATCH", "OHLWATCH", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("TOPSTOCKS"))
            {
                menu.DropDownItems.Add(TopStocks.MakeMenu("TOPSTOCKS"));
            }
            menu.DropDownItems.Add(new ToolStripSeparator());
            if (FeatureMaster.AcceptedSilent("PORTFOLIOMANAGER"))
            {
                mi = new CMenuItem("PORTFOLIOMANAGER", "PORTFOLIOMANAGER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }

            if (FeatureMaster.AcceptedSilent("MONEYMOMENTUM"))
            {
                menu.DropDownItems.Add(AdClSubMenu.MakeMenu("ADVISORCL"));
            }
            if (FeatureMaster.AcceptedSilent("EODREPORT"))
            {
                mi = new CMenuItem("EODREPORT", "EODREPORT", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }

            menu.DropDownItems.Add(new ToolStripSeparator());
            if (FeatureMaster.AcceptedSilent("DOWNLOADHISTORY") && !LoginManager.IsSafeMode)
            {
                menu.DropDownItems.Add(DwdHistbacklog.MakeMenu("DOWNLOADHISTORY"));
            }

            if (FeatureMaster.AcceptedSilent("DOWNLOADXLMODELS"))
            {
                mi = new CMenuItem("DWDUPDATEXL", "DWDUPDATEXL", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("DOWNLOADRESEARCHRPT"))
            {
                mi = new CMenuItem("DWDRESEARCHRPT", "DWDRESEARCHRPT", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            menu.DropDownItems.Add(new ToolStripSeparator());
            if (FeatureMaster.AcceptedSilent("MKTGALAXY"))
            {
                mi = new CMenuItem("MKTGALAXY", "MKTGALAXY", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }

            if (FeatureMaster.AcceptedSilent("TECHREPORT"))
            {
                menu.DropDownItems.Add(TechnicalRpt.MakeMenu("TECHREPORT"));
                menu.DropDownItems.Add(new ToolStripSeparator());
            }
            if (FeatureMaster.AcceptedSilent("CUSTOMINDEX"))
            {
                mi = new CMenuItem("CUSTOMINDEX", "CUSTOMINDEX", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
        }

        /// <summary>
        /// Builds the F&amp;O analysis menu. Three of its items also need UC to report segment 1 as
        /// active, and the option payoff chart item is always present.
        /// </summary>
        static void MkFnoMenu(CMenu menu)
        {
            CMenuItem mi;
            if (UC.IsActiveSegment(1) && FeatureMaster.AcceptedSilent("FOCorner"))
            {
                mi = new CMenuItem("FOCRNR", "FOCORNER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("StandardAndFO"))
            {
                mi = new CMenuItem("STDFO", "STANDARDWITHFO", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("ACTIONINFUTURES"))
            {
                mi = new CMenuItem("ACTIONINFUTURES", "ACTIONINFUTURES", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("ACTIVECONTRACTS"))
            {
                mi = new CMenuItem("ACTIVECONTRACTS", "ACTIVECONTRACTS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("NIFTYPCANLY"))
            {
                mi = new CMenuItem("NIFTYPCANLY", "NIFTYPCANLY", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }

            if (FeatureMaster.AcceptedSilent("LIVESCANNERFNO"))
            {
                mi = new CMenuItem("FOLIVESCANNER", "LIVESCANNER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("TRENDSCANNERFNO"))
            {
                mi = new CMenuItem("FOTRENDSCANNER", "TRENDSCANNER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("SPREADROLLOVER"))
            {
                mi = new CMenuItem("FNOROLLOVER", "ROLLOVERPC", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (UC.IsActiveSegment(1) && FeatureMaster.AcceptedSilent("ARBITRAGE"))
            {
                mi = new CMenuItem("FNOARBITRAGE", "ARBITRAGE", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("FNOWORKSHEET"))
            {
                mi = new CMenuItem("WORKSHEET", "WORKSHEET", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("OPTPREMIUM"))
            {
                mi = new CMenuItem("OPTPREMIUM", "OPTPREMIUM", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("OPTIONSCALC"))
            {
                mi = new CMenuItem("OPTIONSCALC", "OPTIONSCALC", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (UC.IsActiveSegment(1) && FeatureMaster.AcceptedSilent("FOMOSTBULBEAR"))
            {
                mi = new CMenuItem("MOSTBULLBEAR", "FOMOSTBULBEAR", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("FOPCLDRLAG"))
            {
                mi = new CMenuItem("PUTCALLRATIO", "FOPCLDRLAG", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("FOOIGNRSLSRS"))
            {
                mi = new CMenuItem("OPENINTEREST", "FOOIGNRSLSRS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("FU"))
            {
                mi = new CMenuItem("UNDERLYINGFUT", "FU", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("OP"))
            {
                mi = new CMenuItem("OPCT", "OP", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }

            if (FeatureMaster.AcceptedSilent("OPTIONWORKSPACE") && !LoginManager.IsSafeMode)
            {
                mi = new CMenuItem("OPTIONSTRATEGYWS", "OPTIONSTRATEGYWS", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            mi = new CMenuItem("OPTIONPAYOFFCHART", "OPTIONPAYOFFCHART", NullEventSource.Source);
            menu.DropDownItems.Add(mi);
            if (FeatureMaster.AcceptedSilent("OPTIONSALERTSMANAGER"))
            {
                mi = new CMenuItem("OPTIONSALERTSMANAGER", "ALERTSMANAGER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
        }

        /// <summary>
        /// Builds the Help menu. About, the quick reference guide and Did You Know are always
        /// present. Reconnect and the basic trading concept item appear only with a valid order
        /// system of one vendor.
        /// </summary>
        static void MkHelpMenu(CMenu menu)
        {
            if (FeatureMaster.AcceptedSilent("CLIENTCONTACTSUPPORT"))
            {
                CMenuItem helpUs = new CMenuItem("HELPCONTACTSUPPORT", "ABOUT", NullEventSource.Source);
                menu.DropDownItems.Add(helpUs);
            }

            CMenuItem mi;
            mi = new CMenuItem("ABOUT", "ABOUT", NullEventSource.Source);
            menu.DropDownItems.Add(mi);
            mi = new CMenuItem("QUICKREFGUIDE", "QUICKREFGUIDE", NullEventSource.Source);
            menu.DropDownItems.Add(mi);
            if (FeatureMaster.AcceptedSilent("EODREPORTSGUIDE"))
            {
                mi = new CMenuItem("EODREPORTSPDF", "EODREPORTSPDF", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("TECHINDICATORSGUIDE"))
            {
                mi = new CMenuItem("TECHINDICATORSPDF", "TECHINDICATORSPDF", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("FEATUREBENIFITGUIDE"))
            {
                mi = new CMenuItem("FEATUREBENIFITDOC", "FEATUREBENIFITDOC", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("WHATISNEW"))
            {
                mi = new CMenuItem("WHATISNEW", "WHATISNEW", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            mi = new CMenuItem("DIDYOUKNOW", "WHATISNEW", NullEventSource.Source);
            menu.DropDownItems.Add(mi);
            if (LoginManager.IsOMSValid && TradeFactory.OmsVendorInitialized == OmsVendor.ODIN)
            {
                mi = new CMenuItem("BASICTRADINGCONCEPT", "BASICTRADINGCMARKETEXCHANGESTATUSONCEPT", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (LoginManager.IsOMSValid && TradeFactory.OmsVendorInitialized == OmsVendor.ODIN)
            {
                mi = new CMenuItem("RECONNECTORDER", "RECONNECTORDER", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
                mi = new CMenuItem("Web Links", "Web Links ", NullEventSource.Source);
                // The Web Links submenu comes from WebLinks.MakeMenu.
                menu.DropDownItems.Add(WebLinks.MakeMenu("Web Links"));
            }
            if (FeatureMaster.AcceptedSilent("SHORTCUTKEYMAP"))
            {
                mi = new CMenuItem("SHORTCUTKEYMAP", "SHORTCUTKEYMAP", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }

            if (FeatureMaster.AcceptedSilent("IMPANN"))
            {
                mi = new CMenuItem("IMPANN", "IMPANN", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("QRFVIDEO"))
            {
                mi = new CMenuItem("QRFVIDEO", "QRFVIDEO", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (FeatureMaster.AcceptedSilent("EXPVIDEO"))
            {
                mi = new CMenuItem("EXPVIDEO", "EXPVIDEO", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
        }

        /// <summary>
        /// Builds the Orders menu from FeatureMaster.OrderMenus. Entries with no feature name, or
        /// whose item text comes out empty, are skipped. The ShortcutKey field also marks entries
        /// that get a submenu; every other entry is added as a plain item showing that field as its
        /// shortcut text.
        /// </summary>
        static void MkTradeMenu(CMenu menu)
        {
            var myOrderWatch = FeatureMaster.OrderMenus;
            if (myOrderWatch != null)
            {
                foreach (var ord in myOrderWatch)
                {
                    var sorCode = ord.Key;
                    var om = ord.Value;
                    if (!string.IsNullOrEmpty(om.featurename))
                    {
                        var mi = new CMenuItem(om.featurename, om.featurename, NullEventSource.Source);
                        if (!string.IsNullOrEmpty(mi.Text))
                        {
                            // The cover and bracket markers must match exactly, while the basket
                            // and offline markers are compared after trimming.
                            if (om.ShortcutKey == "subCVO")
                            {
                                menu.DropDownItems.Add(CoverOrder.MakeMenu(om.featurename));
                            }
                            else if (om.ShortcutKey == "subBRO")
                            {
                                menu.DropDownItems.Add(BracketOrder.MakeMenu(om.featurename));
                            }
                            else if (om.ShortcutKey.Trim() == "subBSO")
                            {
                                menu.DropDownItems.Add(BasketOrder.MakeMenu(om.featurename));
                            }
                            else if (om.ShortcutKey.Trim() == "subAMO")
                            {
                                menu.DropDownItems.Add(OfflineOrder.MakeMenu(om.featurename));
                            }
                            else
                            {
                                menu.DropDownItems.Add(mi);
                                // ShortcutKeyDisplayString only sets the text shown beside the
                                // item and binds no key.
                                mi.ShortcutKeyDisplayString = om.ShortcutKey;
                            }
                        }
                    }
                }
            }

            if (LoginManager.IsOMSValid && FeatureMaster.AcceptedSilent("BASKETORDER"))
            {
                // Display-only shortcut text again; Ctrl+B and Ctrl+G are not bound by this item.
                CMenuItem mi = new CMenuItem("BSTORD", "BSTORD", NullEventSource.Source)
                {
                    ShortcutKeyDisplayString = "Ctrl+B"
                };
                menu.DropDownItems.Add(mi);
            }

            if (LoginManager.IsOMSValid && FeatureMaster.AcceptedSilent("GTTORDERBOOK"))
            {
                CMenuItem mi = new CMenuItem("GTTORDBOOK", "GTTORDBOOK", NullEventSource.Source)
                {
                    ShortcutKeyDisplayString = "Ctrl+G"
                };
                menu.DropDownItems.Add(mi);
            }
            if (LoginManager.IsOMSValid && TradeFactory.OmsVendorInitialized is OmsVendor.DOTEX)
            {
                CMenuItem mi = new CMenuItem("ACTORDBOOK", "ACTORDBOOK", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
        }

        /// <summary>
        /// Builds the Limit menu from FeatureMaster.PosistionMenus, one item per entry with its
        /// shortcut text and no empty-name check.
        /// </summary>
        static void MkLimitMenu(CMenu menu)
        {
            var myOrderWathc = FeatureMaster.PosistionMenus;
            if (myOrderWathc != null)
            {
                foreach (var ord in myOrderWathc)
                {
                    var sorCode = ord.Key;
                    var om = ord.Value;
                    var mi = new CMenuItem(om.featurename, om.featurename, NullEventSource.Source)
                    {
                        ShortcutKeyDisplayString = om.ShortcutKey
                    };
                    menu.DropDownItems.Add(mi);
                }
            }
        }

        /// <summary>
        /// Builds the Reports menu; the client map item is added only for users whose type ID
        /// starts with D.
        /// </summary>
        static void MkReportMenu(CMenu menu)
        {
            CMenuItem mi;
            mi = new CMenuItem("MSGS", "MSGS", NullEventSource.Source);
            menu.DropDownItems.Add(mi);
            if (LoginManager.UserTypeID.StartsWith("D"))
            {
                mi = new CMenuItem("CLIENTMAP", "CLIENTMAP", NullEventSource.Source)
                {
                    ShortcutKeyDisplayString = "Shift+F4",
                };
                menu.DropDownItems.Add(mi);
            }
            mi = new CMenuItem("PREFERENCE", "PREFERENCE", NullEventSource.Source);
            menu.DropDownItems.Add(mi);
        }


        /// <summary>
        /// Builds the Plus menu from FeatureMaster.PlusMenus, keyed by display name. Three names
        /// get submenus built by their own classes, and the rest become plain items.
        /// </summary>
        static void MkPlusMenu(CMenu menu)
        {
            var myOrderWathc = FeatureMaster.PlusMenus;
            if (myOrderWathc != null)
            {
                foreach (var ord in myOrderWathc)
                {
                    var sorCode = ord.Key;
                    var om = ord.Value;
                    var mi = new CMenuItem(om.displayname, om.displayname, NullEventSource.Source);
                    if (!string.IsNullOrEmpty(mi.Text))
                    {
                        if (om.displayname == "Web Links")
                        {
                            menu.DropDownItems.Add(WebLinks.MakeMenu("Web Links"));
                        }
                        else if (om.displayname == "ENRICHRREPORT")
                        {
                            menu.DropDownItems.Add(Controls.ENRICHRREPORT.MakeMenu("ENRICHRREPORT"));
                        }
                        else if (om.displayname == "ENRICHTREND")
                        {
                            menu.DropDownItems.Add(Controls.ENRICHTREND.MakeMenu("ENRICHTREND"));
                        }
                        else
                        {
                            menu.DropDownItems.Add(mi);
                        }
                    }
                }
            }

            // For one vendor, seven fixed items follow the configured entries, in the order
            // written here.
            if (TradeFactory.OmsVendorInitialized is OmsVendor.DOTEX)
            {
                CMenuItem mi = new CMenuItem("REPBOT", "REPBOT", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (TradeFactory.OmsVendorInitialized is OmsVendor.DOTEX)
            {
                CMenuItem mi = new CMenuItem("REKYC", "REKYC", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (TradeFactory.OmsVendorInitialized is OmsVendor.DOTEX)
            {
                CMenuItem mi = new CMenuItem("AIBOT", "AIBOT", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (TradeFactory.OmsVendorInitialized is OmsVendor.DOTEX)
            {
                CMenuItem mi = new CMenuItem("NAVIAANN", "NAVIAANN", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (TradeFactory.OmsVendorInitialized is OmsVendor.DOTEX)
            {
                CMenuItem mi = new CMenuItem("FEEDBACK", "FEEDBACK", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (TradeFactory.OmsVendorInitialized is OmsVendor.DOTEX)
            {
                CMenuItem mi = new CMenuItem("PARTTOOL", "PARTTOOL", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
            if (TradeFactory.OmsVendorInitialized is OmsVendor.DOTEX)
            {
                CMenuItem mi = new CMenuItem("NAVBACKUP", "NAVBACKUP", NullEventSource.Source);
                menu.DropDownItems.Add(mi);
            }
        }

        #endregion
    }
}
