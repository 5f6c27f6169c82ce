using System.Drawing;
using System.Windows.Forms;
using System;

namespace Core.Table
{
    /// <summary>
    /// Per-screen table settings: columns, last sort, fonts and colours. Instances are stored in
    /// the TableManagers dictionary and written to disk with BinaryFormatter, so every field must
    /// stay serializable.
    /// </summary>
    [Serializable]
    public class TableManager
    {
        /// <summary>
        /// Both constructors copy the current TableDefaults. A manager created before a theme or
        /// defaults change keeps the old values until TableManagers.Update overwrites them.
        /// </summary>
        public TableManager()
        {
            _headerFont = TableDefaults.HeaderFont;
            _itemsFont = TableDefaults.ItemsFont;
            _itemsColor = TableDefaults.ForeColor;
            _headerColor = TableDefaults.HeaderForeColor;
            _headerBackColor = TableDefaults.HeaderBackColor;
        }

        public TableManager(string source)
        {
            _source = source;
            _headerFont = TableDefaults.HeaderFont;
            _itemsFont = TableDefaults.ItemsFont;
            _itemsColor = TableDefaults.ForeColor;
            _headerColor = TableDefaults.HeaderForeColor;
            _headerBackColor = TableDefaults.HeaderBackColor;
        }

        /// <summary>
        /// Runs on the finalizer thread at an unpredictable time. It writes this instance back into
        /// the static dictionary, but only if the source key still exists, because Set ignores
        /// unknown keys.
        /// </summary>
        ~TableManager()
        {
            TableManagers.Set(_source, this);
        }
        /// <summary>
        /// Array of columns in the table
        /// </summary>
        TableColumn[] _columnsList;
        public TableColumn[] ColumnsList
        {
            get { return _columnsList; }
            set { _columnsList = value; }
        }
        /// <summary>
        /// ID of the column used last for sorting
        /// </summary>
        string _sortedColumnId;
        public string SortedColumnId
        {
            get { return _sortedColumnId; }
            set { _sortedColumnId = value; }
        }
        // the trading screen which calls this table
        string _source = "";
        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }
        /// <summary>
        /// Sort order used last
        /// </summary>
        int _sortOrder;
        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }

        #region Appearance Properties
        /// <summary>
        /// Header font of the table
        /// </summary>
        Font _headerFont;
        public Font HeaderFont
        {
            get { return _headerFont; }
            set { _headerFont = value; }
        }

        /// <summary>
        /// body font of the table
        /// </summary>
        Font _itemsFont;
        public Font ItemsFont
        {
            get { return _itemsFont; }
            set { _itemsFont = value; }
        }
        /// <summary>
        /// body items color of the table
        /// </summary>
        Color _itemsColor;
        public Color ItemsColor
        {
            get { return _itemsColor; }
            set { _itemsColor = value; }
        }
        /// <summary>
        /// Header color of the table
        /// </summary>
        Color _headerColor;
        public Color HeaderColor
        {
            get { return _headerColor; }
            set { _headerColor = value; }
        }
        /// <summary>
        /// Header back color of the table
        /// </summary>
        Color _headerBackColor;
        public Color HeaderBackColor
        {
            get { return _headerBackColor; }
            set { _headerBackColor = value; }
        }

        /// <summary>
        /// Initialised directly, not from TableDefaults, so a new manager ignores any
        /// SelectionBackColor that was loaded from settings.
        /// </summary>
        Color _selectionBackColor = Color.FromArgb(253, 191, 130);
        public Color SelectionBackColor
        {
            get { return _selectionBackColor; }
			set { _selectionBackColor = value; }
		}
        #endregion

        #region Public Methods

        /// <summary>
        /// Show dialog to modify table's properties
        /// </summary>
        public TableManager CustomizeTable()
        {
            Customize dlg = new Customize();
            dlg.Show(this);
            return this;
        }

        #endregion
    }
}
