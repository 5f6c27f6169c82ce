/*
 * A dialog that lists the current watchlists and deletes the selected one after a Yes/No
 * confirmation. OnLoad fills the list from WList.GetWL and enables the delete button only when at
 * least one name exists. Each deletion stores the name in the static DeleteWatchListName, raises
 * WLDelete, removes the watchlist and its table structure, then reloads the list. Releasing Escape
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WL;
using Core;


namespace Controls
{
	public class FrmDeleteWatchList : WSForm
	{
        private const int WM_KEYUP = 0x0101;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox wsList;
        private System.Windows.Forms.Button btnDelete;
        private Core.CSplitContainer splitContainer1;

        public FrmDeleteWatchList()
		{
			this.InitializeComponent();
			this.SetTexts();
		}

        /// <summary>
        /// Closes on release of Escape; the message is still passed on to the base handler
        /// afterwards.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        private void SetTexts()
		{
            if (this.btnDelete == null)
                return;
            this.Text = Strings.Strings.Get("DELETEWATCHLIST");
			this.Icon = Core.Res.Images.AppIcon;
			this.btnDelete.Text = Strings.Strings.Get("DELETE");
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ListBox.ObjectCollection items = this.wsList.Items;
			object[] wL = WList.GetWL();
			items.AddRange(wL);
			if (this.wsList.Items.Count > 0)
			{
				this.btnDelete.Enabled = true;
				this.wsList.SelectedIndex = 0;
			}
		}

        public static string DeleteWatchListName
        {
            get
            {
                return deleteWLName;
            }
            set
            {
                deleteWLName = value;
            }
        }
        
        private static string deleteWLName = "";

		private void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				// The exact, case-sensitive selected text My Watch1 is protected from deletion.
				if (this.wsList.Text == "My Watch1")
				{
                    ConfirmBox.Show("You are not allowed to delete My Watch1 watchlist", ConfirmBox.Buttons.Error, ConfirmBox.Icons.Error);
                    return;
				}
                if (ConfirmBox.Show(Strings.Strings.Get("MSG_WLDELCONFIRM") + "\r\nName: " + this.wsList.Text, ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Question) == DialogResult.Yes)
				{
					// When the item being removed is the last one, the button is disabled so the
					// emptied list cannot start another delete.
					if (this.wsList.Items.Count == 1)
					{
						this.btnDelete.Enabled = false;
					}
                    // The name is published before WLDelete is raised, so handlers of that event
                    // can read which watchlist is being removed.
                    FrmDeleteWatchList.DeleteWatchListName = this.wsList.Text;
                    EventManager.Invoke("WLDelete");               
					WList.DeleteWL(FrmDeleteWatchList.DeleteWatchListName);
					Core.Table.TableManagers.RemoveTableStructure(FrmDeleteWatchList.DeleteWatchListName);
					// Rebuilds the list from WList so it shows the state after deletion, and
					// selects the first remaining entry if any.
					this.wsList.Items.Clear();
					ListBox.ObjectCollection items = this.wsList.Items;
					object[] wL = WList.GetWL();
					items.AddRange(wL);
					if (this.wsList.Items.Count > 0)
					{
						this.wsList.SelectedIndex = 0;
					}
				}
			}
			catch (Exception ex)
			{
				AppLogs.Logs.Write(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.wsList = new System.Windows.Forms.ListBox();
			this.btnDelete = new System.Windows.Forms.Button();
			this.splitContainer1 = new Core.CSplitContainer();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// wsList
			// 
			this.wsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wsList.FormattingEnabled = true;
			this.wsList.IntegralHeight = false;
			this.wsList.Location = new System.Drawing.Point(0, 0);
			this.wsList.Name = "wsList";
			this.wsList.Size = new System.Drawing.Size(186, 249);
			this.wsList.TabIndex = 0;
			// 
			// btnDelete
			// 
			this.btnDelete.Enabled = false;
			this.btnDelete.Location = new System.Drawing.Point(2, 3);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 26);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.Location = new System.Drawing.Point(10, 10);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.wsList);
			this.splitContainer1.Panel2.Controls.Add(this.btnDelete);
			this.splitContainer1.Size = new System.Drawing.Size(272, 249);
			this.splitContainer1.SplitterDistance = 186;
			this.splitContainer1.TabIndex = 1;
			// 
			// FrmDeleteWatchList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 269);
			this.Controls.Add(this.splitContainer1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmDeleteWatchList";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
