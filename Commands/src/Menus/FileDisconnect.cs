/*
 * Sets NetStatus.FeedConnect to false and LoginManager.DisConnect to true, the same two flags the
 * connect command sets the other way.
 */
using System;
using Core;
using Net;
namespace Commands.Menus
{
    public class FileDisconnect:Command
    {
        public override String ID
        {
            get { return "DISCONNECT"; }
        }


        public override void Action(Object obj)
        {
            NetStatus.FeedConnect = false;
            LoginManager.DisConnect = true;

        }
    }
}
