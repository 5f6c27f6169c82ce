/*
 * Builds a fixed-layout WinForms panel for one index and fills it from two sources: live fields
 * read from Data.Index at a stored row position, and period statistics read once from
 * ExData.LiveScannerData by the upper-cased name. The named constructor binds the index, opens a
 * tab, applies the theme, and then fills the live and static values. Afterwards, "UpdateIndex"
 * events re-run only UpdateDisplay, and "ThemeChanged" events recolour panels and rows.
 * SetActiveTab shows either the Performance or the Technicals panels and moves them under the tab
 * strip. The two subscriptions are released at different points: the update handler when the
 * handle is destroyed, and the theme handler in Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;

namespace Controls;

/// <summary>
/// Detail panel for a single index. It shows live price fields from Data.Index by row position,
/// plus period highs and lows, returns and moving averages from ExData.LiveScannerData, split
/// across two tabs.
/// </summary>
public class ucIndexDQNew : UserControl
{
    /// <summary>
    /// Public, so a caller can reassign it. UpdateDisplay reads it afresh on every call, and
    /// nothing recomputes it from idxName.
    /// </summary>
    public int position;
    /// <summary>
    /// UpdateStaticValues upper-cases this and uses the result as the key for every ExData lookup.
    /// Data.Index is addressed by position instead.
    /// </summary>
    public string idxName = "";
    private Core.Table.TableManager tm;
    private Core.Table.Table tbl;

    /// <summary>
    /// Only the first five of the eighteen entries name a Data.Index field; the remaining thirteen
    /// are empty.
    /// </summary>
    private string[] Index = new string[18]
    {
        "INDEX_CURRENTVALUE",
        "INDEX_CHANGE",
        "INDEX_CHANGE_PERCENT",
        "INDEX_INITIALVALUE",
        "INDEX_LASTCLOSE",
        "",
        "",
        "",
        "",
        "",
        "",
        "",
        "",
        "",
        "",
        "",
        "",
        ""
    };

    /// <summary>
    /// Begins with the same five field names as Index. From the sixth entry on, some entries join
    /// two names with a slash, e.g. "INDEX_HIGH / INDEX_LOW".
    /// </summary>
    private string[] Functions = new string[17]
    {
        "INDEX_CURRENTVALUE",
        "INDEX_CHANGE",
        "INDEX_CHANGE_PERCENT",
        "INDEX_INITIALVALUE",
        "INDEX_LASTCLOSE",
        "INDEX_HIGH / INDEX_LOW",
        "1WK INDEX HIGH / LOW",
        "1MON INDEX HIGH / LOW",
        "52WKHIGH",
        "52WKLOW",
        "ALLTIMEHIGH",
        "ALLTIMELOW",
        "MA14/50DAYS",
        "MA100/200DAYS",
        "RANGE",
        "ONE_YER_RET",
        "YER_TODATE_RET"
    };

    /// <summary>
    /// Stores whatever name SetActiveTab received, even an unrecognised one, and GetActiveTab
    /// returns it unchanged. The initial value matches the tab the named constructor opens.
    /// </summary>
    private string _activeTab = "Performance";

    private SecCmenu cMenuInd = new SecCmenu();


    /// <summary>
    /// InitializeComponent hands this container to tablelayoutpaneldayrange, and Dispose disposes
    /// it.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private Panel pnlMain;

    private Panel pnlHeader;

    private Core.CLabel lblCompanyName;

    private Panel pnlPrice;

    private Core.CLabel lblCurrentPrice;

    private Panel pnlChange;

    /// <summary>
    /// Holds both the absolute and the percent change in one string, so UpdateDisplay hides
    /// lblChangePercent.
    /// </summary>
    private Label lblChangeAmount;

    private Label lblChangePercent;

    private Label lblChangeTitle;

    private Panel pnlDayRange;

    private Core.CLabel lblDayRange;

    private Core.CLabel lblDayRangeValue;

    private Core.CLabel lblDayRangeLow;

    private Core.CLabel lblDayRangeHigh;

    /// <summary>
    /// Hidden in InitializeComponent, like tablelayoutpaneldayrange. The day range shown to the
    /// user comes from dayRangeBar1.
    /// </summary>
    private Core.CLabel lblCurrentPriceMarker;

    private Core.CLabel lblOpen;

    private Core.CLabel lblOpenValue;

    private Panel pnlTabs;

    private Core.CLabel lblPerformance;

    private Core.CLabel lblTechnicals;

    private Panel pnlTechnicalsContent;

    private Panel pnl14DMA;

    private Core.CLabel lbl14DMA;

    private Core.CLabel lbl14DMAValue;

    private Panel pnl50DMA;

    private Core.CLabel lbl50DMA;

    private Core.CLabel lbl50DMAValue;

    private Panel pnl100DMA;

    private Core.CLabel lbl100DMA;

    private Core.CLabel lbl100DMAValue;

    private Panel pnl200DMA;

    private Core.CLabel lbl200DMA;

    private Core.CLabel lbl200DMAValue;

    private Panel pnlHighlights;

    private Panel pnlHighlightsHeader;

    private Core.CLabel lblHighHeader;

    private Core.CLabel lblLowHeader;

    private Panel pnlWeek;

    private Core.CLabel lblWeek;

    private Core.CLabel lblWeekHighValue;

    private Core.CLabel lblWeekLowValue;

    private Panel pnlMonth;

    private Core.CLabel lblMonth;

    private Core.CLabel lblMonthHighValue;

    private Core.CLabel lblMonthLowValue;

    private Panel pnlReturns;

    private Panel pnlReturnsHeader;

    private Core.CLabel lblReturns;

    private Panel pnlOneYearReturn;

    private Core.CLabel lblOneYearReturn;

    private Core.CLabel lblOneYearReturnValue;

    private Panel pnlYTDReturn;

    private Core.CLabel lblYTDReturn;

    private Core.CLabel lblYTDReturnValue;

    private Core.CTableLayoutPanel tablelayoutpaneldayrange;

    /// <summary>
    /// Receives low, high, last price, percent change and the range caption through
    /// UpdateDayRangeDisplay. The values set in InitializeComponent are replaced on the first
    /// UpdateDisplay.
    /// </summary>
    private DayRangeBar dayRangeBar1;

    private Core.CLabel cLabel2;

    private Core.CLabel lblPclose;

    /// <summary>
    /// Its text is the "P . Close" caption above lblPclose, which holds the value.
    /// </summary>
    private Core.CLabel lblHigh;

    /// <summary>
    /// Each tab label has a thin bar under it. SetActiveTab shows only the bar under the active
    /// tab.
    /// </summary>
    private Panel pnlPerformanceIndicator;

    private Panel pnlTechnicalsIndicator;

    private Panel pnlAllTime;

    private Core.CLabel lblAllTimeLowDate;

    private Core.CLabel lblAllTimeHighDate;

    private Core.CLabel lblAllTimeLowValue;

    private Core.CLabel lblAllTimeHighValue;

    private Core.CLabel cLabel4;

    private Panel pnl52Week;

    private Core.CLabel lbl52WeekLowDate;

    private Core.CLabel lbl52WeekHighDate;

    private Core.CLabel lbl52WeekLowValue;

    private Core.CLabel lbl52WeekHighValue;

    private Core.CLabel cLabel7;
    private Core.CLabel lblSymbol;

    /// <summary>
    /// Leaves the tab, theme and static values in their InitializeComponent state, because only the
    /// named constructor calls SetActiveTab, ThemeChanged and UpdateStaticValues. An "UpdateIndex"
    /// event still refreshes the live fields, from row 0.
    /// </summary>
    public ucIndexDQNew()
    {
        // Must come first, because Init and every later step touch the controls it creates.
        InitializeComponent();
        Init();
    }

    /// <summary>
    /// The order matters here. idxName and position must be set before UpdateDisplay and
    /// UpdateStaticValues run, because both read them. With the parameterless constructor, idxName
    /// stays "" and position stays 0.
    /// </summary>
    public ucIndexDQNew(string idx)
    {
        InitializeComponent();
        Init();
        idxName = idx;
        // This is the row index passed to every Data.Index.Value call in UpdateDisplay. It is
        // resolved once, so a later change to the index list does not move it.
        position = Data.Index.IndexPosition(idx);
        // pnlHighlights and pnlReturns start hidden in InitializeComponent. This call shows them
        // and moves them under the tab strip.
        SetActiveTab("Performance");
        ThemeChanged();
        // Called directly on the constructing thread, not through UpdateIndex, so no Invoke
        // happens here.
        UpdateDisplay();
        UpdateStaticValues();
        // Registered only in this constructor, so a panel built with the parameterless constructor
        // does not follow theme changes.
        Core.EventManager.Add("ThemeChanged", ThemeChanged);
    }

    /// <summary>
    /// Matches the handler signature EventManager expects. The payload is ignored.
    /// </summary>
    private void ThemeChanged(object obj)
    {
        ThemeChanged();
    }

    /// <summary>
    /// Theme id 1 is treated as light (white backgrounds). Any other id gets the dark palette.
    /// </summary>
    private void ThemeChanged()
    {
        if (Core.Table.Themes.CurrentThemeId() == 1)
        {
            pnlMain.BackColor = Color.White;
            pnlHeader.BackColor = Color.White;
            pnlDayRange.BackColor = Color.White;
            pnlHighlights.BackColor = Color.White;
            pnlTabs.BackColor = Color.White;
            pnlDayRange.BackColor = Color.White;
            dayRangeBar1.BackColor = Color.White;
            pnlReturns.BackColor = Color.White;
            pnlTechnicalsContent.BackColor = Color.White;
        }
        else
        {
            pnlMain.BackColor = Color.Black;
            pnlHeader.BackColor = Color.Black;
            pnlDayRange.BackColor = Color.Black;
            pnlHighlights.BackColor = Color.Black;
            pnlTabs.BackColor = Color.Black;
            pnlDayRange.BackColor = Color.Black;
            dayRangeBar1.BackColor = Color.Black;
            pnlReturns.BackColor = Color.Black;
            pnlTechnicalsContent.BackColor = Color.Black;
        }

        // Row striping depends on the theme, so it is reapplied after the panel backgrounds
        // change.
        SetAlternatingRowColors();
    }

    public string GetActiveTab()
    {
        return _activeTab;
    }

    /// <summary>
    /// Sets the control's own background to white. ThemeChanged never changes it, but pnlMain is
    /// docked to fill and covers it. SetAlternatingRowColors already reads the current theme here,
    /// so the rows may be dark before ThemeChanged runs.
    /// </summary>
    private void InitializeStyles()
    {
        BackColor = Color.White;
        BorderStyle = BorderStyle.FixedSingle;
        SetAlternatingRowColors();
    }

    /// <summary>
    /// Shared by both constructors. It subscribes to live index updates before any index is bound.
    /// </summary>
    private void Init()
    {
        InitializeStyles();
        // Removed in OnHandleDestroyed, whereas the theme handler is removed in Dispose.
        Core.EventManager.Add("UpdateIndex", UpdateIndex);
        // Called once for each control created, whichever constructor is used.
        AppLogs.Logs.WriteFeatureCount("INDEXDETAILEDQUOTE");
    }

    /// <summary>
    /// Rows alternate in each section, starting with the shaded colour: 14/100 DMA, 1 Week, 52 Week
    /// and One year are shaded, and the others are plain. The tab indicator colour is the same in
    /// both themes.
    /// </summary>
    private void SetAlternatingRowColors()
    {
        // darkRow has lower RGB values than lightRow, so in the dark theme the shaded rows are the
        // darker ones.
        Color darkRow = Color.FromArgb(22, 32, 42);
        Color lightRow = Color.FromArgb(25, 37, 48);
        if (Core.Table.Themes.CurrentThemeId() == 1)
        {
            pnlTechnicalsIndicator.BackColor = Color.FromArgb(0, 175, 240);
            pnlPerformanceIndicator.BackColor = Color.FromArgb(0, 175, 240);
            pnl14DMA.BackColor = Color.FromArgb(240, 240, 240);
            pnl50DMA.BackColor = Color.White;
            pnl100DMA.BackColor = Color.FromArgb(240, 240, 240);
            pnl200DMA.BackColor = Color.White;
            pnlWeek.BackColor = Color.FromArgb(240, 240, 240);
            pnlMonth.BackColor = Color.White;
            pnl52Week.BackColor = Color.FromArgb(240, 240, 240);
            pnlAllTime.BackColor = Color.White;
            pnlOneYearReturn.BackColor = Color.FromArgb(240, 240, 240);
            pnlYTDReturn.BackColor = Color.White;
        }
        else
        {
            pnlTechnicalsIndicator.BackColor = Color.FromArgb(0, 175, 240);
            pnlPerformanceIndicator.BackColor = Color.FromArgb(0, 175, 240);
            pnl14DMA.BackColor = darkRow;
            pnl50DMA.BackColor = lightRow;
            pnl100DMA.BackColor = darkRow;
            pnl200DMA.BackColor = lightRow;
            pnlWeek.BackColor = darkRow;
            pnlMonth.BackColor = lightRow;
            pnl52Week.BackColor = darkRow;
            pnlAllTime.BackColor = lightRow;
            pnlOneYearReturn.BackColor = darkRow;
            pnlYTDReturn.BackColor = lightRow;
        }
    }

    /// <summary>
    /// Unsubscribes when the window handle goes away. Otherwise a later "UpdateIndex" event would
    /// call Invoke on a control with no handle.
    /// </summary>
    protected override void OnHandleDestroyed(EventArgs e)
    {
        Core.EventManager.Remove("UpdateIndex", UpdateIndex);
        base.OnHandleDestroyed(e);
    }

    /// <summary>
    /// Rereads every live field on each call. Each float.TryParse that fails leaves its value at 0,
    /// so missing data shows as 0.00 rather than blank.
    /// </summary>
    public void UpdateDisplay()
    {
        _ = idxName;
        // The one-argument TryParse uses the current culture's number format, so text in another
        // format also ends up as 0.
        float.TryParse(Data.Index.Value(position, "INDEX_CURRENTVALUE"), out var ltp);
        float.TryParse(Data.Index.Value(position, "INDEX_HIGH"), out var maxValue);
        float.TryParse(Data.Index.Value(position, "INDEX_INITIALVALUE"), out var open);
        float.TryParse(Data.Index.Value(position, "INDEX_LOW"), out var minValue);
        float.TryParse(Data.Index.Value(position, "INDEX_LASTCLOSE"), out var pclose);
        float.TryParse(Data.Index.Value(position, "INDEX_CHANGE"), out var chg);
        float.TryParse(Data.Index.Value(position, "INDEX_CHANGE_PERCENT"), out var chgper);
        string tick = Data.Index.Value(position, "SYMBOL_TICK");
        // The arrow and colour follow the sign of the percent change, not the absolute change. At
        // exactly zero there is no arrow, and the text colour follows the theme so it stays
        // readable.
        if ((double)chgper > 0.0)
        {
            // "N2" adds group separators and two decimals. For example, 22345.6 becomes "22,345.60
            // ▲" under an en-US culture.
            lblCurrentPrice.Text = ltp.ToString("N2") + " ▲";
            lblCurrentPrice.ForeColor = Color.Green;
        }
        else if ((double)chgper < 0.0)
        {
            lblCurrentPrice.Text = ltp.ToString("N2") + " ▼";
            lblCurrentPrice.ForeColor = Color.Red;
        }
        else
        {
            lblCurrentPrice.Text = ltp.ToString("N2");
            if (Core.Table.Themes.CurrentThemeId() == 1)
            {
                lblCurrentPrice.ForeColor = Color.Black;
            }
            else
            {
                lblCurrentPrice.ForeColor = Color.White;
            }
        }

        // These use the default float format rather than "N2", so 741.5 shows as "741.5" and 0
        // shows as "0".
        lblPclose.Text = pclose.ToString();
        lblOpenValue.Text = open.ToString() ?? "";
        // Zero change counts as positive here. It gets the teal background and a "+" prefix, e.g.
        // "+0.00 (+0.00%)".
        Color changeBackground = ((chg >= 0f) ? Color.FromArgb(0, 150, 136) : Color.FromArgb(220, 53, 69));
        pnlChange.BackColor = changeBackground;
        lblChangeAmount.Text = ((chg >= 0f) ? "+" : "") + chg.ToString("N2") + " (" + ((chg >= 0f) ? "+" : "") +
                               chgper.ToString("N2") + "%)";
        // The combined change text is in lblChangeAmount, and the percent label is hidden again on
        // every refresh.
        lblChangePercent.Visible = false;
        string changeStr;
        string changePerStr;
        // A zero high or low means the day's data has not arrived, which also avoids dividing by a
        // zero low. Example: high 748.15 and low 739.05 give 9.10 and 9.10 / 739.05 × 100 ≈ 1.23%,
        // shown as "9.10 (1.23%)".
        if (maxValue != 0f && minValue != 0f)
        {
            float rangeValue = maxValue - minValue;
            // The percent is taken relative to the day's low, not the previous close.
            float rangePercent = (maxValue - minValue) / minValue * 100f;
            changeStr = rangeValue.ToString("N2");
            changePerStr = rangePercent.ToString("N2") + "%";
        }
        else
        {
            // If either value is missing, the bar caption becomes "NA (NA)".
            changeStr = changePerStr = "NA";
        }

        // The range text goes to the bar as its middle caption, while the low, high and last price
        // position the bar itself. The tick argument is accepted but not forwarded.
        UpdateDayRangeDisplay(minValue, maxValue, ltp, changeStr + " (" + changePerStr + ")", chgper, tick);
    }

    /// <summary>
    /// Copies the values into dayRangeBar1's properties without checking them, so a zero low and
    /// high from missing data reach the bar unchanged.
    /// </summary>
    private void UpdateDayRangeDisplay(float low, float high, float current, string changeAmount,
        float changePercent, string tick)
    {
        dayRangeBar1.MinValue = low;
        dayRangeBar1.MidValue = changeAmount;
        dayRangeBar1.MaxValue = high;
        dayRangeBar1.LTP = current;
        dayRangeBar1.chgper = changePercent;
        // Invalidate is needed because setting the bar's properties does not repaint it by itself.
        dayRangeBar1.Invalidate();
    }

    /// <summary>
    /// Both tab labels share this handler, and the sender decides which tab opens.
    /// </summary>
    private void Tab_Click(object sender, EventArgs e)
    {
        // InitializeComponent wires only the two tab labels to this handler. Any other sender, or
        // a null one, fails the check below and is ignored.
        Core.CLabel tab = sender as Core.CLabel;
        if (tab == null)
        {
            return;
        }

        if (tab == lblPerformance)
        {
            SetActiveTab("Performance");
        }
        else if (tab == lblTechnicals)
        {
            SetActiveTab("Technicals");
        }
    }

    /// <summary>
    /// Every section is hidden and both tab labels are reset first, then only the chosen tab's
    /// panels are shown. The name is compared case-insensitively. An unrecognised name leaves all
    /// content hidden.
    /// </summary>
    public void SetActiveTab(string tab)
    {
        _activeTab = tab;
        // The active case below reassigns this same regular font, so the two tabs end up differing
        // only in which indicator bar is visible.
        lblPerformance.Font = new Font("Segoe UI", 8f, FontStyle.Regular);
        lblPerformance.ForeColor = Color.Gray;
        lblTechnicals.Font = new Font("Segoe UI", 8f, FontStyle.Regular);
        lblTechnicals.ForeColor = Color.Gray;
        pnlTechnicalsContent.Visible = false;
        pnlHighlights.Visible = false;
        pnlReturns.Visible = false;
        // 240 is just below the tab strip, which starts at 217 and is 20 high. Panels are laid out
        // from here, and their designer locations are overridden.
        int yPos = 240;
        int spacing = 5;
        // A null name throws here, after _activeTab, the fonts and the panel visibility have
        // already been changed.
        switch (tab.ToLower())
        {
            case "performance":
                lblPerformance.Font = new Font("Segoe UI", 8f, FontStyle.Regular);
                pnlHighlights.Visible = true;
                pnlHighlights.Location = new Point(12, yPos);
                pnlPerformanceIndicator.Visible = true;
                pnlTechnicalsContent.Visible = false;
                pnlTechnicalsIndicator.Visible = false;
                pnlHighlights.Size = new Size(457, 155);
                // yPos becomes 390. Returns therefore starts at y 390, while Highlights, 155 high
                // from y 240, ends at 395.
                yPos += 150;
                pnlReturns.Visible = true;
                pnlReturns.Location = new Point(12, yPos);
                pnlReturns.Size = new Size(457, 74);
                yPos += 40 + spacing;
                break;
            case "technicals":
                lblTechnicals.Font = new Font("Segoe UI", 8f, FontStyle.Regular);
                pnlTechnicalsIndicator.Visible = true;
                pnlTechnicalsContent.Visible = true;
                pnlPerformanceIndicator.Visible = false;
                // Gets the same top, 240, as Highlights, because only one tab's panels are shown
                // at a time.
                pnlTechnicalsContent.Location = new Point(12, yPos);
                pnlTechnicalsContent.Size = new Size(457, 180);
                yPos += 180 + spacing;
                break;
        }
    }

    /// <summary>
    /// Loaded once at construction and never refreshed by live updates.
    /// </summary>
    private void UpdateStaticValues()
    {
        // Every ExData lookup below uses this upper-cased key rather than idxName as the caller
        // passed it.
        string symbol = idxName.ToUpper();
        // The header shows the ticker from the token lookup, with the upper-cased index name
        // beneath it.
        string symbolTick=Symbols.Symbols.Ticker(ExData.IndexTokenList.GetIdxToken(symbol));
        lblSymbol.Text = symbolTick;
        lblCompanyName.Text = symbol;
        // Week and month values show 0.00 when unparsable. The 52-week values below show "NA"
        // instead.
        float.TryParse(ExData.LiveScannerData.Getidx5DaysHigh(symbol), out var High5Days);
        // "F2" adds no group separators: 22345.6 shows as "22345.60", unlike the "N2" live price.
        lblWeekHighValue.Text = High5Days.ToString("F2");
        float.TryParse(ExData.LiveScannerData.Getidx5DaysLow(symbol), out var Low5Days);
        lblWeekLowValue.Text = Low5Days.ToString("F2");
        float.TryParse(ExData.LiveScannerData.Getidx1MonthHigh(symbol), out var High1M);
        lblMonthHighValue.Text = High1M.ToString("F2");
        float.TryParse(ExData.LiveScannerData.Getidx1MonthLow(symbol), out var Low1M);
        lblMonthLowValue.Text = Low1M.ToString("F2");
        string w52High;
        if (float.TryParse(ExData.LiveScannerData.GetW52High(symbol), out var High52))
        {
            w52High = High52.ToString("F2");
        }
        else
        {
            w52High = "NA";
        }

        lbl52WeekHighValue.Text = w52High;
        lbl52WeekHighDate.Text = GetDateFormat(ExData.LiveScannerData.GetW52HighDate(symbol));
        string w52Low;
        if (float.TryParse(ExData.LiveScannerData.GetW52Low(symbol), out var Low52))
        {
            w52Low = Low52.ToString("F2");
        }
        else
        {
            w52Low = "NA";
        }

        lbl52WeekLowValue.Text = w52Low;
        lbl52WeekLowDate.Text = GetDateFormat(ExData.LiveScannerData.GetW52LowDate(symbol));
        // All-time values follow the week and month rule rather than the 52-week one, so
        // unparsable text shows 0.00.
        float.TryParse(ExData.LiveScannerData.GetAllTimeHigh(symbol), out var High);
        lblAllTimeHighValue.Text = High.ToString("F2");
        lblAllTimeHighDate.Text = GetDateFormat(ExData.LiveScannerData.GetAllTimeHighDate(symbol));
        float.TryParse(ExData.LiveScannerData.GetAllTimeLow(symbol), out var Low);
        lblAllTimeLowValue.Text = Low.ToString("F2");
        lblAllTimeLowDate.Text = GetDateFormat(ExData.LiveScannerData.GetAllTimeLowDate(symbol));
        // If the return cannot be parsed, the text is black and the value reads "0.00%", because
        // oyreturn is left at 0.
        if (float.TryParse(ExData.LiveScannerData.GetOYReturn(symbol), out var oyreturn))
        {
            lblOneYearReturnValue.ForeColor = ((oyreturn >= 0f) ? Color.Green : Color.Red);
        }
        else
        {
            // Black is used in both themes, unlike the flat-price label in UpdateDisplay, which
            // turns white in the dark theme.
            lblOneYearReturnValue.ForeColor = Color.Black;
        }

        lblOneYearReturnValue.Text = oyreturn.ToString("F2") + "%";
        // Same rule as the one-year return: green for zero or above, red below, and black with
        // 0.00% when unparsable.
        if (float.TryParse(ExData.LiveScannerData.GetYTDReturn(symbol), out var ytdreturn))
        {
            lblYTDReturnValue.ForeColor = ((ytdreturn >= 0f) ? Color.Green : Color.Red);
        }
        else
        {
            lblYTDReturnValue.ForeColor = Color.Black;
        }

        lblYTDReturnValue.Text = ytdreturn.ToString("F2") + "%";
        // These use the 14, 50, 100 and 200 period averages, matching the row labels.
        lbl14DMAValue.Text = ExData.LiveScannerData.GetMovingAvg(symbol, 14).ToString("F2");
        lbl50DMAValue.Text = ExData.LiveScannerData.GetMovingAvg(symbol, 50).ToString("F2");
        lbl100DMAValue.Text = ExData.LiveScannerData.GetMovingAvg(symbol, 100).ToString("F2");
        lbl200DMAValue.Text = ExData.LiveScannerData.GetMovingAvg(symbol, 200).ToString("F2");
    }

    /// <summary>
    /// Expects the date to start with yyyyMMdd and ignores anything after the 8th character.
    /// Example: "20250330" becomes "30-03-2025". An empty or shorter string gives "-".
    /// </summary>
    private static string GetDateFormat(string date)
    {
        // The first check matches only the empty string, so a null date reaches Length and throws.
        if (date == "" || date.Length < 8)
        {
            return "-";
        }

        // The pieces are not checked as digits. For example, "2025XX30" gives "30-XX-2025".
        string year = date.Substring(0, 4);
        string month = date.Substring(4, 2);
        string day = date.Substring(6, 2);
        return day + "-" + month + "-" + year;
    }

    /// <summary>
    /// Update events may arrive on a non-UI thread. Invoke marshals the refresh to the UI thread
    /// and blocks the caller until it finishes.
    /// </summary>
    private void UpdateIndex(object obj)
    {
        // The payload obj is ignored, and every event refreshes the whole display from position.
        if (InvokeRequired)
        {
            Invoke((MethodInvoker)delegate { UpdateDisplay(); });
        }
        else
        {
            UpdateDisplay();
        }
    }

    /// <summary>
    /// Only the theme handler is removed here, because the update handler is removed in
    /// OnHandleDestroyed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            Core.EventManager.Remove("ThemeChanged", ThemeChanged);
        }

        if (disposing && components != null)
        {
            components.Dispose();
        }

        // Runs last, so the base class disposes the child panels only after the theme subscription
        // is gone, and a later theme event cannot recolour disposed controls.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates every control, suspends layout, sets fixed pixel positions and sizes, nests the
    /// panels, wires both tab labels to Tab_Click, then resumes layout. SetActiveTab later
    /// overrides the Location and Size of the highlights, returns and technicals panels.
    /// pnlHighlights and pnlReturns start hidden, while pnlTechnicalsContent starts visible at y
    /// 475.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        pnlMain = new System.Windows.Forms.Panel();
        pnlHeader = new System.Windows.Forms.Panel();
        lblSymbol = new Core.CLabel();
        lblCompanyName = new Core.CLabel();
        pnlPrice = new System.Windows.Forms.Panel();
        lblPclose = new Core.CLabel();
        pnlChange = new System.Windows.Forms.Panel();
        lblChangeTitle = new System.Windows.Forms.Label();
        lblChangePercent = new System.Windows.Forms.Label();
        lblChangeAmount = new System.Windows.Forms.Label();
        lblHigh = new Core.CLabel();
        lblOpenValue = new Core.CLabel();
        lblCurrentPrice = new Core.CLabel();
        lblOpen = new Core.CLabel();
        pnlDayRange = new System.Windows.Forms.Panel();
        dayRangeBar1 = new Controls.DayRangeBar();
        tablelayoutpaneldayrange = new Core.CTableLayoutPanel(this.components);
        lblDayRangeLow = new Core.CLabel();
        lblDayRangeValue = new Core.CLabel();
        lblDayRangeHigh = new Core.CLabel();
        lblCurrentPriceMarker = new Core.CLabel();
        lblDayRange = new Core.CLabel();
        pnlTabs = new System.Windows.Forms.Panel();
        lblTechnicals = new Core.CLabel();
        lblPerformance = new Core.CLabel();
        pnlPerformanceIndicator = new System.Windows.Forms.Panel();
        pnlTechnicalsIndicator = new System.Windows.Forms.Panel();
        pnlReturns = new System.Windows.Forms.Panel();
        pnlYTDReturn = new System.Windows.Forms.Panel();
        lblYTDReturnValue = new Core.CLabel();
        lblYTDReturn = new Core.CLabel();
        pnlOneYearReturn = new System.Windows.Forms.Panel();
        lblOneYearReturnValue = new Core.CLabel();
        lblOneYearReturn = new Core.CLabel();
        pnlReturnsHeader = new System.Windows.Forms.Panel();
        lblReturns = new Core.CLabel();
        pnlHighlights = new System.Windows.Forms.Panel();
        pnlAllTime = new System.Windows.Forms.Panel();
        lblAllTimeLowDate = new Core.CLabel();
        lblAllTimeHighDate = new Core.CLabel();
        lblAllTimeLowValue = new Core.CLabel();
        lblAllTimeHighValue = new Core.CLabel();
        cLabel4 = new Core.CLabel();
        pnl52Week = new System.Windows.Forms.Panel();
        lbl52WeekLowDate = new Core.CLabel();
        lbl52WeekHighDate = new Core.CLabel();
        lbl52WeekLowValue = new Core.CLabel();
        lbl52WeekHighValue = new Core.CLabel();
        cLabel7 = new Core.CLabel();
        pnlMonth = new System.Windows.Forms.Panel();
        lblMonthLowValue = new Core.CLabel();
        lblMonthHighValue = new Core.CLabel();
        lblMonth = new Core.CLabel();
        pnlWeek = new System.Windows.Forms.Panel();
        lblWeekLowValue = new Core.CLabel();
        lblWeekHighValue = new Core.CLabel();
        lblWeek = new Core.CLabel();
        pnlHighlightsHeader = new System.Windows.Forms.Panel();
        cLabel2 = new Core.CLabel();
        lblLowHeader = new Core.CLabel();
        lblHighHeader = new Core.CLabel();
        pnlTechnicalsContent = new System.Windows.Forms.Panel();
        pnl200DMA = new System.Windows.Forms.Panel();
        lbl200DMAValue = new Core.CLabel();
        lbl200DMA = new Core.CLabel();
        pnl100DMA = new System.Windows.Forms.Panel();
        lbl100DMAValue = new Core.CLabel();
        lbl100DMA = new Core.CLabel();
        pnl50DMA = new System.Windows.Forms.Panel();
        lbl50DMAValue = new Core.CLabel();
        lbl50DMA = new Core.CLabel();
        pnl14DMA = new System.Windows.Forms.Panel();
        lbl14DMAValue = new Core.CLabel();
        lbl14DMA = new Core.CLabel();
        pnlMain.SuspendLayout();
        pnlHeader.SuspendLayout();
        pnlPrice.SuspendLayout();
        pnlChange.SuspendLayout();
        pnlDayRange.SuspendLayout();
        ((System.Windows.Forms.Control)this.tablelayoutpaneldayrange).SuspendLayout();
        pnlTabs.SuspendLayout();
        pnlReturns.SuspendLayout();
        pnlYTDReturn.SuspendLayout();
        pnlOneYearReturn.SuspendLayout();
        pnlReturnsHeader.SuspendLayout();
        pnlHighlights.SuspendLayout();
        pnlAllTime.SuspendLayout();
        pnl52Week.SuspendLayout();
        pnlMonth.SuspendLayout();
        pnlWeek.SuspendLayout();
        pnlHighlightsHeader.SuspendLayout();
        pnlTechnicalsContent.SuspendLayout();
        pnl200DMA.SuspendLayout();
        pnl100DMA.SuspendLayout();
        pnl50DMA.SuspendLayout();
        pnl14DMA.SuspendLayout();
        ((System.Windows.Forms.Control)this).SuspendLayout();
        pnlMain.AutoScroll = true;
        pnlMain.BackColor = System.Drawing.Color.White;
        pnlMain.Controls.Add(pnlHeader);
        pnlMain.Controls.Add(pnlPrice);
        pnlMain.Controls.Add(pnlDayRange);
        pnlMain.Controls.Add(pnlTabs);
        pnlMain.Controls.Add(pnlReturns);
        pnlMain.Controls.Add(pnlHighlights);
        pnlMain.Controls.Add(pnlTechnicalsContent);
        pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
        pnlMain.Location = new System.Drawing.Point(0, 0);
        pnlMain.Name = "pnlMain";
        pnlMain.Size = new System.Drawing.Size(482, 632);
        pnlMain.TabIndex = 0;
        pnlHeader.BackColor = System.Drawing.Color.White;
        pnlHeader.Controls.Add(lblSymbol);
        pnlHeader.Controls.Add(lblCompanyName);
        pnlHeader.Location = new System.Drawing.Point(12, 4);
        pnlHeader.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnlHeader.Name = "pnlHeader";
        pnlHeader.Size = new System.Drawing.Size(457, 45);
        pnlHeader.TabIndex = 0;
        ((System.Windows.Forms.Label)(object)this.lblSymbol).AutoSize = true;
        ((System.Windows.Forms.Control)(object)this.lblSymbol).Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblSymbol).Location = new System.Drawing.Point(2, 4);
        ((System.Windows.Forms.Control)(object)this.lblSymbol).Name = "lblSymbol";
        ((System.Windows.Forms.Control)(object)this.lblSymbol).Size = new System.Drawing.Size(0, 15);
        ((System.Windows.Forms.Control)(object)this.lblSymbol).TabIndex = 2;
        ((System.Windows.Forms.Label)(object)this.lblCompanyName).AutoSize = true;
        ((System.Windows.Forms.Control)(object)this.lblCompanyName).Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold);
        ((System.Windows.Forms.Control)(object)this.lblCompanyName).Location = new System.Drawing.Point(2, 23);
        ((System.Windows.Forms.Control)(object)this.lblCompanyName).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblCompanyName).Name = "lblCompanyName";
        ((System.Windows.Forms.Control)(object)this.lblCompanyName).Size = new System.Drawing.Size(0, 15);
        ((System.Windows.Forms.Control)(object)this.lblCompanyName).TabIndex = 1;
        pnlPrice.Controls.Add(lblPclose);
        pnlPrice.Controls.Add(pnlChange);
        pnlPrice.Controls.Add(lblHigh);
        pnlPrice.Controls.Add(lblOpenValue);
        pnlPrice.Controls.Add(lblCurrentPrice);
        pnlPrice.Controls.Add(lblOpen);
        pnlPrice.Location = new System.Drawing.Point(12, 55);
        pnlPrice.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnlPrice.Name = "pnlPrice";
        pnlPrice.Size = new System.Drawing.Size(457, 80);
        pnlPrice.TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lblPclose).Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblPclose).Location = new System.Drawing.Point(368, 54);
        ((System.Windows.Forms.Control)(object)this.lblPclose).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblPclose).Name = "lblPclose";
        ((System.Windows.Forms.Control)(object)this.lblPclose).Size = new System.Drawing.Size(81, 14);
        ((System.Windows.Forms.Control)(object)this.lblPclose).TabIndex = 5;
        ((System.Windows.Forms.Control)(object)this.lblPclose).Text = "0.00";
        ((System.Windows.Forms.Label)(object)this.lblPclose).TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        pnlChange.BackColor = System.Drawing.Color.FromArgb(220, 53, 69);
        pnlChange.Controls.Add(lblChangeTitle);
        pnlChange.Controls.Add(lblChangePercent);
        pnlChange.Controls.Add(lblChangeAmount);
        pnlChange.Location = new System.Drawing.Point(7, 35);
        pnlChange.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnlChange.Name = "pnlChange";
        pnlChange.Size = new System.Drawing.Size(145, 36);
        pnlChange.TabIndex = 2;
        lblChangeTitle.AutoSize = true;
        lblChangeTitle.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        lblChangeTitle.ForeColor = System.Drawing.Color.White;
        lblChangeTitle.Location = new System.Drawing.Point(5, 1);
        lblChangeTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblChangeTitle.Name = "lblChangeTitle";
        lblChangeTitle.Size = new System.Drawing.Size(47, 13);
        lblChangeTitle.TabIndex = 2;
        lblChangeTitle.Text = "Change";
        lblChangePercent.AutoSize = true;
        lblChangePercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        lblChangePercent.ForeColor = System.Drawing.Color.White;
        lblChangePercent.Location = new System.Drawing.Point(44, 18);
        lblChangePercent.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblChangePercent.Name = "lblChangePercent";
        lblChangePercent.Size = new System.Drawing.Size(44, 15);
        lblChangePercent.TabIndex = 1;
        lblChangePercent.Text = "(-0.00)";
        lblChangeAmount.AutoSize = true;
        lblChangeAmount.Font = new System.Drawing.Font("Segoe UI Semibold", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        lblChangeAmount.ForeColor = System.Drawing.Color.White;
        lblChangeAmount.Location = new System.Drawing.Point(2, 18);
        lblChangeAmount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblChangeAmount.Name = "lblChangeAmount";
        lblChangeAmount.Size = new System.Drawing.Size(41, 15);
        lblChangeAmount.TabIndex = 0;
        lblChangeAmount.Text = "0.00%";
        ((System.Windows.Forms.Control)(object)this.lblHigh).Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblHigh).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblHigh).Location = new System.Drawing.Point(368, 37);
        ((System.Windows.Forms.Control)(object)this.lblHigh).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblHigh).Name = "lblHigh";
        ((System.Windows.Forms.Control)(object)this.lblHigh).Size = new System.Drawing.Size(71, 13);
        ((System.Windows.Forms.Control)(object)this.lblHigh).TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lblHigh).Text = "P . Close";
        ((System.Windows.Forms.Label)(object)this.lblHigh).TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        ((System.Windows.Forms.Control)(object)this.lblOpenValue).Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblOpenValue).Location = new System.Drawing.Point(235, 55);
        ((System.Windows.Forms.Control)(object)this.lblOpenValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblOpenValue).Name = "lblOpenValue";
        ((System.Windows.Forms.Control)(object)this.lblOpenValue).Size = new System.Drawing.Size(72, 14);
        ((System.Windows.Forms.Control)(object)this.lblOpenValue).TabIndex = 4;
        ((System.Windows.Forms.Control)(object)this.lblOpenValue).Text = "0.00";
        ((System.Windows.Forms.Label)(object)this.lblOpenValue).TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        ((System.Windows.Forms.Label)(object)this.lblCurrentPrice).AutoSize = true;
        ((System.Windows.Forms.Control)(object)this.lblCurrentPrice).Font = new System.Drawing.Font("Segoe UI", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblCurrentPrice).ForeColor = System.Drawing.Color.FromArgb(0, 150, 136);
        ((System.Windows.Forms.Control)(object)this.lblCurrentPrice).Location = new System.Drawing.Point(0, 1);
        ((System.Windows.Forms.Control)(object)this.lblCurrentPrice).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblCurrentPrice).Name = "lblCurrentPrice";
        ((System.Windows.Forms.Control)(object)this.lblCurrentPrice).Size = new System.Drawing.Size(64, 32);
        ((System.Windows.Forms.Control)(object)this.lblCurrentPrice).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.lblCurrentPrice).Text = "0.00";
        ((System.Windows.Forms.Control)(object)this.lblOpen).Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblOpen).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblOpen).Location = new System.Drawing.Point(235, 37);
        ((System.Windows.Forms.Control)(object)this.lblOpen).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblOpen).Name = "lblOpen";
        ((System.Windows.Forms.Control)(object)this.lblOpen).Size = new System.Drawing.Size(71, 15);
        ((System.Windows.Forms.Control)(object)this.lblOpen).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.lblOpen).Text = "Open";
        ((System.Windows.Forms.Label)(object)this.lblOpen).TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        pnlDayRange.BackColor = System.Drawing.Color.White;
        pnlDayRange.Controls.Add(dayRangeBar1);
        pnlDayRange.Controls.Add(tablelayoutpaneldayrange);
        pnlDayRange.Controls.Add(lblCurrentPriceMarker);
        pnlDayRange.Controls.Add(lblDayRange);
        pnlDayRange.Location = new System.Drawing.Point(14, 141);
        pnlDayRange.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnlDayRange.Name = "pnlDayRange";
        pnlDayRange.Size = new System.Drawing.Size(456, 72);
        pnlDayRange.TabIndex = 2;
        dayRangeBar1.BackColor = System.Drawing.Color.White;
        dayRangeBar1.Location = new System.Drawing.Point(-2, 9);
        dayRangeBar1.LTP = 741.5f;
        dayRangeBar1.chgper = 0f;
        dayRangeBar1.MaxValue = 0f;
        dayRangeBar1.MidValue = "0.00 (0.00%)";
        dayRangeBar1.MinValue = 0f;
        dayRangeBar1.Token = 0;
        dayRangeBar1.Margin = new System.Windows.Forms.Padding(0);
        dayRangeBar1.MinimumSize = new System.Drawing.Size(150, 80);
        dayRangeBar1.Name = "dayRangeBar1";
        dayRangeBar1.Size = new System.Drawing.Size(457, 80);
        dayRangeBar1.TabIndex = 7;
        dayRangeBar1.Text = "dayRangeBar1";
        ((System.Windows.Forms.Control)this.tablelayoutpaneldayrange).BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        ((System.Windows.Forms.TableLayoutPanel)this.tablelayoutpaneldayrange).ColumnCount = 5;
        ((System.Windows.Forms.TableLayoutPanel)this.tablelayoutpaneldayrange).ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20f));
        ((System.Windows.Forms.TableLayoutPanel)this.tablelayoutpaneldayrange).ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20f));
        ((System.Windows.Forms.TableLayoutPanel)this.tablelayoutpaneldayrange).ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20f));
        ((System.Windows.Forms.TableLayoutPanel)this.tablelayoutpaneldayrange).ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20f));
        ((System.Windows.Forms.TableLayoutPanel)this.tablelayoutpaneldayrange).ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20f));
        ((System.Windows.Forms.TableLayoutPanel)this.tablelayoutpaneldayrange).Controls.Add(lblDayRangeLow, 0, 0);
        ((System.Windows.Forms.TableLayoutPanel)this.tablelayoutpaneldayrange).Controls.Add(lblDayRangeValue, 2, 0);
        ((System.Windows.Forms.TableLayoutPanel)this.tablelayoutpaneldayrange).Controls.Add(lblDayRangeHigh, 4, 0);
        ((System.Windows.Forms.Control)this.tablelayoutpaneldayrange).Location = new System.Drawing.Point(72, 5);
        ((System.Windows.Forms.Control)this.tablelayoutpaneldayrange).Name = "tablelayoutpaneldayrange";
        ((System.Windows.Forms.TableLayoutPanel)this.tablelayoutpaneldayrange).RowCount = 1;
        ((System.Windows.Forms.TableLayoutPanel)this.tablelayoutpaneldayrange).RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
        ((System.Windows.Forms.Control)this.tablelayoutpaneldayrange).Size = new System.Drawing.Size(36, 10);
        ((System.Windows.Forms.Control)this.tablelayoutpaneldayrange).TabIndex = 6;
        ((System.Windows.Forms.Control)this.tablelayoutpaneldayrange).Visible = false;
        ((System.Windows.Forms.Control)(object)this.lblDayRangeLow).Anchor = System.Windows.Forms.AnchorStyles.Left;
        ((System.Windows.Forms.Label)(object)this.lblDayRangeLow).AutoSize = true;
        ((System.Windows.Forms.Control)(object)this.lblDayRangeLow).Font = new System.Drawing.Font("Segoe UI", 6.5f);
        ((System.Windows.Forms.Control)(object)this.lblDayRangeLow).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblDayRangeLow).Location = new System.Drawing.Point(2, 0);
        ((System.Windows.Forms.Control)(object)this.lblDayRangeLow).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblDayRangeLow).Name = "lblDayRangeLow";
        ((System.Windows.Forms.Control)(object)this.lblDayRangeLow).Size = new System.Drawing.Size(3, 10);
        ((System.Windows.Forms.Control)(object)this.lblDayRangeLow).TabIndex = 3;
        ((System.Windows.Forms.Control)(object)this.lblDayRangeLow).Text = "₹739.05";
        ((System.Windows.Forms.Label)(object)this.lblDayRangeLow).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Control)(object)this.lblDayRangeValue).Anchor = System.Windows.Forms.AnchorStyles.Left;
        ((System.Windows.Forms.Label)(object)this.lblDayRangeValue).AutoSize = true;
        ((System.Windows.Forms.Control)(object)this.lblDayRangeValue).BackColor = System.Drawing.Color.Transparent;
        ((System.Windows.Forms.Control)(object)this.lblDayRangeValue).Font = new System.Drawing.Font("Segoe UI", 6.5f, System.Drawing.FontStyle.Bold);
        ((System.Windows.Forms.Control)(object)this.lblDayRangeValue).ForeColor = System.Drawing.Color.FromArgb(0, 150, 136);
        ((System.Windows.Forms.Control)(object)this.lblDayRangeValue).Location = new System.Drawing.Point(16, 0);
        ((System.Windows.Forms.Control)(object)this.lblDayRangeValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblDayRangeValue).Name = "lblDayRangeValue";
        ((System.Windows.Forms.Control)(object)this.lblDayRangeValue).Size = new System.Drawing.Size(3, 10);
        ((System.Windows.Forms.Control)(object)this.lblDayRangeValue).TabIndex = 2;
        ((System.Windows.Forms.Control)(object)this.lblDayRangeValue).Text = "8.5 (1.15%)";
        ((System.Windows.Forms.Label)(object)this.lblDayRangeValue).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Control)(object)this.lblDayRangeHigh).Anchor = System.Windows.Forms.AnchorStyles.Right;
        ((System.Windows.Forms.Control)(object)this.lblDayRangeHigh).Font = new System.Drawing.Font("Segoe UI", 6.5f);
        ((System.Windows.Forms.Control)(object)this.lblDayRangeHigh).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblDayRangeHigh).Location = new System.Drawing.Point(30, 0);
        ((System.Windows.Forms.Control)(object)this.lblDayRangeHigh).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblDayRangeHigh).Name = "lblDayRangeHigh";
        ((System.Windows.Forms.Control)(object)this.lblDayRangeHigh).Size = new System.Drawing.Size(4, 10);
        ((System.Windows.Forms.Control)(object)this.lblDayRangeHigh).TabIndex = 4;
        ((System.Windows.Forms.Control)(object)this.lblDayRangeHigh).Text = "₹748.15";
        ((System.Windows.Forms.Label)(object)this.lblDayRangeHigh).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Label)(object)this.lblCurrentPriceMarker).AutoSize = true;
        ((System.Windows.Forms.Control)(object)this.lblCurrentPriceMarker).Font = new System.Drawing.Font("Segoe UI", 6.5f);
        ((System.Windows.Forms.Control)(object)this.lblCurrentPriceMarker).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblCurrentPriceMarker).Location = new System.Drawing.Point(114, 3);
        ((System.Windows.Forms.Control)(object)this.lblCurrentPriceMarker).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblCurrentPriceMarker).Name = "lblCurrentPriceMarker";
        ((System.Windows.Forms.Control)(object)this.lblCurrentPriceMarker).Size = new System.Drawing.Size(47, 12);
        ((System.Windows.Forms.Control)(object)this.lblCurrentPriceMarker).TabIndex = 5;
        ((System.Windows.Forms.Control)(object)this.lblCurrentPriceMarker).Text = "₹741.50 ▲";
        ((System.Windows.Forms.Label)(object)this.lblCurrentPriceMarker).TextAlign = System.Drawing.ContentAlignment.TopCenter;
        ((System.Windows.Forms.Control)(object)this.lblCurrentPriceMarker).Visible = false;
        ((System.Windows.Forms.Label)(object)this.lblDayRange).AutoSize = true;
        ((System.Windows.Forms.Control)(object)this.lblDayRange).Font = new System.Drawing.Font("Segoe UI", 7f, System.Drawing.FontStyle.Bold);
        ((System.Windows.Forms.Control)(object)this.lblDayRange).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblDayRange).Location = new System.Drawing.Point(7, -1);
        ((System.Windows.Forms.Control)(object)this.lblDayRange).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblDayRange).Name = "lblDayRange";
        ((System.Windows.Forms.Control)(object)this.lblDayRange).Size = new System.Drawing.Size(61, 12);
        ((System.Windows.Forms.Control)(object)this.lblDayRange).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.lblDayRange).Text = "DAY RANGE";
        pnlTabs.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
        pnlTabs.Controls.Add(lblTechnicals);
        pnlTabs.Controls.Add(lblPerformance);
        pnlTabs.Controls.Add(pnlPerformanceIndicator);
        pnlTabs.Controls.Add(pnlTechnicalsIndicator);
        pnlTabs.Location = new System.Drawing.Point(2, 217);
        pnlTabs.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnlTabs.Name = "pnlTabs";
        pnlTabs.Size = new System.Drawing.Size(478, 20);
        pnlTabs.TabIndex = 6;
        ((System.Windows.Forms.Label)(object)this.lblTechnicals).AutoSize = true;
        ((System.Windows.Forms.Control)(object)this.lblTechnicals).Cursor = System.Windows.Forms.Cursors.Hand;
        ((System.Windows.Forms.Control)(object)this.lblTechnicals).Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblTechnicals).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblTechnicals).Location = new System.Drawing.Point(110, 2);
        ((System.Windows.Forms.Control)(object)this.lblTechnicals).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblTechnicals).Name = "lblTechnicals";
        ((System.Windows.Forms.Control)(object)this.lblTechnicals).Size = new System.Drawing.Size(63, 15);
        ((System.Windows.Forms.Control)(object)this.lblTechnicals).TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lblTechnicals).Text = "Technicals";
        ((System.Windows.Forms.Control)(object)this.lblTechnicals).Click += new System.EventHandler(Tab_Click);
        ((System.Windows.Forms.Label)(object)this.lblPerformance).AutoSize = true;
        ((System.Windows.Forms.Control)(object)this.lblPerformance).Cursor = System.Windows.Forms.Cursors.Hand;
        ((System.Windows.Forms.Control)(object)this.lblPerformance).Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblPerformance).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblPerformance).Location = new System.Drawing.Point(13, 2);
        ((System.Windows.Forms.Control)(object)this.lblPerformance).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblPerformance).Name = "lblPerformance";
        ((System.Windows.Forms.Control)(object)this.lblPerformance).Size = new System.Drawing.Size(80, 15);
        ((System.Windows.Forms.Control)(object)this.lblPerformance).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.lblPerformance).Text = "Performance";
        ((System.Windows.Forms.Control)(object)this.lblPerformance).Click += new System.EventHandler(Tab_Click);
        pnlPerformanceIndicator.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
        pnlPerformanceIndicator.Location = new System.Drawing.Point(15, 17);
        pnlPerformanceIndicator.Name = "pnlPerformanceIndicator";
        pnlPerformanceIndicator.Size = new System.Drawing.Size(80, 3);
        pnlPerformanceIndicator.TabIndex = 1;
        pnlTechnicalsIndicator.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
        pnlTechnicalsIndicator.Location = new System.Drawing.Point(113, 16);
        pnlTechnicalsIndicator.Name = "pnlTechnicalsIndicator";
        pnlTechnicalsIndicator.Size = new System.Drawing.Size(80, 3);
        pnlTechnicalsIndicator.TabIndex = 2;
        pnlTechnicalsIndicator.Visible = false;
        pnlReturns.BackColor = System.Drawing.Color.White;
        pnlReturns.Controls.Add(pnlYTDReturn);
        pnlReturns.Controls.Add(pnlOneYearReturn);
        pnlReturns.Controls.Add(pnlReturnsHeader);
        pnlReturns.Location = new System.Drawing.Point(12, 240);
        pnlReturns.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnlReturns.Name = "pnlReturns";
        pnlReturns.Size = new System.Drawing.Size(458, 77);
        pnlReturns.TabIndex = 3;
        pnlReturns.Visible = false;
        pnlYTDReturn.BackColor = System.Drawing.Color.White;
        pnlYTDReturn.Controls.Add(lblYTDReturnValue);
        pnlYTDReturn.Controls.Add(lblYTDReturn);
        pnlYTDReturn.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        pnlYTDReturn.Location = new System.Drawing.Point(5, 49);
        pnlYTDReturn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnlYTDReturn.Name = "pnlYTDReturn";
        pnlYTDReturn.Size = new System.Drawing.Size(449, 22);
        pnlYTDReturn.TabIndex = 2;
        ((System.Windows.Forms.Control)(object)this.lblYTDReturnValue).Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblYTDReturnValue).Location = new System.Drawing.Point(359, 3);
        ((System.Windows.Forms.Control)(object)this.lblYTDReturnValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblYTDReturnValue).Name = "lblYTDReturnValue";
        ((System.Windows.Forms.Control)(object)this.lblYTDReturnValue).Size = new System.Drawing.Size(55, 11);
        ((System.Windows.Forms.Control)(object)this.lblYTDReturnValue).TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lblYTDReturnValue).Text = "0.00%";
        ((System.Windows.Forms.Label)(object)this.lblYTDReturnValue).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Label)(object)this.lblYTDReturn).AutoSize = true;
        ((System.Windows.Forms.Control)(object)this.lblYTDReturn).Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblYTDReturn).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblYTDReturn).Location = new System.Drawing.Point(2, 3);
        ((System.Windows.Forms.Control)(object)this.lblYTDReturn).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblYTDReturn).Name = "lblYTDReturn";
        ((System.Windows.Forms.Control)(object)this.lblYTDReturn).Size = new System.Drawing.Size(103, 13);
        ((System.Windows.Forms.Control)(object)this.lblYTDReturn).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.lblYTDReturn).Text = "Year to Date return";
        pnlOneYearReturn.BackColor = System.Drawing.Color.WhiteSmoke;
        pnlOneYearReturn.Controls.Add(lblOneYearReturnValue);
        pnlOneYearReturn.Controls.Add(lblOneYearReturn);
        pnlOneYearReturn.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        pnlOneYearReturn.Location = new System.Drawing.Point(5, 25);
        pnlOneYearReturn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnlOneYearReturn.Name = "pnlOneYearReturn";
        pnlOneYearReturn.Size = new System.Drawing.Size(449, 22);
        pnlOneYearReturn.TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturnValue).Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturnValue).Location = new System.Drawing.Point(361, 3);
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturnValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturnValue).Name = "lblOneYearReturnValue";
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturnValue).Size = new System.Drawing.Size(55, 11);
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturnValue).TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturnValue).Text = "0.00%";
        ((System.Windows.Forms.Label)(object)this.lblOneYearReturnValue).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Label)(object)this.lblOneYearReturn).AutoSize = true;
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturn).Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturn).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturn).Location = new System.Drawing.Point(2, 3);
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturn).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturn).Name = "lblOneYearReturn";
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturn).Size = new System.Drawing.Size(88, 13);
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturn).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.lblOneYearReturn).Text = "One year return";
        pnlReturnsHeader.Controls.Add(lblReturns);
        pnlReturnsHeader.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        pnlReturnsHeader.Location = new System.Drawing.Point(5, 5);
        pnlReturnsHeader.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnlReturnsHeader.Name = "pnlReturnsHeader";
        pnlReturnsHeader.Size = new System.Drawing.Size(449, 20);
        pnlReturnsHeader.TabIndex = 0;
        ((System.Windows.Forms.Label)(object)this.lblReturns).AutoSize = true;
        ((System.Windows.Forms.Control)(object)this.lblReturns).Font = new System.Drawing.Font("Segoe UI", 8f, System.Drawing.FontStyle.Bold);
        ((System.Windows.Forms.Control)(object)this.lblReturns).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblReturns).Location = new System.Drawing.Point(1, 0);
        ((System.Windows.Forms.Control)(object)this.lblReturns).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblReturns).Name = "lblReturns";
        ((System.Windows.Forms.Control)(object)this.lblReturns).Size = new System.Drawing.Size(47, 13);
        ((System.Windows.Forms.Control)(object)this.lblReturns).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.lblReturns).Text = "Returns";
        pnlHighlights.BackColor = System.Drawing.Color.White;
        pnlHighlights.Controls.Add(pnlAllTime);
        pnlHighlights.Controls.Add(pnl52Week);
        pnlHighlights.Controls.Add(pnlMonth);
        pnlHighlights.Controls.Add(pnlWeek);
        pnlHighlights.Controls.Add(pnlHighlightsHeader);
        pnlHighlights.Location = new System.Drawing.Point(12, 323);
        pnlHighlights.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        pnlHighlights.Name = "pnlHighlights";
        pnlHighlights.Size = new System.Drawing.Size(458, 146);
        pnlHighlights.TabIndex = 2;
        pnlHighlights.Visible = false;
        pnlAllTime.BackColor = System.Drawing.Color.White;
        pnlAllTime.Controls.Add(lblAllTimeLowDate);
        pnlAllTime.Controls.Add(lblAllTimeHighDate);
        pnlAllTime.Controls.Add(lblAllTimeLowValue);
        pnlAllTime.Controls.Add(lblAllTimeHighValue);
        pnlAllTime.Controls.Add(cLabel4);
        pnlAllTime.Location = new System.Drawing.Point(5, 106);
        pnlAllTime.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnlAllTime.Name = "pnlAllTime";
        pnlAllTime.Size = new System.Drawing.Size(449, 34);
        pnlAllTime.TabIndex = 6;
        ((System.Windows.Forms.Label)(object)this.lblAllTimeLowDate).Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeLowDate).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblAllTimeLowDate).Location = new System.Drawing.Point(342, 2);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeLowDate).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeLowDate).Name = "lblAllTimeLowDate";
        ((System.Windows.Forms.Control)(object)this.lblAllTimeLowDate).Size = new System.Drawing.Size(72, 14);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeLowDate).TabIndex = 4;
        ((System.Windows.Forms.Control)(object)this.lblAllTimeLowDate).Text = "30/03/2025";
        ((System.Windows.Forms.Label)(object)this.lblAllTimeLowDate).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Label)(object)this.lblAllTimeHighDate).Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeHighDate).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblAllTimeHighDate).Location = new System.Drawing.Point(201, 3);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeHighDate).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeHighDate).Name = "lblAllTimeHighDate";
        ((System.Windows.Forms.Control)(object)this.lblAllTimeHighDate).Size = new System.Drawing.Size(70, 14);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeHighDate).TabIndex = 3;
        ((System.Windows.Forms.Control)(object)this.lblAllTimeHighDate).Text = "30/03/2025";
        ((System.Windows.Forms.Label)(object)this.lblAllTimeHighDate).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Control)(object)this.lblAllTimeLowValue).Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeLowValue).Location = new System.Drawing.Point(342, 17);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeLowValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeLowValue).Name = "lblAllTimeLowValue";
        ((System.Windows.Forms.Control)(object)this.lblAllTimeLowValue).Size = new System.Drawing.Size(72, 11);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeLowValue).TabIndex = 2;
        ((System.Windows.Forms.Control)(object)this.lblAllTimeLowValue).Text = "0.00";
        ((System.Windows.Forms.Label)(object)this.lblAllTimeLowValue).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Control)(object)this.lblAllTimeHighValue).Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeHighValue).Location = new System.Drawing.Point(200, 17);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeHighValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeHighValue).Name = "lblAllTimeHighValue";
        ((System.Windows.Forms.Control)(object)this.lblAllTimeHighValue).Size = new System.Drawing.Size(70, 11);
        ((System.Windows.Forms.Control)(object)this.lblAllTimeHighValue).TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lblAllTimeHighValue).Text = "0.00";
        ((System.Windows.Forms.Label)(object)this.lblAllTimeHighValue).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Control)(object)this.cLabel4).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.cLabel4).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.cLabel4).Location = new System.Drawing.Point(2, 3);
        ((System.Windows.Forms.Control)(object)this.cLabel4).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.cLabel4).Name = "cLabel4";
        ((System.Windows.Forms.Control)(object)this.cLabel4).Size = new System.Drawing.Size(45, 26);
        ((System.Windows.Forms.Control)(object)this.cLabel4).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.cLabel4).Text = "All time";
        ((System.Windows.Forms.Label)(object)this.cLabel4).TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        pnl52Week.BackColor = System.Drawing.Color.WhiteSmoke;
        pnl52Week.Controls.Add(lbl52WeekLowDate);
        pnl52Week.Controls.Add(lbl52WeekHighDate);
        pnl52Week.Controls.Add(lbl52WeekLowValue);
        pnl52Week.Controls.Add(lbl52WeekHighValue);
        pnl52Week.Controls.Add(cLabel7);
        pnl52Week.Location = new System.Drawing.Point(5, 70);
        pnl52Week.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnl52Week.Name = "pnl52Week";
        pnl52Week.Size = new System.Drawing.Size(449, 34);
        pnl52Week.TabIndex = 5;
        ((System.Windows.Forms.Label)(object)this.lbl52WeekLowDate).Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekLowDate).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lbl52WeekLowDate).Location = new System.Drawing.Point(343, 3);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekLowDate).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekLowDate).Name = "lbl52WeekLowDate";
        ((System.Windows.Forms.Control)(object)this.lbl52WeekLowDate).Size = new System.Drawing.Size(72, 15);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekLowDate).TabIndex = 4;
        ((System.Windows.Forms.Control)(object)this.lbl52WeekLowDate).Text = "30/03/2025";
        ((System.Windows.Forms.Label)(object)this.lbl52WeekLowDate).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Label)(object)this.lbl52WeekHighDate).Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekHighDate).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lbl52WeekHighDate).Location = new System.Drawing.Point(202, 3);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekHighDate).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekHighDate).Name = "lbl52WeekHighDate";
        ((System.Windows.Forms.Control)(object)this.lbl52WeekHighDate).Size = new System.Drawing.Size(70, 15);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekHighDate).TabIndex = 3;
        ((System.Windows.Forms.Control)(object)this.lbl52WeekHighDate).Text = "30/03/2025";
        ((System.Windows.Forms.Label)(object)this.lbl52WeekHighDate).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Control)(object)this.lbl52WeekLowValue).Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekLowValue).Location = new System.Drawing.Point(353, 18);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekLowValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekLowValue).Name = "lbl52WeekLowValue";
        ((System.Windows.Forms.Control)(object)this.lbl52WeekLowValue).Size = new System.Drawing.Size(62, 11);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekLowValue).TabIndex = 2;
        ((System.Windows.Forms.Control)(object)this.lbl52WeekLowValue).Text = "0.00";
        ((System.Windows.Forms.Label)(object)this.lbl52WeekLowValue).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Control)(object)this.lbl52WeekHighValue).Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekHighValue).Location = new System.Drawing.Point(202, 18);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekHighValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekHighValue).Name = "lbl52WeekHighValue";
        ((System.Windows.Forms.Control)(object)this.lbl52WeekHighValue).Size = new System.Drawing.Size(70, 11);
        ((System.Windows.Forms.Control)(object)this.lbl52WeekHighValue).TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lbl52WeekHighValue).Text = "0.00";
        ((System.Windows.Forms.Label)(object)this.lbl52WeekHighValue).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Control)(object)this.cLabel7).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.cLabel7).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.cLabel7).Location = new System.Drawing.Point(2, 3);
        ((System.Windows.Forms.Control)(object)this.cLabel7).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.cLabel7).Name = "cLabel7";
        ((System.Windows.Forms.Control)(object)this.cLabel7).Size = new System.Drawing.Size(51, 26);
        ((System.Windows.Forms.Control)(object)this.cLabel7).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.cLabel7).Text = "52 Week";
        ((System.Windows.Forms.Label)(object)this.cLabel7).TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        pnlMonth.BackColor = System.Drawing.Color.White;
        pnlMonth.Controls.Add(lblMonthLowValue);
        pnlMonth.Controls.Add(lblMonthHighValue);
        pnlMonth.Controls.Add(lblMonth);
        pnlMonth.Location = new System.Drawing.Point(5, 48);
        pnlMonth.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnlMonth.Name = "pnlMonth";
        pnlMonth.Size = new System.Drawing.Size(449, 20);
        pnlMonth.TabIndex = 2;
        ((System.Windows.Forms.Control)(object)this.lblMonthLowValue).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.lblMonthLowValue).Location = new System.Drawing.Point(351, 3);
        ((System.Windows.Forms.Control)(object)this.lblMonthLowValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblMonthLowValue).Name = "lblMonthLowValue";
        ((System.Windows.Forms.Control)(object)this.lblMonthLowValue).Size = new System.Drawing.Size(65, 11);
        ((System.Windows.Forms.Control)(object)this.lblMonthLowValue).TabIndex = 2;
        ((System.Windows.Forms.Control)(object)this.lblMonthLowValue).Text = "0.00";
        ((System.Windows.Forms.Label)(object)this.lblMonthLowValue).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Control)(object)this.lblMonthHighValue).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.lblMonthHighValue).Location = new System.Drawing.Point(202, 3);
        ((System.Windows.Forms.Control)(object)this.lblMonthHighValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblMonthHighValue).Name = "lblMonthHighValue";
        ((System.Windows.Forms.Control)(object)this.lblMonthHighValue).Size = new System.Drawing.Size(70, 11);
        ((System.Windows.Forms.Control)(object)this.lblMonthHighValue).TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lblMonthHighValue).Text = "0.00";
        ((System.Windows.Forms.Label)(object)this.lblMonthHighValue).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Label)(object)this.lblMonth).AutoSize = true;
        ((System.Windows.Forms.Control)(object)this.lblMonth).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.lblMonth).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblMonth).Location = new System.Drawing.Point(2, 3);
        ((System.Windows.Forms.Control)(object)this.lblMonth).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblMonth).Name = "lblMonth";
        ((System.Windows.Forms.Control)(object)this.lblMonth).Size = new System.Drawing.Size(51, 13);
        ((System.Windows.Forms.Control)(object)this.lblMonth).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.lblMonth).Text = "1 Month";
        pnlWeek.BackColor = System.Drawing.Color.WhiteSmoke;
        pnlWeek.Controls.Add(lblWeekLowValue);
        pnlWeek.Controls.Add(lblWeekHighValue);
        pnlWeek.Controls.Add(lblWeek);
        pnlWeek.Location = new System.Drawing.Point(5, 26);
        pnlWeek.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnlWeek.Name = "pnlWeek";
        pnlWeek.Size = new System.Drawing.Size(449, 20);
        pnlWeek.TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lblWeekLowValue).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.lblWeekLowValue).Location = new System.Drawing.Point(351, 3);
        ((System.Windows.Forms.Control)(object)this.lblWeekLowValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblWeekLowValue).Name = "lblWeekLowValue";
        ((System.Windows.Forms.Control)(object)this.lblWeekLowValue).Size = new System.Drawing.Size(65, 11);
        ((System.Windows.Forms.Control)(object)this.lblWeekLowValue).TabIndex = 2;
        ((System.Windows.Forms.Control)(object)this.lblWeekLowValue).Text = "0.00";
        ((System.Windows.Forms.Label)(object)this.lblWeekLowValue).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Control)(object)this.lblWeekHighValue).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.lblWeekHighValue).Location = new System.Drawing.Point(202, 3);
        ((System.Windows.Forms.Control)(object)this.lblWeekHighValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblWeekHighValue).Name = "lblWeekHighValue";
        ((System.Windows.Forms.Control)(object)this.lblWeekHighValue).Size = new System.Drawing.Size(70, 11);
        ((System.Windows.Forms.Control)(object)this.lblWeekHighValue).TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lblWeekHighValue).Text = "0.00";
        ((System.Windows.Forms.Label)(object)this.lblWeekHighValue).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Label)(object)this.lblWeek).AutoSize = true;
        ((System.Windows.Forms.Control)(object)this.lblWeek).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.lblWeek).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblWeek).Location = new System.Drawing.Point(2, 3);
        ((System.Windows.Forms.Control)(object)this.lblWeek).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblWeek).Name = "lblWeek";
        ((System.Windows.Forms.Control)(object)this.lblWeek).Size = new System.Drawing.Size(45, 13);
        ((System.Windows.Forms.Control)(object)this.lblWeek).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.lblWeek).Text = "1 Week";
        pnlHighlightsHeader.Controls.Add(cLabel2);
        pnlHighlightsHeader.Controls.Add(lblLowHeader);
        pnlHighlightsHeader.Controls.Add(lblHighHeader);
        pnlHighlightsHeader.Location = new System.Drawing.Point(5, 5);
        pnlHighlightsHeader.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnlHighlightsHeader.Name = "pnlHighlightsHeader";
        pnlHighlightsHeader.Size = new System.Drawing.Size(449, 20);
        pnlHighlightsHeader.TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.cLabel2).Font = new System.Drawing.Font("Segoe UI", 7f, System.Drawing.FontStyle.Bold);
        ((System.Windows.Forms.Control)(object)this.cLabel2).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.cLabel2).Location = new System.Drawing.Point(1, 5);
        ((System.Windows.Forms.Control)(object)this.cLabel2).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.cLabel2).Name = "cLabel2";
        ((System.Windows.Forms.Control)(object)this.cLabel2).Size = new System.Drawing.Size(70, 11);
        ((System.Windows.Forms.Control)(object)this.cLabel2).TabIndex = 3;
        ((System.Windows.Forms.Control)(object)this.cLabel2).Text = "PERIOD";
        ((System.Windows.Forms.Label)(object)this.lblLowHeader).Font = new System.Drawing.Font("Segoe UI", 7f, System.Drawing.FontStyle.Bold);
        ((System.Windows.Forms.Control)(object)this.lblLowHeader).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblLowHeader).Location = new System.Drawing.Point(366, 5);
        ((System.Windows.Forms.Control)(object)this.lblLowHeader).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblLowHeader).Name = "lblLowHeader";
        ((System.Windows.Forms.Control)(object)this.lblLowHeader).Size = new System.Drawing.Size(48, 11);
        ((System.Windows.Forms.Control)(object)this.lblLowHeader).TabIndex = 2;
        ((System.Windows.Forms.Control)(object)this.lblLowHeader).Text = "LOW";
        ((System.Windows.Forms.Label)(object)this.lblLowHeader).TextAlign = System.Drawing.ContentAlignment.TopRight;
        ((System.Windows.Forms.Label)(object)this.lblHighHeader).Font = new System.Drawing.Font("Segoe UI", 7f, System.Drawing.FontStyle.Bold);
        ((System.Windows.Forms.Control)(object)this.lblHighHeader).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lblHighHeader).Location = new System.Drawing.Point(201, 5);
        ((System.Windows.Forms.Control)(object)this.lblHighHeader).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lblHighHeader).Name = "lblHighHeader";
        ((System.Windows.Forms.Control)(object)this.lblHighHeader).Size = new System.Drawing.Size(70, 11);
        ((System.Windows.Forms.Control)(object)this.lblHighHeader).TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lblHighHeader).Text = "HIGH";
        ((System.Windows.Forms.Label)(object)this.lblHighHeader).TextAlign = System.Drawing.ContentAlignment.TopRight;
        pnlTechnicalsContent.BackColor = System.Drawing.Color.White;
        pnlTechnicalsContent.Controls.Add(pnl200DMA);
        pnlTechnicalsContent.Controls.Add(pnl100DMA);
        pnlTechnicalsContent.Controls.Add(pnl50DMA);
        pnlTechnicalsContent.Controls.Add(pnl14DMA);
        pnlTechnicalsContent.Location = new System.Drawing.Point(12, 475);
        pnlTechnicalsContent.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnlTechnicalsContent.Name = "pnlTechnicalsContent";
        pnlTechnicalsContent.Size = new System.Drawing.Size(458, 103);
        pnlTechnicalsContent.TabIndex = 0;
        pnl200DMA.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
        pnl200DMA.Controls.Add(lbl200DMAValue);
        pnl200DMA.Controls.Add(lbl200DMA);
        pnl200DMA.Location = new System.Drawing.Point(5, 73);
        pnl200DMA.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnl200DMA.Name = "pnl200DMA";
        pnl200DMA.Size = new System.Drawing.Size(449, 22);
        pnl200DMA.TabIndex = 4;
        ((System.Windows.Forms.Control)(object)this.lbl200DMAValue).Anchor = System.Windows.Forms.AnchorStyles.Left;
        ((System.Windows.Forms.Control)(object)this.lbl200DMAValue).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.lbl200DMAValue).Location = new System.Drawing.Point(313, 1);
        ((System.Windows.Forms.Control)(object)this.lbl200DMAValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lbl200DMAValue).Name = "lbl200DMAValue";
        ((System.Windows.Forms.Control)(object)this.lbl200DMAValue).Size = new System.Drawing.Size(101, 18);
        ((System.Windows.Forms.Control)(object)this.lbl200DMAValue).TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lbl200DMAValue).Text = "0.00";
        ((System.Windows.Forms.Label)(object)this.lbl200DMAValue).TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        ((System.Windows.Forms.Control)(object)this.lbl200DMA).Anchor = System.Windows.Forms.AnchorStyles.Left;
        ((System.Windows.Forms.Control)(object)this.lbl200DMA).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.lbl200DMA).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lbl200DMA).Location = new System.Drawing.Point(2, 1);
        ((System.Windows.Forms.Control)(object)this.lbl200DMA).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lbl200DMA).Name = "lbl200DMA";
        ((System.Windows.Forms.Control)(object)this.lbl200DMA).Size = new System.Drawing.Size(53, 18);
        ((System.Windows.Forms.Control)(object)this.lbl200DMA).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.lbl200DMA).Text = "200 DMA";
        ((System.Windows.Forms.Label)(object)this.lbl200DMA).TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        pnl100DMA.BackColor = System.Drawing.Color.White;
        pnl100DMA.Controls.Add(lbl100DMAValue);
        pnl100DMA.Controls.Add(lbl100DMA);
        pnl100DMA.Location = new System.Drawing.Point(5, 51);
        pnl100DMA.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnl100DMA.Name = "pnl100DMA";
        pnl100DMA.Size = new System.Drawing.Size(449, 22);
        pnl100DMA.TabIndex = 3;
        ((System.Windows.Forms.Control)(object)this.lbl100DMAValue).Anchor = System.Windows.Forms.AnchorStyles.Left;
        ((System.Windows.Forms.Control)(object)this.lbl100DMAValue).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.lbl100DMAValue).Location = new System.Drawing.Point(313, 1);
        ((System.Windows.Forms.Control)(object)this.lbl100DMAValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lbl100DMAValue).Name = "lbl100DMAValue";
        ((System.Windows.Forms.Control)(object)this.lbl100DMAValue).Size = new System.Drawing.Size(101, 18);
        ((System.Windows.Forms.Control)(object)this.lbl100DMAValue).TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lbl100DMAValue).Text = "0.00";
        ((System.Windows.Forms.Label)(object)this.lbl100DMAValue).TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        ((System.Windows.Forms.Control)(object)this.lbl100DMA).Anchor = System.Windows.Forms.AnchorStyles.Left;
        ((System.Windows.Forms.Control)(object)this.lbl100DMA).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.lbl100DMA).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lbl100DMA).Location = new System.Drawing.Point(2, 1);
        ((System.Windows.Forms.Control)(object)this.lbl100DMA).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lbl100DMA).Name = "lbl100DMA";
        ((System.Windows.Forms.Control)(object)this.lbl100DMA).Size = new System.Drawing.Size(53, 18);
        ((System.Windows.Forms.Control)(object)this.lbl100DMA).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.lbl100DMA).Text = "100 DMA";
        ((System.Windows.Forms.Label)(object)this.lbl100DMA).TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        pnl50DMA.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
        pnl50DMA.Controls.Add(lbl50DMAValue);
        pnl50DMA.Controls.Add(lbl50DMA);
        pnl50DMA.Location = new System.Drawing.Point(5, 29);
        pnl50DMA.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnl50DMA.Name = "pnl50DMA";
        pnl50DMA.Size = new System.Drawing.Size(449, 22);
        pnl50DMA.TabIndex = 2;
        ((System.Windows.Forms.Control)(object)this.lbl50DMAValue).Anchor = System.Windows.Forms.AnchorStyles.Left;
        ((System.Windows.Forms.Control)(object)this.lbl50DMAValue).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.lbl50DMAValue).Location = new System.Drawing.Point(313, 1);
        ((System.Windows.Forms.Control)(object)this.lbl50DMAValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lbl50DMAValue).Name = "lbl50DMAValue";
        ((System.Windows.Forms.Control)(object)this.lbl50DMAValue).Size = new System.Drawing.Size(101, 18);
        ((System.Windows.Forms.Control)(object)this.lbl50DMAValue).TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lbl50DMAValue).Text = "0.00";
        ((System.Windows.Forms.Label)(object)this.lbl50DMAValue).TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        ((System.Windows.Forms.Control)(object)this.lbl50DMA).Anchor = System.Windows.Forms.AnchorStyles.Left;
        ((System.Windows.Forms.Control)(object)this.lbl50DMA).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.lbl50DMA).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lbl50DMA).Location = new System.Drawing.Point(2, 1);
        ((System.Windows.Forms.Control)(object)this.lbl50DMA).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lbl50DMA).Name = "lbl50DMA";
        ((System.Windows.Forms.Control)(object)this.lbl50DMA).Size = new System.Drawing.Size(47, 18);
        ((System.Windows.Forms.Control)(object)this.lbl50DMA).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.lbl50DMA).Text = "50 DMA";
        ((System.Windows.Forms.Label)(object)this.lbl50DMA).TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        pnl14DMA.BackColor = System.Drawing.Color.White;
        pnl14DMA.Controls.Add(lbl14DMAValue);
        pnl14DMA.Controls.Add(lbl14DMA);
        pnl14DMA.Location = new System.Drawing.Point(5, 7);
        pnl14DMA.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        pnl14DMA.Name = "pnl14DMA";
        pnl14DMA.Size = new System.Drawing.Size(449, 22);
        pnl14DMA.TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lbl14DMAValue).Anchor = System.Windows.Forms.AnchorStyles.Left;
        ((System.Windows.Forms.Control)(object)this.lbl14DMAValue).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.lbl14DMAValue).Location = new System.Drawing.Point(313, 1);
        ((System.Windows.Forms.Control)(object)this.lbl14DMAValue).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lbl14DMAValue).Name = "lbl14DMAValue";
        ((System.Windows.Forms.Control)(object)this.lbl14DMAValue).Size = new System.Drawing.Size(101, 18);
        ((System.Windows.Forms.Control)(object)this.lbl14DMAValue).TabIndex = 1;
        ((System.Windows.Forms.Control)(object)this.lbl14DMAValue).Text = "0.00";
        ((System.Windows.Forms.Label)(object)this.lbl14DMAValue).TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        ((System.Windows.Forms.Control)(object)this.lbl14DMA).Anchor = System.Windows.Forms.AnchorStyles.Left;
        ((System.Windows.Forms.Control)(object)this.lbl14DMA).Font = new System.Drawing.Font("Segoe UI", 8f);
        ((System.Windows.Forms.Control)(object)this.lbl14DMA).ForeColor = System.Drawing.Color.DimGray;
        ((System.Windows.Forms.Control)(object)this.lbl14DMA).Location = new System.Drawing.Point(2, 1);
        ((System.Windows.Forms.Control)(object)this.lbl14DMA).Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        ((System.Windows.Forms.Control)(object)this.lbl14DMA).Name = "lbl14DMA";
        ((System.Windows.Forms.Control)(object)this.lbl14DMA).Size = new System.Drawing.Size(47, 18);
        ((System.Windows.Forms.Control)(object)this.lbl14DMA).TabIndex = 0;
        ((System.Windows.Forms.Control)(object)this.lbl14DMA).Text = "14 DMA";
        ((System.Windows.Forms.Label)(object)this.lbl14DMA).TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        ((System.Windows.Forms.ContainerControl)(object)this).AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
        ((System.Windows.Forms.ContainerControl)(object)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ((System.Windows.Forms.Control)(object)this).BackColor = System.Drawing.Color.White;
        ((System.Windows.Forms.Control)(object)this).Controls.Add(pnlMain);
        ((System.Windows.Forms.Control)(object)this).Font = new System.Drawing.Font("Segoe UI", 7.25f);
        ((System.Windows.Forms.Control)(object)this).Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        ((System.Windows.Forms.Control)(object)this).Name = "ucIndexDQNew";
        ((System.Windows.Forms.Control)(object)this).Size = new System.Drawing.Size(482, 632);
        pnlMain.ResumeLayout(false);
        pnlHeader.ResumeLayout(false);
        pnlHeader.PerformLayout();
        pnlPrice.ResumeLayout(false);
        pnlPrice.PerformLayout();
        pnlChange.ResumeLayout(false);
        pnlChange.PerformLayout();
        pnlDayRange.ResumeLayout(false);
        pnlDayRange.PerformLayout();
        ((System.Windows.Forms.Control)this.tablelayoutpaneldayrange).ResumeLayout(false);
        ((System.Windows.Forms.Control)this.tablelayoutpaneldayrange).PerformLayout();
        pnlTabs.ResumeLayout(false);
        pnlTabs.PerformLayout();
        pnlReturns.ResumeLayout(false);
        pnlYTDReturn.ResumeLayout(false);
        pnlYTDReturn.PerformLayout();
        pnlOneYearReturn.ResumeLayout(false);
        pnlOneYearReturn.PerformLayout();
        pnlReturnsHeader.ResumeLayout(false);
        pnlReturnsHeader.PerformLayout();
        pnlHighlights.ResumeLayout(false);
        pnlAllTime.ResumeLayout(false);
        pnl52Week.ResumeLayout(false);
        pnlMonth.ResumeLayout(false);
        pnlMonth.PerformLayout();
        pnlWeek.ResumeLayout(false);
        pnlWeek.PerformLayout();
        pnlHighlightsHeader.ResumeLayout(false);
        pnlTechnicalsContent.ResumeLayout(false);
        pnl200DMA.ResumeLayout(false);
        pnl100DMA.ResumeLayout(false);
        pnl50DMA.ResumeLayout(false);
        pnl14DMA.ResumeLayout(false);
        ((System.Windows.Forms.Control)this).ResumeLayout(false);
    }
}
