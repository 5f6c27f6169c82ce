using System.Windows.Forms;
using Core;
using Xunit;

namespace Tests
{
    public class CoreControlsTests
    {
        private class PriceBox : InputPrice
        {
            public bool Takes(char key)
            {
                var e = new KeyPressEventArgs(key);
                OnKeyPress(e);
                return !e.Handled;
            }
        }

        [Fact]
        public void InputPriceReadsANumberAndRefusesOtherKeys()
        {
            using (var box = new PriceBox { Text = "12.5" })
            {
                Assert.Equal(12.5, box.Price);
                box.SelectionStart = box.Text.Length;
                Assert.True(box.Takes('7'));
                Assert.False(box.Takes('.'));
                Assert.False(box.Takes('a'));
                Assert.False(box.Takes('-'));
                box.SelectionStart = 0;
                Assert.True(box.Takes('-'));
                box.Text = "1.2.3";
                Assert.Equal(-1, box.Price);
            }
        }
    }
}
