using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evviro;

namespace Prog
{
    /// <summary>
    /// The market meter's tiles: one tile a symbol with its value (and Suffix), coloured from red
    /// (lowest) to green (highest) among all tiles, ordered by value. Between BeginUpdate and
    /// EndUpdate tiles are added or changed without laying them out again.
    /// </summary>
    public class MarketMeterCtrlNew : UserControl
    {
        private readonly Dictionary<string, Tile> _tiles = new Dictionary<string, Tile>();
        private int _updating;

        public MarketMeterCtrlNew()
        {
            MainPanel = new MeterPanel { Dock = DockStyle.Fill, AutoScroll = true };
            Controls.Add(MainPanel);
        }

        public MeterPanel MainPanel { get; }

        /// <summary>Text after each value ("%", " L", " cr" …).</summary>
        public string Suffix { get; set; } = "%";

        /// <summary>Values are shown with two decimals when set, else as they come (up to two).</summary>
        public bool FlagDecimal { get; set; }

        public bool IsSortAscending { get; set; }

        public void Clear()
        {
            _tiles.Clear();
            MainPanel.Controls.Clear();
        }

        public void BeginUpdate()
        {
            _updating++;
            MainPanel.SuspendLayout();
        }

        public void EndUpdate()
        {
            if (_updating > 0) _updating--;
            MainPanel.ResumeLayout();
            if (_updating == 0) ReDraw();
        }

        public void AddElementToken(string name, float value, int token)
        {
            AddElementToken(name, value, token, false);
        }

        /// <summary>Adds (or replaces) the symbol's tile; wholeNumber shows the value without decimals.</summary>
        public void AddElementToken(string name, float value, int token, bool wholeNumber)
        {
            if (!_tiles.TryGetValue(name, out Tile tile))
            {
                tile = new Tile { Name = name, Token = token };
                tile.Label = new Label
                {
                    Size = new Size(96, 40),
                    Margin = new Padding(1),
                    TextAlign = ContentAlignment.MiddleCenter,
                    ForeColor = Color.White,
                    Tag = token
                };
                tile.Label.DoubleClick += (s, e) =>
                    Core.WorkSpace.Manager.Create("FrmCTXDetailedView", tile.Token, Core.WindowsBound.Get("FrmCTXDetailedView"));
                _tiles[name] = tile;
                MainPanel.Controls.Add(tile.Label);
            }
            tile.WholeNumber = wholeNumber;
            tile.Value = value;
            if (_updating == 0) ReDraw();
        }

        /// <summary>Changes an existing tile's value; unknown names are ignored.</summary>
        public void UpdateElement(string name, float value)
        {
            if (!_tiles.TryGetValue(name, out Tile tile)) return;
            tile.Value = value;
            if (_updating == 0) ReDraw();
        }

        /// <summary>Recolours, relabels and reorders the tiles by value.</summary>
        public void ReDraw()
        {
            if (_tiles.Count == 0) return;
            float min = _tiles.Values.Min(t => t.Value), max = _tiles.Values.Max(t => t.Value);
            var ordered = IsSortAscending
                ? _tiles.Values.OrderBy(t => t.Value).ToList()
                : _tiles.Values.OrderByDescending(t => t.Value).ToList();
            MainPanel.SuspendLayout();
            for (int i = 0; i < ordered.Count; i++)
            {
                var t = ordered[i];
                t.Label.Text = t.Name + Environment.NewLine + Format(t) + Suffix;
                t.Label.BackColor = ColorFor(t.Value, min, max);
                MainPanel.Controls.SetChildIndex(t.Label, i);
            }
            MainPanel.ResumeLayout();
        }

        private string Format(Tile t)
        {
            if (t.WholeNumber) return t.Value.ToString("N0");
            return FlagDecimal ? t.Value.ToString("N2") : t.Value.ToString("0.##");
        }

        /// <summary>Red for the lowest value, green for the highest, dark grey half way.</summary>
        internal static Color ColorFor(float value, float min, float max)
        {
            float f = max > min ? (value - min) / (max - min) : 0.5f;
            int grey = 90;
            if (f < 0.5f)
            {
                float k = (0.5f - f) * 2;
                return Color.FromArgb((int)(grey + (200 - grey) * k), (int)(grey * (1 - k) + 30 * k), (int)(grey * (1 - k) + 30 * k));
            }
            else
            {
                float k = (f - 0.5f) * 2;
                return Color.FromArgb((int)(grey * (1 - k) + 20 * k), (int)(grey + (150 - grey) * k), (int)(grey * (1 - k) + 40 * k));
            }
        }

        private class Tile
        {
            public string Name;
            public int Token;
            public float Value;
            public bool WholeNumber;
            public Label Label;
        }
    }

    /// <summary>The tiles' panel; FlowDirection says in which order the tiles run.</summary>
    public class MeterPanel : FlowLayoutPanel
    {
        public new PanelFlowDirection FlowDirection
        {
            get { return (PanelFlowDirection)Enum.Parse(typeof(PanelFlowDirection), base.FlowDirection.ToString()); }
            set { base.FlowDirection = (FlowDirection)Enum.Parse(typeof(FlowDirection), value.ToString()); }
        }
    }
}
