/*
 * Lists every portfolio with a tick box, ticking those named in the argument. OK runs Save, which
 * refuses an empty choice and otherwise replaces portfolios and closes the dialog with OK. Until
 * then, portfolios holds a copy of the starting names.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// Picks which portfolios the portfolio manager's grids show. Opens with the given names
    /// ticked; on OK, portfolios holds the ticked names in list order. At least one must be ticked.
    /// </summary>
    public class FrmPortfolioList : WSForm
    {
        public List<string> portfolios;

        private readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, BorderStyle = BorderStyle.None };

        public FrmPortfolioList(List<string> selected)
        {
            // A copy, so the caller's list is untouched; null means nothing is ticked.
            portfolios = new List<string>(selected ?? new List<string>());
            Text = "Select Portfolio";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(260, 220);

            // Follows the order of PortfolioManagement; given names that match no portfolio are
            // dropped on OK.
            foreach (Portfolio p in PortfolioManagement.portfolios)
                _list.Items.Add(p.Name, portfolios.Contains(p.Name));

            var ok = new Button { Text = "OK", Anchor = AnchorStyles.Right };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right };
            ok.Click += (s, e) => Save();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 32 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(_list);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void Save()
        {
            if (_list.CheckedItems.Count == 0)
            {
                ConfirmBox.Show("Select at least one portfolio", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Info);
                return;
            }
            // The items were added as name strings, so the cast holds.
            portfolios = _list.CheckedItems.Cast<string>().ToList();
            DialogResult = DialogResult.OK;
        }

        public override bool Accept(object args)
        {
            return true;
        }
    }
}
