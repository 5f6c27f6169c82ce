/*
 * Lists the user's custom workspaces and hands the chosen one to the workspace editor. On load it
 * localizes the title and button, fills the list from WorkSpaceManager and enables the button only
 * when entries exist. A click asks for Yes/No confirmation before editing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Core.Res;
using Prog.WorkSpaces;
using Strings;

namespace Prog
    {
    /// <summary>
    /// Lists the user's own workspaces and opens the selected one for editing once the user
    /// confirms.
    /// </summary>
    public class FrmEditWorkSpace: Form
    {
        private IContainer components;
        private SplitContainer splitContainer1;
        private ListBox wsList;
        private Button btnEdit;

        public FrmEditWorkSpace()
        {
            InitializeComponent();
        }

        private void SetText()
        {
            // Does nothing while the edit button does not exist.
            if (btnEdit == null)
                {
                return;
                }

            // Text stays at the designer value until Load runs this.
            Text = Strings.Strings.Get("EDITWORKSPACE");
            Icon = Images.Images.AppIcon;
            btnEdit.Text = Strings.Strings.Get("EDIT");
        }

        private void FrmEditWorkSpace_Load(object sender, EventArgs e)
        {
            SetText();
            wsList.Items.AddRange(WorkSpaceManager.GetCustomWorkSpaceList());
            // The button starts disabled, so with no workspaces it stays off. Selecting item 0
            // keeps SelectedIndex valid for btnEdit_Click.
            if (wsList.Items.Count > 0)
                {
                btnEdit.Enabled = true;
                wsList.SelectedIndex = 0;
                }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            var le = ConfirmBox.Show(Strings.Strings.Get("MSG_WSEDITCONFIRM"), ConfirmBox.Buttons.YesNo,
                ConfirmBox.Icons.Question);

            // Any answer other than Yes leaves the dialog open and unchanged.
            if (le == DialogResult.Yes)
                {
                // Passes the item's ToString text, which is also what the list displays; the form
                // closes only after the editor call returns.
                WorkSpaceEditor.EditCustomWorkSpace(wsList.Items[wsList.SelectedIndex].ToString());
                Close();
                }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                {
                components.Dispose();
                }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the list in the left panel and the disabled button in the right, and wires the
        /// Click and Load handlers; layout is suspended so all changes apply in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            splitContainer1 = new SplitContainer();
            wsList = new ListBox();
            btnEdit = new Button();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(wsList);
            splitContainer1.Panel2.Controls.Add(btnEdit);
            splitContainer1.Size = new Size(292, 266);
            splitContainer1.SplitterDistance = 198;
            splitContainer1.TabIndex = 0;
            // 
            // wsList
            // 
            wsList.FormattingEnabled = true;
            wsList.IntegralHeight = false;
            wsList.Location = new Point(12, 12);
            wsList.Name = "wsList";
            wsList.Size = new Size(183, 242);
            wsList.TabIndex = 1;
            // 
            // btnEdit
            // 
            btnEdit.Enabled = false;
            btnEdit.Location = new Point(12, 12);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(57, 23);
            btnEdit.TabIndex = 0;
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += new EventHandler(btnEdit_Click);
            // 
            // FrmEditWorkSpace
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(292, 266);
            Controls.Add(splitContainer1);
            Name = "FrmEditWorkSpace";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FrmEditWorkSpace";
            Load += new EventHandler(FrmEditWorkSpace_Load);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
    }
