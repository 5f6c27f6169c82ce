/*
 * Shows a two-column table of segment names and statuses supplied by DataExchangeStatus. A
 * background thread started in the constructor refreshes it every 30 seconds. Each pass calls
 * PostStatus and then sets the row count and invalidates the table on the UI thread. tbl_PaintCell
 * fills each cell on demand from the row index. Window state, location and size are saved on close
 * and restored on load, and closing also aborts the refresh thread.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Core;
using Symbols;
using Core.Table;

namespace Prog
{
    public class FrmExchangeMsg : WSForm
    {
        private IContainer components;
        private CPanel panel1;

        public FrmExchangeMsg()
        {
            InitializeComponent();
            InitTable();
            // IsBackground keeps the thread from holding the process open. Its first pass calls
            // PostStatus again right after InitTable has called it.
            ExchThread = new Thread(proc) { Name = "ExchStatus Thread", IsBackground = true };
            ExchThread.Start();
        }
        private const int WM_KEYUP = 0x101;
        readonly Thread ExchThread;
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg != WM_KEYUP) return base.ProcessKeyPreview(ref m);
            if (m.WParam.ToInt32() == (int)Keys.Escape) Close();
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// Only proc reads this. The thread ends through Abort in FormClosing.
        /// </summary>
        private bool _proceed = true;

        public override bool Accept(object args)
        {
            return true;
        }

        void proc()
        {
            while (_proceed)
            {
                DataExchangeStatus.PostStatus();
                TblUpdate();
                // 30000 ms is 30 seconds between refreshes; the first refresh runs at once.
                Thread.Sleep(30000);
            }
        }
        void TblUpdate()
        {
            // Any exception is swallowed, such as Invoke failing after the form's handle is gone,
            // so the refresh loop keeps running.
            try
            {
                // proc runs off the UI thread, so once the grid's handle exists this is true, and
                // the row count change goes through the blocking Invoke.
                if (_tbl.Grid.InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        _tbl.RowCount = DataExchangeStatus.Count();
                        _tbl.InvalidateTable();
                    }));

                }
            }
            catch
            {
            }
        }

        private Table _tbl;
        /// <summary>
        /// The first argument of each column is the ID that tbl_PaintCell switches on, so renaming
        /// a column means changing the matching case as well.
        /// </summary>
        readonly TableColumn[] _col =
        {
            new TableColumn("Segment Name", 118, 0, true, false),
            new TableColumn("Status", 70, 1, true, false)
        };

        private TableManager _tm;

        void InitTable()
        {
            // The table manager is looked up by this class's name, "FrmExchangeMsg".
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _col);
            panel1.Controls.Add(_tbl.Grid);
            _tbl.PaintCell += tbl_PaintCell;
            DataExchangeStatus.PostStatus();
            // Set here so rows appear before the thread's first Invoke arrives.
            _tbl.RowCount = DataExchangeStatus.Count();
            

        }
        void tbl_PaintCell(PaintCellArgs e)
        {
            string cellVal = "";
            // Item1 fills "Segment Name" and Item2 fills "Status". Any other column ID leaves the
            // cell as "".
            Tuple<string, string> result = DataExchangeStatus.GetData(e.Row);
            switch (e.ID)
            {
                case "Segment Name":
                    cellVal = result.Item1;
                    break;
                
                case "Status":
                    cellVal = result.Item2;
                    break;
            }

            e.CellValue = cellVal;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (Properties.Settings.Default.ExchangeMsgMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.ExchangeMsgWinLocation;
                Size = Properties.Settings.Default.ExchangeMsgWinSize;
            }
            else if (Properties.Settings.Default.ExchangeMsgMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.ExchangeMsgWinLocation;
                Size = Properties.Settings.Default.ExchangeMsgWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.ExchangeMsgWinLocation;
                Size = Properties.Settings.Default.ExchangeMsgWinSize;
            }

            var screens = Screen.AllScreens;
            for (var i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Properties.Settings.Default.ExchangeMsgWinLocation)) break;
                if (i != screens.Length - 1) continue;

                // Reset runs only when no screen contains the saved location. It clears every
                // setting in Properties.Settings.Default.
                Properties.Settings.Default.Reset();
                // After the reset, the default location and size are applied at once for this
                // load.
                Location = Properties.Settings.Default.ExchangeMsgWinLocation;
                Size = Properties.Settings.Default.ExchangeMsgWinSize;
                break;
            }
        }

        private void FrmExchangeMsg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopped first, so no further Invoke reaches the form while it closes.
            ExchThread.Abort();
            if (WindowState == FormWindowState.Maximized)
            {
                // Setting these values causes the window to be maximized when the settings are
                // loaded in OnLoad()
                Properties.Settings.Default.ExchangeMsgWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.ExchangeMsgWinSize = RestoreBounds.Size;
                Properties.Settings.Default.ExchangeMsgMaximised = true;
                Properties.Settings.Default.ExchangeMsgMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                // Setting these values causes the window to be restored to normal when the
                // settings are loaded in OnLoad()
                Properties.Settings.Default.ExchangeMsgWinLocation = Location;
                Properties.Settings.Default.ExchangeMsgWinSize = Size;
                Properties.Settings.Default.ExchangeMsgMaximised = false;
                Properties.Settings.Default.ExchangeMsgMinimised = false;
            }
            else
            {
                // Setting these values causes the window to be minimized and in its restored location
                // when the settings are loaded in OnLoad()
                Properties.Settings.Default.ExchangeMsgWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.ExchangeMsgWinSize = RestoreBounds.Size;
                Properties.Settings.Default.ExchangeMsgMaximised = false;
                Properties.Settings.Default.ExchangeMsgMinimised = true;
            }
            Properties.Settings.Default.Save();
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
            panel1 = new CPanel();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(243, 243, 245);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(249, 126);
            panel1.TabIndex = 1;
            // 
            // FrmExchangeMsg
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(255, 132);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmExchangeMsg";
            Padding = new Padding(3);
            Text = "Exchange Status";
            ResumeLayout(false);
            FormClosing += FrmExchangeMsg_FormClosing;
        }
    }
}
