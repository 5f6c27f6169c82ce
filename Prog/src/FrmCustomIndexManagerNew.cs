/*
 * Shows each custom index from CustomIndexManager.CustomIndexDataDict as a clickable card in a
 * vertical scrolling list, with a search box that hides cards whose names do not contain the typed
 * text. The constructor takes the dictionary and subscribes to the CustomIndexUpdate,
 * CustomIndexEdit and CustomIndexRemove events. The Load handler then builds the tooltip, the
 * context menu, the header and the cards, in that order, because card construction uses both the
 * tooltip and the menu. Selection lives in _selectedCard and _selectedIndexName and is mirrored
 * into the static SecCmenu.CustomIndexName for the context menu, while EditProcess and
 * RemoveProcess act on _selectedIndexName. Update events go through RefreshTable, which patches,
 * adds or drops cards and briefly flashes changed index values.
 */
using AppLogs;
using Controls;
using Core;
using Strings;
using Symbols;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WL;

namespace Prog
{
    public partial class FrmCustomIndexManagerNew : WSForm
    {
        /// <summary>
        /// Maps each index name to its data and is read for card building, editing and removal.
        /// RemoveProcess deletes entries from it directly, and OnCustomIndexUpdate re-reads it from
        /// CustomIndexManager.
        /// </summary>
        private Dictionary<string, CustomIndexData> _indexDictionary;
        /// <summary>
        /// Holds the highlighted card and its name. SelectCard and the button handlers set both
        /// together, and a successful remove clears both. EditProcess and RemoveProcess check the
        /// name against _indexDictionary before using it.
        /// </summary>
        private Panel _selectedCard;
        private string _selectedIndexName;
        /// <summary>
        /// Built in the Load handler, it supplies the single context menu that CreateSingleCard
        /// assigns to every card.
        /// </summary>
        private SecCmenu _secCmenu = null;
        private ContextMenuStrip cardContextMenu;
        private ToolTip toolTip;

        // Spacer panel in case only few items need totaal 5 items
        private Panel _bottomSpacer;

        /// <summary>
        /// Holds the single create-index window. btnCreateIndex_Click builds it once and, while
        /// this field stays non-null, later clicks only focus it.
        /// </summary>
        public FrmCustomIndex FrmCustomIndex = null;
        private FrmCustomIndex _frmEditCustomIndex = null;

        [DllImport("gdi32.dll", EntryPoint = "CreateRoundRectRgn", SetLastError = true)]
        private static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);

        /// <summary>
        /// Maps each index name to its card, using the same keys as _indexDictionary after
        /// CreateAllCards or RefreshTable. Filtering, updating and removal all find cards through
        /// it.
        /// </summary>
        private Dictionary<string, Panel> _cardPanels = new Dictionary<string, Panel>();
        /// <summary>
        /// Stores the last index value shown for each name. The next UpdateCardData compares
        /// against it to pick the up or down flash colour, and an entry is dropped together with
        /// its card.
        /// </summary>
        private readonly Dictionary<string, float> _flashDataLtp = new Dictionary<string, float>();

        public FrmCustomIndexManagerNew()
        {
            // Builds the designer layout, including a hidden sample card, which CreateAllCards
            // later clears out of the flow panel.
            InitializeComponent();
            // Re-added by CreateAllCards as the last control of the flow panel, after all the
            // cards.
            _bottomSpacer = new Panel
            {
                Height = 3,
                BackColor = Color.Transparent
            };
            // Takes whatever dictionary CustomIndexManager currently exposes. No cards are built
            // until the Load handler runs.
            _indexDictionary = CustomIndexManager.CustomIndexDataDict;
            _cardPanels = new Dictionary<string, Panel>();

            // Events
            Load += FrmCustomIndexManager_Load;
            // OnHandleDestroyed removes these three subscriptions under the same event names. An
            // update that arrives before Load only refreshes _indexDictionary.
            EventManager.Add("CustomIndexUpdate", new EventManager.CommandEventHandler(OnCustomIndexUpdate));
            EventManager.Add("CustomIndexEdit", new EventManager.CommandEventHandler(OnCustomIndexEdit));
            EventManager.Add("CustomIndexRemove", new EventManager.CommandEventHandler(OnCustomIndexRemove));


        }

        private void FrmCustomIndexManager_Load(object sender, EventArgs e)
        {
            // Must exist before CreateAllCards, because CreateSingleCard attaches tooltips to each
            // card's buttons. OnCustomIndexUpdate also treats a null toolTip as "not loaded yet".
            // The delays are in milliseconds.
            toolTip = new ToolTip
            {
                AutoPopDelay = 5000,
                InitialDelay = 500,
                ReshowDelay = 100
            };

            // Created before the cards so that cardContextMenu is already non-null when
            // CreateSingleCard assigns it to each card.
            _secCmenu = new SecCmenu();

            // Create context menu
            cardContextMenu = _secCmenu.MkCustomIndexMenu();

            // Rebuilds the header before the cards are created. The search handlers attached here
            // call FilterCards, which works on the _cardPanels dictionary filled next.
            InitializeSearchBox();


            // Create all cards
            CreateAllCards();
        }

        /// <summary>
        /// Replaces the designer header layout. It empties the header, moves txtSearch and
        /// btnSearch into a new panel with a painted rounded border, and adds btnCreateIndex back
        /// with new colours but with its designer position and top-right anchor.
        /// </summary>
        private void InitializeSearchBox()
        {

            // Clear default controls
            pnlHeader.Controls.Clear();

            // Modern Search Box
            Panel pnlSearch = new Panel
            {
                Size = new Size(300, 32),
                BackColor = Color.White,
                Location = new Point(20, 8)
            };

            // Style TextBox
            txtSearch.BorderStyle = BorderStyle.None;
            // These positions are now relative to pnlSearch. The 210 px box at x 14 ends at x 224,
            // which leaves room for the 55 px button at x 230 to end at x 285 inside the 300 px
            // panel.
            txtSearch.Font = new Font("Segoe UI", 9.5F);
            txtSearch.Location = new Point(14, 6);
            txtSearch.Width = 210;
            // The placeholder is stored as real text. GotFocus and FilterCards compare against
            // this same string, so changing it means changing them too.
            txtSearch.Text = "Search by Index Names";

            // Style Search Button
            btnSearch.Text = "SEARCH";
            btnSearch.Size = new Size(55, 18);
            btnSearch.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            btnSearch.BackColor = Color.FromArgb(20, 60, 160);
            btnSearch.ForeColor = Color.White;
            btnSearch.Location = new Point(230, 7);
            btnSearch.Cursor = Cursors.Hand;
            btnSearch.BorderRadius = 0;

            // Search box events
            txtSearch.GotFocus += (s, e) =>
            {
                // Clears the placeholder on focus and switches the text to black. The black colour
                // is what later lets TextChanged run the filter.
                if (txtSearch.Text == "Search by Index Names")
                {
                    txtSearch.Text = "";
                    txtSearch.ForeColor = Color.Black;
                }
            };

            txtSearch.LostFocus += (s, e) =>
            {
                // Leaving the box empty or with only whitespace restores the grey placeholder.
                // FilterCards then sees the placeholder and shows every card again.
                if (string.IsNullOrWhiteSpace(txtSearch.Text))
                {
                    txtSearch.Text = "Search by Index Names";
                    txtSearch.ForeColor = Color.Gray;
                    FilterCards();
                }
            };

            txtSearch.TextChanged += (s, e) =>
            {
                // Live filtering runs only while the text is black, that is, after GotFocus has
                // cleared the placeholder, so grey placeholder text never filters.
                if (txtSearch.ForeColor == Color.Black)
                    FilterCards();
            };

            txtSearch.KeyDown += (s, e) =>
            {
                // Enter runs the same filter as the search button, without waiting for another
                // text change.
                if (e.KeyCode == Keys.Return)
                {
                    e.SuppressKeyPress = true; // prevents beep
                    FilterCards();
                }
            };


            // Search button events
            btnSearch.Click += (s, e) => FilterCards();

            // These two handlers give the search button a lighter blue while the pointer is over
            // it and restore its normal colour on leave.
            btnSearch.MouseEnter += (s, e) => btnSearch.BackColor = Color.FromArgb(30, 80, 190);
            btnSearch.MouseLeave += (s, e) => btnSearch.BackColor = Color.FromArgb(20, 60, 160);

            // pnlSearch is given no border, so this handler paints one. The width and height are
            // reduced by 1 so that the right and bottom edges of the path fall inside the client
            // area.
            pnlSearch.Paint += (s, e) =>
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                using (var pen = new Pen(Color.FromArgb(220, 220, 220)))
                {
                    var rect = pnlSearch.ClientRectangle;
                    rect.Width -= 1;
                    rect.Height -= 1;
                    // The 18 passed here is the size of each arc's bounding box in GetRoundedRect,
                    // which gives corners with a radius of about 9 px.
                    e.Graphics.DrawPath(pen, GetRoundedRect(rect, 18));
                }
            };


            // Add controls to search panel
            pnlSearch.Controls.Add(txtSearch);
            pnlSearch.Controls.Add(btnSearch);
            pnlHeader.Controls.Add(pnlSearch);

            // Create Index Button
            btnCreateIndex.FlatAppearance.BorderSize = 0;
            btnCreateIndex.BackColor = Color.FromArgb(20, 60, 160);
            btnCreateIndex.ForeColor = Color.White;
            btnCreateIndex.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnCreateIndex.BorderRadius = 0;
            pnlHeader.Controls.Add(btnCreateIndex);
        }

        /// <summary>
        /// Builds a closed path of four quarter-circle arcs, going clockwise from the top-left
        /// corner. radius is used as the width and height of each arc's bounding box, so it acts as
        /// the corner diameter. For rect (0, 0, 299, 31) and 18, the right arcs' boxes start at x
        /// 281 and the bottom arcs' boxes at y 13.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GetRoundedRect(Rectangle rect, int radius)
        {
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
            path.AddArc(rect.Right - radius, rect.Y, radius, radius, 270, 90);
            path.AddArc(rect.Right - radius, rect.Bottom - radius, radius, radius, 0, 90);
            path.AddArc(rect.X, rect.Bottom - radius, radius, radius, 90, 90);
            // CloseFigure adds the last straight edge back to the start of the first arc.
            path.CloseFigure();
            return path;
        }

        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            FilterCards();
        }

        /// <summary>
        /// Shows or hides cards by name. Empty text or the placeholder, matched case-insensitively,
        /// shows all cards; otherwise a card stays visible when its lower-cased name contains the
        /// lower-cased search text. For example, typing "ban" keeps "My Bank Index" and hides "Tech
        /// 10".
        /// </summary>
        private void FilterCards()
        {
            // Get search text
            string searchText = txtSearch.Text.Trim();

            // Check if it's placeholder text
            if (string.IsNullOrWhiteSpace(searchText) || searchText.Equals("Search by Index Names", StringComparison.OrdinalIgnoreCase))
            {
                foreach (var card in _cardPanels.Values)
                {
                    card.Visible = true;
                }
                return;
            }

            // Filter if user typed something
            searchText = searchText.ToLower();
            // The keys of _cardPanels are the plain index names, so the match ignores any " -
            // Update Required" suffix shown in a card's title.
            foreach (var kvp in _cardPanels)
            {
                kvp.Value.Visible = kvp.Key.ToLower().Contains(searchText);
            }
        }


        // //Only Create Table on INit
        private void CreateAllCards()
        {
            // Layout is suspended while the flow panel is cleared and refilled, so it re-arranges
            // only once at the end. Clearing also removes the hidden designer sample card.
            flowLayoutCards.SuspendLayout();
            flowLayoutCards.Controls.Clear();
            _cardPanels.Clear();

            // A null or empty dictionary produces no cards, and only the spacer is added.
            if (_indexDictionary != null && _indexDictionary.Count > 0)
            {
                foreach (var indexEntry in _indexDictionary)
                {
                    var card = CreateSingleCard(indexEntry.Key, indexEntry.Value);
                    flowLayoutCards.Controls.Add(card);
                    // Registered by name so that RefreshTable can later update this card in place
                    // instead of rebuilding it.
                    _cardPanels[indexEntry.Key] = card;
                }
            }

            // The spacer goes in after the cards, so it is the last control below the final card.
            flowLayoutCards.Controls.Add(_bottomSpacer);

            flowLayoutCards.ResumeLayout();
            flowLayoutCards.PerformLayout();
        }

        /// <summary>
        /// Builds one card with the width from GetCardSize and a height of 70 px. It holds a title,
        /// a row of four caption and value pairs, and three hidden buttons (dots, edit and delete)
        /// that SelectCard reveals. The index name is stored in the Tag of the card and of each
        /// button, and that is how the mouse and click handlers find the index.
        /// </summary>
        private Panel CreateSingleCard(string indexName, CustomIndexData data)
        {
            var card = new Panel
            {
                BackColor = Color.White,
                BorderStyle = BorderStyle.None,
                Margin = new Padding(3, 2, 6, 2),
                Cursor = Cursors.Hand,
                Tag = indexName
            };

            // Calculate responsive card size
            card.Size = GetCardSize();

            // Right-click opens this shared menu. Card_MouseDown runs on the button press, so the
            // card is already selected and SecCmenu.CustomIndexName is already set when the menu
            // appears.
            card.ContextMenuStrip = cardContextMenu;
            card.MouseDown += Card_MouseDown;

            // ── Title
            var lblTitle = new Label
            {
                Name = "lblTitle",
                Text = indexName,
                Font = new Font("Segoe UI Semibold", 14, FontStyle.Regular),
                Location = new Point(9, 3),
                AutoSize = true
            };

            // ── Custom Dots Button (always on top, shows menu)
            var btnDots = new Button
            {
                Name = "btnDots",
                Size = new Size(18, 20),
                Location = new Point(368, 8), // initial hidden position
                FlatStyle = FlatStyle.Flat,
                FlatAppearance = { BorderSize = 0 },
                BackColor = Color.Transparent,
                ForeColor = Color.DimGray,
                Cursor = Cursors.Hand,
                Visible = false,
                Tag = indexName
            };

            // Paint the 3-dot icon
            btnDots.Paint += (s, pe) =>
            {
                // Draws three 3 px dots stacked vertically with 3 px gaps, centred in the button.
                // On the 18 x 20 button the total height is 15, so startY is 2, each dot's left
                // edge is at x 8, and the dots sit at y 2, 8 and 14.
                pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                int centerX = btnDots.Width / 2;
                int dotDiameter = 3;
                int gap = 3;
                int totalHeight = dotDiameter * 3 + gap * 2;
                int startY = (btnDots.Height - totalHeight) / 2;

                using (var dotBrush = new SolidBrush(Color.FromArgb(90, 90, 90)))
                {
                    pe.Graphics.FillEllipse(dotBrush, centerX - dotDiameter / 2, startY, dotDiameter, dotDiameter);
                    pe.Graphics.FillEllipse(dotBrush, centerX - dotDiameter / 2, startY + gap + dotDiameter, dotDiameter, dotDiameter);
                    pe.Graphics.FillEllipse(dotBrush, centerX - dotDiameter / 2, startY + (gap + dotDiameter) * 2, dotDiameter, dotDiameter);
                }
            };

            // Selects the card first so that the menu's static CustomIndexName matches this card,
            // then opens the same shared context menu just below the button.
            btnDots.Click += (s, ev) =>
            {
                // Select card when menu opens
                SecCmenu.CustomIndexName = indexName;
                SelectCard(card, indexName);

                // Show the context menu below the dots
                cardContextMenu.Show(btnDots, new Point(0, btnDots.Height));
            };

            // Tooltip for better UX
            toolTip.SetToolTip(btnDots, "More options");

            // ── Edit button
            var btnEdit = CreateIconButton("✏", 390, 5);
            // The fixed x positions 368, 390 and 420 place the dots, edit and delete buttons side
            // by side near the top-right of the card.
            btnEdit.Name = "btnEdit";
            btnEdit.Visible = false; // Hidden by default
            btnEdit.Tag = indexName;
            // BtnEdit_Click reads the index name back from this Tag. The delete button below works
            // the same way.
            btnEdit.Click += BtnEdit_Click;
            toolTip.SetToolTip(btnEdit, "Edit Index");

            // ── Delete button
            var btnDelete = CreateIconButton("🗑", 420, 5);
            btnDelete.Name = "btnDelete";
            btnDelete.Visible = false; // Hidden by default
            btnDelete.Tag = indexName;
            btnDelete.Click += BtnDelete_Click;
            toolTip.SetToolTip(btnDelete, "Delete Index");

            // ── Labels Setup
            // Row 1: Change and Start date
            int rowLabelY = 32;
            // Captions sit at y 32 and values at y 50 inside the 70 px card, with the four columns
            // starting at x 9, 125, 215 and 315.
            int rowValueY = 50;

            // Column 1 - Change
            card.Controls.Add(CreateMetaLabel("Change", 9, rowLabelY));
            // The value labels are named so that UpdateCardData can find them through
            // card.Controls["lblChange"] and the matching names used for the other value labels.
            var lblChange = CreateChangeValueLabel(data, 9, rowValueY);
            lblChange.Name = "lblChange";
            card.Controls.Add(lblChange);

            // Column 2 - Start Date
            card.Controls.Add(CreateMetaLabel("Start Date", 125, rowLabelY));
            var lblStartDate = CreateValueLabel(data.StartDate.ToString("dd-MM-yyyy"), 125, rowValueY);
            lblStartDate.Name = "lblStartDate";
            card.Controls.Add(lblStartDate);

            // Column 3 - Market Cap
            card.Controls.Add(CreateMetaLabel("Market Cap", 215, rowLabelY));
            // At creation, N0 rounds to whole numbers with group separators. UpdateCardData later
            // keeps N0 for market cap but switches the index value to N2.
            var lblMarketCap = CreateValueLabel(data.TotalMktCap.ToString("N0"), 215, rowValueY);
            lblMarketCap.Name = "lblMarketCap";
            card.Controls.Add(lblMarketCap);

            // Column 4 - Index Value
            card.Controls.Add(CreateMetaLabel("Index Value", 315, rowLabelY));
            var lblIndexValue = CreateValueLabel(data.IndexValue.ToString("N0"), 315, rowValueY);
            lblIndexValue.Name = "lblIndexValue";
            card.Controls.Add(lblIndexValue);

            // Hover Effects
            card.MouseEnter += (s, e) =>
            {
                // The hover tint skips the selected card, so its selection colour survives mouse
                // enter and leave.
                if (_selectedCard != card)
                    card.BackColor = Color.FromArgb(248, 250, 252);
            };

            card.MouseLeave += (s, e) =>
            {
                if (_selectedCard != card)
                    card.BackColor = Color.White;
            };

            // Add controls to card
            card.Controls.Add(lblTitle);
            card.Controls.Add(btnDots);
            card.Controls.Add(btnEdit);
            card.Controls.Add(btnDelete);

            // Bring dots button to front so it overlays (optional but looks cleaner)
            btnDots.BringToFront();
            btnEdit.BringToFront();
            btnDelete.BringToFront();

            // Click event to select card
            card.Click += (s, e) => SelectCard(card, indexName);

            // Apply click handler to all child controls
            foreach (Control child in card.Controls)
            {
                // Every child, including the three buttons, also selects the card when clicked and
                // forwards right-clicks to Card_MouseDown. This is needed because child controls
                // receive their own mouse events and the card itself would not see them.
                child.Click += (s, e) => SelectCard(card, indexName);
                child.MouseDown += Card_MouseDown;
            }

            return card;
        }

        /// <summary>
        /// The width depends on the index count: with fewer than 5 indices it is the flow panel's
        /// client width minus 20, and with 5 or more it is the client width minus 10. For a client
        /// width of 480, 3 indices give a 460 x 70 card and 6 indices give 470 x 70.
        /// </summary>
        private Size GetCardSize()
        {
            // Responsive width based on panel width
            int availableWidth = _indexDictionary.Count < 5 ? flowLayoutCards.ClientSize.Width - 20 : flowLayoutCards.ClientSize.Width - 10;
            return new Size(availableWidth, 70); // Fixed height
        }

        private void Card_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The sender is either the card itself or one of its direct children, so the
                // parent is tried when the sender is not a Panel.
                var card = sender as Panel ?? (sender as Control)?.Parent as Panel;

                if (card != null)
                {
                    // Get IndexName from Tag
                    string indexName = card.Tag as string;

                    // The card's Tag holds the index name; a panel without a string Tag is
                    // ignored.
                    if (indexName != null)
                    {
                        SecCmenu.CustomIndexName = indexName;
                        SelectCard(card, indexName);
                    }
                }
            }
        }

        // ── Helper Methods ─────────────────────────────────────────────────

        private Label CreateMetaLabel(string text, int x, int y)
        {
            return new Label
            {
                Text = text,
                Font = new Font("Segoe UI", 8),
                ForeColor = Color.Gray,   // gray labels
                Location = new Point(x, y),
                AutoSize = true
            };
        }

        private Label CreateValueLabel(string text, int x, int y)
        {
            return new Label
            {
                Text = text,
                Font = new Font("Segoe UI", 9.5F, FontStyle.Regular),
                ForeColor = Color.Black,  // all values in black
                Location = new Point(x, y),
                AutoSize = true
            };
        }

        /// <summary>
        /// Combines the percentage change and the absolute change in one label. The percentage gets
        /// "+" when ChangePer is zero or more and shows one decimal, while the amount uses a
        /// three-part format for positive, negative and zero values. ChangePer -1.94 with Change
        /// -2526.4 gives "-1.9% (-2,526)" in red; 0 with 0 gives "+0.0% (0)" in grey.
        /// </summary>
        private Label CreateChangeValueLabel(CustomIndexData data, int x, int y)
        {
            // Combined Change + Percentage in same label
            string text = $"{(data.ChangePer >= 0 ? "+" : "")}{data.ChangePer:0.0}% ({data.Change:+#,##0;-#,##0;0})";

            return new Label
            {
                Text = text,
                Font = new Font("Segoe UI", 9.5F, FontStyle.Regular),
                ForeColor = data.ChangePer < 0 ? Color.Red : (data.ChangePer > 0 ? Color.Green : Color.Gray),
                Location = new Point(x, y),
                AutoSize = true
            };
        }

        private Button CreateIconButton(string icon, int x, int y)
        {
            return new Button
            {
                Text = icon,
                Font = new Font("Segoe UI", 10F),
                Size = new Size(26, 26),
                Location = new Point(x, y),
                FlatStyle = FlatStyle.Flat,
                FlatAppearance = { BorderSize = 0 },
                BackColor = Color.Transparent,
                ForeColor = Color.Gray,
                Cursor = Cursors.Hand
            };
        }

        /// <summary>
        /// Moves the highlight. If the previous card is a different one, it returns to white and
        /// hides its buttons; the new card turns light blue, shows its buttons and becomes the
        /// selection. Selecting the same card again just repeats the highlight.
        /// </summary>
        private void SelectCard(Panel card, string indexName)
        {
            // Deselect previous
            if (_selectedCard != null && _selectedCard != card)
            {
                _selectedCard.BackColor = Color.White;
                ToggleEditDeleteButtons(_selectedCard, false);
            }

            // Select new
            _selectedCard = card;
            _selectedIndexName = indexName;
            card.BackColor = Color.FromArgb(240, 245, 255);

            ToggleEditDeleteButtons(card, true);

            // Set static for context menu
            SecCmenu.CustomIndexName = indexName;
        }

        /// <summary>
        /// Shows or hides only the buttons named btnDots, btnEdit or btnDelete, leaving labels
        /// untouched. A null card, as when nothing has been selected yet, is ignored.
        /// </summary>
        private void ToggleEditDeleteButtons(Panel card, bool visible)
        {
            if (card == null)
                return;

            foreach (Control c in card.Controls)
            {
                if (c is Button btn)
                {
                    // Only touch the buttons we care about
                    if (btn.Name == "btnDots" || btn.Name == "btnEdit" || btn.Name == "btnDelete")
                    {
                        btn.Visible = visible;
                        btn.BringToFront(); // keep them above other controls when visible
                    }
                }
            }
        }

        private void SetupSearchTextBox()
        {
            // Placeholder text behavior
            txtSearch.GotFocus += (s, e) =>
            {
                if (txtSearch.Text == "Search by Index Names")
                {
                    txtSearch.Text = "";
                    txtSearch.ForeColor = Color.Black;
                }
            };

            txtSearch.LostFocus += (s, e) =>
            {
                if (string.IsNullOrWhiteSpace(txtSearch.Text))
                {
                    txtSearch.Text = "Search by Index Names";
                    txtSearch.ForeColor = Color.Gray;
                }
            };

            // Real-time search
            txtSearch.TextChanged += (s, e) =>
            {
                if (txtSearch.Text != "Search by Index Names")
                    FilterCards(txtSearch.Text);
            };

            // Search button click
            btnSearch.Click += (s, e) =>
            {
                if (txtSearch.Text != "Search by Index Names")
                    FilterCards(txtSearch.Text);
            };
        }

        private void FilterCards(string searchText)
        {
            foreach (var kvp in _cardPanels)
            {
                if (string.IsNullOrWhiteSpace(searchText))
                    kvp.Value.Visible = true;
                else
                    kvp.Value.Visible = kvp.Key.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }

        /// <summary>
        /// Re-reads the manager's dictionary on every update event, so later refreshes use its
        /// current contents.
        /// </summary>
        private void OnCustomIndexUpdate(Object obj)
        {
            _indexDictionary = CustomIndexManager.CustomIndexDataDict;
            // Until the Load handler has run, the cards are built there from the dictionary.
            if (toolTip == null)
                return;
            // RefreshTable re-invokes itself on the UI thread when it is called from another
            // thread.
            RefreshTable();
        }

        /// <summary>
        /// A null argument opens the normal editor for the current selection, and a boxed true
        /// opens it view-only. A false or non-bool argument opens nothing; a non-bool first throws
        /// InvalidCastException, which is caught.
        /// </summary>
        private void OnCustomIndexEdit(Object obj)
        {
            if (obj == null)
            {
                EditProcess();
                return;
            }

            bool isViewOnly = false;
            try
            {
                isViewOnly = (bool)obj;
            }
            catch (InvalidCastException)
            {
                isViewOnly = false;
            }

            if (isViewOnly == true)
            {
                EditProcess(isViewOnly); // add parameter to show only selected index details
            }
        }

        /// <summary>
        /// Removal acts on the current selection; the event argument is not read.
        /// </summary>
        private void OnCustomIndexRemove(object obj)
        {
            RemoveProcess();
        }

        /// <summary>
        /// Reconciles the cards with _indexDictionary. Existing names are updated in place, new
        /// names get a card appended and scrolled into view, and names no longer in the dictionary
        /// lose their card and their flash entry. Invoke blocks the caller until the UI thread has
        /// run this method.
        /// </summary>
        private void RefreshTable()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(RefreshTable));
                return;
            }

            // Update existing cards or add new ones
            foreach (var indexEntry in _indexDictionary)
            {
                if (_cardPanels.ContainsKey(indexEntry.Key))
                {
                    // Update existing card
                    UpdateCardData(_cardPanels[indexEntry.Key], indexEntry.Key, indexEntry.Value);
                }
                else
                {
                    // Add new card
                    var card = CreateSingleCard(indexEntry.Key, indexEntry.Value);
                    flowLayoutCards.Controls.Add(card);
                    flowLayoutCards.ScrollControlIntoView(card);
                    _cardPanels[indexEntry.Key] = card;
                }
            }

            // Remove cards that no longer exist
            var keysToRemove = _cardPanels.Keys.Where(k => !_indexDictionary.ContainsKey(k)).ToList();
            // keysToRemove was copied into a list with ToList beforehand, because this loop
            // modifies _cardPanels.
            foreach (var key in keysToRemove)
            {
                flowLayoutCards.Controls.Remove(_cardPanels[key]);
                // Disposing the panel also disposes its child labels and buttons.
                _cardPanels[key].Dispose();
                _cardPanels.Remove(key);
                _flashDataLtp.Remove(key);
            }
        }

        /// <summary>
        /// Updates a card's named labels in place. Each lookup goes through card.Controls[name] and
        /// skips a label it cannot find. The formats here show two decimals for the change and the
        /// index value, unlike the one-decimal and whole-number formats used when the card was
        /// created.
        /// </summary>
        private void UpdateCardData(Panel card, string indexName, CustomIndexData data)
        {
            // Resize card for responsive design
            card.Size = GetCardSize();

            // Update title
            if (card.Controls["lblTitle"] is Label lblTitle)
            {
                // An index marked IsUpdateRequired gets a red " - Update Required" suffix;
                // otherwise the plain name is restored in black.
                lblTitle.Text = data.IsUpdateRequired ? $"{indexName} - Update Required" : indexName;
                lblTitle.ForeColor = data.IsUpdateRequired ? Color.Red : Color.Black;
            }

            // Update change with color
            if (card.Controls["lblChange"] is Label lblChange)
            {
                string arrow = data.ChangePer >= 0 ? "+" : "";
                // For example, ChangePer 1.234 with Change 1234.5 gives "+1.23% (+1,234.50)", and
                // a zero change prints "0.00" in grey.
                lblChange.Text = $"{arrow}{data.ChangePer:0.00}% ({data.Change:+#,##0.00;-#,##0.00;0.00})";
                lblChange.ForeColor = data.ChangePer < 0 ? Color.Red : (data.ChangePer > 0 ? Color.Green : Color.Gray);
            }

            // Update start date
            if (card.Controls["lblStartDate"] is Label lblStartDate)
            {
                lblStartDate.Text = data.StartDate.ToString("dd-MM-yyyy");
            }

            // Update market cap
            if (card.Controls["lblMarketCap"] is Label lblMarketCap)
            {
                lblMarketCap.Text = data.TotalMktCap.ToString("N0");
            }

            // Update index value with flash effect
            if (card.Controls["lblIndexValue"] is Label lblIndexValue)
            {
                // The first update for a name finds no stored value, so the old value equals the
                // new one and nothing flashes; that update only seeds _flashDataLtp.
                float newValue = (float)data.IndexValue;
                float oldValue = _flashDataLtp.ContainsKey(indexName) ? _flashDataLtp[indexName] : newValue;

                lblIndexValue.Text = newValue.ToString("N2");

                _flashDataLtp[indexName] = newValue;

                // A move larger than 0.01 flashes the background: TickUp when the value rose,
                // TickDown when it fell. Going from 100.00 to 100.05 is a difference of 0.05, so
                // it flashes TickUp.
                if (Math.Abs(oldValue - newValue) > 0.01f)
                {
                    Color flashColor = newValue > oldValue
                        ? Core.Table.TableDefaults.TickUp
                        : Core.Table.TableDefaults.TickDown;

                    Color originalColor = Color.Transparent;

                    lblIndexValue.BackColor = flashColor;

                    // This WinForms timer ticks on the UI thread. It fires once after 500 ms,
                    // restores a transparent background, then stops and disposes itself. A new
                    // flash within those 500 ms starts a second timer, and whichever timer fires
                    // first clears the colour.
                    var flashTimer = new Timer { Interval = 500 };
                    flashTimer.Tick += (s, e) =>
                    {
                        // IsDisposed covers the case where RefreshTable or RemoveProcess disposed
                        // the card before the tick.
                        if (!lblIndexValue.IsDisposed)
                        {
                            lblIndexValue.BackColor = originalColor;
                        }
                        flashTimer.Stop();
                        flashTimer.Dispose();
                    };
                    flashTimer.Start();
                }

            }


        }

        private Panel CreateIndexCard(string indexName, CustomIndexData indexData)
        {
            Panel card = new Panel
            {
                BackColor = Color.White,
                Size = new Size(350, 140),
                Margin = new Padding(3, 3, 15, 15),
                Tag = indexName
            };

            // Border effect
            card.Paint += (s, e) =>
            {
                ControlPaint.DrawBorder(e.Graphics, card.ClientRectangle, Color.FromArgb(200, 200, 200), ButtonBorderStyle.Solid);
            };

            // Index Name with update icon if required
            Label lblName = new Label
            {
                Text = indexName,
                Font = new Font("Segoe UI", 12F, FontStyle.Bold),
                ForeColor = Color.FromArgb(32, 32, 32),
                Location = new Point(12, 35),
                AutoSize = true
            };

            if (indexData.IsUpdateRequired)
            {
                lblName.Text = indexName + " ⚠";
                lblName.ForeColor = Color.Red;
            }

            // Change percentage with arrow
            Label lblChange = new Label
            {
                Font = new Font("Segoe UI", 9F),
                ForeColor = indexData.ChangePer >= 0 ? Color.FromArgb(0, 200, 0) : Color.Red,
                Location = new Point(15, 65),
                AutoSize = true
            };

            float changePer = indexData.ChangePer;
            float change = indexData.Change;
            lblChange.Text = $"{changePer:+0.0;-0.0}% ({change:+#,##0;-#,##0})";


            // Meta labels
            Label lblStartDate = CreateLabel("Start Date", 8F, Color.Gray, new Point(12, 108));
            Label lblStartDateValue = CreateLabel(indexData.StartDate.ToString("dd-MM-yyyy"), 9F, Color.FromArgb(64, 64, 64), new Point(68, 107));

            Label lblMarketCap = CreateLabel("Market Cap", 8F, Color.Gray, new Point(132, 108));
            Label lblMarketCapValue = CreateLabel(indexData.TotalMktCap.ToString("N0"), 9F, Color.FromArgb(64, 64, 64), new Point(180, 107));

            Label lblIndexValue = CreateLabel("Index Value", 8F, Color.Gray, new Point(247, 108));
            Label lblIndexValueValue = CreateLabel(indexData.IndexValue.ToString("N2"), 9F, Color.FromArgb(64, 64, 64), new Point(287, 107));

            // Flash effect for index value
            string key = indexName;
            float newIv = (float)indexData.IndexValue;

            if (!_flashDataLtp.ContainsKey(key))
            {
                _flashDataLtp.Add(key, newIv);
            }
            else
            {
                float oldIv = _flashDataLtp[key];
                _flashDataLtp[key] = newIv;

                if (oldIv > 0 && newIv > oldIv)
                {
                    lblIndexValueValue.BackColor = Core.Table.TableDefaults.TickUp;
                    lblIndexValueValue.ForeColor = Color.Black;
                }
                else if (oldIv > 0 && newIv < oldIv)
                {
                    lblIndexValueValue.BackColor = Core.Table.TableDefaults.TickDown;
                    lblIndexValueValue.ForeColor = Color.Black;
                }
            }

            // Edit button
            Button btnEdit = new Button
            {
                Text = "✏",
                Font = new Font("Segoe UI", 12F),
                ForeColor = Color.Gray,
                FlatStyle = FlatStyle.Flat
            };
            btnEdit.FlatAppearance.BorderSize = 0;
            btnEdit.BackColor = Color.Transparent;
            btnEdit.Size = new Size(25, 25);
            btnEdit.Location = new Point(295, 5);
            btnEdit.Cursor = Cursors.Hand;
            btnEdit.Click += (s, e) => {
                _selectedCard = card;
                _selectedIndexName = indexName;
                EditProcess();
            };

            // Delete button
            Button btnDelete = new Button
            {
                Text = "🗑",
                Font = new Font("Segoe UI", 12F),
                ForeColor = Color.Gray,
                FlatStyle = FlatStyle.Flat
            };
            btnDelete.FlatAppearance.BorderSize = 0;
            btnDelete.BackColor = Color.Transparent;
            btnDelete.Size = new Size(25, 25);
            btnDelete.Location = new Point(320, 5);
            btnDelete.Cursor = Cursors.Hand;
            btnDelete.Click += (s, e) => {
                _selectedCard = card;
                _selectedIndexName = indexName;
                RemoveProcess();
            };

            // Hover effects for buttons
            btnEdit.MouseEnter += (s, e) => btnEdit.ForeColor = Color.Blue;
            btnEdit.MouseLeave += (s, e) => btnEdit.ForeColor = Color.Gray;

            btnDelete.MouseEnter += (s, e) => btnDelete.ForeColor = Color.Red;
            btnDelete.MouseLeave += (s, e) => btnDelete.ForeColor = Color.Gray;

            // Add controls to card
            card.Controls.AddRange(new Control[] {
            lblName, lblChange, lblStartDate, lblStartDateValue,
            lblMarketCap, lblMarketCapValue, lblIndexValue, lblIndexValueValue,
            btnEdit, btnDelete
            });

            // Card click event
            card.Click += CardClick;
            lblName.Click += (s, e) => CardClick(card, e);
            lblChange.Click += (s, e) => CardClick(card, e);

            // Hover effects
            card.MouseEnter += (s, e) => card.BackColor = Color.FromArgb(248, 248, 255);
            card.MouseLeave += (s, e) => { if (_selectedCard != card) card.BackColor = Color.White; };

            // Add to flow panel
            flowLayoutCards.Controls.Add(card);

            // Store card reference
            _cardPanels[indexName] = card;

            // Set context menu
            card.ContextMenuStrip = _secCmenu.MkCustomIndexMenu();

            return card;
        }

        private Label CreateLabel(string text, float fontSize, Color color, Point location)
        {
            return new Label
            {
                Text = text,
                Font = new Font("Segoe UI", fontSize),
                ForeColor = color,
                Location = location,
                AutoSize = true
            };
        }

        private void CardClick(object sender, EventArgs e)
        {
            Panel clickedCard = sender as Panel ?? (sender as Control)?.Parent as Panel;
            if (clickedCard == null) return;

            // Deselect previous card
            if (_selectedCard != null)
            {
                _selectedCard.BackColor = Color.White;
            }

            // Select new card
            _selectedCard = clickedCard;
            _selectedCard.BackColor = Color.FromArgb(240, 240, 255);

            // Store selected index name
            _selectedIndexName = clickedCard.Tag?.ToString();

            // IMPORTANT: Set the static CustomIndexName so context menu knows which index is selected
            if (!string.IsNullOrEmpty(_selectedIndexName))
            {
                SecCmenu.CustomIndexName = _selectedIndexName;
            }
        }

        /// <summary>
        /// Per-card edit button. It finds the card from the index name in the button's Tag (null if
        /// the card is gone), makes that the selection and opens the editor; EditProcess rechecks
        /// the name against _indexDictionary.
        /// </summary>
        private void BtnEdit_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null && btn.Tag != null)
            {
                string indexName = btn.Tag.ToString();
                Panel card = _cardPanels.ContainsKey(indexName) ? _cardPanels[indexName] : null;

                _selectedIndexName = indexName;
                _selectedCard = card;
                EditProcess();
            }
        }

        /// <summary>
        /// Works like BtnEdit_Click but starts removal, which asks for confirmation first.
        /// </summary>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null && btn.Tag != null)
            {
                string indexName = btn.Tag.ToString();
                Panel card = _cardPanels.ContainsKey(indexName) ? _cardPanels[indexName] : null;

                _selectedIndexName = indexName;
                _selectedCard = card;
                RemoveProcess();
            }
        }

        /// <summary>
        /// The first click builds a 680 x 520 FrmCustomIndex and passes this form to it. While the
        /// field stays non-null, later clicks only bring that window to focus.
        /// </summary>
        private void btnCreateIndex_Click(object sender, EventArgs e)
        {
            if (FrmCustomIndex == null)
            {
                FrmCustomIndex = new FrmCustomIndex(this)
                {
                    Size = new Size(680, 520)
                };
                FrmCustomIndex.Show();
            }
            else
            {
                FrmCustomIndex.Focus();
            }
        }

        /// <summary>
        /// The designer wires this handler to the sample card's edit button. It requires both a
        /// selected card and a name before it calls EditProcess.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (_selectedCard == null || string.IsNullOrEmpty(_selectedIndexName))
            {
                ConfirmBox.Show("Please select an index to edit.", ConfirmBox.Buttons.Ok, ConfirmBox.Icons.Warning);
                return;
            }

            EditProcess();
        }

        /// <summary>
        /// Handler wired by the designer to the sample card's delete button. All checks and the
        /// confirmation happen in RemoveProcess.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            RemoveProcess();
        }

        /// <summary>
        /// Opens a new FrmCustomIndex for the selected index with its current data, view-only when
        /// isViewOnly is true. A missing or unknown name shows a warning instead. Each call creates
        /// a fresh window and replaces the reference in _frmEditCustomIndex.
        /// </summary>
        private void EditProcess(bool isViewOnly = false) //for only edit and delete page
        {
            if (string.IsNullOrEmpty(_selectedIndexName) || !_indexDictionary.ContainsKey(_selectedIndexName))
            {
                ConfirmBox.Show("Please select an index card to edit.", ConfirmBox.Buttons.Ok, ConfirmBox.Icons.Warning);
                return;
            }

            // Get current index data
            CustomIndexData indexData = _indexDictionary[_selectedIndexName];

            // Open edit form
            _frmEditCustomIndex = new FrmCustomIndex(_selectedIndexName, indexData, this, isViewOnly)
            {
                Size = new Size(680, 520)
            };
            _frmEditCustomIndex.Show();
        }

        /// <summary>
        /// Removes the selected index after a Yes/No confirmation, in this order: unsubscribe its
        /// tokens, drop it from the dictionary, dispose its card, forget its flash value, save,
        /// delete it from SIMap and raise CustomIndexDelete. The selection is cleared last because
        /// each earlier step uses _selectedIndexName. Answering No changes nothing.
        /// </summary>
        private void RemoveProcess()
        {
            if (string.IsNullOrEmpty(_selectedIndexName) || !_indexDictionary.ContainsKey(_selectedIndexName))
            {
                ConfirmBox.Show("Please select an index card to remove.", ConfirmBox.Buttons.Ok, ConfirmBox.Icons.Warning);
                return;
            }

            var confirmResult = ConfirmBox.Show(
                $"You are about to remove {_selectedIndexName}. This action cannot be undone.\r\nAre you sure you want to remove it?",
                ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Question);

            if (confirmResult == DialogResult.Yes)
            {
                // Get tokens to unsubscribe
                List<int> tokens = _indexDictionary[_selectedIndexName].Tokens;

                // Remove from token list
                WL.BList.RemoveTradeFnOToken(tokens);
                // A null token list is logged as an empty string, which keeps string.Join from
                // receiving null.
                Logs.Instance.Trace("Custom Index Unsubscribe: " + (tokens != null ? string.Join(",", tokens) : ""));

                // Remove from dictionary
                _indexDictionary.Remove(_selectedIndexName);

                // Remove card from panel
                if (_cardPanels.ContainsKey(_selectedIndexName))
                {
                    flowLayoutCards.Controls.Remove(_cardPanels[_selectedIndexName]);
                    _cardPanels[_selectedIndexName].Dispose();
                    _cardPanels.Remove(_selectedIndexName);
                }

                // Remove from flash tracking
                if (_flashDataLtp.ContainsKey(_selectedIndexName))
                {
                    _flashDataLtp.Remove(_selectedIndexName);
                }

                // Save changes
                CustomIndexManager.SaveCustomIndex();

                // Delete from SIMap
                SIMap.DeleteCustomIndexList(_selectedIndexName);

                // Notify other forms
                EventManager.Invoke("CustomIndexDelete", _selectedIndexName);

                // Clear selection
                _selectedIndexName = null;
                _selectedCard = null;
            }
        }

        /// <summary>
        /// Once the window handle is destroyed, removes the three handlers registered in the
        /// constructor, using the same event names and handler methods.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            //Unregister Event
            EventManager.Remove("CustomIndexRemove", new EventManager.CommandEventHandler(OnCustomIndexRemove));
            EventManager.Remove("CustomIndexEdit", new EventManager.CommandEventHandler(OnCustomIndexEdit));
            EventManager.Remove("CustomIndexUpdate", new EventManager.CommandEventHandler(OnCustomIndexUpdate));
        }



    }
}
