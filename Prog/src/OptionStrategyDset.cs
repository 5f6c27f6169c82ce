using System.Data;

namespace Prog
{
    /// <summary>
    /// The option pay-off window's legs: one table, OptionPayOffDetails, one row a leg, its
    /// columns in the order the window adds, saves and loads them (all text).
    /// </summary>
    public class OptionStrategyDset : DataSet
    {
        public OptionStrategyDset()
        {
            DataSetName = "OptionStrategyDset";
            var table = Tables.Add("OptionPayOffDetails");
            foreach (var name in new[]
                     {
                         "bstr_Exchange", "bstr_OptName", "bstr_ExpiryDate", "bstr_OptType", "bstr_Strike",
                         "bstr_BuySellPrice", "bstr_Ltp", "bstr_BuySell", "bstr_LotSize", "bstr_LotQty",
                         "bstr_Points", "bstr_ProfitLossVal", "dtoken"
                     })
                table.Columns.Add(name, typeof(string));
        }
    }
}
