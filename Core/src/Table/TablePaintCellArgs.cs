using System.Drawing;

namespace Core.Table
{
    /// <summary>
    /// What one cell shows. The table fills in the row, the column's ID, the cell's rectangle and
    /// the default colours, raises PaintCell, and draws whatever the handler left here.
    /// </summary>
    public class PaintCellArgs
    {
        public PaintCellArgs(int row, string id, Rectangle rect, Color textColor, Color fillColor, bool selected)
        {
            Row = row;
            ID = id;
            Rect = rect;
            TextColor = textColor;
            FillColor = fillColor;
            Selected = selected;
        }

        /// <summary>Row index as shown (0 is the top row).</summary>
        public int Row { get; }
        /// <summary>ID of the column (TableColumn.ID).</summary>
        public string ID { get; }

        public string CellValue { get; set; } = "";
        public Color TextColor { get; set; }
        /// <summary>Starts as the column's row or alternate-row colour.</summary>
        public Color FillColor { get; set; }
        /// <summary>The area FillColor covers; a handler may shrink it.</summary>
        public Rectangle Rect { get; set; }
        /// <summary>True when the row is selected and selection is shown; false draws it plain.</summary>
        public bool Selected { get; set; }
        public bool TextBold { get; set; }
        public bool TextRegular { get; set; }
        public bool TextUnderline { get; set; }
        public string ToolTipText { get; set; }

        /// <summary>Draws ImageColumnImage in the middle of the cell instead of text.</summary>
        public bool IsImageColumn { get; set; }
        public Image ImageColumnImage { get; set; }

        /// <summary>Marks drawn at the cell's left: portfolio analysis, announcement, announcement with news.</summary>
        public bool DrawPAImage { get; set; }
        public bool DrawAnnImage { get; set; }
        public bool DrawAnnNewsImage { get; set; }
    }
}
