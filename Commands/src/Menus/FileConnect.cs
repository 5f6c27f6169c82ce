/*
 * Sets NetStatus.FeedConnect to true and LoginManager.DisConnect to false, which is the reverse of
 * the disconnect command.
 */
using System;
using Core;
using Net;
namespace Commands.Menus
{
    public class FileConnect : Command
    {
        public override String ID
        {
            get { return "CONNECT"; }
        }

        public override void Action(Object obj)
        {
            NetStatus.FeedConnect = true;
            LoginManager.DisConnect = false;
        }
    }
}
