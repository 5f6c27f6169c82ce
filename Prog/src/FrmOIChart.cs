namespace Prog
{
    using Core;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// Open Interest Chart window class
    /// </summary>
    public class FrmOIChart : WSForm
    {
        private string _oname;
        private int _optn;
        private int _otok;

        private List<int> _seltab;
        /// <summary>
        /// False selects the open-interest chart; FrmOptionChart passes true for the change chart.
        /// </summary>
        private const bool Isoichg = false;

        private string _expdt;
        private IContainer components = null;

        /// <summary>
        /// Sets the window text based on passed arguments
        /// </summary>
        protected override void SetText()
        {
            // Args must be an object[]; any other type throws InvalidCastException here.
            object[] items = (object[])Args;
            if (items is null)
            {
                return;
            }

            // With fewer than 5 items, every field keeps its default, and OnLoad builds the chart
            // from a zero token and null name, list and expiry.
            if (items.Length < 5)
            {
                return;
            }
            // The positions are fixed: 0 token, 1 int, 2 name, 3 List<int>, 4 expiry string.
            _otok = (int)items[0];
            _optn = (int)items[1];
            _oname = (string)items[2];
            _seltab = (List<int>)items[3];
            _expdt = (string)items[4];

        }

        /// <summary>
        /// text property
        /// </summary>
        public sealed override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Accepts the arguments
        /// </summary>
        /// <param name="args">tokenID</param>
        /// <returns>Always Returns true</returns>
        public override bool Accept(object args)
        {
            // A repeated request leaves this window's chart unchanged.
            return true;
        }

        /// <summary>
        /// WM_KEYUP (0x0101).
        /// </summary>
        private const int WM_KEYUP = 257;

        /// <summary>
        /// Event on window load
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = " " + _expdt + " OI for " + _oname;
            OptChart oi = new OptChart(_otok, _optn, _oname, _seltab, Isoichg, _expdt);
            oi.Dock = DockStyle.Fill;

            Controls.Add(oi);
            Activate();
        }

        /// <summary>
        /// Process key preview during key up
        /// </summary>
        /// <param name="m">Message</param>
        /// <returns>true</returns>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if ((m.Msg == WM_KEYUP))
            {
                // 0x1B is VK_ESCAPE. Escape closes the window on key-up, and the message still
                // goes on to the base class.
                if ((m.WParam.ToInt32() == 0x1B))
                {
                    base.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmOIChart";
        }
        #endregion
    }
}
