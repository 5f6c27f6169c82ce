/*
 * Tests for Core controls: the price box's key filtering and parsing, a fixed-size label's
 * rendering, and WndFrame's handle lifetime.
 */
using System.Drawing;
using System.Windows.Forms;
using Core;
using Xunit;

namespace Tests
{
    public class CoreControlsTests
    {
        /// <summary>
        /// Exposes the protected OnKeyPress: Takes returns true when the key is left unhandled,
        /// that is, accepted.
        /// </summary>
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
                // With the caret at the end of "12.5", a digit is accepted, while a second point,
                // a letter and a minus sign are refused.
                Assert.True(box.Takes('7'));
                Assert.False(box.Takes('.'));
                Assert.False(box.Takes('a'));
                Assert.False(box.Takes('-'));
                box.SelectionStart = 0;
                // A minus sign is accepted only at position 0.
                Assert.True(box.Takes('-'));
                box.Text = "1.2.3";
                // Text that does not parse as a number reads as -1.
                Assert.Equal(-1, box.Price);
            }
        }

        [Fact]
        public void ALabelLowerThanItsLineStillShowsItsText()
        {
            // The detailed quote's Open value: Segoe UI 9 pt bold in 72 x 14.
            using (var label = new CLabel { AutoSize = false, Size = new Size(72, 14), Text = "22480", BackColor = Color.White, ForeColor = Color.Black })
            using (var bmp = new Bitmap(72, 14))
            {
                label.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
                label.DrawToBitmap(bmp, new Rectangle(0, 0, 72, 14));
                // Counts the dark pixels on the white background; more than 20 means the text was
                // drawn and not clipped away.
                int ink = 0;
                for (int x = 0; x < 72; x++)
                    for (int y = 0; y < 14; y++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.5f) ink++;
                Assert.True(ink > 20, "text pixels: " + ink);
            }
        }

        [Fact]
        public void AFrameRaisesHandleDestroyedWhenDisposed()
        {
            bool destroyed = false;
            var frame = new WndFrame();
            frame.HandleDestroyed += (s, e) => destroyed = true;
            // Reading Handle creates the window handle, so Dispose has a handle to destroy.
            Assert.NotEqual(System.IntPtr.Zero, frame.Handle);
            frame.Dispose();
            Assert.True(destroyed);
        }
    }
}
