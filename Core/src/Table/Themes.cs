/*
 * Applies colour themes by writing fixed palettes into TableDefaults and into static fields of
 * Office2007Renderer, and builds a menu for picking a theme. MakeMenu creates a CMenu whose items
 * are rebuilt from ThemesName each time it opens. Clicking an item runs Fire, which checks a
 * feature flag, deletes a chart colour file, records the id on LoginManager, calls LoadTheme,
 * raises "ThemeChanged" and repaints the main form. LoadTheme stores the id in _ctid, which
 * CurrentThemeId returns and the menu uses to tick the current entry. All of this state is static,
 * and _menu holds only the most recently made menu.
 */
using System;
using Strings;
using System.Drawing;
using System.Windows.Forms;
using Core.TSRenderer;

namespace Core.Table
{
    public class Themes
    {
        public enum ThemesName
        {
            DARK = 0,
            LIGHT
        }

        /// <summary>
        /// Row colour pairs for each theme; the first colour of a pair goes to RowColor and Color1,
        /// the second to AlternateRowColor and Color2.
        /// </summary>
        private static readonly Color Dark1 = Color.FromArgb(22, 32, 42);
        private static readonly Color Dark2 = Color.FromArgb(25, 37, 48);
        private static readonly Color Light1 = Color.FromArgb(250, 250, 250);
        private static readonly Color Light2 = Color.FromArgb(255, 255, 255);
        private static readonly Color Blue1 = Color.FromArgb(0, 0, 64);
        private static readonly Color Blue2 = Color.FromArgb(0, 0, 64);

        /// <summary>
        /// Chart colour file under LoginManager.ChartDataPath; Fire deletes it whenever a theme
        /// item is clicked and the feature check passes.
        /// </summary>
        private static string ChartCustFilePath = LoginManager.ChartDataPath + "\\cstclrdata.dat";

        private static Color _color1;

        /// <summary>
        /// Color1 and Color2 are the current theme's row colours; LoadTheme sets them and also
        /// feeds them to the renderer's menu colours.
        /// </summary>
        public static Color Color1
        {
            get { return _color1; }
            set { _color1 = value; }
        }
        private static Color _color2;

        public static Color Color2
        {
            get { return _color2; }
            set { _color2 = value; }
        }

        #region Private Static Members
        static CMenu _menu;
        static ToolStripMenuItem _mit;
        /// <summary>
        /// Current theme id; it stays 0 (DARK) until LoadTheme runs, and the TableManagers static
        /// constructor reads it through CurrentThemeId.
        /// </summary>
        static int _ctid;
        #endregion

        #region Interface Methods and Properties
        public static CMenu MakeMenu(string menuname)
        {
            _menu = new CMenu(menuname);
            _menu.DropDownOpening += new EventHandler(menu_DropDownOpening);
            // The handler is also called once directly, so the returned menu already has its items
            // before it first opens.
            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        static void menu_DropDownOpening(object sender, EventArgs e)
        {
            // Items are cleared and recreated on each opening, so fresh Click handlers are
            // attached every time.
            _menu.DropDownItems.Clear();
            for (int i = 0; i < Enum.GetNames(typeof(ThemesName)).Length; i++)
            {
                // The index is parsed back to the enum to get a string key for Strings.Strings;
                // for example, 0 gives "DARK" and 1 gives "LIGHT". The Tag keeps the index itself.
                _mit = new ToolStripMenuItem(Strings.Strings.Get(((ThemesName)(Enum.Parse(typeof(ThemesName), i.ToString()))).ToString()));
                _mit.CheckOnClick = true;
                _mit.Tag = i;
                _mit.Click += new EventHandler(Fire);
                _menu.DropDownItems.Add(_mit);
            }
            // If _ctid falls outside the item range, item 1 is ticked instead; with two themes and
            // _ctid 5, LIGHT appears checked.
            if (_menu.DropDownItems.Count > _ctid)
                ((ToolStripMenuItem)_menu.DropDownItems[_ctid]).Checked = true;
            else
                ((ToolStripMenuItem)_menu.DropDownItems[1]).Checked = true;
        }

        private static void Fire(object src, EventArgs e)
        {
            // CheckOnClick toggles the tick before Click is raised, so the item's tick changes
            // even when this check returns early.
            if (!FeatureMaster.Accepted("THEMES"))
                return;

            if (System.IO.File.Exists(ChartCustFilePath))
            {
                System.IO.File.Delete(ChartCustFilePath);
            }

            var mit = src as ToolStripMenuItem;
            if (mit != null)
            {
                // Tag holds the loop index, so the id equals the item's ThemesName value.
                var themeId = int.Parse(mit.Tag.ToString());
                LoginManager.ThemeId = themeId;
                LoadTheme(themeId);
                // Listeners for "ThemeChanged" run after TableDefaults already holds the new
                // palette; Invalidate(true) then repaints the main form and its child controls.
                EventManager.Invoke("ThemeChanged", null);
                AppFrame.AppForm.Invalidate(true);
            }
        }

        public static void LoadTheme(int themeId)
        {
            _ctid = themeId;
            // The id is turned into its enum name for the switch; 0 gives "DARK", and an id that
            // is not a defined member parses to its own digits and lands in default.
            switch (Enum.Parse(typeof(ThemesName), themeId.ToString()).ToString())
            {
                case "DARK":
                    _color1 = Dark1;
                    _color2 = Dark2;
                    TableDefaults.RowColor = Dark1;
                    TableDefaults.AlternateRowColor = Dark2;

                    // DARK and LIGHT set both ItemsColor and ForeColor, so tables built afterwards
                    // take white or black text from TableManager's constructor.
                    TableDefaults.ItemsColor = Color.White;
                    TableDefaults.ForeColor = Color.White;

                    TableDefaults.IndexPanelName = Color.FromArgb(195, 195, 195);
                    TableDefaults.IndexPanelPrice = Color.FromArgb(195, 195, 195);
                    TableDefaults.IndexPanelChange = Color.GreenYellow;
                    TableDefaults.IndexPanelColor = Color.FromArgb(102, 102, 102);

                    TableDefaults.WatchlistControlTextcolor = Color.FromArgb(255, 255, 255);
                    TableDefaults.ChangeUpColor = Color.GreenYellow;

                    TableDefaults.HeaderBackColor = Color.Black;
                    TableDefaults.HeaderForeColor = Color.White;
                    
                    // The chained assignment gives both renderer text fields the same colour.
                    Office2007Renderer._textContextMenuItem=Office2007Renderer._textMenuStripItem = Color.FromArgb(255, 255, 255);

                    TableDefaults.PriceLight = Color.FromArgb(18,91,107);
                    TableDefaults.PriceDark = Color.FromArgb(27, 102, 118);

                    break;
                case "LIGHT":
                    _color1 = Light1;
                    _color2 = Light2;
                    TableDefaults.RowColor = Light1;
                    TableDefaults.AlternateRowColor = Light2;

                    TableDefaults.ItemsColor = Color.Black;
                    TableDefaults.ForeColor = Color.Black;

                    TableDefaults.IndexPanelName = Color.Gray;
                    TableDefaults.IndexPanelPrice = Color.Gray;
                    TableDefaults.IndexPanelChange = Color.Green;
                    TableDefaults.IndexPanelColor = Color.FromArgb(255, 255, 255);

                    TableDefaults.WatchlistControlTextcolor = Color.FromArgb(21, 66, 139);
                    TableDefaults.ChangeUpColor = Color.Green;

                    TableDefaults.HeaderBackColor = Color.FromArgb(240, 240, 240);
                    TableDefaults.HeaderForeColor = Color.Black;

                    TableDefaults.PriceLight = Color.FromArgb(90, 201, 224);
                    TableDefaults.PriceDark = Color.FromArgb(75, 187, 211);

                    Office2007Renderer._textContextMenuItem=Office2007Renderer._textMenuStripItem = Color.FromArgb(21, 66, 139);

                    break;
                case "BLUE":
                    _color1 = Blue1;
                    _color2 = Blue2;
                    TableDefaults.RowColor = Blue1;
                    TableDefaults.AlternateRowColor = Blue2;

                    TableDefaults.ItemsColor = Color.FromArgb(255, 255, 128);

                    TableDefaults.IndexPanelName = Color.FromArgb(255, 255, 255);
                    TableDefaults.IndexPanelPrice = Color.FromArgb(255, 158, 18);
                    TableDefaults.IndexPanelChange = Color.GreenYellow;
                    TableDefaults.IndexPanelColor = Color.FromArgb(3, 40, 116);

                    TableDefaults.WatchlistControlTextcolor = Color.FromArgb(21, 66, 139);
                    TableDefaults.ChangeUpColor = Color.Green;

                    TableDefaults.HeaderBackColor = Color.FromArgb(0, 0, 50);
                    TableDefaults.HeaderForeColor = Color.FromArgb(255, 255, 128);

                    TableDefaults.PriceLight = Color.FromArgb(90, 201, 224);
                    TableDefaults.PriceDark = Color.FromArgb(75, 187, 211);

                    Office2007Renderer._textContextMenuItem = Office2007Renderer._textMenuStripItem = TableDefaults.ItemsColor;

                    break;
                default:
                    _color1 = Light1;
                    _color2 = Light2;
                    TableDefaults.RowColor = Light1;
                    TableDefaults.AlternateRowColor = Light2;

                    // Unlike LIGHT, this branch leaves ForeColor as it was and uses different
                    // index panel text colours.
                    TableDefaults.ItemsColor = Color.Black;

                    TableDefaults.IndexPanelName = Color.Black;
                    TableDefaults.IndexPanelPrice = Color.DarkGray;
                    TableDefaults.IndexPanelChange = Color.Green; 
                    TableDefaults.IndexPanelColor = Color.FromArgb(255, 255, 255);

                    TableDefaults.WatchlistControlTextcolor = Color.FromArgb(21, 66, 139);
                    TableDefaults.ChangeUpColor = Color.Green;

                    TableDefaults.HeaderBackColor = Color.FromArgb(240, 240, 240);
                    TableDefaults.HeaderForeColor = Color.Black;

                    TableDefaults.PriceLight = Color.FromArgb(90, 201, 224);
                    TableDefaults.PriceDark = Color.FromArgb(75, 187, 211);

                    Office2007Renderer._textContextMenuItem=Office2007Renderer._textMenuStripItem = Color.FromArgb(21, 66, 139);

                    break;
            }
            // Runs after every branch: the renderer's context menu background and image margin
            // take the theme's row colours, with the two margin colours in reverse order.
            Office2007Renderer._contextMenuBack = _color2;
            Office2007Renderer.ImageMarginColor1 = _color2;
            Office2007Renderer.ImageMarginColor2 = _color1;
        }

        /// <summary>
        /// Returns the id last passed to LoadTheme, or 0 before any call.
        /// </summary>
        public static int CurrentThemeId()
        {
            return _ctid;
        }
        #endregion
    }
}
