/*
 * Calls Dukbox.Show2 only when Dukbox.isnewday returns true and WorkSpace.isdidukn is set, and
 * logs any exception under "did u know".
 */
using System;
using Core;
using AppLogs;

namespace Commands.Menus
{
    public class Helpdiduknow : Command
    {
        public override String ID
        {
            get { return "DIDYOUKNOW"; }
        }

        public override void Action(Object obj)
        {
            try
            {
                // Num starts at -1 and is passed by ref, so isnewday can change it before Show2
                // receives it.
                int Num = -1;
                if (Dukbox.isnewday(ref Num, true))
                {
                    if (WorkSpace.isdidukn)
                    {
                        Dukbox.Show2(Num, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "did u know");
            }
        }
       
    }
}
