/*
 * Shows a single FIICharting view filling the form, titled from the localised string table and
 * placed at a fixed screen position on load. A helper computes a child location from the geometry
 * that the FII activities window saved in application settings, pulling it back inside that saved
 * rectangle. Releasing Escape closes the form.
 */
namespace Prog
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
	using Core;
	using Controls;
	using Strings;

    public class FrmFIICharting : WSForm
    {
        private const int WM_KEYUP = 0x101;
        private FIICharting CBD;
        private System.ComponentModel.IContainer components;
        private CPanel panel2;
        private CLabel label1;
        private PictureBox pictureBox1;
        private CLabel label3;
        private CLabel label2;
        private PictureBox pictureBox4;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;

        public FrmFIICharting()
        {
            InitializeComponent();
            Text = Strings.Get("FIIACTIVITIES");
            CBD = new FIICharting();
            CBD.Dock = DockStyle.Fill;
            Controls.Add(CBD);

            SecCmenu scm = new SecCmenu();
        }

        /// <summary>
        /// Starts at the far corner of the saved parent rectangle and pulls the point back by the
        /// chart's current size. Example: a parent at (100,50) sized 800x600 and a 300x200 chart
        /// give X = 900, clamped to 900-300 = 600. Y = 50+800 = 850, which is clamped to 650-200 =
        /// 450, so the result is (600,450).
        /// </summary>
        private Point CalculateChildFormLocation()
        {
            //compute default location for these child forms
            Size parentSize = Properties.Settings.Default.FIIActivitiesWinSize;
            Point parentLocation = Properties.Settings.Default.FIIActivitiesWinLocation;

            int WIDTH = parentSize.Width;
            int HEIGHT = parentSize.Height;

            int childFormWidth = CBD.Width;
            int childFormHeight = CBD.Height;

            int left = parentLocation.X;
            int top = parentLocation.Y;

            int locationX = left + parentSize.Width;
            int locationY = top + parentSize.Width;
            //If form will start exceeding parent's bounds, shift it back inside

            if (locationX + childFormWidth > left + WIDTH)
            {
                locationX = (left + WIDTH) - childFormWidth;
            }

            if (locationY + childFormHeight > top + HEIGHT)
            {
                locationY = (top + HEIGHT) - childFormHeight;
            }

            return new Point(locationX, locationY);
        }

        public override bool Accept(object args)
        {
            return true;
        }

        /// <summary>
        /// Closes on Escape key release; every message, Escape included, still goes on to the base
        /// handler.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// The fixed position is set after base.OnLoad has run, so it is the last placement applied
        /// during load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
		{
            base.OnLoad(e);
                Location = new Point (543, 19);
		}

		/// <summary>
		/// Copies the restore location onto the form as it closes; nothing is written to settings
		/// here.
		/// </summary>
		private void FrmFIICharting_FormClosing(object sender, FormClosingEventArgs e)
		{
			Location=RestoreBounds.Location;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmFIICharting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 413);
            this.Name = "FrmFIICharting";
            this.Text = "FrmFIICharting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFIICharting_FormClosing);
            this.ResumeLayout(false);

        }
    }

}
