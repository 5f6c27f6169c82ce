using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// The search bar's quick search: the symbol dialog, opened alongside (not modal), where each
    /// pick is added to the open watch list as the bar's Add button does ("AddScripToken"). The
    /// bar keeps the one window and shows it again, so closing it only hides it.
    /// </summary>
    public class FrmAdvancedSearch : SDlg.SymbolsSelectionDialog
    {
        public FrmAdvancedSearch() : base(false, "Quick Search")
        {
        }

        protected override void OnPicked()
        {
            if (Token <= 0) return;
            LoginManager.LastTokenSelected = Token;
            EventManager.Invoke("AddScripToken", Token);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                return;
            }
            base.OnFormClosing(e);
        }
    }
}
