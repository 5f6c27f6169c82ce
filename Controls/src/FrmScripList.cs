/*
 * Hosts a ScripList control in a workspace form. SetText stores the name taken from Args, and
 * OnLoad later reads it, so the name must be set before loading for the two-column named grid to
 * be used. With no name, the full price grid is used instead. The caption comes from that name, an
 * Escape release closes the form, and the button starts the static watchlist flow.
 */
using System;
using System.Windows.Forms;
using Core;

namespace Controls
{
    public partial class FrmScripList : WSForm
    {
        private const int WM_KEYUP = 0x0101;

        private string scriplistName = "";

        public FrmScripList()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // With no name, the caption falls back to the localized SCRIPLIST string. The early
            // return also skips the width and position that named lists get.
            if (string.IsNullOrEmpty(scriplistName))
            {
                var sl = new ScripList
                {
                    Dock = DockStyle.Fill
                };
                Text = Strings.Strings.Get("SCRIPLIST");
                Controls.Add(sl);
                return;
            }

            var sl1 = new ScripList(scriplistName)
            {
                Dock = DockStyle.Fill
            };

            Controls.Add(sl1);
            Width = 400;
            Location = new System.Drawing.Point(231, 50);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // The form reacts when the key is released, not when it is pressed, and the message is
            // still passed to the base handler after Close.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == ((int) Keys.Escape))
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override void SetText()
        {
            if (Args == null) return;
            // When the name contains a dash, the caption is the segment after the first dash:
            // "MarketPulse-Top Gainers" gives "Top Gainers" and "A-B-C" gives "B". A name without
            // a dash is shown whole.
            scriplistName = Args.ToString();
            if (!string.IsNullOrEmpty(scriplistName))
            {
                var splitname = scriplistName.Split(new[] { "-" }, StringSplitOptions.None);
                if (splitname.Length > 1)
                {
                    Text = splitname[1];
                }
                else
                {
                    Text = scriplistName;
                }
            }
            else
            {
                Text = Strings.Strings.Get("SCRIPLIST");
            }
            
        }

        private void btnAddtoWatch_Click(object sender, EventArgs e)
        {
            ScripList.addtowatch();
        }
    }
}
