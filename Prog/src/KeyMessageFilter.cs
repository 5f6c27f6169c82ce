/*
 * Intercepts window messages before they are dispatched and turns function keys and modifier
 * combinations into trading and view actions. PreFilterMessage first decides, on the calling
 * thread, whether a key message is swallowed. It uses FocusedControl so that a focused TextBox is
 * treated differently for the plus and minus keys. For message numbers listed in KeyUpMsg, it then
 * hands the key code to a thread-pool task. That task adds the current modifier keys and queues
 * the matching TradeFactory call through the hidden threadSafe control back onto the thread that
 * built the filter. The return value never waits for that task.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Core;

namespace Prog
{
    /// <summary>
    /// As an IMessageFilter it acts only once registered with Application.AddMessageFilter, and
    /// returning true from PreFilterMessage stops a message from being dispatched.
    /// </summary>
    public class KeyMessageFilter : IMessageFilter
    {

        #region Object Initialization

        /// <summary>
        /// This is a hidden control whose handle belongs to the constructing thread, and
        /// BeginInvoke on it is how the pool-thread task reaches that thread. Every dispatch first
        /// checks InvokeRequired, which is false while no handle exists, so in that state nothing
        /// is queued.
        /// </summary>
        private readonly Control threadSafe;

        #endregion

        #region Constructor

        public KeyMessageFilter()
        {
            threadSafe = new Control();
            // CreateControl makes the handle now, on this thread. Actions therefore run on
            // whichever thread constructs the filter, and that thread needs a running message loop
            // for BeginInvoke to deliver them.
            threadSafe.CreateControl();
        }
        #endregion

        /// <summary>
        /// Win32 GetFocus returns the focused window of the calling thread's message queue, or
        /// zero.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        /// <summary>The focused WinForms control, or null. Under Mono user32 has no GetFocus: the
        /// control is found down the windows that contain the focus; an editable combo box counts
        /// as its edit box, which under Windows is no WinForms control.</summary>
        private static Control FocusedControl()
        {
            try
            {
                // Control.FromHandle gives null when the handle belongs to no WinForms control, a
                // zero handle included.
                return Control.FromHandle(GetFocus());
            }
            catch (EntryPointNotFoundException)
            {
                // Starts at the open form that contains focus and walks down, taking the first
                // child that contains focus at each level, until it reaches the control that is
                // itself focused. If a level has no such child, c becomes null and null is
                // returned.
                Control c = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.ContainsFocus);
                while (c != null && !c.Focused)
                    c = c.Controls.Cast<Control>().FirstOrDefault(k => k.ContainsFocus);
                return c is ComboBox box && box.DropDownStyle != ComboBoxStyle.DropDownList ? null : c;
            }
        }

        /// <summary>
        /// Runs on the message-loop thread for each filtered message. Example: F1 with a grid
        /// focused leaves swallow false, starts the task, and, given a valid OMS login and an
        /// allowed token, TradeFactory.BuyOrder runs later on the UI thread.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            // 107 and 109 are Keys.Add and Keys.Subtract on the numeric pad. This test ignores
            // m.Msg, so any message carrying these values returns false here when a TextBox has
            // focus. That skips both the swallow decision and the shortcut dispatch, and the key
            // types into the box instead.
            if (m.WParam.ToInt64() == 109 || m.WParam.ToInt64() == 107)
            {
                Control c = FocusedControl();

                if (c != null && c is TextBox)
                {
                    return false;
                }
            }

            // 189 is the main-keyboard minus key. A key message carrying these codes is swallowed
            // when a non-TextBox WinForms control has focus, after any matching shortcut below
            // has been dispatched.
            bool swallow = false;
            // 0x0100 to 0x0109 is the Win32 keyboard message range. A null focused control, such
            // as focus in a window that is not a WinForms control, keeps the message.
            if (m.Msg >= 0x0100 && m.Msg <= 0x0109 && (m.WParam.ToInt64() == 189 || m.WParam.ToInt64() == 109 || m.WParam.ToInt64() == 107))
            {
                Control c = FocusedControl();

                if (c != null && !(c is TextBox))
                {
                    swallow = true;
                }
            }

            // Enum.IsDefined checks the message number against the three KeyUpMsg values. By Win32
            // numbering, 0x0100 and 0x0104 are the key-down and system-key-down messages, so
            // shortcuts fire on the press, and Alt combinations, which arrive as system-key
            // messages, are included.
            if (Enum.IsDefined(typeof(KeyUpMsg), (int)m.Msg))
            {
                // A ref parameter cannot be used inside a lambda, so the message is copied before
                // the task captures it.
                var tempM = m;

                // Token values from 1 to 999 disable every shortcut; the key is swallowed only as
                // decided above. A token of 0 does not block them.
                if (LoginManager.LastTokenSelected < 1000 && LoginManager.LastTokenSelected != 0)
                {
                    return swallow;
                }

                // The switch runs on a pool thread while this method has already returned, so each
                // action happens after the message was passed on or swallowed.
                Task.Factory.StartNew(() =>
                {

                    // The key code is ORed with the modifiers held when the task runs, so Ctrl+F1
                    // gives Keys.Control | Keys.F1. Add or Subtract pressed with a modifier
                    // therefore matches no case, and a value that matches no case does nothing.
                    Keys modifierKeymessage = (Keys)(int)tempM.WParam | Control.ModifierKeys;
                    // A locked workstation stops dispatch, but the swallow decision has already
                    // been made.
                    if (WorkStation.IsWorkstationLocked)
                    {
                        return;
                    }

                    switch (modifierKeymessage)
                    {
                        // Most cases follow one pattern: act only when the OMS login is valid and
                        // a cross-thread call is needed, then queue the TradeFactory call. The
                        // lambda reads LastTokenSelected when it runs, so the call uses the
                        // selection at that moment, not at the key press.
                        case Keys.Control | Keys.F1:
                            if (threadSafe.InvokeRequired && LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.OfflineBuyOrder(LoginManager.LastTokenSelected);
                                }));
                            }
                            return;
                        case Keys.Alt | Keys.F1:
                            if (threadSafe.InvokeRequired && LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.GTTOrderBuy(LoginManager.LastTokenSelected);
                                }));
                            }
                            return;
                        case Keys.Control | Keys.F2:
                            if (threadSafe.InvokeRequired && LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.OfflineSellOrder(LoginManager.LastTokenSelected);
                                }));
                            }
                            return;
                        case Keys.Alt | Keys.F2:
                            if (threadSafe.InvokeRequired && LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.GTTOrderSell(LoginManager.LastTokenSelected);
                                }));
                            }
                            return;
                        // Alt+F6 and F11 open the same net position view.
                        case Keys.Alt | Keys.F6:
                            if (LoginManager.IsOMSValid && threadSafe.InvokeRequired)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.ShowNetPosition(LoginManager.LastTokenSelected);
                                }));
                            }

                            return;
                        case Keys.Alt | Keys.F9:
                            if (LoginManager.IsOMSValid && threadSafe.InvokeRequired)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.ShowViewHolding();
                                }));
                            }
                            return;

                        case Keys.Control | Keys.Shift | Keys.F1:
                            if (threadSafe.InvokeRequired && LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.SpreadOrder(LoginManager.LastTokenSelected);
                                }));
                            }
                            return;

                        case Keys.Control | Keys.Shift | Keys.V:
                            if (threadSafe.InvokeRequired && LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.ShowViewLimits();
                                }));
                            }
                            return;

                        // Add shares the buy path with F1, and it arrives here only when no
                        // TextBox had focus, since that case returned earlier.
                        case Keys.Add:
                        case Keys.F1:
                            if (threadSafe.InvokeRequired && LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.BuyOrder(LoginManager.LastTokenSelected);
                                }));
                            }
                            return;
                        // Shift+F1 has two routes. With COVERORDER accepted it needs no valid OMS
                        // login; otherwise it needs both the Default vendor and a valid login.
                        // Either route does nothing while the upper-cased active form name is
                        // ORDER BOOK.
                        case Keys.Shift | Keys.F1:
                            {
                                string windowName = LoginManager.ActiveForm;
                                if (FeatureMaster.AcceptedSilent("COVERORDER"))
                                {
                                    if (windowName.ToUpper() == "ORDER BOOK") return;
                                    if (threadSafe.InvokeRequired)
                                    {
                                        threadSafe.BeginInvoke((MethodInvoker)(() =>
                                        {
                                            TradeFactory.CoverOrderBuy(LoginManager.LastTokenSelected);
                                        }));
                                    }
                                }
                                else if (TradeFactory.OmsVendorInitialized == OmsVendor.Default && LoginManager.IsOMSValid)
                                {
                                    if (windowName.ToUpper() == "ORDER BOOK") return;
                                    if (threadSafe.InvokeRequired)
                                    {
                                        threadSafe.BeginInvoke((MethodInvoker)(() =>
                                        {
                                            TradeFactory.CoverOrderBuy(LoginManager.LastTokenSelected);
                                        }));
                                    }
                                }
                            }
                            return;
                        // Subtract shares the sell path with F2, as Add does with F1.
                        case Keys.Subtract:
                        case Keys.F2:
                            if (threadSafe.InvokeRequired && LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.SellOrder(LoginManager.LastTokenSelected);
                                }));
                            }
                            return;
                        // This case takes the same two routes and the same ORDER BOOK exclusion as
                        // Shift+F1, and ends in a cover sell order.
                        case Keys.Shift | Keys.F2:
                            {
                                if (FeatureMaster.AcceptedSilent("COVERORDER"))
                                {
                                    string windowName = LoginManager.ActiveForm;
                                    if (windowName.ToUpper() == "ORDER BOOK") return;
                                    if (threadSafe.InvokeRequired)
                                    {
                                        threadSafe.BeginInvoke((MethodInvoker)(() =>
                                        {
                                            TradeFactory.CoverOrderSell(LoginManager.LastTokenSelected);
                                        }));
                                    }
                                }
                                else if (TradeFactory.OmsVendorInitialized == OmsVendor.Default && LoginManager.IsOMSValid)
                                {
                                    string windowName = LoginManager.ActiveForm;
                                    if (windowName.ToUpper() == "ORDER BOOK") return;
                                    if (threadSafe.InvokeRequired)
                                    {
                                        threadSafe.BeginInvoke((MethodInvoker)(() =>
                                        {
                                            TradeFactory.CoverOrderSell(LoginManager.LastTokenSelected);
                                        }));
                                    }
                                }
                            }
                            return;
                        case Keys.F3:
                            if (threadSafe.InvokeRequired && LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.ShowOrderBook(LoginManager.LastTokenSelected);
                                }));
                            }
                            return;
                        case Keys.F8:
                            if (threadSafe.InvokeRequired && LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.ShowTradeBook(LoginManager.LastTokenSelected);
                                }));
                            }
                            return;
                        case Keys.Shift | Keys.F4:
                            // This case ignores OMS state and opens client mapping with an empty
                            // argument only for user type ids starting with "D".
                            if (LoginManager.UserTypeID.StartsWith("D") && threadSafe.InvokeRequired)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.ClientMappingScreen("");
                                }));
                            }
                            return;

                        case Keys.Control | Keys.B:
                            // Basket orders need either a valid OMS login or the Default vendor,
                            // not both.
                            if ((LoginManager.IsOMSValid || TradeFactory.OmsVendorInitialized == OmsVendor.Default) && threadSafe.InvokeRequired)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.BasketOrderBuy(LoginManager.LastTokenSelected);
                                }));
                            }
                            return;
                        case Keys.Control | Keys.S:
                            if ((LoginManager.IsOMSValid || TradeFactory.OmsVendorInitialized == OmsVendor.Default) && threadSafe.InvokeRequired)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.BasketOrderSell(LoginManager.LastTokenSelected);
                                }));
                            }
                            return;
                        case Keys.F11:
                            if (LoginManager.IsOMSValid && threadSafe.InvokeRequired)
                            {
                                threadSafe.BeginInvoke((MethodInvoker)(() =>
                                {
                                    TradeFactory.ShowNetPosition(LoginManager.LastTokenSelected);
                                }));
                            }
                            return;
                        case Keys.Shift | Keys.F8:
                            // With BRACKETORDER accepted, a valid OMS login is required. Without
                            // it, the Default vendor alone allows the order, with no login check.
                            if (FeatureMaster.AcceptedSilent("BRACKETORDER"))
                            {
                                if (threadSafe.InvokeRequired && LoginManager.IsOMSValid)
                                {
                                    threadSafe.BeginInvoke((MethodInvoker)(() =>
                                    {
                                        TradeFactory.BracketOrderBuy(LoginManager.LastTokenSelected);
                                    }));
                                }
                            }
                            else if (TradeFactory.OmsVendorInitialized == OmsVendor.Default)
                            {
                                if (threadSafe.InvokeRequired)
                                {
                                    threadSafe.BeginInvoke((MethodInvoker)(() =>
                                    {
                                        TradeFactory.BracketOrderBuy(LoginManager.LastTokenSelected);
                                    }));
                                }
                            }
                            return;
                        case Keys.Shift | Keys.F9:
                            if (FeatureMaster.AcceptedSilent("BRACKETORDER"))
                            {
                                if (threadSafe.InvokeRequired && LoginManager.IsOMSValid)
                                {
                                    threadSafe.BeginInvoke((MethodInvoker)(() =>
                                    {
                                        TradeFactory.BracketOrderSell(LoginManager.LastTokenSelected);
                                    }));
                                }
                            }
                            else if (TradeFactory.OmsVendorInitialized == OmsVendor.Default)
                            {
                                if (threadSafe.InvokeRequired)
                                {
                                    threadSafe.BeginInvoke((MethodInvoker)(() =>
                                    {
                                        TradeFactory.BracketOrderSell(LoginManager.LastTokenSelected);
                                    }));
                                }
                            }
                            return;
                        case Keys.Control | Keys.G:

                            // This case uses the same either-or condition as the basket orders.
                            if (LoginManager.IsOMSValid || TradeFactory.OmsVendorInitialized == OmsVendor.Default)
                            {
                                if (threadSafe.InvokeRequired)
                                {
                                    threadSafe.BeginInvoke((MethodInvoker)(() =>
                                        {
                                            TradeFactory.ShowGTTOrderBook(LoginManager.LastTokenSelected);
                                        }));
                                }
                            }
                            return;
                    }


                });
            }

            // Every message not marked for swallowing above continues to the focused control,
            // even when a shortcut was dispatched.
            return swallow;
        }

        #region Re-Initialization
        /// <summary>
        /// These are the message numbers that start shortcut dispatch. The enum is used only
        /// through Enum.IsDefined, so editing its members changes which messages trigger the task.
        /// </summary>
        enum KeyUpMsg
        {
            WM_KEYUP = 0x0100,
            WM_SYSKEYUP = 0x0104,
            VK_SUBTRACT = 0xBD
        }
        #endregion


    }
}
