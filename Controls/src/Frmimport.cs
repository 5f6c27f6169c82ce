/*
 * The constructor fills the portfolio list and preselects the default portfolio. The Browse button
 * fills the path text box through a file dialog. OK runs Save, which requires a selected portfolio
 * and an existing file before it writes the three PortfolioManagement fields and closes with OK.
 * On cancel or refused input those fields are left unchanged.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// Chooses a trades file (comma separated, one trade a line after a header line) and the
    /// portfolio its trades go to, and whether that portfolio is emptied first. On OK the choice
    /// is left in PortfolioManagement.portnam, filelocation and portclr for the import.
    /// </summary>
    public class Frmimport : WSForm
    {
        /// <summary>
        /// Holds portfolio names in the order of PortfolioManagement.portfolios.
        /// </summary>
        private readonly ComboBox _portfolio = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 130 };
        private readonly TextBox _file = new TextBox { Width = 200 };
        private readonly CheckBox _clear = new CheckBox { Text = "Clear portfolio", AutoSize = true };

        public Frmimport()
        {
            Text = "Import Transactions";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(449, 79);

            foreach (Portfolio p in PortfolioManagement.portfolios)
            {
                _portfolio.Items.Add(p.Name);
                // If several portfolios are marked default, the last one wins.
                if (p.IsDefault) _portfolio.SelectedItem = p.Name;
            }
            // Falls back to the first portfolio; with none, nothing is selected and Save asks for
            // a portfolio to be created.
            if (_portfolio.SelectedIndex < 0 && _portfolio.Items.Count > 0) _portfolio.SelectedIndex = 0;

            var browse = new Button { Text = "...", Width = 30 };
            browse.Click += (s, e) => Browse();
            var ok = new Button { Text = "OK" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => Save();

            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, RowCount = 2, Padding = new Padding(4) };
            grid.Controls.Add(new Label { Text = "File", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            grid.Controls.Add(_file, 1, 0);
            grid.Controls.Add(browse, 2, 0);
            grid.Controls.Add(_clear, 3, 0);
            grid.Controls.Add(new Label { Text = "Portfolio", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            grid.Controls.Add(_portfolio, 1, 1);
            grid.Controls.Add(ok, 2, 1);
            grid.Controls.Add(cancel, 3, 1);
            Controls.Add(grid);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void Browse()
        {
            // The dialog only checks the files it returns; the text box stays editable, so Save
            // checks the path again.
            using (var dlg = new OpenFileDialog { Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt|All Files (*.*)|*.*", CheckFileExists = true })
            {
                if (dlg.ShowDialog() == DialogResult.OK) _file.Text = dlg.FileName;
            }
        }

        private void Save()
        {
            // An empty portfolio list leaves the index at -1, so this message appears and the
            // dialog stays open.
            if (_portfolio.SelectedIndex < 0)
            {
                ConfirmBox.Show("Please create portfolio", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Info);
                return;
            }
            // The path is trimmed first; blank text or a missing file is refused.
            if (!File.Exists(_file.Text.Trim()))
            {
                ConfirmBox.Show("Select the file to import", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }
            // Written only after both checks pass, so the import never reads a half-set choice.
            PortfolioManagement.portnam = _portfolio.SelectedItem.ToString();
            PortfolioManagement.filelocation = _file.Text.Trim();
            PortfolioManagement.portclr = _clear.Checked;
            DialogResult = DialogResult.OK;
        }
    }
}
