/*
 * The constructor wires list resizing, the minute timer and the ThemeChanged event. OnLoad sets
 * the theme before starting the timer and the first fetch, because every tile reads its colours
 * from _theme. FetchAsync runs the request off the window's thread and resumes on it to move the
 * _since cursor. It then puts the new batch in front of _updates and rebuilds every tile through
 * ShowTiles. OnFormClosed stops the timer and unsubscribes, so a closed form is neither refreshed
 * nor recoloured.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using AppLogs;
using Core;

namespace Controls
{
    /// <summary>
    /// View ▸ Business Update: the companies' business updates from the analytics server
    /// ({HttpProtocal}{AnalyticsIP}/api/v1/businessupdates/notify?since=N, read by
    /// BusinessUpdateResponse.Parse), newest first, one tile each: ticker, company, time, the
    /// document's type and the last price, the content, and a link to the attachment. Asked again
    /// every minute from the next sequence number the server gave. Coloured by BusinessUpdateTheme
    /// (dark for theme 0, light otherwise).
    /// </summary>
    public class BusinessUpdateForm : WSForm
    {
        /// <summary>
        /// Read at each use, so protocol and host are current for every request; {0} is filled from
        /// the argument array that FetchAsync passes, which is _since.
        /// </summary>
        private static string UpdatesUrl => LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "/api/v1/businessupdates/notify?since={0}";

        /// <summary>
        /// Grows with each non-empty fetch and is never trimmed; ShowTiles builds one tile per
        /// entry.
        /// </summary>
        private readonly List<BusinessUpdate> _updates = new List<BusinessUpdate>();
        private readonly FlowLayoutPanel _list = new FlowLayoutPanel
        {
            Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false
        };
        private readonly Timer _timer = new Timer { Interval = 60000 };
        /// <summary>
        /// Starts at 0 and changes only when the server returns NextSeqNumber.
        /// </summary>
        private int _since;
        /// <summary>
        /// Null until the first ThemeChanged call in OnLoad; Tile dereferences it, so no tile may
        /// be built before then.
        /// </summary>
        private BusinessUpdateTheme _theme;

        public BusinessUpdateForm()
        {
            Text = "Business Update";
            Controls.Add(_list);
            // Tiles are not docked, so each resize of the list re-applies TileWidth to every tile.
            _list.Resize += (s, e) => { foreach (Control tile in _list.Controls) tile.Width = TileWidth; };
            _timer.Tick += async (s, e) => await FetchAsync();
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Sets _theme and the colours first; ShowTiles here builds nothing, because _updates
            // is still empty.
            ThemeChanged(null);
            _timer.Start();
            await FetchAsync();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _timer.Stop();
            EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnFormClosed(e);
        }

        public override bool Accept(IEventSource eventSrc) => true;

        /// <summary>The updates after the cursor, put in front of those held; the cursor moves to the server's next number.</summary>
        public async Task FetchAsync()
        {
            // The blocking call runs on a pool thread; the await resumes on the window's thread,
            // so the lines after it may touch controls.
            string json = await Task.Run(() => EndPointService.GetHandlerData(UpdatesUrl, new object[] { _since }, false, 30));
            BusinessUpdateResponse response = string.IsNullOrEmpty(json) ? null : BusinessUpdateResponse.Parse(json);
            // An empty or unparsable reply, or a form closed while waiting, leaves the cursor and
            // the tiles as they were.
            if (response == null || IsDisposed) return;
            // The cursor moves even when the batch is empty, so the next tick asks only after it.
            if (response.NextSeqNumber.HasValue) _since = response.NextSeqNumber.Value;
            if (response.BusinessUpdates.Count == 0) return;
            // Descending sort: for example, 10, 12, 11 become 12, 11, 10, which then sit above all
            // older tiles.
            response.BusinessUpdates.Sort((a, b) => b.SeqNumber.CompareTo(a.SeqNumber));
            foreach (var u in response.BusinessUpdates)
                u.Token = Symbols.Symbols.GetTokenByOrgToken(u.ScripCode.ToString());
            _updates.InsertRange(0, response.BusinessUpdates);
            ShowTiles();
        }

        /// <summary>The tiles shown, newest first.</summary>
        public IReadOnlyList<BusinessUpdate> Updates => _updates;

        /// <summary>
        /// Width less the scroll bar and 8 pixels, never under 200; for example 600 - 17 - 8 = 575.
        /// </summary>
        private int TileWidth => Math.Max(200, _list.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 8);

        private void ThemeChanged(object obj)
        {
            _theme = LoginManager.ThemeId == 0 ? BusinessUpdateTheme.Dark : BusinessUpdateTheme.Light;
            BackColor = _theme.FormBackground;
            _list.BackColor = _theme.ListBackground;
            ShowTiles();
        }

        private void ShowTiles()
        {
            _list.SuspendLayout();
            // Clear only detaches controls, so the old tiles are disposed first.
            foreach (Control c in _list.Controls) c.Dispose();
            _list.Controls.Clear();
            foreach (var u in _updates) _list.Controls.Add(Tile(u));
            _list.ResumeLayout();
        }

        private Control Tile(BusinessUpdate u)
        {
            var tile = new TableLayoutPanel
            {
                Width = TileWidth, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowOnly, ColumnCount = 1,
                BackColor = _theme.TileBackground, Padding = new Padding(6), Margin = new Padding(4)
            };
            // The lambda reads _theme when it paints, so the border follows the current theme.
            tile.Paint += (s, e) => ControlPaint.DrawBorder(e.Graphics, tile.ClientRectangle, _theme.TileBorder, ButtonBorderStyle.Solid);
            var header = new Label
            {
                AutoSize = true, BackColor = _theme.HeaderBackground, ForeColor = _theme.HeaderText,
                Font = new Font(Font, FontStyle.Bold), Padding = new Padding(3),
                Text = u.Ticker + "  " + u.CompanyName + "   " + u.PublishedTime.ToString("dd-MMM-yyyy HH:mm") + "   " + u.DocumentType
            };
            tile.Controls.Add(header);
            // The price is read once, when the tile is built, and changes only when ShowTiles runs
            // again.
            string price = u.Token > 0 ? Data.Symbol.Value(u.Token, "SYMBOL_TPRICE") : "";
            if (!string.IsNullOrEmpty(price))
                tile.Controls.Add(new Label { AutoSize = true, ForeColor = _theme.PriceNeutral, Text = "LTP " + price });
            // A height of 0 in MaximumSize leaves the height free while the width limit makes long
            // content wrap.
            tile.Controls.Add(new Label { AutoSize = true, MaximumSize = new Size(TileWidth - 20, 0), ForeColor = _theme.PrimaryText, Text = u.Content });
            if (!string.IsNullOrEmpty(u.AttachmentPdfUrl))
            {
                var link = new LinkLabel { AutoSize = true, Text = u.AttachmentPdfUrl, LinkColor = _theme.LinkText, VisitedLinkColor = _theme.LinkVisited };
                link.LinkClicked += (s, e) =>
                {
                    link.LinkVisited = true;
                    // A failure to open the link is logged, not thrown, and the link still shows
                    // as visited.
                    try { Process.Start(u.AttachmentPdfUrl); }
                    catch (Exception ex) { Logs.Error(ex); }
                };
                tile.Controls.Add(link);
            }
            return tile;
        }
    }
}
