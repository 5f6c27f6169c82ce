using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using Charting.ChartData;
using Charting.Images;

namespace Charting.Graph
{
    public partial class Chart
    {
        private System.ComponentModel.IContainer components;
        private MenuStrip msChart;
        private ToolStrip tsChart, tsDraw;
        private ContextMenuStrip cmsChart;
        private ToolStripTextBox txtBaseSymbol;
        private ToolStripComboBox tscIndicators;
        private Panel pnlStatus;
        private Label lblTemplate, lblPriceStyle, lblRemainSecs;
        private Timer timer1;
        private AxStockChartX axChart;
        private ToolStripMenuItem tsmiFile, tsmiPrint, tsmiExit, tsmiChartType;
        private ToolStripMenuItem tsmiBarMain, tsmiCandleMain, tsmiLineChartMain, tsmiHLCMain;
        private ToolStripMenuItem tsmiOHLCChartMain, tsmiView, tsmiGrid, tsmiGridHorizontal;
        private ToolStripMenuItem tsmiGridVertical, tsmiScale, tsmiScaleAlign, tsmiScaleLeftAlign;
        private ToolStripMenuItem tsmiScaleRightAlign, tsmiScaleType, tsmiSemilogScale, tsmiLinearScale;
        private ToolStripMenuItem tsmiScalePrecision, tsmiDisplayTitleMain, tsmiTitleBorders, tsmiPanelSeparators;
        private ToolStripMenuItem tsmiDarvaBoxes, tsmiVolumePanel, tsmiCustomizeColors, tsmiIncSeriesWeightMain;
        private ToolStripMenuItem tsmiDecSeriesWeightMain, tsmiZoomInMain, tsmiZoomOutMain, tsmiSelectiveZoomMain;
        private ToolStripMenuItem tsmidragandzoomyaxis, tsmiResetZoomMain, tsmiCrossHairMain, tsmiStudiesMain;
        private ToolStripMenuItem tsmiTrendLineMain, tsmiEllipseMain, tsmiRectangleMain, tsmiSpeedLineMain;
        private ToolStripMenuItem tsmiGannFan, tsmiFibArcs, tsmiFibRetr, tsmiFibTimeZones;
        private ToolStripMenuItem tsmiTironeLevelsMain, tsmiRaffRegr, tsmiQuadLinesMain, tsmiErrorChanelMain;
        private ToolStripMenuItem tsmiToolsMain, tsmiAddAnnotionMain, tsmiExtendFwd, tsmiExtendBwd;
        private ToolStripButton tsbtnBaseSymbol, tsbtnCompareSymbol, tsbtn1Min, tsbtn5Min;
        private ToolStripButton tsbtn10Min, tsbtn15Min, tsbtn30Min, tsbtn60Min;
        private ToolStripButton tsbtnDayChart, tsbtnWeekChart, tsbtnMonthChart, tsbBar;
        private ToolStripButton tsbCandle, tsbLine, tsbHLC, tsbOHLC;
        private ToolStripButton tsbStandard, tsbpp, tsbrenko, tsbtnInd;
        private ToolStripButton tsbtnSignals, tsbtnAlerts, tsbtnSnapQuote, tsbtnDataView;
        private ToolStripButton tsbtnReloadData, tsbtnDwldHis, tsbtnTrendLine, tsbtnDrawEllipse;
        private ToolStripButton tsbtnDrawRectangle, tsbtnSpeedLine, tsbtnGannFan, tsbtnFibArcs;
        private ToolStripButton tsbtnFibRetr, tsbtnFibTimeZones, tsbtnTironeLevels, tsbtnRaffRegr;
        private ToolStripButton tsbtnQuadLines, tsbtnErrorChanel, tsbtnHL, tsbtnVL;
        private ToolStripButton tsbtnAddText, tsbtnDelete, tsbtnClearAll, tsbtnCrossHair;
        private ToolStripButton tsbZoomIn, tsbZoomOut, tsbtnZoomIn, tsbtnZoomOut;
        private ToolStripButton tsbtndragandzoomyaxis, tsbIncSeriesWeight, tsbDecSeriesWeight, tsbtnHGrid;
        private ToolStripButton tsbtnVGrid, tsbtnScaleLeftAlign, tsbtnScaleRightAlign, tsbtnSemilogScale;
        private ToolStripButton tsbtnLinearScale, tsbtnDisplayTitles, tsbtnTitleBorders, tsbtnPanelSeparator;
        private ToolStripButton tsbtnDarvaBoxes, tsbtnVolPanel, tsbtnCustomizeColors, tsbtnLastClose;
        private ToolStripButton tsbtnShowRSILevels;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                _chart?.Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>A tool strip button with the picture of its key; the texts are set by InitText.</summary>
        private static ToolStripButton Btn(out ToolStripButton b, string image, System.EventHandler click = null, object tag = null)
        {
            b = new ToolStripButton { Image = ChartImages.Get(image), Tag = tag, DisplayStyle = ToolStripItemDisplayStyle.Image };
            if (click != null)
                b.Click += click;
            return b;
        }

        private static ToolStripMenuItem Mi(out ToolStripMenuItem m, System.EventHandler click = null, object tag = null, params ToolStripItem[] items)
        {
            m = new ToolStripMenuItem { Tag = tag };
            m.DropDownItems.AddRange(items);
            if (click != null)
                m.Click += click;
            return m;
        }

        private static ToolStripSeparator Sep() => new ToolStripSeparator();

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            axChart = new AxStockChartX();
            ((System.ComponentModel.ISupportInitialize)axChart).BeginInit();
            SuspendLayout();

            System.EventHandler style = OnChartingStyle_Click, study = OnStudy_Click, interval = OnInterval_Click;
            msChart = new MenuStrip();
            msChart.Items.AddRange(new ToolStripItem[]
            {
                Mi(out tsmiFile, null, null, Mi(out tsmiPrint), Mi(out tsmiExit)),
                Mi(out tsmiChartType, null, null,
                    Mi(out tsmiBarMain, style, (int)ChartingStyle.Bar), Mi(out tsmiCandleMain, style, (int)ChartingStyle.Candle),
                    Mi(out tsmiLineChartMain, style, (int)ChartingStyle.Line), Mi(out tsmiHLCMain, style, (int)ChartingStyle.HLC),
                    Mi(out tsmiOHLCChartMain, style, (int)ChartingStyle.OLHC)),
                Mi(out tsmiView, null, null,
                    Mi(out tsmiGrid, null, null, Mi(out tsmiGridHorizontal), Mi(out tsmiGridVertical)),
                    Mi(out tsmiScale, null, null,
                        Mi(out tsmiScaleAlign, null, null, Mi(out tsmiScaleLeftAlign), Mi(out tsmiScaleRightAlign)),
                        Mi(out tsmiScaleType, null, null, Mi(out tsmiSemilogScale), Mi(out tsmiLinearScale)),
                        Mi(out tsmiScalePrecision)),
                    Mi(out tsmiDisplayTitleMain), Mi(out tsmiTitleBorders), Mi(out tsmiPanelSeparators), Mi(out tsmiDarvaBoxes),
                    Mi(out tsmiVolumePanel), Mi(out tsmiCustomizeColors), Sep(),
                    Mi(out tsmiIncSeriesWeightMain), Mi(out tsmiDecSeriesWeightMain), Sep(),
                    Mi(out tsmiZoomInMain), Mi(out tsmiZoomOutMain), Mi(out tsmiSelectiveZoomMain), Mi(out tsmidragandzoomyaxis),
                    Mi(out tsmiResetZoomMain), Mi(out tsmiCrossHairMain)),
                // the study numbers are the StudyType values the chart control draws
                Mi(out tsmiStudiesMain, null, null,
                    Mi(out tsmiTrendLineMain, OnTrendLine_Click), Mi(out tsmiEllipseMain, study, 1), Mi(out tsmiRectangleMain, study, 11),
                    Mi(out tsmiSpeedLineMain, study, 2), Mi(out tsmiGannFan, study, 3), Mi(out tsmiFibArcs, study, 4),
                    Mi(out tsmiFibRetr, study, 5), Mi(out tsmiFibTimeZones, study, 6), Mi(out tsmiTironeLevelsMain, study, 7),
                    Mi(out tsmiRaffRegr, study, 8), Mi(out tsmiQuadLinesMain, study, 9), Mi(out tsmiErrorChanelMain, study, 10)),
                Mi(out tsmiToolsMain, null, null, Mi(out tsmiAddAnnotionMain)),
            });

            txtBaseSymbol = new ToolStripTextBox { AutoCompleteMode = AutoCompleteMode.SuggestAppend, AutoCompleteSource = AutoCompleteSource.CustomSource, Width = 120 };
            txtBaseSymbol.GotFocus += txtBaseSymbol_GotFocus;
            tscIndicators = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 170 };
            tscIndicators.KeyDown += tscIndicators_KeyDown;
            tsChart = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            tsChart.Items.AddRange(new ToolStripItem[]
            {
                Btn(out tsbtnBaseSymbol, "SYMBOLSELECTOR", OnSelectSymbol_Click), txtBaseSymbol, Btn(out tsbtnCompareSymbol, "COMPARE"), Sep(),
                Btn(out tsbtn1Min, "1MIN", interval, ChartPreferences.TYPE_1_MIN), Btn(out tsbtn5Min, "5MIN", interval, ChartPreferences.TYPE_5_MIN),
                Btn(out tsbtn10Min, "10MIN", interval, ChartPreferences.TYPE_10_MIN), Btn(out tsbtn15Min, "15MIN", interval, ChartPreferences.TYPE_15_MIN),
                Btn(out tsbtn30Min, "30MIN", interval, ChartPreferences.TYPE_30_MIN), Btn(out tsbtn60Min, "60MIN", interval, ChartPreferences.TYPE_60_MIN),
                Btn(out tsbtnDayChart, "DAILY", interval, ChartPreferences.TYPE_EOD), Btn(out tsbtnWeekChart, "WEEKLY", interval, ChartPreferences.TYPE_WEEKLY),
                Btn(out tsbtnMonthChart, "MONTHLY", interval, ChartPreferences.TYPE_MONTHLY), Sep(),
                Btn(out tsbBar, "BAR", style, (int)ChartingStyle.Bar), Btn(out tsbCandle, "CANDLE", style, (int)ChartingStyle.Candle),
                Btn(out tsbLine, "LINE", style, (int)ChartingStyle.Line), Btn(out tsbHLC, "HLC", style, (int)ChartingStyle.HLC),
                Btn(out tsbOHLC, "OHLC", style, (int)ChartingStyle.OLHC), Sep(),
                Btn(out tsbStandard, "STANDARD", OnStandard_Click), Btn(out tsbpp, "POINTFIG", OnPricePointFig_Click), Btn(out tsbrenko, "RENKO", OnRenko_Click), Sep(),
                tscIndicators, Btn(out tsbtnInd, "INDICATOR", tsbtnInd_Click), Btn(out tsbtnSignals, "SIGNALS"), Sep(),
                Btn(out tsbtnAlerts, "ALERT"), Btn(out tsbtnSnapQuote, "SNAPQUOTE"), Btn(out tsbtnDataView, "DATAVIEW"),
                Btn(out tsbtnReloadData, "RELOAD"), Btn(out tsbtnDwldHis, "DOWNLOAD", OnDownloadHistory_Click),
            });
            tsbtn5Min.Checked = true;

            tsDraw = new ToolStrip { Dock = DockStyle.Left, GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow };
            tsDraw.Items.AddRange(new ToolStripItem[]
            {
                Btn(out tsbtnTrendLine, "TRENDLINE", OnTrendLine_Click), Btn(out tsbtnDrawEllipse, "ELLIPSE", study, 1),
                Btn(out tsbtnDrawRectangle, "RECTANGLE", study, 11), Btn(out tsbtnSpeedLine, "SPEEDLINES", study, 2),
                Btn(out tsbtnGannFan, "GANNFAN", study, 3), Btn(out tsbtnFibArcs, "FIBARCS", study, 4), Btn(out tsbtnFibRetr, "FIBRETR", study, 5),
                Btn(out tsbtnFibTimeZones, "FIBTIMEZONES", study, 6), Btn(out tsbtnTironeLevels, "TIRONELEVELS", study, 7),
                Btn(out tsbtnRaffRegr, "RAFFREGR", study, 8), Btn(out tsbtnQuadLines, "QUADLINES", study, 9), Btn(out tsbtnErrorChanel, "ERRORCHANNEL", study, 10),
                Btn(out tsbtnHL, "HLINE"), Btn(out tsbtnVL, "VLINE"), Btn(out tsbtnAddText, "TEXT"), Btn(out tsbtnDelete, "DELETE"), Btn(out tsbtnClearAll, "CLEARALL"), Sep(),
                Btn(out tsbtnCrossHair, "CROSSHAIR"), Btn(out tsbZoomIn, "ZOOMIN"), Btn(out tsbZoomOut, "ZOOMOUT"), Btn(out tsbtnZoomIn, "ZOOMIN"),
                Btn(out tsbtnZoomOut, "ZOOMOUT"), Btn(out tsbtndragandzoomyaxis, "ZOOMYAXIS"), Btn(out tsbIncSeriesWeight, "INCWEIGHT"), Btn(out tsbDecSeriesWeight, "DECWEIGHT"), Sep(),
                Btn(out tsbtnHGrid, "HGRID"), Btn(out tsbtnVGrid, "VGRID"), Btn(out tsbtnScaleLeftAlign, "SCALELEFT"), Btn(out tsbtnScaleRightAlign, "SCALERIGHT"),
                Btn(out tsbtnSemilogScale, "SEMILOG"), Btn(out tsbtnLinearScale, "LINEAR"), Btn(out tsbtnDisplayTitles, "TITLES"), Btn(out tsbtnTitleBorders, "TITLEBORDER"),
                Btn(out tsbtnPanelSeparator, "SEPARATOR"), Btn(out tsbtnDarvaBoxes, "DARVAS"), Btn(out tsbtnVolPanel, "VOLUME"), Btn(out tsbtnCustomizeColors, "COLORS"),
                Btn(out tsbtnLastClose, "LASTCLOSE"), Btn(out tsbtnShowRSILevels, "RSLEVELS"),
            });

            // extending works on the trend line selected last
            cmsChart = new ContextMenuStrip(components);
            cmsChart.Items.AddRange(new ToolStripItem[] { Mi(out tsmiExtendFwd, OnExtendTrendLineFwd_Click), Mi(out tsmiExtendBwd, OnExtendTrendLineBwd_Click) });
            tsmiExtendFwd.Text = "Extend Right";
            tsmiExtendBwd.Text = "Extend Left";

            lblTemplate = new Label { AutoSize = true, Dock = DockStyle.Left };
            lblPriceStyle = new Label { AutoSize = true, Dock = DockStyle.Left };
            lblRemainSecs = new Label { AutoSize = true, Dock = DockStyle.Right };
            pnlStatus = new Panel { Dock = DockStyle.Bottom, Height = 18 };
            pnlStatus.Controls.AddRange(new Control[] { lblRemainSecs, lblPriceStyle, lblTemplate });

            timer1 = new Timer(components) { Interval = 250 };
            timer1.Tick += timer1_Tick;

            axChart.Dock = DockStyle.Fill;
            axChart.Name = "axChart";
            axChart.ContextMenuStrip = cmsChart;
            axChart.ClickEvent += OnChartClick;

            Controls.Add(axChart);
            Controls.Add(tsDraw);
            Controls.Add(pnlStatus);
            Controls.Add(tsChart);
            Controls.Add(msChart);
            Name = "Chart";
            Size = new System.Drawing.Size(1000, 620);
            ((System.ComponentModel.ISupportInitialize)axChart).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
