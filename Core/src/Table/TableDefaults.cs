/*
 * Holds process-wide appearance settings for tables, the watch list and index panels as static
 * properties over private static fields that start with built-in values. Themes.LoadTheme
 * overwrites many of them when a theme is applied. The TableManagers static constructor copies
 * fonts and text colours into them from the saved "TableDefaults" entry. New TableColumn and
 * TableManager objects copy from them when constructed. Because all state is static, the instance
 * constructor has no effect on any value, and a change is seen by every later reader.
 */
using System;
using System.Drawing;

namespace Core.Table
{
    public class TableDefaults
    {
        public TableDefaults() { }

        // for watch list control 
        static public System.Drawing.Color WatchlistControlTextcolor
        {
            // LoadTheme sets this per theme; it stores into the field named wndframetextcolor.
            get { return wndframetextcolor; }
            set { wndframetextcolor = value; }
        }

        static public Color IndexPanelColor
        {
            // Background of the index panel; LoadTheme replaces the dark blue starting value in
            // every branch.
            get { return indexpanelbackcolor; }
            set { indexpanelbackcolor = value; }
        }

        /// <summary>
        /// Themes switch this between Green and GreenYellow; ChangeDownColor has no theme-specific
        /// value and keeps Red unless assigned.
        /// </summary>
        static public Color ChangeUpColor
        {
            get { return changeUpColor; }
            set { changeUpColor = value; }
        }

        static public Color ChangeDownColor
        {
            get { return changeDownColor; }
            set { changeDownColor = value; }
        }

        /// <summary>
        /// The tick colours start as light tints and are not changed by the theme code.
        /// </summary>
        static public Color TickUp
        {
            get { return tickUp; }
            set { tickUp = value; }
        }

        static public Color TickDown
        {
            get { return tickDown; }
            set { tickDown = value; }
        }

        /// <summary>
        /// This property has no setter and nothing in the class assigns the field, so it always
        /// returns its initial colour.
        /// </summary>
        static public Color TickEqual
        {
            get { return tickEqual; }
        }


        static public Font HeaderFont
        {
            // Font is a reference type: TableManager stores this same object, so managers and
            // defaults share one Font instance until one side is reassigned.
            get { return headerFont; }
            set { headerFont = value; }
        }

        static public Font ItemsFont
        {
            get { return itemsFont; }
            set { itemsFont = value; }
        }

        // the items color.....
        static public Color ItemsColor
        {
            // DARK and LIGHT set both ItemsColor and ForeColor, but the other theme branches set
            // only ItemsColor, so the two can differ.
            get { return itemscolor; }
            set { itemscolor = value; }
        }

        // List rows' colors
        static public Color RowColor
        {
            // Default row colour for columns built without explicit colours; LoadTheme replaces it
            // with the theme's first row colour.
            get { return rowColor; }
            set { rowColor = value; }
        }

        /// <summary>
        /// LoadTheme replaces this with the theme's second row colour; the two alternate by row.
        /// </summary>
        static public Color AlternateRowColor
        {
            get { return alternateRowColor; }
            set { alternateRowColor = value; }
        }

        /// <summary>
        /// Starts as SystemColors.Control, so it follows the Windows colour scheme until assigned;
        /// no theme branch changes it.
        /// </summary>
        static public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        /// <summary>
        /// TableManager copies this into its ItemsColor, and TableManagers.Update pushes it back
        /// into every stored manager.
        /// </summary>
        static public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        static public Color SelectionBackColor
        {
            // Also restored from saved settings; an empty saved colour falls back to the same
            // value this field starts with.
            get { return selectionBackColor; }
            set { selectionBackColor = value; }
        }

        static public Color SelectionForeColor
        {
            get { return selectionForeColor; }
            set { selectionForeColor = value; }
        }

        static public Color HeaderBackColor
        {
            get { return headerBackColor; }
            set { headerBackColor = value; }
        }

        /// <summary>
        /// Themes set HeaderBackColor and HeaderForeColor; the gradient colour keeps its starting
        /// value unless assigned.
        /// </summary>
        static public Color HeaderGradientColor
        {
            get { return headerGradientColor; }
            set { headerGradientColor = value; }
        }

        static public Color HeaderForeColor
        {
            get { return headerForeColor; }
            set { headerForeColor = value; }
        }

        static public Color GridColor
        {
            get { return gridColor; }
            set { gridColor = value; }
        }

        static public Color EmptyColColor
        {
            get { return emptyColColor; }
            set { emptyColColor = value; }
        }
        // Price Light,Dark
        static public Color PriceLight
        {
            // Of the Light/Dark pairs, themes change only PriceLight and PriceDark; the Volume,
            // Bid and Ask pairs keep their starting values unless assigned.
            get { return priceLightColor; }
            set { priceLightColor = value; }
        }
        static public Color PriceDark
        {
            get { return priceDarkColor; }
            set { priceDarkColor = value; }
        }
        // Volume Light,Dark
        static public Color VolumeLight
        {
            get { return volLightColor; }
            set { volLightColor = value; }
        }
        static public Color VolumeDark
        {
            get { return volDarkColor; }
            set { volDarkColor = value; }
        }

        // Bid Light,Dark
        static public Color BidLight
        {
            get { return bidLightColor; }
            set { bidLightColor = value; }
        }
        static public Color BidDark
        {
            get { return bidDarkColor; }
            set { bidDarkColor = value; }
        }
        // Ask Light,Dark
        static public Color AskLight
        {
            get { return askLightColor; }
            set { askLightColor = value; }
        }
        static public Color AskDark
        {
            get { return askDarkColor; }
            set { askDarkColor = value; }
        }

        // Common Index Panel Text Colors
        static public Color IndexPanelName
        {
            // LoadTheme sets the index panel name, price and change colours together in every
            // branch.
            get { return indexpanelname; }
            set { indexpanelname = value; }
        }

        static public Color IndexPanelPrice
        {
            get { return indexpanelprice; }
            set { indexpanelprice = value; }
        }

        static public Color IndexPanelChange
        {
            get { return indexpanelchange; }
            set { indexpanelchange = value; }
        }

        /// <summary>
        /// Property names beginning with lbl stand as they are; each one reads a field whose name
        /// ends in BColor.
        /// </summary>
        static public Color lblHighValColor
        {
            get { return lblHighValBColor; }
            set { lblHighValBColor = value; }
        }
        static public Color lblLowValColor
        {
            get { return lblLowValBColor; }
            set { lblLowValBColor = value; }
        }

        /// <summary>
        /// Color.FromArgb(r, g, b) sets alpha to 255, so every starting colour here is fully
        /// opaque.
        /// </summary>
        private static Color tickUp = Color.FromArgb(205, 233, 144);
        private static Color tickDown = Color.FromArgb(255, 209, 209);
        private static Color tickEqual = Color.FromArgb(255, 255, 128);
        private static Color changeUpColor = Color.Green;
        private static Color changeDownColor = Color.Red;
        private static Color rowColor = Color.White;
        private static Color alternateRowColor = Color.FromArgb(250, 250, 250);
        private static Color backColor = SystemColors.Control;
        private static Color foreColor = Color.Black;
        private static Color selectionBackColor = Color.FromArgb(253, 191, 130);
        private static Color selectionForeColor = Color.White;
        private static Color headerBackColor = Color.FromArgb(240, 240, 240);
        private static Color headerGradientColor = Color.WhiteSmoke;
        private static Color headerForeColor = Color.Black;
        private static Color gridColor = Color.White;
        private static Color emptyColColor = Color.AliceBlue;
        private static Color priceLightColor = Color.FromArgb(90, 201, 224);
        private static Color priceDarkColor = Color.FromArgb(75, 187, 211);
        private static Color bidLightColor = Color.FromArgb(234, 234, 255);
        private static Color bidDarkColor = Color.FromArgb(221, 221, 255);
        private static Color askLightColor = Color.FromArgb(254, 237, 253);
        private static Color askDarkColor = Color.FromArgb(253, 225, 230);
        private static Color volLightColor = Color.FromArgb(248, 234, 152);
        private static Color volDarkColor = Color.FromArgb(247, 227, 121);

        /// <summary>
        /// Both fonts use the same face and 10-point size, but they are separate Font objects, so
        /// reassigning one leaves the other unchanged.
        /// </summary>
        private static Font headerFont = new Font("Franklin gothic book", 10, FontStyle.Regular);
        private static Font itemsFont = new Font("Franklin gothic book", 10, FontStyle.Regular);
        private static Color itemscolor = Color.Black;
        private static Color indexpanelname = Color.FromArgb(255, 255, 255);
        private static Color indexpanelprice = Color.Black;
        private static Color indexpanelchange = Color.Green;
        private static Color indexpanelbackcolor = Color.FromArgb(3, 40, 116);
        private static Color wndframetextcolor = System.Drawing.Color.FromArgb(21, 66, 139);
        private static Color lblHighValBColor = Color.FromArgb(173, 215, 91);
        private static Color lblLowValBColor = Color.FromArgb(255, 60, 60);
    }
}
