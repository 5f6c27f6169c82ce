/*
 * Static helpers for grid cells and prices: stripping commas from text, drawing an image centered
 * in a cell, and reading an underlying's current price from index, currency spot or symbol data.
 */
using System.Drawing;
using Controls;
using ExData;
using Core.Table;
using static Symbols.Symbols;


namespace Prog
{
    public class Helper
    {
        
        public static string ReplaceCommas(string origString)
        {
            // Null becomes "" rather than throwing.
            if (origString ==null)
                return "";
               
            return origString.Replace(",","");
        }

       

        public static void CellDrawImage(Graphics g, Rectangle rect, Image img, PaintCellArgs e)
        {
            
            // Draws unscaled and centered, e.g. a 20-wide image in a 100-wide cell at X 10 starts
            // at 10 + 40 = 50; an image larger than the cell gets a negative offset and spills
            // past it.
            if (g != null && rect != Rectangle.Empty && img != null)
            {
                Rectangle rc = rect;
                rc.X = rect.X + (rect.Width - img.Width) / 2;
                rc.Y = rect.Y + (rect.Height - img.Height) / 2;
                rc.Width = img.Width;
                rc.Height = img.Height;
                
                g.DrawImageUnscaled(img, rc);
            }
        }

        public static FrmAllMarket CurrentFrmAllMarketInstance { get; set; }
       
        #region Return Symbol State



        #region Underlying Price

        public static float GetUnderlyingTokenPrice(int ulTok)
        {
            string detail = "SYMBOL_TPRICE";
            float price ;

            // Indices read their current value; currency underlyings prefer the RBI spot price
            // when one is stored; all others read SYMBOL_TPRICE. A value that does not parse gives
            // 0.
            if (IndexTokenList.IsIndexAvailable(ulTok))
                float.TryParse(Data.Index.Value(IndexTokenList.GetIndexPosition(ulTok), "INDEX_CURRENTVALUE"), out price);
            else if (Symbols.Symbols.AssetClass(ulTok) == "CUR")
            {
                if (Controls.RBIRate.CurSpotPrice.ContainsKey(ulTok))
                    float.TryParse(Controls.RBIRate.CurSpotPrice[ulTok], out price);
                else
                    float.TryParse(Data.Symbol.Value(ulTok, detail), out price);
            }
            else
                float.TryParse(Data.Symbol.Value(ulTok, detail), out price);



            return price;
        }

        #endregion

        #endregion

    }

    
}
