/*
 * Lists the custom work spaces from WorkSpaceManager and deletes the selected one after a Yes/No
 * confirmation. It then reloads the list so the list matches what remains. Fill runs on load and
 * after each delete, and it enables the Delete button only while the list has items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Prog.WorkSpaces;

namespace Commands
{
    /// <summary>
    /// Lists the user's own work spaces and deletes the selected one after a yes/no confirmation.
    /// </summary>
    public class FrmDeleteWorkspace : WSForm
    {
        private readonly ListBox wsList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Button btnDelete = new Button { Enabled = false, Location = new Point(2, 3), Size = new Size(80, 26) };

        public FrmDeleteWorkspace()
        {
            // Panel2, which holds the button, keeps its size, and the list panel takes the rest.
            var split = new CSplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel2, SplitterDistance = 186 };
            split.Panel1.Controls.Add(wsList);
            split.Panel2.Controls.Add(btnDelete);
            btnDelete.Click += btnDelete_Click;
            Controls.Add(split);
            ClientSize = new Size(292, 269);
            Padding = new Padding(10);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Text = Strings.Strings.Get("DELETEWORKSPACE");
            btnDelete.Text = Strings.Strings.Get("DELETE");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Fill();
        }

        private void Fill()
        {
            wsList.Items.Clear();
            wsList.Items.AddRange(WorkSpaceManager.GetCustomWorkSpaceList());
            btnDelete.Enabled = wsList.Items.Count > 0;
            // Selecting the first item keeps SelectedIndex valid, so Delete has a target without a
            // manual pick.
            if (wsList.Items.Count > 0) wsList.SelectedIndex = 0;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (wsList.SelectedIndex < 0) return;
            // wsList.Text is the selected item's text, and that text is the name passed to
            // DeleteCustomWorkSpace.
            string name = wsList.Text;
            if (ConfirmBox.Show(Strings.Strings.Get("MSG_WSDELCONFIRM") + "\r\nName: " + name, ConfirmBox.Buttons.YesNo,
                    ConfirmBox.Icons.Question) != DialogResult.Yes) return;
            WorkSpaceManager.DeleteCustomWorkSpace(name);
            Fill();
        }
    }
}
