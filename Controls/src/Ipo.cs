using System;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// The IPO tab of the flash window. The program has no list of issues of its own: the IPO
    /// page is the order vendor's (TradeFactory.IPO, as the launch pad's IPO command opens it),
    /// so the tab offers that page.
    /// </summary>
    public class Ipo : UserControl
    {
        public Ipo()
        {
            var label = new CLabel
            {
                Text = "Current and upcoming issues are on your broker's IPO page.",
                AutoSize = true,
                Location = new Point(10, 12)
            };
            var open = new Button { Text = "Open IPO page", AutoSize = true, Location = new Point(10, 40) };
            open.Click += (s, e) => TradeFactory.IPO();
            Controls.Add(label);
            Controls.Add(open);
        }
    }
}
