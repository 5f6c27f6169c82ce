/*
 * Shows one chosen metric for every symbol of a selected index, FnO-underlying list or watchlist
 * as elements of marketMeterCtrlNew, with a six-bucket histogram of the same values in
 * dataRangeControl. OnLoad fills the combos, applies default and saved selections, then
 * PerformInitialDataLoad resolves the market id, builds the index list and loads tokens into
 * idxTokens through ProcessData. cbType1_SelectedIndexChanged rebuilds every element, while
 * UpdateSymbol, driven by timer1 and the refresh icon, only updates existing ones. _isInitializing
 * mutes the combo handlers during OnLoad, _oldTokens holds on-demand subscriptions to release on
 * change or close, and selections are remembered per market and persisted through Store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;


using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Core;
using Symbols;
using Data;
using System.Xml.Linq;
using System.Threading;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Control = System.Windows.Forms.Control;
using Label = System.Windows.Forms.Label;
using PictureBox = System.Windows.Forms.PictureBox;
using Timer = System.Windows.Forms.Timer;
using Images;
using Evviro;
using WL;
using Net;
using ExData;
using AppLogs;
using Strings;
using Application = System.Windows.Forms.Application;
using Font = System.Drawing.Font;
using ComboBox = System.Windows.Forms.ComboBox;
using Prog. 
Properties;


namespace Prog
{
    public class FrmMarketMeterNew : WSForm
    {
        /// <summary>
        /// Windows message id for a key release (0x101); ProcessKeyPreview compares each previewed
        /// message against it so Escape closes the form on release rather than on press.
        /// </summary>
        private const int WM_KEYUP = 257;
        /// <summary>
        /// Tokens currently shown. The field is readonly and never replaced: LoadTokenList clears
        /// and refills this same instance, so every metric branch iterates whatever the last
        /// successful ProcessData loaded.
        /// </summary>
        private readonly List<int> idxTokens = new List<int>();
        /// <summary>
        /// Gate for the redraw at the end of cbIndex1_SelectedIndexChanged. It starts false and is
        /// set true by PerformInitialDataLoad and after each index change, so an index change
        /// arriving before either of those loads tokens without redrawing.
        /// </summary>
        private bool indexFlag;
        /// <summary>
        /// Tokens registered through DataParseSnap.AddOnDemandFnOTokens. They are handed to
        /// BList.RemoveTradeFnOToken when the index or market changes and again in
        /// FrmMarketMeterNew_FormClosing; an empty list means nothing is currently registered.
        /// </summary>
        private List<int> _oldTokens;
        /// <summary>
        /// Market id of the selected market, obtained from UC.GetBrokerMktID. SIMap and CashInFO
        /// lookups use it, and SetIndexCombo picks its default index from it.
        /// </summary>
        private int mid;
        /// <summary>
        /// Index and market positions that last loaded tokens successfully. Comparing them with
        /// selInd and selXch tells whether on-demand tokens must be swapped, and LoadTokenList
        /// restores cbIndex1 to oldselInd when a list is too large.
        /// </summary>
        private int oldselInd;
        private int oldselXch;
        /// <summary>
        /// Position in cbIndex1 of the current selection, recorded by the index handler and
        /// PerformInitialDataLoad.
        /// </summary>
        private int selInd;
        /// <summary>
        /// Position in cbType1; both metric switches turn it back into a comboitems name with
        /// Enum.Parse, so cbType1 items must stay in enum order.
        /// </summary>
        private int selTypeIndex;
        /// <summary>
        /// Position in cbMarket1, not a broker market index. SetText omits MCX and appends the
        /// watchlist entry last, so the code compares this value with the broker market count and
        /// resolves real market ids by name.
        /// </summary>
        private int selXch;
        /// <summary>
        /// True while OnLoad sets combo selections programmatically. The market, index and type
        /// handlers return at once while it is set, so PerformInitialDataLoad can read the
        /// selections and load data itself exactly once.
        /// </summary>
        private bool _isInitializing = false;
        /// <summary>
        /// One-shot timer created by each refresh click; its only tick re-enables pictureBox1 and
        /// disposes the timer again.
        /// </summary>
        private Timer _refreshTimer;
        private ToolTip _refreshToolTip;


        /// <summary>
        /// Metric choices in display order. SetText adds one cbType1 entry per name, localised
        /// through Strings.Get, and value i sits at combo position i; the switches in UpdateSymbol
        /// and cbType1_SelectedIndexChanged branch on these names as strings.
        /// </summary>
        enum comboitems
        {
            MKT_CHGPERC = 0, SYMBOL_TPRICE, SYM_PERATIO, SYM_MARKETCAPCr, ONE_YER_RET, YER_TODATE_RET,SYM_RANGE,
            SYM_RANGEPERC, SYMBOL_TOTVOLLK, SYMBOL_TOTVALCR
        }

        /// <summary>
        /// 'i' means cbIndex1 lists index names resolved through SIMap, 'w' means it lists
        /// watchlists resolved through WList. ProcessData and BuildIndexDict branch on it.
        /// </summary>
        private char listType = 'i';
        /// <summary>
        /// Text of the selected cbIndex1 item: an index name, a watchlist name, or the literal
        /// "Underlying FnO Scrips", which ProcessData maps to Symbols.CashInFO.
        /// </summary>
        private string selIndName = "";
        /// <summary>
        /// Text of the selected cbMarket1 item; it keys prevSelectedComboItems.
        /// </summary>
        private string selXchName = "";

        private Color black2 = Color.FromArgb(57, 52, 51);
        private Color black1 = Color.FromArgb(59, 59, 59);
        private Color white1 = Color.FromArgb(225, 225, 225);//White
        private Color white2 = Color.FromArgb(230, 230, 230);//Grayish
        /// <summary>
        /// Index name read from Store by SetControls. BuildIndexDict runs later, so the name is
        /// held here until SetIndexCombo can select it if the rebuilt list contains it.
        /// </summary>
        private string savedIndexItem = string.Empty;
        /// <summary>
        /// Last index and metric texts chosen per market name, written by SaveComboPerMarket.
        /// Switching back to a market restores both from here before falling back to saved or
        /// default choices; an entry is overwritten on each metric change.
        /// </summary>
        private Dictionary<string, SelComboItem> prevSelectedComboItems = new Dictionary<string, SelComboItem>();





        public FrmMarketMeterNew()
        {
            // ApplyTheme below needs panel1, so it must follow InitializeComponent.
            InitializeComponent();

            _oldTokens = new List<int>();
            // Subscription is removed in OnHandleDestroyed; without that removal the event manager
            // would keep calling into a closed form.
            Core.EventManager.Add("ThemeChanged", ThemeChanged);
            ApplyTheme();
        }
       

        private void ThemeChanged(object obj)
        {
            ApplyTheme();
        }

        /// <summary>
        /// Theme id 0 selects black background with white text; any other id gives white with black
        /// text. The panel1 null guard covers calls made before the designer controls exist.
        /// </summary>
        private void ApplyTheme()
        {
            if (panel1 == null) return;

            bool isBlackTheme = Core.Table.Themes.CurrentThemeId() == 0;
            Color themeBack = isBlackTheme ? Color.Black : Color.White;
            Color themeFore = isBlackTheme ? Color.White : Color.Black;

            panel1.BackColor = themeBack;
            pictureBox1.BackColor = themeBack;
            this.ForeColor = themeFore;
            this.tableLayoutPanel2.BackColor = themeBack;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // 27 is the Escape virtual-key code. The message is still passed to the base
                // afterwards, so previewing continues normally.
                if ((int)m.WParam == 27)
                {
                    this.Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        public override bool Accept(object args)
        {
            // Accepts any argument unconditionally.
            return true;
        }

        /// <summary>
        /// Wired to the Load event in InitializeComponent. OnLoad calls base.OnLoad first, so this
        /// runs before SetText and the initial data load. The BackColor set here replaces the one
        /// ApplyTheme gave pictureBox1, and TabStop becomes true although the designer sets it
        /// false.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            Logs.WriteFeatureCount("MKTMETER");
            pictureBox1.Image = Images.Images.Get("REFRESH");
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.BackColor = Core.Table.Themes.Color1;
            pictureBox1.Cursor = Cursors.Hand;
            pictureBox1.TabStop = true;
            _refreshToolTip = new ToolTip();
            _refreshToolTip.InitialDelay = 500;
            _refreshToolTip.ShowAlways = true;
            _refreshToolTip.SetToolTip(pictureBox1, "Refresh");
        }

        /// <summary>
        /// Called to (re)fill localised texts. It sets sort to index 1 ("Decending") and flow to
        /// index 0 ("Left to Right"); each assignment raises that combo's handler, which applies
        /// the choice to marketMeterCtrlNew. The null guard returns when the designer controls
        /// don't exist yet.
        /// </summary>
        protected override void SetText()
        {
            if (sortToolStripSplitButton1 == null)
                return;
            Text = Strings.Strings.Get("MKTMETER");
            sortToolStripSplitButton1.SelectedIndex = 1;
            FlowToolStripSplitButton1.SelectedIndex = 0;

            cbMarket1.Items.Clear();
            // Markets come from the broker list with MCX skipped, so combo positions after a
            // skipped entry no longer equal broker indices; that is why later code maps names back
            // through GetBrokerMktIndex.
            for (int i = 0; i < Core.UC.GetBrokerMktCount(); i++)
            {
                var mktName = Core.UC.GetMarketName(Core.UC.GetBrokerMktID(i));
                if (mktName != "MCX")
                {
                    cbMarket1.Items.Add(mktName);
                }
            }

            // Appended last on purpose: code treats the final cbMarket1 position as the watchlist
            // source.
            cbMarket1.Items.Add(Strings.Strings.Get("WATCHLIST"));

          

            cbType1.Items.Clear();
            // Enum.Parse with the numeric string yields the name for that value, e.g. i = 2 gives
            // "SYM_PERATIO", whose localised text becomes the third item.
            for (int i = 0; i < Enum.GetNames(typeof(comboitems)).Length; i++)
            {
                var comboName = Enum.Parse(typeof(comboitems), i.ToString()).ToString();
                cbType1.Items.Add(Strings.Strings.Get(comboName));
            }
        }

        /// <summary>
        /// Persists "market,index,type" as one comma-joined string under "MarketMeter", only when
        /// all three combos have a selection. SetControls splits on commas, so the format relies on
        /// none of the three texts containing one. Called from Dispose.
        /// </summary>
        private void SaveControls()
        {
            if (cbMarket1.SelectedItem != null && cbIndex1.SelectedItem != null && cbType1.SelectedItem != null)
            {
                Store.Insert("MarketMeter", cbMarket1.SelectedItem + "," + cbIndex1.SelectedItem + "," + cbType1.SelectedItem);
            }

        }

        /// <summary>
        /// Restores the choices SaveControls stored. It runs while _isInitializing is true, so
        /// setting cbMarket1 triggers no loading; the index is only remembered in savedIndexItem
        /// because cbIndex1 is built afterwards.
        /// </summary>
        private void SetControls()
        {
            string controlValues = Store.Get("MarketMeter");

            if (string.IsNullOrEmpty(controlValues))
            {
                return;
            }

            // RemoveEmptyEntries drops empty parts, so a blank field shifts later fields left
            // instead of yielding an empty string.
            var conArr = controlValues.Split(new[]
                { "," }, StringSplitOptions.RemoveEmptyEntries);

            // At least a market and an index are required; a string with one part leaves the
            // default exchange selection from SelectDefaultExchange in place.
            if (conArr.Length < 2)
            {
                return;
            }

            cbMarket1.SelectedItem = conArr[0];
            savedIndexItem = conArr[1];

            // The type text is localised, so it is applied only when the current cbType1 items
            // still contain it.
            if(conArr.Length > 2 && cbType1.Items.Contains(conArr[2]))
                cbType1.SelectedItem = conArr[2];
        }

        /// <summary>
        /// Uses the login's default exchange id directly as a cbMarket1 position, guarded against
        /// an out-of-range value. When called from cbMarket1_SelectedIndexChanged outside
        /// initialisation, changing the selection raises that handler again for the default market.
        /// </summary>
        private void SelectDefaultExchange()
        {
            if (cbMarket1.Items.Count > LoginManager.SetDefaultExchangeID)
                cbMarket1.SelectedIndex = LoginManager.SetDefaultExchangeID;
        }

        /// <summary>
        /// Linear search of broker markets by name, returning the broker index that
        /// UC.GetBrokerMktID expects. When no broker market has that name it returns selXch, the
        /// combo position.
        /// </summary>
        private int GetBrokerMktIndex(string mktName)
        {
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                if (UC.GetMarketName(UC.GetBrokerMktID(i)) == mktName)
                    return i;
            }
            return selXch;
        }

 

        /// <summary>
        /// Rebuilds cbIndex1 for the selected source. Watchlists are used when the market position
        /// is at or past the broker count minus one or listType is 'w'. Otherwise main ("M")
        /// indices come first, then "Underlying FnO Scrips", then a separator line and sorted
        /// secondary ("SR") indices. Any list with more tokens than FeatureMaster.TotalSymbol is
        /// left out. It ends in SetIndexCombo, whose selection starts token loading.
        /// </summary>
        private void BuildIndexDict()
        {
            if (cbIndex1 == null)
                return;
            cbIndex1.Items.Clear();
            if (selXch >= UC.GetBrokerMktCount() - 1 || listType == 'w')
            {
                LoadWatchListToCombo();
                SetIndexCombo();
                return;
            }
            
            var mainI = SIMap.Indices(mid, "M");
            var secI = SIMap.Indices(mid, "SR");

            if (mainI != null && mainI.Length > 0)
            {
                
                foreach (var mI in mainI)
                {
                    var temp= SIMap.MappedTokensList(mid, mI);
                    // Lists that are null or exceed the licensed symbol count are omitted here, so
                    // LoadTokenList's size message should normally not be reached for index lists.
                    if (temp != null && temp.Count <= FeatureMaster.TotalSymbol)
                    {
                        cbIndex1.Items.Add(mI);
                    }
                }
                
                // Offered only inside the main-index block, so a market without main indices never
                // shows the FnO entry.
                var temp2 = Symbols.Symbols.CashInFO(mid);
                if (temp2 != null && temp2.Count <= FeatureMaster.TotalSymbol)
                {
                    cbIndex1.Items.Add("Underlying FnO Scrips");
                }
            }

            if (secI != null && secI.Length > 0)
            {
                // Secondary names are sorted alphabetically in place; main names keep SIMap's
                // order.
                Array.Sort(secI);
                // The separator is added only when more than one item precedes it, e.g. with a
                // single main index and no FnO entry the secondary names follow it directly.
                if (cbIndex1.Items.Count > 1)
                    cbIndex1.Items.Add("__________________________");
                foreach (var sI in secI)
                {
                    var temp=SIMap.MappedTokensList(mid, sI);
                    if (temp != null && temp.Count <= FeatureMaster.TotalSymbol)
                    {
                        cbIndex1.Items.Add(sI);
                    }
                }
            }

            SetIndexCombo();
        }


        /// <summary>
        /// Picks the initial cbIndex1 item in priority order: the choice remembered for this
        /// market, the name saved in Store, then a per-market default. Outside initialisation the
        /// assignment raises cbIndex1_SelectedIndexChanged, which loads the tokens. Does nothing
        /// for an empty list.
        /// </summary>
        private void SetIndexCombo()
        {
            if (cbIndex1.Items.Count > 0)
            {
                if (prevSelectedComboItems.ContainsKey(cbMarket1.SelectedItem.ToString()))
                {
                    // IndexOf returns -1 when the remembered name is no longer listed, which
                    // leaves cbIndex1 with no selection.
                    cbIndex1.SelectedIndex =
                        cbIndex1.Items.IndexOf(prevSelectedComboItems[selXchName].Index);
                    return;
                }
                if (cbIndex1.Items.Contains(savedIndexItem))
                {
                    cbIndex1.SelectedIndex = cbIndex1.Items.IndexOf(savedIndexItem);
                    return;
                }

                // Market id 1 prefers the FnO entry and falls back to the first item; market id 2
                // selects "SENSEX", and if that name is absent IndexOf gives -1 and nothing is
                // selected.
                if (mid == 1)
                {
                    cbIndex1.SelectedIndex = cbIndex1.Items.Contains("Underlying FnO Scrips") ? cbIndex1.Items.IndexOf("Underlying FnO Scrips") : 0;
                }
                else if (mid == 2)
                {
                    cbIndex1.SelectedIndex = cbIndex1.Items.IndexOf("SENSEX");
                }
                else
                {
                    cbIndex1.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Resolves selIndName to a token list and copies it into idxTokens through LoadTokenList.
        /// Watchlists go through WList; otherwise the SIMap list is used, replaced by
        /// Symbols.CashInFO for the FnO entry. Any exception is logged and reported as false,
        /// leaving idxTokens as it was.
        /// </summary>
        private bool ProcessData()
        {
            try
            {
                List<int> t;
                if (listType == 'w')
                {
                    t = WList.GetWLItems(selIndName);
                    return LoadTokenList(t);
                }
                
                    t= SIMap.MappedTokensList(mid, selIndName);
                    if(selIndName== "Underlying FnO Scrips")
                        t = Symbols.Symbols.CashInFO(mid);
                 
                    return LoadTokenList(t);
                
            }
            catch (Exception e)
            {
                Logs.Write(e);
                return false;
            }
        }


        /// <summary>
        /// Returns true only when idxTokens now holds t's tokens in order. Null clears idxTokens
        /// and returns false. A list longer than FeatureMaster.TotalSymbol shows a message, clears
        /// idxTokens and, when the market hasn't changed, puts cbIndex1 back to the last good
        /// index, which raises the index handler again for that index.
        /// </summary>
        private bool LoadTokenList(List<int> t)
        {
            if (t == null)
            {
                idxTokens.Clear();
                return false;
            }

            if (t.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                idxTokens.Clear();
                if (selXch == oldselXch)
                {
                    cbIndex1.SelectedIndex = oldselInd;
                }
                return false;
            }

            idxTokens.Clear();
            // Copies element by element instead of keeping t, so later changes to the source lists
            // don't alter what is displayed.
            foreach (var item in t)
            {
                    idxTokens.Add(item);
            }

            return true;
        }


        /// <summary>
        /// Precision used both to round histogram boundaries and values and to choose the label
        /// number format.
        /// </summary>
        public enum DecimalType
        {
            TwoDecimals,
            OneDecimal,
            NoDecimals
        }


        /// <summary>
        /// Returns parts evenly spaced values from start to end inclusive, each rounded to the
        /// requested decimals. Step is (end - start) / (parts - 1), hence parts below 2 is
        /// rejected. Example: start -3, end 3, parts 7 gives step 1 and -3, -2, -1, 0, 1, 2, 3.
        /// </summary>
        private static List<float> SplitRange(double start, double end, int parts, DecimalType decimalType)
        {
            if (parts < 2) throw new ArgumentException("Parts must be >= 2");

            int decimals;
            switch (decimalType)
            {
                case DecimalType.TwoDecimals: decimals = 2; break;
                case DecimalType.OneDecimal: decimals = 1; break;
                case DecimalType.NoDecimals: decimals = 0; break;
                default: decimals = 2; break;
            }

            var result = new List<float>(parts);
            double step = (end - start) / (parts - 1);

            for (int i = 0; i < parts; i++)
            {
                double val = start + (i * step);

                // Force exact 0.0 if very close to zero
                if (Math.Abs(val) < 1e-9)
                    val = 0.0;

                // Round to given decimals
                val = Math.Round(val, decimals, MidpointRounding.AwayFromZero);
                // Rounding uses MidpointRounding.AwayFromZero, so with one decimal a midpoint such
                // as 2.25 becomes 2.3 and -2.25 becomes -2.3.
                result.Add((float)val);
            }

            return result;
        }

        /// <summary>
        /// Builds the six-bucket histogram for the values just drawn. Bounds are floored and ceiled
        /// at the chosen precision, split into 7 boundaries, and each value rounded to the same
        /// precision is counted in [b[i], b[i+1]), with the last bucket also taking its upper edge.
        /// The suffix comes from marketMeterCtrlNew, so callers set Suffix before calling this.
        /// </summary>
        private void UpdateDataRangeControl(List<float> values, DecimalType type)
        {
            if (dataRangeControl == null) return;

            float minVal = 0.0f;
            float maxVal = 0.0f;
            // An empty list keeps both bounds at 0, giving seven zero boundaries, an all-zero
            // distribution and a "(0)" label.
            if (values.Count > 0)
            {
                minVal = values.Min();
                maxVal = values.Max();
            }



           


            int decimals;
            switch (type)
            {
                case DecimalType.TwoDecimals: decimals = 2; break;
                case DecimalType.OneDecimal: decimals = 1; break;
                case DecimalType.NoDecimals: decimals = 0; break;
                default: decimals = 2; break;
            }
            // Widening to the precision grid keeps the extremes inside the range. With one
            // decimal, min -2.34 becomes floor(-23.4)/10 = -2.4 and max 3.41 becomes ceil(34.1)/10
            // = 3.5.
            float minRound = (float)(Math.Floor(minVal * Math.Pow(10, decimals)) / Math.Pow(10, decimals));
            float maxRound = (float)(Math.Ceiling(maxVal * Math.Pow(10, decimals)) / Math.Pow(10, decimals));

            var boundaries = SplitRange(minRound, maxRound, 7, type);

            var distribution = new int[6];
            foreach (var raw in values)
            {
                // Values are rounded the same way as the boundaries so a value equal to an edge
                // compares equal. Example with boundaries -3..3 step 1: 0.04 becomes 0.0 and lands
                // in bucket 3, [0, 1); 3.0 lands in bucket 5 via the inclusive last range.
                var val = (float)Math.Round(raw, decimals, MidpointRounding.AwayFromZero);


                for (int i = 0; i < boundaries.Count - 1; i++)
                {
                    // The last range is closed on both ends so the maximum is counted. If all
                    // values are equal, e.g. {5, 5}, all boundaries are 5, every half-open test
                    // fails and both values fall into bucket 5.
                    if (i == boundaries.Count - 2)
                    {
                        if (val >= boundaries[i] && val <= boundaries[i + 1])
                        {
                            distribution[i]++; // inclusive for last
                            break;
                        }
                    }
                    else
                    {
                        if (val >= boundaries[i] && val < boundaries[i + 1])
                        {
                            distribution[i]++; // inclusive start
                            break;
                        }
                    }
                }
            }

            string numberFormat;
            switch (type)
            {
                case DecimalType.TwoDecimals:
                    // "0.##" shows up to two decimals and drops trailing zeros; "0.0" always shows
                    // one decimal; "0" shows none.
                    numberFormat = "0.##";
                    break;
                case DecimalType.OneDecimal:
                    numberFormat = "0.0";
                    break;
                case DecimalType.NoDecimals:
                    numberFormat = "0";
                    break;
                default:
                    numberFormat = "0.##";
                    break;
            }

            // The label shows how many values were placed in a bucket, wrapped in parentheses,
            // e.g. "(48)".
            string centerLabel = $"({distribution.Sum()})";

            dataRangeControl.MinValue = minRound;
            dataRangeControl.MaxValue = maxRound;

            dataRangeControl.SetData(boundaries, distribution, marketMeterCtrlNew.Suffix, centerLabel, numberFormat);
        }



        /// <summary>
        /// Periodic refresh called by timer1 every 10 seconds and by the refresh icon. Unlike
        /// cbType1_SelectedIndexChanged it adds nothing: it pushes new values into existing
        /// elements with UpdateElement, keyed by Symbols.Ticker, then rebuilds the histogram. Each
        /// branch closes BeginUpdate with EndUpdate in a finally block so a failing element can't
        /// leave the control suspended; exceptions are logged.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            try
            {
                if (cbIndex1 == null)
                    return;
                if (cbIndex1.Items.Count <= 0)
                {
                    return;
                }

                if (marketMeterCtrlNew == null)
                    return;
                if (idxTokens == null)
                    return;
                

                string symName;
                float ltp, val;
                float range = 0;
                // The selected position becomes the comboitems name, so branch selection depends
                // on cbType1 order matching the enum.
                switch (Enum.Parse(typeof(comboitems), selTypeIndex.ToString()).ToString())
                {
                    case "SYMBOL_TPRICE":
                        var ltps = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();
                        try
                        {
                            idxTokens.ForEach(t =>
                            {
                                symName = Symbols.Symbols.Ticker(t);
                                if (string.IsNullOrWhiteSpace(symName))
                                    return;
                                // A failed parse leaves ltp at 0, and zero prices are skipped, so
                                // such symbols are neither updated nor counted in the histogram.
                                float.TryParse(Symbol.Value(t, "SYMBOL_TPRICE"), out ltp);
                                if (ltp == 0)
                                    return;
                                marketMeterCtrlNew.UpdateElement(symName, ltp);
                                ltps.Add(ltp);
                            });
                        }
                        finally
                        {
                            marketMeterCtrlNew.EndUpdate();
                        }
                        UpdateDataRangeControl(ltps, DecimalType.NoDecimals);
                        break;
                    case "MKT_CHGPERC":
                        var changePercValues = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();
                        try
                        {
                            idxTokens.ForEach(t =>
                            {
                                symName = Symbols.Symbols.Ticker(t);
                                if (string.IsNullOrWhiteSpace(symName))
                                    return;
                                float.TryParse(Symbol.Value(t, "SYMBOL_CHANGEPC"), out val);
                                marketMeterCtrlNew.UpdateElement(symName, val);
                                changePercValues.Add(val);
                            });
                        }
                        finally
                        {
                            marketMeterCtrlNew.EndUpdate();
                        }
                        UpdateDataRangeControl(changePercValues, DecimalType.OneDecimal);
                        break;
                    case "SYMBOL_TOTVOLLK":
                        var vols = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();
                        try
                        {
                            idxTokens.ForEach(t =>
                            {
                                // Suffix is set inside the loop, once per token; it has to be in
                                // place before UpdateDataRangeControl reads it after the loop.
                                marketMeterCtrlNew.Suffix = " L";
                                symName = Symbols.Symbols.Ticker(t);
                                if (string.IsNullOrWhiteSpace(symName))
                                    return;
                                float.TryParse(Symbol.Value(t, "SYMBOL_TOTVOL"), out val);
                                // Total volume in units of 100,000, rounded to four decimals; e.g.
                                // 2,500,000 becomes 25. Symbols whose result is 0 are skipped.
                                val = val / 100000;
                                val = (float)Math.Round(val, 4);
                                if (val == 0)
                                    return;
                                vols.Add(val);
                                marketMeterCtrlNew.UpdateElement(symName, val);
                            });
                        }
                        finally
                        {
                            marketMeterCtrlNew.EndUpdate();
                        }
                        UpdateDataRangeControl(vols, DecimalType.NoDecimals);
                        break;

                    case "SYM_RANGE":
                        var ranges = new List<float>();
                        float h, l;
                        marketMeterCtrlNew.BeginUpdate();
                        try
                        {
                            idxTokens.ForEach(t =>
                            {
                                symName = Symbols.Symbols.Ticker(t);
                                if (string.IsNullOrWhiteSpace(symName))
                                    return;
                                float.TryParse(Symbol.Value(t, "SYMBOL_HIGH"), out h);
                                float.TryParse(Symbol.Value(t, "SYMBOL_LOW"), out l);
                                // Day range as high minus low; a side that fails to parse counts
                                // as 0.
                                range = h - l;
                                ranges.Add(range);
                                marketMeterCtrlNew.UpdateElement(symName, range);
                            });
                        }
                        finally
                        {
                            marketMeterCtrlNew.EndUpdate();
                        }
                        UpdateDataRangeControl(ranges, DecimalType.OneDecimal);
                        break;

                    case "SYM_RANGEPERC":
                        var rangePercValues = new List<float>();
                        float rangePc;
                        marketMeterCtrlNew.BeginUpdate();
                        try
                        {
                            idxTokens.ForEach(t =>
                            {
                                symName = Symbols.Symbols.Ticker(t);
                                if (string.IsNullOrWhiteSpace(symName))
                                    return;
                                float.TryParse(Symbol.Value(t, "SYMBOL_HIGH"), out h);
                                float.TryParse(Symbol.Value(t, "SYMBOL_LOW"), out l);
                                range = h - l;
                                // Range as a percentage of the low, e.g. high 110, low 100 gives
                                // 10 / 100 * 100 = 10. A zero low yields 0, and NaN or infinity
                                // from odd input is also forced to 0.
                                rangePc = l != 0
                                    ? range / l * 100f
                                    : 0f;

                                if (float.IsNaN(rangePc) || float.IsInfinity(rangePc))
                                    rangePc = 0f;

                                rangePercValues.Add(rangePc);
                                marketMeterCtrlNew.UpdateElement(symName, rangePc);
                            });
                        }
                        finally
                        {
                            marketMeterCtrlNew.EndUpdate();
                        }
                        UpdateDataRangeControl(rangePercValues, DecimalType.OneDecimal);
                        break;

                    case "SYM_SPREAD":
                        float bid, ask;
                        var spreads = new List<float>();

                        marketMeterCtrlNew.BeginUpdate();
                        try
                        {
                            idxTokens.ForEach(t =>
                            {
                                symName = Symbols.Symbols.Ticker(t);
                                if (string.IsNullOrWhiteSpace(symName))
                                    return;

                                float.TryParse(Symbol.Value(t, "SYMBOL_ASK"), out ask);
                                float.TryParse(Symbol.Value(t, "SYMBOL_BID"), out bid);

                                var spread = ask - bid;
                                spreads.Add(spread);
                                marketMeterCtrlNew.UpdateElement(symName, spread);
                            });
                        }
                        finally
                        {
                            marketMeterCtrlNew.EndUpdate();
                        }
                        UpdateDataRangeControl(spreads, DecimalType.NoDecimals);
                        break;

                    case "SYM_SPREADPERC":
                        var spreadPercValues = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();
                        try
                        {
                            idxTokens.ForEach(t =>
                            {
                                symName = Symbols.Symbols.Ticker(t);
                                if (string.IsNullOrWhiteSpace(symName))
                                    return;

                                float.TryParse(Symbol.Value(t, "SYMBOL_ASK"), out ask);
                                float.TryParse(Symbol.Value(t, "SYMBOL_BID"), out bid);

                                var s = ask - bid;
                                // Spread as a percentage of the ask, 0 when ask is 0; non-finite
                                // results are forced to 0.
                                var sp = ask != 0
                                    ? s / ask * 100f
                                    : 0f;

                                if (float.IsNaN(sp) || float.IsInfinity(sp))
                                    sp = 0f;

                                spreadPercValues.Add(sp);
                                marketMeterCtrlNew.UpdateElement(symName, sp);
                            });
                        }
                        finally
                        {
                            marketMeterCtrlNew.EndUpdate();
                        }
                        UpdateDataRangeControl(spreadPercValues, DecimalType.OneDecimal);
                        break;

                    case "SYM_PERATIO":
                        var pes = new List<float>();
                        
                        marketMeterCtrlNew.BeginUpdate();
                        try
                        {
                            idxTokens.ForEach(t =>
                            {
                                symName = Symbols.Symbols.Ticker(t);
                                if (string.IsNullOrWhiteSpace(symName))
                                    return;
                                float.TryParse(LiveScannerData.GetPERatio(t), out val);
                                pes.Add(val);
                                marketMeterCtrlNew.UpdateElement(symName, val);
                            });
                        }
                        finally
                        {
                            marketMeterCtrlNew.EndUpdate();
                        }
                        UpdateDataRangeControl(pes, DecimalType.NoDecimals);
                        break;
                    case "SYM_MARKETCAPCr":
                        var mktcaps = new List<float>();
                        float pri;
                        marketMeterCtrlNew.BeginUpdate();
                        try
                        {
                            idxTokens.ForEach(t =>
                            {
                                try
                                {
                                    double mktCap = 0;
                                    double mktCapCr = 0;
                                    symName = Symbols.Symbols.Ticker(t);
                                    if (string.IsNullOrWhiteSpace(symName))
                                        return;
                                    float.TryParse(Symbol.Value(t, "SYMBOL_TPRICE"), out pri);
                                    // Market cap is total shares times last price, in units of
                                    // 10,000,000 rounded to a whole number: 1,000,000,000 shares
                                    // at 250 give 2.5e11 / 1e7 = 25000. A zero cap is skipped; a
                                    // failure for one token is logged without stopping the loop.
                                    mktCap = Groups.GetTotalShares(Symbols.Symbols.MarketID(t), symName) * pri;
                                    mktCapCr = mktCap / 10000000;
                                    mktCapCr = Math.Round(mktCapCr, MidpointRounding.AwayFromZero);
                                    if (mktCap != 0)
                                    {
                                        marketMeterCtrlNew.UpdateElement(symName, (float)mktCapCr);
                                        mktcaps.Add((float)mktCapCr);
                                    }
                                }
                                catch (Exception e)
                                {
                                    Logs.Write(e);
                                }
                            });
                        }
                        finally
                        {
                            marketMeterCtrlNew.EndUpdate();
                        }
                        UpdateDataRangeControl(mktcaps, DecimalType.NoDecimals);
                        break;
                    case "ONE_YER_RET":
                        var oneYearRetValues = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();
                        try
                        {
                            idxTokens.ForEach(t =>
                            {
                                symName = Symbols.Symbols.Ticker(t);
                                if (string.IsNullOrWhiteSpace(symName))
                                    return;
                                float.TryParse(LiveScannerData.GetOYReturn(t), out val);
                                marketMeterCtrlNew.UpdateElement(symName, val);
                                oneYearRetValues.Add( val);
                            });
                        }
                        finally
                        {
                            marketMeterCtrlNew.EndUpdate();
                        }
                        UpdateDataRangeControl(oneYearRetValues, DecimalType.NoDecimals);
                        break;
                    case "YER_TODATE_RET":
                        var ytdValues = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();
                        try
                        {
                            idxTokens.ForEach(t =>
                            {
                                symName = Symbols.Symbols.Ticker(t);
                                if (string.IsNullOrWhiteSpace(symName))
                                    return;
                                float.TryParse(LiveScannerData.GetYTDReturn(t), out val);
                                marketMeterCtrlNew.UpdateElement(symName, val);
                                ytdValues.Add( val);
                            });
                        }
                        finally
                        {
                            marketMeterCtrlNew.EndUpdate();
                        }
                        UpdateDataRangeControl(ytdValues, DecimalType.NoDecimals);
                        break;
                    case "SYMBOL_TOTVALCR":
                        var tnOverCrs = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();
                        try
                        {
                            idxTokens.ForEach(t =>
                            {
                                symName = Symbols.Symbols.Ticker(t);
                                if (string.IsNullOrWhiteSpace(symName))
                                    return;
                                float.TryParse(Symbol.Value(t, "SYMBOL_TOTVAL"), out val);
                               // Turnover in units of 10,000,000 rounded to a whole number here,
                               // e.g. 123,456,789 becomes 12; zero results are kept.
                               float val1= val / 10000000;
                                val1 =(float) Math.Round(val1, MidpointRounding.AwayFromZero);
                                tnOverCrs.Add(val1);
                                marketMeterCtrlNew.UpdateElement(symName, val1);

                            });
                        }
                        finally
                        {
                            marketMeterCtrlNew.EndUpdate();
                        }
                        UpdateDataRangeControl(tnOverCrs, DecimalType.NoDecimals);
                        break;
                    case "SYM_BIDOFFERRATIO":

                        var bidOferRatios = new List<float>();

                        marketMeterCtrlNew.BeginUpdate();
                        try
                        {
                            idxTokens.ForEach(t =>
                            {
                                symName = Symbols.Symbols.Ticker(t);
                                if (string.IsNullOrWhiteSpace(symName))
                                    return;

                                float.TryParse(Symbol.Value(t, "SYMBOL_TOTBID"), out float totBid);
                                float.TryParse(Symbol.Value(t, "SYMBOL_TOTASK"), out float totAsk);

                                var ratio = 0f;
                                // The ratio stays 0 when total ask is zero or negative, which
                                // avoids dividing by zero; e.g. 3000 bid over 1500 ask gives 2.
                                if (totAsk > 0)
                                    ratio = totBid / totAsk; // no scaling here

                                bidOferRatios.Add(ratio);
                                marketMeterCtrlNew.UpdateElement(symName, ratio);
                            });
                        }
                        finally
                        {
                            marketMeterCtrlNew.EndUpdate();
                        }
                        UpdateDataRangeControl(bidOferRatios, DecimalType.TwoDecimals);
                        break;
                }


            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }


        /// <summary>
        /// Persists window placement and releases on-demand tokens. When maximised or minimised the
        /// saved bounds come from RestoreBounds, because Location and Size then describe the
        /// maximised or minimised window rather than the normal one OnLoad should restore.
        /// </summary>
        private void FrmMarketMeterNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                Settings.Default.MarketMeterWinLocation = this.RestoreBounds.Location;
                Settings.Default.MarketMeterWinSize = this.RestoreBounds.Size;
                Settings.Default.MarketMeterMaximised = true;
                Settings.Default.MarketMeterMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                // Save the current size and location
                Settings.Default.MarketMeterWinLocation = this.Location;
                Settings.Default.MarketMeterWinSize = this.Size;
                Settings.Default.MarketMeterMaximised = false;
                Settings.Default.MarketMeterMinimised = false;
            }
            else
            {
                Settings.Default.MarketMeterWinLocation = this.RestoreBounds.Location;
                Settings.Default.MarketMeterWinSize = this.RestoreBounds.Size;
                Settings.Default.MarketMeterMaximised = false;
                Settings.Default.MarketMeterMinimised = true;
            }

            Settings.Default.Save();
            if (_oldTokens.Count > 0)
                BList.RemoveTradeFnOToken(_oldTokens);
        }

        /// <summary>
        /// timer1 is enabled in InitializeComponent with a 10000 ms interval, so this refresh
        /// starts ticking as soon as the form is constructed.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            UpdateSymbol(sender);
        }

       
        #region OnLoad

        /// <summary>
        /// Order matters: base.OnLoad raises Load first, then SetText fills the combos,
        /// SelectDefaultExchange and SetControls choose the market, and PerformInitialDataLoad
        /// loads and draws, all while _isInitializing keeps the combo handlers quiet. Window
        /// placement from Settings is applied afterwards.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _isInitializing = true;

            // Core initialization
            SetText();
            SelectDefaultExchange();
            SetControls();
            PerformInitialDataLoad();
            _isInitializing = false;

            // Window state management
            if (Settings.Default.MarketMeterMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.MarketMeterWinLocation;
                Size = Settings.Default.MarketMeterWinSize;
            }
            else if (Settings.Default.MarketMeterMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.MarketMeterWinLocation;
                Size = Settings.Default.MarketMeterWinSize;
            }
            else
            {
                Location = Settings.Default.MarketMeterWinLocation;
                Size = Settings.Default.MarketMeterWinSize;
            }

            // Multi-monitor support
            foreach (var item in Screen.AllScreens)
            {
                if (item.Bounds.Contains(Settings.Default.MarketMeterWinLocation))
                    break;

                if (item != Screen.AllScreens.Last())
                    continue;

                Settings.Default.Reset();
            }
        }

        /// <summary>
        /// Performs the first load without relying on combo events. It resolves listType and mid,
        /// builds cbIndex1, loads tokens, registers them on demand, defaults cbType1 to its first
        /// item and then calls cbType1_SelectedIndexChanged directly to draw. It stops early with
        /// nothing drawn when no market is selected, the market is inactive, or cbIndex1 ends up
        /// empty or unselected.
        /// </summary>
        private void PerformInitialDataLoad()
        {
            if (cbMarket1.SelectedIndex < 0)
                return;

            selXch = cbMarket1.SelectedIndex;
            selXchName = cbMarket1.SelectedItem?.ToString() ?? "";

            // Determine list type based on entitlement and market selection
            if (LoginManager.Entitlement <= FeatureMaster.UserDiamond)
            {
                listType = 'w';
            }
            else if (selXch < UC.GetBrokerMktCount() - 1)
            {
                // The market id is resolved by name because cbMarket1 positions don't match broker
                // indices once MCX is left out.
                mid = UC.GetBrokerMktID(GetBrokerMktIndex(selXchName));
                listType = 'i';
                if (!UC.IsActiveMarket(mid))
                    return;
            }
            else
            {
                listType = 'w';
            }

            // Build and populate index combo
            BuildIndexDict();

            if (cbIndex1.SelectedIndex < 0 || cbIndex1.Items.Count == 0)
                return;

            selInd = cbIndex1.SelectedIndex;
            selIndName = cbIndex1.SelectedItem?.ToString() ?? "";

            if (ProcessData())  
            {
                if (LoginManager.IsOnDemandSubscribe)
                {
                    DataParseSnap.AddOnDemandFnOTokens(idxTokens);
                    // Here _oldTokens is the idxTokens instance itself, whereas
                    // cbIndex1_SelectedIndexChanged stores a ToList copy.
                    _oldTokens = idxTokens;
                }
                oldselXch = selXch;
                oldselInd = selInd;
            }

            if (cbType1.Items.Count > 0 && cbType1.SelectedIndex < 0)
            {
                cbType1.SelectedIndex = 0;
            }

             selTypeIndex = cbType1.SelectedIndex;

            if (selTypeIndex >= 0)
            {
                // Trigger initial data refresh
                indexFlag = true;
                // Cleared before the direct call so cbType1_SelectedIndexChanged doesn't return at
                // its guard.
                _isInitializing = false;
                cbType1_SelectedIndexChanged(this, EventArgs.Empty);
            }

        }

        #endregion 

        /// <summary>
        /// Display name for a token: Symbols.Name when its series is "XX", otherwise the ticker.
        /// Used when cbType1_SelectedIndexChanged creates elements.
        /// </summary>
        internal static string GetSymbolName(int token)
        {
            if (Symbols.Symbols.Series(token) == "XX")
                return Symbols.Symbols.Name(token);
            else
                return Symbols.Symbols.Ticker(token);

        }


        #region Combo Events


        /// <summary>
        /// Full rebuild for the selected metric. It records the current choices for this market,
        /// clears marketMeterCtrlNew, then per metric sets Suffix and FlagDecimal, adds one element
        /// per token with AddElementToken between BeginUpdate and EndUpdate, and rebuilds the
        /// histogram. Exceptions anywhere are logged.
        /// </summary>
        private void cbType1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(_isInitializing)
                return;

            if (cbIndex1 == null || marketMeterCtrlNew == null)
                return;

            // Runs before the empty-list check, so a metric chosen for a market is remembered even
            // when there is nothing to show.
            SaveComboPerMarket();

            try
            {
                if (cbIndex1.Items.Count <= 0)
                {
                    return;
                }

                marketMeterCtrlNew.Clear();

                selTypeIndex = cbType1.SelectedIndex;

                if (idxTokens == null)
                {
                    marketMeterCtrlNew.Clear();
                    marketMeterCtrlNew.Suffix = "%";
                    marketMeterCtrlNew.FlagDecimal = false;
                    return;
                }

                string symName;
                float range;
                float pri;

                var tVolume = 0f;
                switch (Enum.Parse(typeof(comboitems), selTypeIndex.ToString()).ToString())
                {
                    // This branch sets no Suffix, so the suffix left by the previously drawn
                    // metric stays in effect; SYM_RANGE and SYM_PERATIO behave the same way.
                    case "SYMBOL_TPRICE":
                        marketMeterCtrlNew.Clear();
                        
                        var ltps = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();

                        idxTokens.ForEach(t =>
                        {
                            symName = GetSymbolName(t);
                            if (string.IsNullOrWhiteSpace(symName))
                                return;

                            float.TryParse(Symbol.Value(t, "SYMBOL_TPRICE"), out float ltp);
                            if (ltp == 0)
                                return;
                            marketMeterCtrlNew.AddElementToken(symName, ltp, t);
                            ltps.Add(ltp);
                        });

                        marketMeterCtrlNew.EndUpdate();
                        UpdateDataRangeControl(ltps, DecimalType.NoDecimals);
                        break;
                    case "MKT_CHGPERC":
                        float chgPrice;
                        marketMeterCtrlNew.Clear();
                        marketMeterCtrlNew.Suffix = "%";
                        marketMeterCtrlNew.FlagDecimal = false;

                        var changePercValues = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();
                        idxTokens.ForEach(t =>
                        {
                            symName = GetSymbolName(t);
                            if (string.IsNullOrWhiteSpace(symName))
                                return;
                            var chgP = Symbol.Value(t, "SYMBOL_CHANGEPC");
                            if (!string.IsNullOrEmpty(chgP))
                            {
                                // "--" is collapsed to "-" so a doubled sign still parses, e.g.
                                // "--1.25" gives -1.25. Blank or unparsable values count as 0 but
                                // are still added, unlike prices, where zero is skipped.
                                chgP=chgP.Replace("--", "-");
                                if (!float.TryParse(chgP, out chgPrice))
                                    chgPrice = 0f;
                            }
                            else
                                chgPrice = 0f;

                            changePercValues.Add(chgPrice);
                            marketMeterCtrlNew.AddElementToken(symName, chgPrice, t);
                        });
                        marketMeterCtrlNew.EndUpdate();
                        UpdateDataRangeControl(changePercValues, DecimalType.OneDecimal);

                        break;
                    case "SYMBOL_TOTVOLLK":
                       
                        marketMeterCtrlNew.Clear();
                        marketMeterCtrlNew.FlagDecimal = false;
                        marketMeterCtrlNew.Suffix = " L";
                        var vols = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();
                        idxTokens.ForEach(t =>
                        {
                            symName = GetSymbolName(t);
                            if (string.IsNullOrWhiteSpace(symName))
                                return;
                            var tVol = Symbol.Value(t, "SYMBOL_TOTVOL");
                            if (!string.IsNullOrWhiteSpace(tVol))
                            {
                                tVol = tVol.Replace("--", "-");
                                float.TryParse(tVol, out tVolume);
                            }

                            // Same scaling as the refresh path: units of 100,000 rounded to four
                            // decimals, zero results skipped.
                            tVolume = tVolume / 100000;
                            tVolume = (float)Math.Round(tVolume, 4);
                            if (tVolume == 0)
                                return;

                            vols.Add(tVolume);
                            marketMeterCtrlNew.AddElementToken(symName, tVolume, t);

                        });
                        marketMeterCtrlNew.EndUpdate();
                        UpdateDataRangeControl(vols, DecimalType.NoDecimals);

                        break;
                    case "SYM_RANGE":
                        marketMeterCtrlNew.Clear();
                        marketMeterCtrlNew.FlagDecimal = false;
                        var ranges = new List<float>();
                        float h, l;
                        marketMeterCtrlNew.BeginUpdate();
                        idxTokens.ForEach(t =>
                        {
                            symName = GetSymbolName(t);
                            if (string.IsNullOrWhiteSpace(symName))
                                return;
                            float.TryParse(Symbol.Value(t, "SYMBOL_HIGH"), out h);
                            float.TryParse(Symbol.Value(t, "SYMBOL_LOW"), out l);
                            range = h - l;
                            marketMeterCtrlNew.AddElementToken(symName, range, t);
                            ranges.Add(range);
                        });
                        marketMeterCtrlNew.EndUpdate();
                        UpdateDataRangeControl(ranges, DecimalType.OneDecimal);

                        break;
                    case "SYM_RANGEPERC":
                        marketMeterCtrlNew.Clear();
                        marketMeterCtrlNew.Suffix = "%";
                        marketMeterCtrlNew.FlagDecimal = false;
                        var rangePercValues = new List<float>();
                        float rangePc;
                        marketMeterCtrlNew.BeginUpdate();
                        idxTokens.ForEach(t =>
                        {
                            symName = GetSymbolName(t);
                            if (string.IsNullOrWhiteSpace(symName))
                                return;
                            float.TryParse(Symbol.Value(t, "SYMBOL_HIGH"), out h);
                            float.TryParse(Symbol.Value(t, "SYMBOL_LOW"), out l);
                            range = h - l;
                            // Same formula as UpdateSymbol: (high - low) / low * 100, with a zero
                            // low or a non-finite result giving 0.
                            rangePc = l != 0
                                ? range / l * 100f
                                : 0f;

                            if (float.IsNaN(rangePc) || float.IsInfinity(rangePc))
                                rangePc = 0f;

                            rangePercValues.Add(rangePc);
                            marketMeterCtrlNew.AddElementToken(symName, rangePc, t);

                        });
                        marketMeterCtrlNew.EndUpdate();
                        UpdateDataRangeControl(rangePercValues, DecimalType.OneDecimal);
                        break;

                    case "SYM_SPREAD":
                        marketMeterCtrlNew.Clear();
                        marketMeterCtrlNew.FlagDecimal = false;
                        float bid,ask;
                        var spreads = new List<float>();

                        marketMeterCtrlNew.BeginUpdate();
                        idxTokens.ForEach(t =>
                        {
                            symName = GetSymbolName(t);
                            if (string.IsNullOrWhiteSpace(symName))
                                return;

                            float.TryParse(Symbol.Value(t, "SYMBOL_ASK"), out ask);
                            float.TryParse(Symbol.Value(t, "SYMBOL_BID"), out bid);

                            var spread = ask - bid;
                            spreads.Add(spread);
                            marketMeterCtrlNew.AddElementToken(symName, spread, t);
                        });
                        marketMeterCtrlNew.EndUpdate();
                        UpdateDataRangeControl(spreads, DecimalType.NoDecimals);
                        break;

                    case "SYM_SPREADPERC":
                        marketMeterCtrlNew.Clear();
                        marketMeterCtrlNew.Suffix = "%";
                        marketMeterCtrlNew.FlagDecimal = false;
                        var spreadPercValues = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();
                        idxTokens.ForEach(t =>
                        {
                            symName = GetSymbolName(t);
                            if (string.IsNullOrWhiteSpace(symName))
                                return;

                            float.TryParse(Symbol.Value(t, "SYMBOL_ASK"), out ask);
                            float.TryParse(Symbol.Value(t, "SYMBOL_BID"), out bid);

                            var s = ask - bid;
                            var sp = ask != 0
                                ? s / ask * 100f
                                : 0f;

                            if (float.IsNaN(sp) || float.IsInfinity(sp))
                                sp = 0f;

                            spreadPercValues.Add(sp);
                            marketMeterCtrlNew.AddElementToken(symName, sp, t);
                        });
                        marketMeterCtrlNew.EndUpdate();
                        UpdateDataRangeControl(spreadPercValues, DecimalType.OneDecimal);
                        break;
                    case "SYM_PERATIO":
                        var pe = 0f;
                        marketMeterCtrlNew.Clear();
                        var pes = new List<float>();
                        marketMeterCtrlNew.FlagDecimal = false;
                        marketMeterCtrlNew.BeginUpdate();
                        idxTokens.ForEach(t =>
                        {
                            symName = GetSymbolName(t);
                            if (string.IsNullOrWhiteSpace(symName))
                                return;
                            // A P/E string that fails to parse gives 0, and that 0 is drawn and
                            // counted in the histogram.
                            float.TryParse(LiveScannerData.GetPERatio(t), out pe);
                            marketMeterCtrlNew.AddElementToken(symName, pe, t);
                            pes.Add(pe);
                        });
                        marketMeterCtrlNew.EndUpdate();
                        UpdateDataRangeControl(pes, DecimalType.NoDecimals);

                        break;
                    case "SYM_MARKETCAPCr":
                        marketMeterCtrlNew.Clear();
                        marketMeterCtrlNew.FlagDecimal = false;
                        marketMeterCtrlNew.Suffix = " cr";
                        var mktcaps = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();
                        idxTokens.ForEach(t =>
                        {
                            try
                            {
                                double mktCap = 0;
                                double mktCapCr = 0;
                                symName = GetSymbolName(t);
                                if (string.IsNullOrWhiteSpace(symName))
                                    return;
                               
                                float.TryParse(Symbol.Value(t, "SYMBOL_TPRICE"), out pri);
                                mid = Symbols.Symbols.MarketID(t);
                                // Total shares come from Groups for the token's own market id; a
                                // zero product (no share count or no price) skips the symbol.
                                mktCap = Groups.GetTotalShares(mid, symName) * pri;

                                if (mktCap == 0)
                                    return;

                                // Divided by 10,000,000 and rounded away from zero to a whole
                                // number, e.g. 2.5e11 gives 25000 " cr".
                                mktCapCr = mktCap / 10000000;
                                mktCapCr = Math.Round(mktCapCr, MidpointRounding.AwayFromZero);
                                marketMeterCtrlNew.AddElementToken(symName, (float)mktCapCr, t, true);
                                mktcaps.Add((float)mktCapCr);
                            }
                            catch (Exception ex)
                            {
                                Logs.Write(ex);
                            }
                        });
                        marketMeterCtrlNew.EndUpdate();
                        UpdateDataRangeControl(mktcaps, DecimalType.NoDecimals);

                        break;
                    case "ONE_YER_RET":
                        marketMeterCtrlNew.Clear();
                        marketMeterCtrlNew.Suffix = "%";
                        var oneYearRetValues = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();
                        idxTokens.ForEach(t =>
                        {
                            symName = GetSymbolName(t);
                            if (string.IsNullOrWhiteSpace(symName))
                                return;
                            float.TryParse(LiveScannerData.GetOYReturn(t), out float val);
                            oneYearRetValues.Add(val);
                            marketMeterCtrlNew.AddElementToken(symName, val, t); 
                        });
                        marketMeterCtrlNew.EndUpdate();
                        UpdateDataRangeControl(oneYearRetValues, DecimalType.NoDecimals);
                        break;
                    case "YER_TODATE_RET":
                        // This branch clears MainPanel's child controls directly instead of
                        // calling marketMeterCtrlNew.Clear() as the other branches do.
                        marketMeterCtrlNew.MainPanel.Controls.Clear();
                        marketMeterCtrlNew.Suffix = "%";
                        var ytdValues = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();
                        idxTokens.ForEach(t =>
                        {
                            symName = GetSymbolName(t);
                            if (string.IsNullOrWhiteSpace(symName))
                                return;
                            float.TryParse(LiveScannerData.GetYTDReturn(t), out float val);
                            ytdValues.Add(val);
                            marketMeterCtrlNew.AddElementToken(symName, val,t);
                        });
                        marketMeterCtrlNew.EndUpdate();
                        UpdateDataRangeControl(ytdValues, DecimalType.NoDecimals);
                        break;
                    case "SYMBOL_TOTVALCR":
                        marketMeterCtrlNew.Clear();
                        marketMeterCtrlNew.Suffix = " cr";
                        var tnOverCrs = new List<float>();
                        marketMeterCtrlNew.BeginUpdate();
                        idxTokens.ForEach(t =>
                        {
                            symName = GetSymbolName(t);
                            if (string.IsNullOrWhiteSpace(symName))
                                return;
                            float.TryParse(Symbol.Value(t, "SYMBOL_TOTVAL"), out float val);
                            // Unlike UpdateSymbol this keeps the fraction, e.g. 123,456,789
                            // becomes 12.3456789; exact zeros are skipped.
                            var val1 = val / 10000000;
                            if (val1 == 0)
                                return;
                            marketMeterCtrlNew.AddElementToken(symName, val1, t, true);
                            tnOverCrs.Add(val1);
                        });
                        marketMeterCtrlNew.EndUpdate();
                        UpdateDataRangeControl(tnOverCrs, DecimalType.NoDecimals);
                        break;
                    case "SYM_BIDOFFERRATIO":
                        marketMeterCtrlNew.Clear();
                        
                        var bidOferRatios = new List<float>();

                        marketMeterCtrlNew.BeginUpdate();
                        idxTokens.ForEach(t =>
                        {
                            symName = GetSymbolName(t);
                            if (string.IsNullOrWhiteSpace(symName))
                                return;

                            float.TryParse(Symbol.Value(t, "SYMBOL_TOTBID"), out float totBid);
                            float.TryParse(Symbol.Value(t, "SYMBOL_TOTASK"), out float totAsk);

                            var ratio = 0f;
                            if (totAsk > 0)
                                ratio = totBid / totAsk; // no scaling here

                            marketMeterCtrlNew.AddElementToken(symName, ratio, t);
                            bidOferRatios.Add(ratio);
                        });
                        marketMeterCtrlNew.EndUpdate();
                        UpdateDataRangeControl(bidOferRatios, DecimalType.TwoDecimals);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }


        /// <summary>
        /// Handles a new index. It releases previous on-demand tokens when the selection changed,
        /// loads the new list, registers it when needed and records the selection as last good. The
        /// redraw via cbType1_SelectedIndexChanged waits 700 ms; the await resumes on the UI
        /// thread, and other UI events may run during that delay.
        /// </summary>
        private async void cbIndex1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isInitializing)
                return;

            marketMeterCtrlNew.Clear();
            selInd = cbIndex1.SelectedIndex;
            selIndName = cbIndex1.SelectedItem.ToString();
            // The previous on-demand tokens are released before new ones are loaded. New ones are
            // added when the index or market changed, or when the previous ones were released.
            if (LoginManager.IsOnDemandSubscribe && (oldselInd != selInd || oldselXch != selXch) && _oldTokens.Count > 0)
            {
                BList.RemoveTradeFnOToken(_oldTokens);
                _oldTokens = new List<int>();
            }
            if (ProcessData())
            {
                if (LoginManager.IsOnDemandSubscribe)
                {
                    if (oldselInd != selInd || oldselXch != selXch || _oldTokens.Count == 0)
                    {
                        DataParseSnap.AddOnDemandFnOTokens(idxTokens);
                        // Stored as a copy, so later refills of idxTokens don't change the list
                        // that will be released.
                        _oldTokens = idxTokens.ToList();
                    }
                }
                oldselXch = selXch;
                oldselInd = selInd;
            }

            await Task.Delay(700);

            if (indexFlag)
                cbType1_SelectedIndexChanged(cbIndex1, e);
            indexFlag = true;
            //divider temporary fix
            if (selIndName.StartsWith("____"))
                cbIndex1.SelectedIndex = selInd - 1;


        }

        /// <summary>
        /// Besides filling cbIndex1 with watchlist names, it sets listType to 'w', which
        /// ProcessData relies on to resolve names through WList.
        /// </summary>
        private void LoadWatchListToCombo()
        {

            listType = 'w';
            cbIndex1.Items.Clear();
            cbIndex1.Items.AddRange(WList.GetWL());

        }

        /// <summary>
        /// Records the selected index and metric texts under the current market name, replacing any
        /// earlier entry. Does nothing unless both combos have a selection.
        /// </summary>
        private void SaveComboPerMarket()
        {
            if (cbIndex1.SelectedItem == null || cbType1.SelectedItem == null)
                return;

            var index = cbIndex1.SelectedItem.ToString();
            var type = cbType1.SelectedItem.ToString();

            prevSelectedComboItems[selXchName]=new SelComboItem(){Index = index, Type = type};
        }

        /// <summary>
        /// Handles a new source. Real markets resolve mid by name and must be active; an inactive
        /// one shows a message and jumps back to the default exchange. The watchlist position skips
        /// that block and BuildIndexDict lists watchlists. BuildIndexDict's selection runs
        /// cbIndex1_SelectedIndexChanged up to its await, so tokens are loaded before the cbType1
        /// selection below redraws.
        /// </summary>
        private void cbMarket1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(_isInitializing)
                return;

            
            marketMeterCtrlNew.Clear();

            selXch = cbMarket1.SelectedIndex;
            selXchName = cbMarket1.SelectedItem.ToString();
            if (selXch < UC.GetBrokerMktCount() - 1)
            {
                var brMkt = UC.GetBrokerMktID(GetBrokerMktIndex(selXchName));
                mid = brMkt;

                if (cbIndex1 != null)
                    cbIndex1.Items.Clear();

                if (!UC.IsActiveMarket(brMkt))
                {
                    // The message is built from the localised "XCHNOSUBSC" and "XCH" texts around
                    // the market name.
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + selXchName + " " + Strings.Strings.Get("XCH"));
                    marketMeterCtrlNew.Clear();

                    SelectDefaultExchange();

                    return;
                }

                cbMarket1.Enabled = true;
                listType = 'i';
            }

            BuildIndexDict();
            if (cbType1 != null && cbType1.Items.Count > 0)
            {
                if (prevSelectedComboItems.ContainsKey(selXchName))
                {
                    // Restores this market's remembered metric; if it equals the current selection
                    // no change event fires, and the delayed redraw from the index handler draws
                    // instead.
                    cbType1.SelectedIndex =
                        cbType1.Items.IndexOf(prevSelectedComboItems[selXchName].Type);
                    return;
                }
                cbType1.SelectedIndex = 0;
            }
        }




        #endregion

        /// <summary>
        /// Refreshes values immediately and disables the icon for 10 seconds, so clicks can refresh
        /// at most once per period. Any previous timer is stopped and disposed before a new one is
        /// created.
        /// </summary>
        private void refreshIcon_Click(object sender, EventArgs e)
        {
            pictureBox1.Enabled = false;
            UpdateSymbol(sender);
            _refreshTimer?.Stop();
            _refreshTimer?.Dispose();
            _refreshTimer = new Timer();
            _refreshTimer.Interval = 10000;
            _refreshTimer.Tick += RefreshTimer_Tick;
            _refreshTimer.Start();
        }

        /// <summary>
        /// One-shot: the timer disposes itself on its first tick. The disposal checks cover a form
        /// closed during the 10-second wait.
        /// </summary>
        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            _refreshTimer.Stop();
            _refreshTimer.Dispose();
            _refreshTimer = null;
            if (!IsDisposed && pictureBox1 != null && !pictureBox1.IsDisposed)
                pictureBox1.Enabled = true;
        }

        private void sortToolStripSplitButton1_Load(object sender, EventArgs e)
        {
            // Any selection other than the exact text "Ascending" sorts descending; ReDraw then
            // applies the order to the elements already shown.
            if (sortToolStripSplitButton1.SelectedItem.ToString() != "Ascending" )
            {
                marketMeterCtrlNew.IsSortAscending = false;
            }
            else
            {
                marketMeterCtrlNew.IsSortAscending = true;
            }

            marketMeterCtrlNew.ReDraw();
        }

        private void FlowToolStripSplitButton1_Load(object sender, EventArgs e)
        {
            if (FlowToolStripSplitButton1.SelectedItem == null)
                return;
            // Matches the displayed text. The designer supplies only "Left to Right" and "Top
            // Down"; any text without a matching case leaves FlowDirection unchanged.
            switch (FlowToolStripSplitButton1.SelectedItem.ToString())
            {
                case "Bottom Up":
                    marketMeterCtrlNew.MainPanel.FlowDirection = PanelFlowDirection.BottomUp;
                    break;
                case "Right to Left":
                    marketMeterCtrlNew.MainPanel.FlowDirection = PanelFlowDirection.RightToLeft;
                    break;
                case "Top Down":
                    marketMeterCtrlNew.MainPanel.FlowDirection = PanelFlowDirection.TopDown;
                    break;
                case "Left to Right":
                    marketMeterCtrlNew.MainPanel.FlowDirection = PanelFlowDirection.LeftToRight;
                    break;
            }
        }

        /// <summary>
        /// Releases what the form registered or created itself: the theme subscription from the
        /// constructor, the refresh timer and the tooltip from Form1_Load.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            EventManager.Remove("ThemeChanged", ThemeChanged);
            
            _refreshTimer?.Stop();
            _refreshTimer?.Dispose();
            _refreshTimer = null;

            _refreshToolTip?.Dispose();
            _refreshToolTip = null;
        }

        /// <summary>
        /// SaveControls runs on every Dispose call, whatever the disposing flag, so the last
        /// selections reach Store before the base class tears the form down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            SaveControls();
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Layout is a three-row table: a 50-pixel toolbar panel with the combos and refresh icon,
        /// a 90-pixel histogram, and the meter filling the remaining height. timer1 is created
        /// enabled at 10000 ms, and dataRangeControl starts at -12..12 until the first
        /// UpdateDataRangeControl call.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.FlowToolStripSplitButton1 = new System.Windows.Forms.ComboBox();
            this.sortToolStripSplitButton1 = new System.Windows.Forms.ComboBox();
            this.cbType1 = new System.Windows.Forms.ComboBox();
            this.cbIndex1 = new System.Windows.Forms.ComboBox();
            this.cbMarket1 = new System.Windows.Forms.ComboBox();
            this.cLabel2 = new Core.CLabel();
            this.cLabel1 = new Core.CLabel();
            this.marketMeterCtrlNew = new Prog.MarketMeterCtrlNew();
            this.dataRangeControl = new Prog.DataRangeControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // toolStripContainer
            // toolStripContainer.ContentPanel
            this.toolStripContainer.ContentPanel.AutoScroll = true;
            this.toolStripContainer.ContentPanel.Controls.Add(this.tableLayoutPanel2);
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(832, 496);
            this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer.LeftToolStripPanel.Enabled = false;
            this.toolStripContainer.LeftToolStripPanelVisible = false;
            this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.RightToolStripPanel.Enabled = false;
            this.toolStripContainer.RightToolStripPanelVisible = false;
            this.toolStripContainer.Size = new System.Drawing.Size(832, 521);
            this.toolStripContainer.TabIndex = 2;
            this.toolStripContainer.Text = "toolStripContainer1";
            this.toolStripContainer.TopToolStripPanel.Enabled = false;
            // tableLayoutPanel2
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.marketMeterCtrlNew, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.dataRangeControl, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(832, 496);
            this.tableLayoutPanel2.TabIndex = 4;
            // panel1
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.FlowToolStripSplitButton1);
            this.panel1.Controls.Add(this.sortToolStripSplitButton1);
            this.panel1.Controls.Add(this.cbType1);
            this.panel1.Controls.Add(this.cbIndex1);
            this.panel1.Controls.Add(this.cbMarket1);
            this.panel1.Controls.Add(this.cLabel2);
            this.panel1.Controls.Add(this.cLabel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(826, 44);
            this.panel1.TabIndex = 7;
            // pictureBox1
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Location = new System.Drawing.Point(745, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(23, 21);
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.refreshIcon_Click);
            // FlowToolStripSplitButton1
            this.FlowToolStripSplitButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FlowToolStripSplitButton1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FlowToolStripSplitButton1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FlowToolStripSplitButton1.FormattingEnabled = true;
            this.FlowToolStripSplitButton1.ItemHeight = 15;
            this.FlowToolStripSplitButton1.Items.AddRange(new object[] {
            "Left to Right",
            "Top Down"});
            this.FlowToolStripSplitButton1.Location = new System.Drawing.Point(614, 20);
            this.FlowToolStripSplitButton1.Name = "FlowToolStripSplitButton1";
            this.FlowToolStripSplitButton1.Size = new System.Drawing.Size(121, 23);
            this.FlowToolStripSplitButton1.TabIndex = 21;
            this.FlowToolStripSplitButton1.SelectedIndexChanged += new System.EventHandler(this.FlowToolStripSplitButton1_Load);
            // sortToolStripSplitButton1
            this.sortToolStripSplitButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sortToolStripSplitButton1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sortToolStripSplitButton1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.sortToolStripSplitButton1.FormattingEnabled = true;
            this.sortToolStripSplitButton1.ItemHeight = 15;
            this.sortToolStripSplitButton1.Items.AddRange(new object[] {
            "Ascending",
            "Decending"});
            this.sortToolStripSplitButton1.Location = new System.Drawing.Point(487, 20);
            this.sortToolStripSplitButton1.Name = "sortToolStripSplitButton1";
            this.sortToolStripSplitButton1.Size = new System.Drawing.Size(121, 23);
            this.sortToolStripSplitButton1.TabIndex = 20;
            this.sortToolStripSplitButton1.SelectedIndexChanged += new System.EventHandler(this.sortToolStripSplitButton1_Load);
            // cbType1
            this.cbType1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cbType1.FormattingEnabled = true;
            this.cbType1.ItemHeight = 15;
            this.cbType1.Location = new System.Drawing.Point(343, 20);
            this.cbType1.Name = "cbType1";
            this.cbType1.Size = new System.Drawing.Size(138, 23);
            this.cbType1.TabIndex = 19;
            this.cbType1.SelectedIndexChanged += new System.EventHandler(this.cbType1_SelectedIndexChanged);
            // cbIndex1
            this.cbIndex1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIndex1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cbIndex1.FormattingEnabled = true;
            this.cbIndex1.ItemHeight = 15;
            this.cbIndex1.Location = new System.Drawing.Point(116, 20);
            this.cbIndex1.Name = "cbIndex1";
            this.cbIndex1.Size = new System.Drawing.Size(162, 23);
            this.cbIndex1.TabIndex = 18;
            this.cbIndex1.SelectedIndexChanged += new System.EventHandler(this.cbIndex1_SelectedIndexChanged);
            // cbMarket1
            this.cbMarket1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMarket1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cbMarket1.FormattingEnabled = true;
            this.cbMarket1.ItemHeight = 15;
            this.cbMarket1.Location = new System.Drawing.Point(18, 20);
            this.cbMarket1.Name = "cbMarket1";
            this.cbMarket1.Size = new System.Drawing.Size(88, 23);
            this.cbMarket1.TabIndex = 17;
            this.cbMarket1.SelectedIndexChanged += new System.EventHandler(this.cbMarket1_SelectedIndexChanged);
            // cLabel2
            this.cLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel2.AutoSize = true;
            this.cLabel2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cLabel2.Location = new System.Drawing.Point(340, 4);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(68, 15);
            this.cLabel2.TabIndex = 14;
            this.cLabel2.Text = "Arrange by";
            // cLabel1
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cLabel1.Location = new System.Drawing.Point(15, 4);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(46, 15);
            this.cLabel1.TabIndex = 13;
            this.cLabel1.Text = "Source";
            // marketMeterCtrlNew
            this.marketMeterCtrlNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.marketMeterCtrlNew.Font = new System.Drawing.Font("Tahoma", 6.8F);
            this.marketMeterCtrlNew.Location = new System.Drawing.Point(3, 143);
            this.marketMeterCtrlNew.Name = "marketMeterCtrlNew";
            this.marketMeterCtrlNew.Size = new System.Drawing.Size(826, 350);
            this.marketMeterCtrlNew.TabIndex = 6;
            // dataRangeControl
            this.dataRangeControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataRangeControl.Location = new System.Drawing.Point(6, 53);
            this.dataRangeControl.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.dataRangeControl.MaxValue = 12F;
            this.dataRangeControl.MinValue = -12F;
            this.dataRangeControl.Name = "dataRangeControl";
            this.dataRangeControl.Size = new System.Drawing.Size(823, 84);
            this.dataRangeControl.TabIndex = 5;
            // timer1
            this.timer1.Enabled = true;
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // FrmMarketMeterNew
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(832, 521);
            this.Controls.Add(this.toolStripContainer);
            this.Name = "FrmMarketMeterNew";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMarketMeterNew_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        #region Local Variables

        private IContainer components;
        private ToolStripContainer toolStripContainer;
        /// <summary>
        /// Enabled from construction; each tick calls UpdateSymbol to refresh values in place.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Element view: cbType1_SelectedIndexChanged rebuilds it, UpdateSymbol updates it in
        /// place, and the sort and flow combos change its ordering and direction.
        /// </summary>
        private MarketMeterCtrlNew marketMeterCtrlNew;
        private Panel panel1;
        private CLabel cLabel2;
        private CLabel cLabel1;
        private ComboBox cbMarket1;
        private ComboBox cbType1;
        private ComboBox cbIndex1;
        private ComboBox sortToolStripSplitButton1;
        private ComboBox FlowToolStripSplitButton1;
        /// <summary>
        /// Histogram of the current metric's values, fed only through UpdateDataRangeControl.
        /// </summary>
        private DataRangeControl dataRangeControl;
        private PictureBox pictureBox1;

        #endregion
    }
}
