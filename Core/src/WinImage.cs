/*
 * Saves a picture of a form or control to a PNG file the user picks. Save copies the control's
 * screen area by its Bounds. saveimage instead finds the top-level window whose title equals the
 * control's Text and asks it to paint itself through PrintWindow. Both methods get the file name
 * from GetFilePath and give up when that dialog is cancelled. WinMessageFilter is an application
 * message filter that looks at key-up messages and always lets them through.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Core
{
    public class WinImage
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetWindowRect(IntPtr hWnd, ref Rectangle lpRect);

        [DllImport("user32.dll")]
        private static extern bool PrintWindow(IntPtr hwnd, IntPtr hdcBlt, uint nFlags);

        public static bool Save(Object control)
        {
            // Anything that is not a Control returns false at once. Errors during capture or
            // saving are caught and also return false.
            Control vcControl = control as Control;
            if (vcControl == null)
            {
                return false;
            }

            try
            {
                // use Bounds.  Windows and Forms are different,
                //  But contrls derive from  Control so this works

                System.Drawing.Rectangle bounds = vcControl.Bounds;

                Bitmap target = new Bitmap(bounds.Width + 150, bounds.Height);
                Graphics gr = Graphics.FromImage(target);

                // Copies from screen coordinates starting at bounds.X, bounds.Y into the bitmap's
                // top-left corner.
                gr.CopyFromScreen(bounds.X, bounds.Y, 0, 0, target.Size);
                string fileName = GetFilePath();
                if (string.IsNullOrEmpty(fileName))
                {
                    return false;
                }
                target.Save(fileName, ImageFormat.Png);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// GetWindowRect writes left, top, right and bottom into the Rectangle's X, Y, Width and
        /// Height fields. Width and Height therefore hold the right and bottom edges here, and
        /// FromLTRB turns them back into a real size. For example, left 100, top 50, right 500,
        /// bottom 350 gives a 400 by 300 rectangle.
        /// </summary>
        private static Rectangle GetWindowRectangle(IntPtr hWnd)
        {
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle();
            GetWindowRect(hWnd, ref rect);
            return Rectangle.FromLTRB(rect.X, rect.Y, rect.Width, rect.Height);
        }

        public static bool saveimage(Object control)
        {
            Control vcControl = control as Control;
            if (vcControl == null)
            {
                return false;
            }
            string name = vcControl.Text;

            // A null class name matches any window class, so only the title has to match the
            // control's Text.
            IntPtr hWnd = FindWindow(null,name);

            if (hWnd != IntPtr.Zero)
            {
                System.Drawing.Rectangle rect = GetWindowRectangle(hWnd);

                Bitmap target = new Bitmap(rect.Width, rect.Height);
                using (Graphics graphics = Graphics.FromImage(target))
                {
                    // The device context from GetHdc must be released before the Graphics is used
                    // again or disposed, which is why ReleaseHdc sits inside the using block.
                    PrintWindow(hWnd, graphics.GetHdc(), 0);
                    graphics.ReleaseHdc();
                }

                string fileName = GetFilePath();
                if (string.IsNullOrEmpty(fileName))
                {
                    return false;
                }
                target.Save(fileName, System.Drawing.Imaging.ImageFormat.Png);
            }
            else
            {
                Console.WriteLine("Window not found.");
            }
            return true;
        }

        /// <summary>
        /// Opens in the user's Pictures folder, adds .png when no extension is typed, and asks
        /// before overwriting. It returns an empty string on cancel, which both callers treat as a
        /// reason to stop.
        /// </summary>
        private static string GetFilePath()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
            sfd.RestoreDirectory = true;
            sfd.OverwritePrompt = true;
            sfd.AddExtension = true;
            sfd.DefaultExt = "png";
            sfd.Filter = "Forms Image|*.png";

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                return sfd.FileName;
            }
           return "";
        }
    }

    public class WinMessageFilter : IMessageFilter
    {
        private enum KeyUpMsg
        {
            WM_KEYUP = 0x0101
        }
        /// <summary>
        /// Matches only WM_KEYUP, using the enum as the set of accepted message codes. The message
        /// is copied to a local because a lambda cannot capture a ref parameter. Returning false
        /// lets every message continue to its normal target.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (Enum.IsDefined(typeof(KeyUpMsg), m.Msg))
            {
                Message msg = m;//To get per instance

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    int key = ((int)msg.WParam | (int)Control.ModifierKeys);
                });


            }

            // take no further action, thank you, no one died.
            return false;
        }
    }
}
