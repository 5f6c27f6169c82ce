using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// The windows that the menus open by name around a panel of this part, as FrmNiftyview and
    /// FrmMoneyMomentum do: the panel fills the window, Escape closes it, and the window takes
    /// any request to show itself again.
    /// </summary>
    public class HostForm : WSForm
    {
        private const int WM_KEYUP = 0x101;

        protected HostForm(string name)
        {
            Name = name;
            AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>The text of a caption, or the given one while Strings has none for it.</summary>
        protected static string Caption(string id, string text)
        {
            var s = Strings.Strings.Get(id);
            return s == "" ? text : s;
        }

        protected void Host(Control panel, string caption)
        {
            Text = caption;
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP && m.WParam.ToInt32() == (int)Keys.Escape)
                Close();
            return base.ProcessKeyPreview(ref m);
        }
    }

    /// <summary>The heat map of the sectors and their scrips (Tools menu).</summary>
    public class FrmHeatMap : HostForm
    {
        public FrmHeatMap() : base("FrmHeatMap")
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The watch list's heat map hands its tokens and its name.
            var watch = Args as object[];
            Host(watch != null && watch.Length == 2 && watch[0] is List<int> tokens ? new HeatMap(tokens, watch[1] as string) : new HeatMap(),
                Caption("HEATMAP", "Heat Map"));
        }
    }

    /// <summary>The scrips near their intraday high and low.</summary>
    public class FrmIntradayHL : HostForm
    {
        public FrmIntradayHL() : base("FrmIntradayHL")
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Host(new IntradayHL(), Caption("INTRAHL", "Intraday High Low"));
        }
    }

    /// <summary>The third-party feed's news.</summary>
    public class FrmTPFnews : HostForm
    {
        public FrmTPFnews() : base("FrmTPFnews")
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Host(new TPFnews(), Caption("TPFNEWS", "News"));
        }
    }

    /// <summary>
    /// The scrips of one tile of the heat map (the tile is the window's Args), as a quote table.
    /// </summary>
    public class FrmHMScripList : HostForm
    {
        public FrmHMScripList() : base("FrmHMScripList")
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var tile = Args as TreeMap;
            Host(new HMScripList(tile?.SymList ?? new List<int>()),
                Caption("SCRIPLIST", "Scrip List") + (tile == null ? "" : " - " + tile.Name));
        }
    }
}
