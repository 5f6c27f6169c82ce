using System.Linq;
using System.Windows.Forms;

namespace Core.Table
{
    /// <summary>
    /// The dialog that chooses which columns of a table show. Show waits for the choice and
    /// writes it into the manager's columns when OK is pressed.
    /// </summary>
    public class Customize : Form
    {
        private readonly CheckedListBox _columns = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public Customize()
        {
            Text = Strings.Strings.Get("CUSTOMIZE");
            if (Text == "") Text = "Customize";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Size = new System.Drawing.Size(280, 360);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(_columns);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public void Show(TableManager manager)
        {
            var columns = (manager.ColumnsList ?? new TableColumn[0]).OrderBy(c => c.DisplayOrder).ToArray();
            foreach (var column in columns)
                _columns.Items.Add(column.HeaderText, column.Visible);
            if (ShowDialog() != DialogResult.OK) return;
            for (int i = 0; i < columns.Length; i++)
                columns[i].Visible = _columns.GetItemChecked(i);
        }
    }
}
