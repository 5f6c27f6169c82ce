using Core;

namespace Controls
{
    /// <summary>
    /// The search bar's quick search: the symbol dialog, opened alongside (not modal), where each
    /// pick is added to the open watch list as the bar's Add button does ("AddScripToken").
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
    }
}
