/*
 * Window hosting a SectorView built with the "GV" argument. Its title is the text
 * Strings.Strings.Get returns for "SECTORPER".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;


namespace Controls
{
	public class FrmSecViewGV : WSForm
	{
		private System.ComponentModel.IContainer components = null;

		public FrmSecViewGV()
		{
			// REQUIRED  for Windows Form Designer support
			InitializeComponent();

		}
		protected override void OnLoad(EventArgs e)
		{
			// The view fills the form once added to its controls.
			SectorView sv1 = new SectorView("GV");
			this.Text = Strings.Strings.Get("SECTORPER");
			sv1.Dock = DockStyle.Fill;
			this.Controls.Add(sv1);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the container that Dispose releases when disposing.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "Form1";
		}

	}
}
