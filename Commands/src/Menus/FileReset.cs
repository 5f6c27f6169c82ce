/*
 * Handles RESET in order: it flags a reset request, closes whichever TCP handler matches the SSL
 * setting, resets the parse sequence, then runs ProcessOptData for each active market.
 */
using Core;
using Data;
using ExData;
using Net;
using WL;

namespace Commands.Menus
{
    public class FileReset : Command
    {
        public override string ID { get { return "RESET"; } }
        public override void Action(object obj)
        {
            LoginManager.IsResetRequested = true;
            TList.isviewlist = true;
            // Only the handler for the transport in use is closed.
            if (LoginManager.IsTCPStreamonSSL)
                TlsTcpHandler.Instance.Close(false);
            else TcpHandler.Instance.Close(false);
            DataParse.InitSeq();

            var cnt = UC.GetActiveMktCount();
            // Markets are visited by index from 0 to count minus 1, and an active count of zero
            // skips the loop.
            for (var i = 0; i < cnt; i++)
            {
                EODDatas.ProcessOptData(UC.GetAciveMktID(i));
            }
        }
    }
}
