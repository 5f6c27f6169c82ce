/*
 * Shows a standard WinForms message box whose title is the string resource "APPTITLE". The three
 * shorter Show overloads fill in an OK button, the information icon and no owner, then call the
 * four-argument Show. That overload reduces the program's many synonym enum values to the few
 * button and icon choices that MessageBox offers.
 */
using System.Windows.Forms;

namespace Core
{
    /// <summary>The program's message box; the icon and buttons name what the caller asks.</summary>
    public static class ConfirmBox
    {
        /// <summary>
        /// Several values are spellings of one choice. Only OKCancel, YesNo and YESNO change the
        /// buttons; every other value, Error included, shows a single OK button.
        /// </summary>
        public enum Buttons { OK, Ok, BtnOK, Error, OKCancel, YesNo, YESNO }

        public enum Icons { Information, Info, INFO, INFORMATION, success, Confirm, Question, Warning, Warn, WARNING, warning, Exclamation, Error, error, Stop }

        public static DialogResult Show(string text)
        {
            return Show(text, Buttons.OK, Icons.Information, null);
        }

        public static DialogResult Show(string text, Buttons buttons)
        {
            return Show(text, buttons, Icons.Information, null);
        }

        public static DialogResult Show(string text, Buttons buttons, Icons icon)
        {
            return Show(text, buttons, icon, null);
        }

        public static DialogResult Show(string text, Buttons buttons, Icons icon, IWin32Window owner)
        {
            MessageBoxButtons b = buttons == Buttons.OKCancel ? MessageBoxButtons.OKCancel
                : buttons == Buttons.YesNo || buttons == Buttons.YESNO ? MessageBoxButtons.YesNo
                : MessageBoxButtons.OK;
            MessageBoxIcon i;
            switch (icon)
            {
                case Icons.Question:
                case Icons.Confirm: i = MessageBoxIcon.Question; break;
                case Icons.Warning:
                case Icons.Warn:
                case Icons.WARNING:
                case Icons.warning:
                case Icons.Exclamation: i = MessageBoxIcon.Warning; break;
                case Icons.Error:
                case Icons.error:
                case Icons.Stop: i = MessageBoxIcon.Error; break;
                // Information, Info, INFO, INFORMATION and success all land here, as does any
                // integer cast to Icons that matches none of the named cases.
                default: i = MessageBoxIcon.Information; break;
            }
            string title = Res.Strings.Get("APPTITLE") ?? "";
            // Without an owner the box is shown unparented; with one it stays in front of that
            // window.
            return owner == null ? MessageBox.Show(text, title, b, i) : MessageBox.Show(owner, text, title, b, i);
        }
    }
}
