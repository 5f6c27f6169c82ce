using System.Globalization;
using System.Windows.Forms;
using Core.Table;

namespace Core
{
    /// <summary>
    /// Shows a price with its change in percent, "1,234.50 (+1.25%)", in the theme's rising
    /// colour when the change is above 0, its falling colour below 0 and its text colour at 0.
    /// </summary>
    public class PriceChangeLabel : Label
    {
        private decimal _price;
        private decimal _changePercent;

        public decimal Price
        {
            get { return _price; }
            set { _price = value; ShowValues(); }
        }

        public decimal ChangePercent
        {
            get { return _changePercent; }
            set { _changePercent = value; ShowValues(); }
        }

        public void SetValues(decimal price, decimal changePercent)
        {
            _price = price;
            _changePercent = changePercent;
            ShowValues();
        }

        private void ShowValues()
        {
            Text = _price.ToString("N2", CultureInfo.InvariantCulture) + " ("
                + _changePercent.ToString("+0.00;-0.00;0.00", CultureInfo.InvariantCulture) + "%)";
            ForeColor = _changePercent > 0 ? TableDefaults.ChangeUpColor
                : _changePercent < 0 ? TableDefaults.ChangeDownColor
                : TableDefaults.ForeColor;
        }
    }
}
