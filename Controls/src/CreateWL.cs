/*
 * Prompts for a new watchlist name and creates it unless the feature limit on watchlist count is
 * already reached. On success it raises a CHANGEWL event with market id 1 and kind W, shows a
 * confirmation and keeps the name in newwlname.
 */
using AppLogs;
using Core;
using System;
using WL;

namespace Controls
{
    public class CreateWL
    {
        public static string newwlname = "";
        
        public static void CreateNew()
        {
            // The check uses >=, so with a limit of 10, creation is refused once 10 watchlists
            // exist, before any prompt is shown.
            if (WL.WList.wlItems.Count >= FeatureMaster.TotalWatchList)
            {
                ConfirmBox.Show("You have exceeded maximum permissible watchlist");
                return;
            }
            string str = InputBox.Show(Strings.Strings.Get("ENTERWLNAME"), Strings.Strings.Get("ENTERNAMEFORWL"), "");
            // A cancelled or empty prompt ends here; trimming happens only after this check.
            if (string.IsNullOrEmpty(str)) return;
            str = str.Trim();

            if (WL.WList.AddWL(str))
            {
                EventManager.Invoke("CHANGEWL", new string[] { "1", str.ToString(), "W" });
                ConfirmBox.Show(str + " : Watchlist sucessfully created");
                newwlname = str;
            }
            else if (WL.WList.AddWL(str) == false)
            {
                ConfirmBox.Show("The watchlist name already exist...");
            }
            
        }
    }
}
