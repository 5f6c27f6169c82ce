using System;
using System.IO;
using System.Windows.Forms;
using Core;
using AppLogs;

namespace Commands.Menus
{
    /// <summary>
    /// Drops the cached symbol master (Data\Syms\SMShX-key.xml and its schema SMSheX-key.xml in
    /// the folder of all users), so that the next sign-in downloads the master again from the
    /// data server instead of reading the cache.
    /// </summary>
    internal class FileDownloadMaster : Command
    {
        public override String ID
        {
            get { return "DOWNLOADMASTER"; }
        }

        public override void Action(Object obj)
        {
            if (ConfirmBox.Show("The symbol master will be downloaded again at the next sign-in. Continue?",
                    ConfirmBox.Buttons.YESNO, ConfirmBox.Icons.Question) != DialogResult.Yes)
                return;
            try
            {
                string path = LoginManager.AllUsersPath + "\\Data\\Syms\\";
                File.Delete(path + "SMShX-" + FeatureMaster.OmsKeyMaster + ".xml");
                File.Delete(path + "SMSheX-" + FeatureMaster.OmsKeyMaster + ".xml");
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Download master");
            }
        }
    }
}
