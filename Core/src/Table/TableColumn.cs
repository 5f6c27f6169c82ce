/*
 * Holds the settings of one table column: its id, a header caption resolved through
 * Strings.Strings, width, display position, visibility, alignment, row and alternate-row colours,
 * and an optional header tooltip. The class is Serializable, so these fields travel inside
 * whatever graph holds them, such as the TableColumn array a TableManager keeps and TableManagers
 * writes to disk. Constructors without colour arguments copy the row colours from TableDefaults at
 * construction, so a later theme change does not reach columns that already exist.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Strings;

namespace Core.Table
{
    #region TableColumn

    /// <summary>
    /// Every table column is represented with this class
    /// </summary>
    [Serializable]
    public class TableColumn
    {
        /// <summary>
        /// Starts true, so the parameterless constructor and the overloads without an alignment
        /// argument all give right (far) alignment.
        /// </summary>
        bool _alignfar = true;
        string _id;
        string _headerText;
        bool _isvisible;
        int _colwidth;
        int _displayorder;		// column's display index 
        Color _rowcolor;
        Color _altcolor;
        /// <summary>
        /// Only the overload taking tootipHeaderText sets this; otherwise it stays null until
        /// assigned through the property.
        /// </summary>
        string _tootipHeaderText;

        public TableColumn()
        {
        }

        public TableColumn(string id, int columnWidth, int displayOrder, bool isVisible, bool alignRight, Color rowColor, Color alternateRowColor)
        {
            _id = id;
            // The caption falls back to the raw id when the string table returns an empty string
            // for it; for example, an id with no entry shows as the id itself.
            _headerText = (Strings.Strings.Get(_id) == "" ? _id : Strings.Strings.Get(_id));
            _colwidth = columnWidth;
            _displayorder = displayOrder;
            _rowcolor = rowColor;
            _altcolor = alternateRowColor;
            _isvisible = isVisible;
            _alignfar = alignRight;
        }

        /// <summary>
        /// Explicit colours but no alignment argument, so this column is right-aligned.
        /// </summary>
        public TableColumn(string id, int columnWidth, int displayOrder, bool isVisible, Color rowColor, Color alternateRowColor)
        {
            _id = id;
            _headerText = (Strings.Strings.Get(_id) == "" ? _id : Strings.Strings.Get(_id));
            _colwidth = columnWidth;
            _displayorder = displayOrder;
            _rowcolor = rowColor;
            _altcolor = alternateRowColor;
            _isvisible = isVisible;
            _alignfar = true;
        }

        /// <summary>
        /// The caller chooses the alignment; both row colours are read from TableDefaults as they
        /// stand now.
        /// </summary>
        public TableColumn(string id, int columnWidth, int displayOrder, bool isVisible, bool alignRight)
        {
            _id = id;
            _headerText = (Strings.Strings.Get(_id) == "" ? _id : Strings.Strings.Get(_id));
            _colwidth = columnWidth;
            _displayorder = displayOrder;
            _rowcolor = TableDefaults.RowColor;
            _altcolor = TableDefaults.AlternateRowColor;
            _isvisible = isVisible;
            _alignfar = alignRight;
        }
        public TableColumn(string id, int columnWidth, int displayOrder, bool isVisible, bool alignRight, string tootipHeaderText)
        {
            _id = id;
            _headerText = (Strings.Strings.Get(_id) == "" ? _id : Strings.Strings.Get(_id));
            _colwidth = columnWidth;
            _displayorder = displayOrder;
            _rowcolor = TableDefaults.RowColor;
            _altcolor = TableDefaults.AlternateRowColor;
            _isvisible = isVisible;
            _alignfar = alignRight;
            // The tooltip key goes through the same lookup-and-fallback as the header caption, so
            // an unknown key is shown as given.
            _tootipHeaderText = (Strings.Strings.Get(tootipHeaderText) == "" ? tootipHeaderText : Strings.Strings.Get(tootipHeaderText));
        }

        /// <summary>
        /// Shortest form: right-aligned, with colours from TableDefaults.
        /// </summary>
        public TableColumn(string id, int columnWidth, int displayOrder, bool isVisible)
        {
            _id = id;
            _headerText = (Strings.Strings.Get(_id) == "" ? _id : Strings.Strings.Get(_id));
            _colwidth = columnWidth;
            _displayorder = displayOrder;
            _rowcolor = TableDefaults.RowColor;
            _altcolor = TableDefaults.AlternateRowColor;
            _isvisible = isVisible;
            _alignfar = true;
        }

        /// <summary>
        /// Returns the resolved tooltip text, or null when no tooltip key was supplied.
        /// </summary>
        public string TootipHeaderText
        {
            get { return _tootipHeaderText; }
            set { _tootipHeaderText = value; }
        }
        /// <summary>
        /// ID of column (field ID of trade record)
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Column header text
        /// </summary>
        public string HeaderText
        {
            get { return _headerText; }
            set { _headerText = value; }
        }

        /// <summary>
        /// True means right (far) alignment and false means left.
        /// </summary>
        public bool IsAlignRight
        {
            get { return _alignfar; }
            set { _alignfar = value; }
        }
        /// <summary>
        /// True if need to be displayed
        /// </summary>
        public bool Visible
        {
            get { return _isvisible; }
            set { _isvisible = value; }
        }
        /// <summary>
        /// Column Width (in pixels)
        /// </summary>
        public int Width
        {
            get { return _colwidth; }
            set { _colwidth = value; }
        }
        /// <summary>
        /// Column display order
        /// </summary>
        public int DisplayOrder
        {
            get { return _displayorder; }
            set { _displayorder = value; }
        }
        /// <summary>
        /// Color of a row in this column
        /// </summary>
        public Color RowColor
        {
            get { return _rowcolor; }
            set { _rowcolor = value; }
        }
        /// <summary>
        /// Color of an alternate row in this column
        /// </summary>
        public Color AlternateRowColor
        {
            get { return _altcolor; }
            set { _altcolor = value; }
        }
    }

    #endregion
}
