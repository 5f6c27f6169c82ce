/*
 * Form holding a pipe-separated column header string and a public token.
 */
using AppLogs;
using Core;
using System.Windows.Forms;

namespace Prog
{
    public class FrmSchemeAlert : WSForm
    {
        #region Variables
        readonly string strHeader = "Scheme|Today|Prev. Day|Change";
        public long IntToken;
        #endregion
    }
}
