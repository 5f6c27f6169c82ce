using System.Globalization;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// A price box: takes digits, one decimal point and a leading minus (the windows refuse a
    /// negative price themselves). Price is the number typed, or -1 when the text is not a
    /// number, so that a check for a price below 0 refuses it.
    /// </summary>
    public class InputPrice : TextBox
    {
        public double Price
        {
            get
            {
                return double.TryParse(Text.Trim(), NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign,
                    CultureInfo.InvariantCulture, out var price) ? price : -1;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled) e.Handled = !NumericInput.Accepts(this, e.KeyChar, true, true);
        }
    }

    /// <summary>A quantity box: takes digits only.</summary>
    public class InputQuantity : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled) e.Handled = !NumericInput.Accepts(this, e.KeyChar, false, false);
        }
    }

    /// <summary>A box for a decimal value: digits, one decimal point and a leading minus.</summary>
    public class FloatValues : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled) e.Handled = !NumericInput.Accepts(this, e.KeyChar, true, true);
        }
    }

    /// <summary>Which typed keys a number box takes.</summary>
    internal static class NumericInput
    {
        public static bool Accepts(TextBox box, char key, bool decimals, bool negative)
        {
            return Accepts(box.Text, box.SelectionStart, box.SelectionLength, key, decimals, negative);
        }

        /// <summary>
        /// Control keys and digits always; a point when decimals are allowed and the text left
        /// after the selection is replaced has none; a minus only at the start when negatives are
        /// allowed and there is none yet.
        /// </summary>
        public static bool Accepts(string text, int selStart, int selLength, char key, bool decimals, bool negative)
        {
            if (char.IsControl(key) || char.IsDigit(key)) return true;
            string rest = text.Remove(selStart, selLength);
            if (key == '.') return decimals && rest.IndexOf('.') < 0;
            if (key == '-') return negative && selStart == 0 && rest.IndexOf('-') < 0;
            return false;
        }
    }
}
