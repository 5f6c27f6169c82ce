// Part of the order-management vendor stand-in (OrderServer.cs): the vendor's windows that the
// program asks for by name in this assembly (TradeNt.FrmBasketManager, TradeNt.FrmFundTransfer).
// Not connected: each shows only the message "Order management is not connected".

using System.Windows.Forms;
using OrderManagement;

namespace TradeNt
{
    public class NotConnectedView : UserControl
    {
        public NotConnectedView()
        {
            Controls.Add(new Label { Text = OrderServer.NotConnected, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
        }
    }

    /// <summary>The basket manager (CMenu's "ADDTOBASKETOrder" with no saved baskets).</summary>
    public class FrmBasketManager : NotConnectedView { }

    /// <summary>The funds transfer (Plus ▸ Add Funds).</summary>
    public class FrmFundTransfer : NotConnectedView { }
}
