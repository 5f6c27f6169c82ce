using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Core;
using Core.Table;
using Symbols;
#nullable disable
namespace Prog;

public partial class OppurtunityFinder : Core.WndFrame
{
  private void savecontrols()
  {
    // Thirteen comma-joined fields in a fixed order; any reader must split on the same order, and
    // a comma typed into a From or To box shifts every later field. SelectedItem must not be null
    // on any of the three combos or this throws.
    Core.Store.Insert("OPPFinder", chkR1.Checked.ToString() + "," + txtFrom1.Text + "," + txtTo1.Text + "," + chkR2.Checked.ToString() + "," + txtFrom2.Text + "," + txtTo2.Text + "," + chkR3.Checked.ToString() + "," + txtFrom3.Text + "," + txtTo3.Text + "," + cboExchange.SelectedItem.ToString() + "," + cboSectors.SelectedItem.ToString() + "," + cboOrderByValue.SelectedItem.ToString() + "," + _sortType.ToString());
  }

  private void cboidxperf_SelectedIndexChanged(object sender, EventArgs e)
  {
    // Clearing the remembered criteria lets the no-results message appear again for the new index
    // instead of being suppressed as a repeat.
    _lastNoResultsCriteria = ""; // Clear the message when changing index
    this.tbl_gotfocus(null, null);
  }

  /// <summary>
  /// Every failure is logged and swallowed, so callers never see an exception and the metrics
  /// collections simply stay as they were.
  /// </summary>
  private async Task BetavaluesDownloadAndProcess(string kMurl, string mname)
  {
    try
    {
      // MCX is skipped entirely, so no metrics are requested or loaded for that exchange; the
      // comparison ignores case.
      if (mname.ToUpper() != "MCX")
      {
        using (CancellationTokenSource cts = new CancellationTokenSource())
        {
          // The three second limit covers the whole request; when it expires the token cancels,
          // and the resulting TaskCanceledException is logged as a timeout instead of being
          // reported as a failure.
          cts.CancelAfter(TimeSpan.FromSeconds(3.0));
          try
          {
            Prog.OppurtunityFinder.loadMetricsData(await EndPointService.GetKeyMetricsDataAsync<StockData>(kMurl, cts.Token));
          }
          catch (TaskCanceledException ex)
          {
            AppLogs.Logs.Instance.Trace("Timeout loading key metrics for " + mname);
          }
        }
      }
    }
    catch (Exception ex)
    {
      AppLogs.Logs.Instance.Trace("Keymetrics API Exception: " + ex.Message);
    }
  }

  /// <summary>
  /// Static and shared: every call appends into the same static collections, so calling it twice
  /// with the same payload doubles KeyMetricsStocks while the dictionary stays unchanged.
  /// </summary>
  private static void loadMetricsData(StockData stockData)
  {
    try
    {
      if (stockData == null)
        return;
      AppLogs.Logs.Instance.Trace("Processing KeyMetrics Data");
      foreach (string key in stockData.Data.Keys)
      {
        List<List<object>> data = stockData.Data[key];
        foreach (List<object> objectList in data)
        {
          // Positions follow the service's row layout: columns 15, 16, 18, 19, 21 and 22 are
          // skipped, and any row shorter than 24 entries throws an index error that ends
          // processing of the whole payload.
          KeyMetricsData keyMetricsData = new KeyMetricsData()
          {
            Name = objectList[0]?.ToString(),
            Symbol = objectList[1]?.ToString(),
            InstrumentKey = objectList[2]?.ToString(),
            Exchange = objectList[3]?.ToString(),
            StBeta = objectList[4]?.ToString(),
            MtBeta = objectList[5]?.ToString(),
            LtBeta = objectList[6]?.ToString(),
            AnnualizedVolatility = objectList[7]?.ToString(),
            StMaxDdn = objectList[8]?.ToString(),
            MtMaxDdn = objectList[9]?.ToString(),
            LtMaxDdn = objectList[10]?.ToString(),
            AnnualizedReturn3Yr = objectList[11]?.ToString(),
            AnnualizedReturn5Yr = objectList[12]?.ToString(),
            stAlpha = objectList[13]?.ToString(),
            mtAlpha = objectList[14]?.ToString(),
            mtSharpeRatio = objectList[17]?.ToString(),
            mtSortinoRatio = objectList[20]?.ToString(),
            mtInformationRatio = objectList[23]?.ToString()
          };
          string[] strArray = keyMetricsData.InstrumentKey.Split(new string[1]
          {
            "|"
          }, StringSplitOptions.RemoveEmptyEntries);
          // The key is built from the second "|"-separated field plus the first three characters
          // of the first field, so an InstrumentKey with fewer than two fields or a first field
          // shorter than three characters throws here and the outer catch abandons the rest of the
          // payload, including later keys.
          int token = Symbols.Symbols.TokenISIN(strArray[1] + strArray[0].Substring(0, 3));
          // Only the first row seen for a token is kept in the lookup, while KeyMetricsStocks
          // below still receives every row, so duplicate tokens make the list longer than the
          // dictionary.
          if (!Prog.OppurtunityFinder.dctKeyMetricsData.ContainsKey(token))
            Prog.OppurtunityFinder.dctKeyMetricsData.Add(token, keyMetricsData);
          Prog.OppurtunityFinder.KeyMetricsStocks.Add(keyMetricsData);
        }
      }
    }
    catch (Exception ex)
    {
      AppLogs.Logs.Instance.Trace("Exception in Processing KeyMetrics Data:" + ex.ToString());
    }
  }
  
  /// <summary>
  /// Recursively disposes and removes all child controls from a parent control
  /// </summary>
  private void DisposeAllControls(Control parent)
  {
    // Empty or null parents end the recursion; leaves need no further walk.
    if (parent == null || parent.Controls.Count == 0)
      return;
    
    // Get all controls in a list first to avoid modifying collection while iterating
    var controlsToDispose = new List<Control>();
    foreach (Control control in parent.Controls)
    {
      controlsToDispose.Add(control);
    }
    
    // Recursively dispose child controls first
    foreach (Control control in controlsToDispose)
    {
      try
      {
        // First, recursively clear children of this control
        DisposeAllControls(control);
        
        // Remove from parent and dispose
        parent.Controls.Remove(control);
        control.Dispose();
      }
      catch (Exception ex)
      {
        AppLogs.Logs.Write(ex, "Error disposing control: " + control.Name);
      }
    }
  }

  /// <summary>
  /// Populates the pnlSavedSearches FlowLayoutPanel with all saved searches from the Store.
  /// Each search is displayed as a clickable card that shows all filter criteria with their values.
  /// Clicking a card loads and executes that search automatically.
  /// </summary>
  private void PopulateSavedSearches()
  {
    if (pnlSavedSearches == null || pnlSavedSearches.IsDisposed)
      return;
    
    // Suspend layout to prevent flicker during clearing and repopulating
    SendMessage(pnlSavedSearches.Handle, WM_SETREDRAW, (IntPtr)0, IntPtr.Zero);
    pnlSavedSearches.SuspendLayout();
    
    try
    {
      // Dispose all message boxes and other child controls before clearing the flow panel
      DisposeAllControls(pnlSavedSearches);
      
      // Clear the panel
      pnlSavedSearches.Controls.Clear();
      
      // Get the panel width, with fallback
      int panelWidth = pnlSavedSearches.ClientSize.Width > 0 ? pnlSavedSearches.ClientSize.Width - 20 : pnlSavedSearches.Width - 20;
      
      // Get suggested opportunities (pre-configured with real strategies)
      var suggestions = GetSuggestedOpportunities();
      
      // If we have suggestions, display them first
      if (suggestions != null && suggestions.Count > 0)
      {
        // Despite its name this ends up holding the last suggestion card, and the flow break is
        // put after it so saved queries start on a new line.
        Control? firstSuggestionCard = null;
        foreach (var suggestion in suggestions)
        {
          Panel suggestionCard = CreateSearchCard(suggestion.Key, suggestion.Value, true);
          pnlSavedSearches.Controls.Add(suggestionCard);
          firstSuggestionCard = suggestionCard;
        }
        
        // 🔥 ADD FLOW BREAK AFTER LAST SUGGESTION TO CREATE SEPARATION
        if (firstSuggestionCard != null)
        {
          pnlSavedSearches.SetFlowBreak(firstSuggestionCard, true);
        }
      }
      
      // Add separator label
      CLabel separatorLabel = new CLabel();
      separatorLabel.Text = "SAVED QUERIES";
      separatorLabel.AutoSize = false;
      separatorLabel.Width = panelWidth;
      separatorLabel.Height = 20;
      separatorLabel.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold);
      separatorLabel.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
      separatorLabel.BackColor = System.Drawing.Color.Transparent;
      separatorLabel.Padding = new Padding(5, 2, 0, 0);
      separatorLabel.Margin = new Padding(0, 2, 0, 2);
      pnlSavedSearches.Controls.Add(separatorLabel);
      pnlSavedSearches.SetFlowBreak(separatorLabel, true);
      
      // Get all saved search names from Store
      string[] searchNames = oppfin.GetWL();
      
      if (searchNames == null || searchNames.Length == 0)
      {
        // Show message if no saved searches exist
        CLabel messageLabel = new CLabel();
        messageLabel.Text = "No saved searches yet. Create one using the 'Save Search as' option above.";
        messageLabel.AutoSize = false;
        messageLabel.Width = panelWidth;
        messageLabel.Height = 50;  // Increased to accommodate wrapped text
        messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        messageLabel.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Regular);
        messageLabel.ForeColor = System.Drawing.Color.Gray;
        messageLabel.Padding = new Padding(10);
        messageLabel.Margin = new Padding(0, 5, 0, 0);
        pnlSavedSearches.Controls.Add(messageLabel);
        pnlSavedSearches.SetFlowBreak(messageLabel, true);
        // Returning from inside try still runs finally, so redraw is re-enabled and the panel
        // refreshed even on this early exit.
        return;
      }
      
      // Create a card for each saved search
      foreach (string searchName in searchNames)
      {
        string searchData = oppfin.GetWLItems(searchName);
        Panel searchCard = CreateSearchCard(searchName, searchData, false);
        pnlSavedSearches.Controls.Add(searchCard);
      }
    }
    finally
    {
      // Resume layout
      pnlSavedSearches.ResumeLayout(true);
      // Redraw must be switched back on, or the panel would stay frozen; Refresh then forces one
      // full repaint.
      SendMessage(pnlSavedSearches.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
      pnlSavedSearches.Refresh();
    }
  }

  /// <summary>
  /// Creates a visual card/panel for a saved search showing the search name, exchange, sector, sort order, and key criteria.
  /// The card is clickable and loads the search when clicked.
  /// </summary>
  /// <param name="searchName">The name of the saved search</param>
  /// <param name="searchDetails">Optional detailed criteria information</param>
  /// <param name="isSuggestion">If true, this is a pre-configured opportunity suggestion</param>
  /// <returns>A Panel control representing the search card</returns>
  private Panel CreateSearchCard(string searchName, string searchDetails = "", bool isSuggestion = false)
  {
    // Parse all criteria from the saved data
    List<string> criteriaList = GetSearchDetailsFromData(searchDetails);
    
    // Saved data is "||"-separated: 1-3 are the row enable flags, 4-6 the parameter indices, 7-12
    // the from/to pairs, 13 exchange index, 14 sector, 15 order-by index, 16 sort order, 17-18 the
    // join operators and 19 the saved date. Older or shorter strings simply leave the later fields
    // empty.
    string[] parts = searchDetails.Split(new string[] { "||" }, System.StringSplitOptions.None);
    
    // Extract filter values using correct indices from parts
    string operator1 = "";
    string operator2 = "";
    if (parts.Length >= 18)
    {
      operator1 = parts[17].Trim();
    }
    if (parts.Length >= 19)
    {
      operator2 = parts[18].Trim();
    }
    
    // Extract saved date if available (index 19 in array, which is part 20)
    string savedDate = "";
    // Suggestions never show a date, even if their data carries a twentieth field.
    if (!isSuggestion && parts.Length >= 20)
    {
      try
      {
        string dateStr = parts[19].Trim();
        // Try to parse with multiple formats
        DateTime parsedDate;
        string[] formats = {"dd-MM-yyyy", "dd/MM/yyyy", "d-M-yyyy", "d/M/yyyy"};
        // Exact day-first formats are tried before the culture-dependent parse so that
        // "03/04/2024"-style strings are read as day/month whatever the machine locale is.
        if (DateTime.TryParseExact(dateStr, formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsedDate))
        {
          savedDate = parsedDate.ToString("dd/MM/yyyy");
        }
        else if (DateTime.TryParse(dateStr, out parsedDate))
        {
          savedDate = parsedDate.ToString("dd/MM/yyyy");
        }
        else
        {
          // An unparsable date is still shown as written rather than hiding the header date.
          savedDate = dateStr; // Fallback to raw string
        }
      }
      catch
      {
        savedDate = parts[19];
      }
    }
    
    // Extract exchange, sector, and sort order from the appropriate indices
    string exchange = "";
    string sector = "";
    string orderBy = "";
    string sortOrder = "";
    if (parts.Length >= 17)
    {
      // Exchange at parts[13], sector at parts[14], orderBy at parts[15], sortOrder at parts[16]
      try
      {
        int exchangeIdx = int.Parse(parts[13]);
        sector = parts[14];
        int orderByIdx = int.Parse(parts[15]);
        sortOrder = parts[16];
        
        if (exchangeIdx >= 0 && exchangeIdx < cboExchange.Items.Count)
          exchange = cboExchange.Items[exchangeIdx].ToString();
        if (orderByIdx >= 0 && orderByIdx < _comboitems1.Length)
          orderBy = Strings.Strings.Get(_comboitems1[orderByIdx]);
      }
      catch { }
    }
    
    // Update sort order button colors based on the order
    if (sortOrder == "ASC")
    {
      if (_tsAsc != null)
        _tsAsc.BackColor = Color.LightSkyBlue;
      if (_tsDesc != null)
        _tsDesc.BackColor = Core.Table.Themes.CurrentThemeId() == 0 ? Color.FromArgb(200, 200, 200) : Color.Transparent;
    }
    if (sortOrder == "DESC")
    {
      if (_tsAsc != null)
        _tsAsc.BackColor = Core.Table.Themes.CurrentThemeId() == 0 ? Color.FromArgb(200, 200, 200) : Color.Transparent;
      if (_tsDesc != null)
        _tsDesc.BackColor = Color.LightSkyBlue;
    }
    
    int headerHeight = 30;
    int titleHeight = 20;
    int criteriaLineHeight = 22;  // Indicator chip (20px) + margin (2px)
    int criteriaLineMargin = 5;  // Vertical margin between criteria
    // Card height is computed before layout: with three criteria it is 30 + 20 + 3 × 27 + 30 + 20
    // + 20 = 201 pixels. The footer adds 35 and the title may wrap, neither of which is counted,
    // so content beyond this height is clipped.
    int criteriaHeight = criteriaList.Count * (criteriaLineHeight + criteriaLineMargin);
    int footerHeight = 30;
    int buttonHeight = 20;
    int cardHeight = headerHeight + titleHeight + criteriaHeight + footerHeight + buttonHeight + 20;  // +20 for padding
    
    Panel card = new Panel();
    card.Width = 280;
    card.Height = cardHeight;
    card.Margin = new Padding(5, 5, 5, 5);
    card.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
    card.Cursor = System.Windows.Forms.Cursors.Hand;
    card.Paint += (s, e) =>
    {
      e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      using (var path = new System.Drawing.Drawing2D.GraphicsPath())
      {
        int r = 10;
        Rectangle bounds = new Rectangle(0, 0, card.Width - 1, card.Height - 1);
        path.AddArc(bounds.X, bounds.Y, r, r, 180, 90);
        path.AddArc(bounds.Right - r, bounds.Y, r, r, 270, 90);
        path.AddArc(bounds.Right - r, bounds.Bottom - r, r, r, 0, 90);
        path.AddArc(bounds.X, bounds.Bottom - r, r, r, 90, 90);
        path.CloseAllFigures();
        // The region is reassigned on every paint so the rounded clip follows any resize, at the
        // cost of a new Region each paint.
        card.Region = new System.Drawing.Region(path);
        using (var pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(200, 200, 200), 1))
        {
          e.Graphics.DrawPath(pen, path);
        }
      }
    };
    
    // Header panel
    Panel headerPanel = new Panel();
    headerPanel.Dock = DockStyle.Top;
    headerPanel.Height = headerHeight;
    headerPanel.BackColor = isSuggestion ? 
      System.Drawing.Color.FromArgb(108, 117, 125) :  // Gray for suggestions
      System.Drawing.Color.FromArgb(90, 110, 130);     // Blue-gray for saved searches
    headerPanel.Padding = new Padding(10, 0, 10, 0);
    
    // Title in header - shows "Saved on DATE" for saved searches or "POTENTIAL OPPORTUNITY" for suggestions
    System.Windows.Forms.Label headerTitle = new System.Windows.Forms.Label();
    headerTitle.Text = isSuggestion ? "POTENTIAL OPPORTUNITY (Sample)" : (string.IsNullOrEmpty(savedDate) ? "SAVED SEARCH" : "SAVED ON " + savedDate);
    headerTitle.Font = new System.Drawing.Font("Segoe UI", 8, System.Drawing.FontStyle.Bold);
    headerTitle.ForeColor = System.Drawing.Color.White;
    headerTitle.AutoSize = false;
    headerTitle.BackColor = System.Drawing.Color.Transparent;
    headerTitle.Dock = DockStyle.Fill;
    headerTitle.Location = new System.Drawing.Point(6, 0);
    headerTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    headerTitle.Padding = new Padding(0);
    headerPanel.Controls.Add(headerTitle);
    
    // Delete X button in top-right corner of header (only for non-suggestion cards)
    if (!isSuggestion)
    {
      System.Windows.Forms.Button deleteBtn = new System.Windows.Forms.Button();
      deleteBtn.Text = "✕";
      deleteBtn.Font = new System.Drawing.Font("Segoe UI", 10, System.Drawing.FontStyle.Bold);
      deleteBtn.BackColor = System.Drawing.Color.Transparent;
      deleteBtn.ForeColor = System.Drawing.Color.White;
      deleteBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      deleteBtn.Width = 25;
      deleteBtn.Height = 25;
      deleteBtn.Dock = DockStyle.Right;
      deleteBtn.Cursor = System.Windows.Forms.Cursors.Hand;
      deleteBtn.TabStop = false;
      deleteBtn.FlatAppearance.BorderSize = 0;
      deleteBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(150, 255, 255, 255);
      deleteBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(200, 255, 255, 255);
      // The card is disposed directly rather than rebuilding the panel, so the flow panel reflows
      // around the gap without re-reading the store.
      deleteBtn.Click += (s, e) =>
      {
        DeleteSavedSearch(searchName);
        card.Dispose();
      };
      headerPanel.Controls.Add(deleteBtn);
      // Brought to front so the right-docked button is laid out before the fill-docked title and
      // keeps its 25 pixels.
      deleteBtn.BringToFront();
    }
    
    // Content area - continues background from header
    Panel contentPanel = new Panel();
    contentPanel.Dock = DockStyle.Fill;
    contentPanel.BackColor = System.Drawing.Color.FromArgb(243, 247, 251);
    contentPanel.Padding = new Padding(12, 5, 12, 5);
    contentPanel.AutoScroll = false;
    
    // TITLE ROW: Search name
    int contentYPos = 5;
    System.Windows.Forms.Label titleLabel = new System.Windows.Forms.Label();
    titleLabel.Text = searchName;
    titleLabel.Font = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Bold);
    titleLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
    titleLabel.AutoSize = true;
    titleLabel.Location = new System.Drawing.Point(15, contentYPos);
    titleLabel.MaximumSize = new System.Drawing.Size(260, 0);
    contentPanel.Controls.Add(titleLabel);
    // Height is read straight after the Label is created, before it is parented or laid out, so
    // wrapped long names may not be reflected in the offset.
    contentYPos += titleLabel.Height + 6;
    
    // CRITERIA ROWS in table format: Parameter Name | From | To | AND/OR
    // Check if this is the last criteria (index 2 is the third and last condition)
    int criteriaIndex = 0;
    foreach (string criteria in criteriaList)
    {
      // Parse criteria format: "Parameter Name: From to To"
      // Example: "Day: 0 to 1"
      string[] parts2 = criteria.Split(new string[] { ": ", " to " }, System.StringSplitOptions.None);
      
      // Rows that do not split into three parts are dropped without advancing contentYPos or
      // criteriaIndex, so the operator pairing below counts only shown rows.
      if (parts2.Length >= 3)
      {
        string paramName = parts2[0];
        string fromValue = parts2[1];
        string toValue = parts2[2];
        // Compute Y position for this criterion row inside the panel
        int yPosition = contentYPos;

        // Create a container panel for this criterion row
        Panel criteriaPanel = new Panel();
        criteriaPanel.Location = new System.Drawing.Point(15, yPosition);
        criteriaPanel.Size = new System.Drawing.Size(260, criteriaLineHeight);
        criteriaPanel.BackColor = System.Drawing.Color.Transparent;
        
        // Inner panel for the criteria row (this gets the dotted border)
        // When a second criteria exists, make this panel narrower to make room for the join indicator
        Panel innerPanel;
        // With more than one criterion every row is narrowed to 215 pixels, including the last, so
        // the columns line up even though the last row has no operator.
        if (criteriaList.Count > 1)
        {
          // Narrow panel to leave room for join button on the right (within the same row)
          innerPanel = new Panel();
          innerPanel.Location = new System.Drawing.Point(0, 0);
          innerPanel.Size = new System.Drawing.Size(215, criteriaLineHeight);
          innerPanel.BackColor = System.Drawing.Color.FromArgb(243, 247, 251);
          innerPanel.Padding = new Padding(6, 1, 6, 1);
        }
        else
        {
          // Full width panel when there's only one criteria
          innerPanel = new Panel();
          innerPanel.Location = new System.Drawing.Point(0, 0);
          innerPanel.Size = new System.Drawing.Size(255, criteriaLineHeight);
          innerPanel.BackColor = System.Drawing.Color.FromArgb(243, 247, 251);
          innerPanel.Padding = new Padding(6, 1, 6, 1);
        }
        
        // Add dotted border around inner panel
        innerPanel.Paint += (s, e) =>
        {
          Panel panel = s as Panel;
          e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
          using (var pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(180, 180, 180), 1))
          {
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            int r = 3;
            Rectangle bounds = new Rectangle(0, 0, panel.Width - 1, panel.Height - 1);
            using (var path = new System.Drawing.Drawing2D.GraphicsPath())
            {
              path.AddArc(bounds.X, bounds.Y, r * 2, r * 2, 180, 90);
              path.AddArc(bounds.Right - r * 2, bounds.Y, r * 2, r * 2, 270, 90);
              path.AddArc(bounds.Right - r * 2, bounds.Bottom - r * 2, r * 2, r * 2, 0, 90);
              path.AddArc(bounds.X, bounds.Bottom - r * 2, r * 2, r * 2, 90, 90);
              path.CloseAllFigures();
              e.Graphics.DrawPath(pen, path);
            }
          }
        };
        
        // Parameter Name Label
        System.Windows.Forms.Label paramLabel = new System.Windows.Forms.Label();
        paramLabel.Text = paramName;
        paramLabel.Font = new System.Drawing.Font("Segoe UI", 8, System.Drawing.FontStyle.Regular);
        paramLabel.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
        paramLabel.AutoSize = false;
        paramLabel.Size = new System.Drawing.Size(110, 18);
        paramLabel.Location = new System.Drawing.Point(4, 2);
        paramLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        innerPanel.Controls.Add(paramLabel);
        
        // From value label
        System.Windows.Forms.Label fromLabel = new System.Windows.Forms.Label();
        fromLabel.Text = fromValue;
        fromLabel.Font = new System.Drawing.Font("Segoe UI", 8, System.Drawing.FontStyle.Regular);
        fromLabel.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
        fromLabel.AutoSize = false;
        fromLabel.Size = new System.Drawing.Size(45, 18);
        fromLabel.Location = new System.Drawing.Point(115, 2);
        fromLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        innerPanel.Controls.Add(fromLabel);
        
        // To value label
        System.Windows.Forms.Label toLabel = new System.Windows.Forms.Label();
        toLabel.Text = toValue;
        toLabel.Font = new System.Drawing.Font("Segoe UI", 8, System.Drawing.FontStyle.Regular);
        toLabel.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
        toLabel.AutoSize = false;
        toLabel.Size = new System.Drawing.Size(45, 18);
        toLabel.Location = new System.Drawing.Point(165, 2);
        toLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        innerPanel.Controls.Add(toLabel);
        
        criteriaPanel.Controls.Add(innerPanel);
        
        // Add AND/OR operator outside the panel on the right side (only if not the last criteria)
        if (criteriaIndex < criteriaList.Count - 1)
        {
          // Determine which operator to show based on criteria index
          // First criteria (index 0) connects to criteria 2, use operator1
          // Second criteria (index 1) connects to criteria 3, use operator2
          string operatorToShow = criteriaIndex == 0 ? operator1 : operator2;
          
          System.Windows.Forms.Label operatorLabel = new System.Windows.Forms.Label();
          operatorLabel.Text = operatorToShow;
          operatorLabel.Font = new System.Drawing.Font("Segoe UI", 7, System.Drawing.FontStyle.Bold);
          operatorLabel.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
          operatorLabel.AutoSize = false;
          operatorLabel.Size = new System.Drawing.Size(40, 18);
          operatorLabel.Location = new System.Drawing.Point(220, 2);
          operatorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          criteriaPanel.Controls.Add(operatorLabel);
        }
        
        contentPanel.Controls.Add(criteriaPanel);
        
        // Move to next row
        contentYPos += criteriaLineHeight + criteriaLineMargin;
        criteriaIndex++;
      }
    }
    
    // FOOTER ROW: Exchange, Sector, Sort Order
    // Position it directly after the last criteria - USE SAME POSITIONS AS CRITERIA
    int footerY = contentYPos;  // Use the same contentYPos as criteria, don't add extra
    if (!string.IsNullOrEmpty(exchange))
    {
      // Use RichTextBox for selective word styling
      System.Windows.Forms.RichTextBox footerText = new System.Windows.Forms.RichTextBox();
      footerText.Location = new System.Drawing.Point(15, footerY);
      footerText.Size = new System.Drawing.Size(240, 32);  // Height for 2-3 lines
      footerText.BackColor = System.Drawing.Color.FromArgb(243, 247, 251);
      footerText.BorderStyle = BorderStyle.None;
      footerText.ReadOnly = true;
      footerText.Font = new System.Drawing.Font("Segoe UI", 7.5f, System.Drawing.FontStyle.Regular);
      footerText.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
      footerText.ScrollBars = RichTextBoxScrollBars.None;
      footerText.WordWrap = true;
      footerText.Multiline = true;
      footerText.Cursor = Cursors.Default;  // Non-clickable, regular cursor
      
      // Prevent click selection
      footerText.GotFocus += (s, e) => { footerText.Select(0, 0); };
      footerText.Enter += (s, e) => { footerText.Select(0, 0); };
      
      string footerContent = "for " + exchange + " and " + sector + " ordered by " + orderBy + " in " + sortOrder + " order";
      footerText.Text = footerContent;
      
      // Bold only the word options (exchange, sector, orderBy, sortOrder) - not the labels
      // Find and bold the exchange word
      int exchangePos = footerContent.IndexOf(exchange);
      if (exchangePos >= 0)
      {
        footerText.Select(exchangePos, exchange.Length);
        footerText.SelectionFont = new System.Drawing.Font("Segoe UI", 7.5f, System.Drawing.FontStyle.Bold);
      }
      
      // Find and bold the orderBy word (actual ordering field)
      int orderByPos = footerContent.IndexOf(orderBy);
      if (orderByPos >= 0)
      {
        footerText.Select(orderByPos, orderBy.Length);
        footerText.SelectionFont = new System.Drawing.Font("Segoe UI", 7.5f, System.Drawing.FontStyle.Bold);
      }
      
      // Find and bold the sortOrder word (ASC or DESC)
      int sortPos = footerContent.IndexOf(sortOrder);
      if (sortPos >= 0)
      {
        footerText.Select(sortPos, sortOrder.Length);
        footerText.SelectionFont = new System.Drawing.Font("Segoe UI", 7.5f, System.Drawing.FontStyle.Bold);
      }
      
      // Find and bold the sector word
      int sectorPos = footerContent.IndexOf(sector);
      if (sectorPos >= 0)
      {
        footerText.Select(sectorPos, sector.Length);
        footerText.SelectionFont = new System.Drawing.Font("Segoe UI", 7.5f, System.Drawing.FontStyle.Bold);
      }
      
      // Clear selection
      footerText.SelectionStart = 0;
      footerText.SelectionLength = 0;
      
      contentPanel.Controls.Add(footerText);
      
      contentYPos += 35;  // Add gap after footer
    }
    
    // Action button - positioned after the footer
    bool isActive = (searchName == _activeSearchName);
    System.Windows.Forms.Button loadBtn = new System.Windows.Forms.Button();
    loadBtn.Text = isActive ? "ACTIVE" : "LOAD";
    loadBtn.Font = new System.Drawing.Font("Segoe UI", 8, System.Drawing.FontStyle.Bold);
    loadBtn.BackColor = isActive ? System.Drawing.Color.FromArgb(40, 167, 69) : System.Drawing.Color.FromArgb(0, 123, 255);
    loadBtn.ForeColor = System.Drawing.Color.White;
    loadBtn.FlatStyle = FlatStyle.Flat;
    loadBtn.Width = 70;
    loadBtn.Height = 25;
    loadBtn.Location = new System.Drawing.Point(15, contentYPos);
    loadBtn.Cursor = isActive ? System.Windows.Forms.Cursors.Default : System.Windows.Forms.Cursors.Hand;
    loadBtn.Enabled = !isActive;
    loadBtn.Tag = searchName;  // Store search name in Tag
    loadBtn.FlatAppearance.BorderSize = 0;
    if (!isSuggestion)
    {
      loadBtn.Click += (s, e) => 
      {
        LoadSearchByName(searchName);
        UpdateAllSearchButtons(searchName);
      };
      // Store button reference for later updates
      if (_searchButtons.ContainsKey(searchName))
        _searchButtons[searchName] = loadBtn;
      else
        _searchButtons.Add(searchName, loadBtn);
    }
    else
    {
      // Suggestions are not tracked in _searchButtons, so their buttons are never switched to
      // ACTIVE by a later update.
      loadBtn.Click += (s, e) => { LoadSearchByName(searchName); };
    }
    contentPanel.Controls.Add(loadBtn);
    
    card.Controls.Add(contentPanel);
    // The header is added after the fill-docked content so docking gives it the top strip first
    // and the content fills the remainder below it.
    card.Controls.Add(headerPanel);
    
    // Hover effects - only for loadable cards
    if (!isActive)
    {
      card.MouseEnter += (s, e) => { 
        card.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
        contentPanel.BackColor = System.Drawing.Color.FromArgb(220, 220, 220);
      };
      card.MouseLeave += (s, e) => { 
        card.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
        contentPanel.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
      };
    }
    
    return card;
  }

  private void UpdateAllSearchButtons(string activeSearchName)
  {
    
  }
  
  private void MakeButtonRounded(System.Windows.Forms.Button btn, int radius)
  {
    btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    btn.FlatAppearance.BorderSize = 0;
    btn.Paint += (sender, e) =>
    {
      Button button = sender as Button;
      System.Drawing.Graphics g = e.Graphics;
      g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      
      System.Drawing.Drawing2D.GraphicsPath path = GetRoundedRectangle(button.ClientRectangle, radius);
      using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(button.BackColor))
      {
        g.FillPath(brush, path);
      }
      
      System.Windows.Forms.TextRenderer.DrawText(g, button.Text, button.Font, button.ClientRectangle, button.ForeColor, 
        System.Windows.Forms.TextFormatFlags.HorizontalCenter | System.Windows.Forms.TextFormatFlags.VerticalCenter);
    };
  }
  
  private System.Drawing.Drawing2D.GraphicsPath GetRoundedRectangle(Rectangle bounds, int radius)
  {
    int diameter = radius * 2;
    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
    // Width and height are reduced by one so the right and bottom edges of the drawn outline fall
    // inside the client area instead of one pixel outside it.
    bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
    
    // A zero radius would make zero-sized arcs, so a plain rectangle is used instead.
    if (radius == 0)
    {
      path.AddRectangle(bounds);
      return path;
    }
    
    path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
    path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
    path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
    path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
    path.CloseFigure();
    return path;
  }

  /// <summary>
  /// Loads a saved search by name and executes it.
  /// Accepts both regular saved searches and suggested opportunities (pre-configured strategies).
  /// </summary>
  private void LoadSearchByName(string searchName)
  {
    try
    {
      // First check if it's a suggestion
      string seqdata = null;
      var suggestions = GetSuggestedOpportunities();
      // Suggestions win over saved searches of the same name, so a saved query named like a sample
      // can never be loaded by name.
      if (suggestions.ContainsKey(searchName))
      {
        seqdata = suggestions[searchName];
      }
      else
      {
        // Otherwise get from saved searches
        seqdata = oppfin.GetWLItems(searchName);
      }
      
      if (string.IsNullOrEmpty(seqdata))
      {
        Core.ConfirmBox.Show("Search '" + searchName + "' not found!", Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Error);
        return;
      }

      // Apply the search
      LoadAndActivateSearch(searchName, seqdata);
      
      // Mark this as the active search
      _activeSearchName = searchName;
      Core.Store.Insert(ACTIVE_SEARCH_KEY, searchName);
      
      // Update the search name label
      if (lblfindername != null)
        lblfindername.Text = searchName;
      
      // Switch to Results tab
      tabControl1.SelectedTab = tabResults;
      
      // Refresh suggestions
      RefreshSuggestions();
      
      // Show success message
      Core.ConfirmBox.Show("'" + searchName + "' loaded successfully!");
    }
    catch (Exception ex)
    {
      Core.ConfirmBox.Show("Error loading search: " + ex.Message, Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Error);
    }
  }

  private void tlTop_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
  {

  }

  /// <summary>
  /// Extracts and formats search details from the saved search data in readable format
  /// Returns each criteria as a separate formatted string for individual display
  /// </summary>
  private List<string> GetSearchDetailsFromData(string searchData)
  {
    List<string> details = new List<string>();
    
    try
    {
      string[] parts = searchData.Split(new string[] { "||" }, StringSplitOptions.None);
      // Fewer than 17 fields returns an empty list, which gives a card with no criteria rows.
      if (parts.Length < 17)
        return details;
      
      // R1 Criteria - processed with index 4 (dropdown list 1)
      if (bool.Parse(parts[1]))
      {
        string comboName = GetCriteriaDisplayName(int.Parse(parts[4]));
        string criteria1 = comboName + ": " + parts[7] + " to " + parts[8];
        details.Add(criteria1);
      }
      
      // R2 Criteria - processed with index 5 (dropdown list 2)
      if (bool.Parse(parts[2]))
      {
        string comboName = GetCriteriaDisplayName(int.Parse(parts[5]));
        string criteria2 = comboName + ": " + parts[9] + " to " + parts[10];
        details.Add(criteria2);
      }
      
      // R3 Criteria - processed with index 6 (dropdown list 3)
      if (bool.Parse(parts[3]))
      {
        string comboName = GetCriteriaDisplayName(int.Parse(parts[6]));
        string criteria3 = comboName + ": " + parts[11] + " to " + parts[12];
        details.Add(criteria3);
      }
      
      return details;
    }
    catch (Exception ex) 
    { 
      AppLogs.Logs.Write("OPPFINDER load save search data exception:\t" + searchData + "\r\n" + ex.ToString()); 
      return details; 
    }
  }

  private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
  {
    // Tab 0 is the saved queries tab; the detail labels are blanked so no stale row remains shown
    // there.
    if (tabControl1.SelectedIndex == 0)
    {
      // When switching to Saved Queries tab, reset to clean state (no summary band selection)
      lblTime.Text = "";
      lblSymbolD.Text = "---";
      lblOpenD.Text = "---";
      lblHighD.Text = "---";
      lblLowD.Text = "---";
      lblCloseD.Text = "---";
    }
    else if (_tbl.RowCount > 0)
    {
      // Returning to results with rows present reselects the first row so the detail labels are
      // filled again.
      tbl_RowSelectionChanged(0);
    }
  }
}
