/*
 * Keeps the last symbol token received from SymbolChanged events. On SYMBOLVIEW, if SymbolView is
 * accepted, it loads the SymbolView workspace, then raises SymbolViewChanged with that token.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class SymbolView : Command
    {
        private int tk;
        public SymbolView()
        {
            EventManager.Add("SymbolChanged", new EventManager.CommandEventHandler(SymChanged));
        }
        void SymChanged(object obj)
        {
            if (obj == null) return;
            // A non-numeric value sets tk to 0, because TryParse zeroes its out argument on
            // failure; for example, "1234" gives 1234 and "abc" gives 0.
            Int32.TryParse(obj.ToString(), out tk);
        }
        public override string ID { get { return "SYMBOLVIEW"; } }
        public override void Action(object obj)
        {
            if (Core.FeatureMaster.Accepted("SymbolView"))
            {
                WorkSpaceManager.LoadSystemWS("SymbolView");
                EventManager.Invoke("SymbolViewChanged", tk);
            }
        }
    }
}
