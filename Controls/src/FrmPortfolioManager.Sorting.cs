/*
 * Sorts the rows behind four tables of the portfolio manager form when a column sort is requested.
 * Each handler reads the table's sort column id and order, stops if there is no column or no rows,
 * and then sorts the table's row collection in place. A fixed list of text and date columns goes
 * to ASort and every other column goes to NSort. The table is then invalidated so it redraws in
 * the new order.
 */
using System.Collections.Generic;

using System.Windows.Forms;

using Core.Table;

namespace Controls
{
    #region edit Portfolio
    public partial class FrmPortfolioManager : Core.WSForm
    {
        #region 'Variables'

        private static List<int> _oldTokens = new List<int>();

        /// <summary>
        /// These collections are static, so every instance of the form shares them and they keep
        /// their contents after a form closes.
        /// </summary>
        private static Dictionary<string, double> holdingweightage = new Dictionary<string, double>();
        private static Dictionary<string, float> CloseValueHoldings = new Dictionary<string, float>();
        private static List<string> ISIN = new List<string>();

        
        #endregion

        

        

        #region 'Functions'

        #region Table

        #region tblConsHoldings

        private void tblConsHoldings_SortColumn()
        {
            var Field = tblConsHoldings.SortColumnId;
            // With no column chosen, the holdings table falls back to PORTFOLIO, so it still gets
            // ordered.
            if (Field == null) Field = "PORTFOLIO";

            // Returns before sorting or redrawing when the row collection is null or empty.
            if (Field == null || tCH == null || tCH.Count == 0) return;

            var SortOrder = tblConsHoldings.SortOrderColumn;

            // Only these four column ids use ASort. Any other id, for example a value column, goes
            // to NSort.
            if (Field == "PORTFOLIO" || Field == "SYMBOL_LDESC" || Field == "Series" || Field == "Exchange")
                rCH.ASort(tCH, Field, SortOrder);
            else
                rCH.NSort(tCH, Field, SortOrder);

            // Without this redraw, the table keeps showing the old row order until something else
            // repaints it.
            tblConsHoldings.InvalidateTable();
        }

        #endregion

        #region tblTrans

        private void tblTrans_SortColumn()
        {
            var Field = tblTrans.SortColumnId;

            if (Field == null || tT == null || tT.Count == 0) return;

            var SortOrder = tblTrans.SortOrderColumn;

            // The date column TRANSDATE is sorted with ASort here, together with the text columns.
            if (Field == "PORTFOLIO" || Field == "TRANSDATE" || Field == "SYMBOL_LDESC" || Field == "Series" ||
                Field == "Exchange" || Field == "TRANSTYPE" || Field == "NOTES")
                rtT.ASort(tT, Field, SortOrder);
            else
                rtT.NSort(tT, Field, SortOrder);

            tblTrans.InvalidateTable();
        }

        #endregion

        #region tblTransHoldings

        private void tblTransHoldings_SortColumn()
        {
            var Field = tblTransHoldings.SortColumnId;

            if (Field == null || tTH == null || tTH.Count == 0) return;

            var SortOrder = tblTransHoldings.SortOrderColumn;

            if (Field == "PORTFOLIO" || Field == "INVDATE" || Field == "SYMBOL_LDESC" || Field == "Series" ||
                Field == "Exchange")
                rTH.ASort(tTH, Field, SortOrder);
            else
                rTH.NSort(tTH, Field, SortOrder);

            tblTransHoldings.InvalidateTable();
        }

        #endregion

        #region tblPL

        private void tblPL_SortColumn()
        {
            var Field = tblPL.SortColumnId;

            if (Field == null || tPL == null || tPL.Count == 0) return;

            var SortOrder = tblPL.SortOrderColumn;

            if (Field == "PORTFOLIO" || Field == "SELLDATE" || Field == "SYMBOL_LDESC" || Field == "Series" ||
                Field == "Exchange" || Field == "BUYDATE")
                rPL.ASort(tPL, Field, SortOrder);
            else
                rPL.NSort(tPL, Field, SortOrder);

            tblPL.InvalidateTable();
        }

        #endregion

        #region portfolio

        /// <summary>
        /// Public and static, so this flag is shared across all form instances.
        /// </summary>
        public static bool iseditportfolio = false;

        #endregion

        #endregion

        #endregion
    }
    #endregion
}
