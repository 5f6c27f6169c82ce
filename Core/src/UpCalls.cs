/*
 * Turns small integer codes posted from any thread into named EventManager events, raised on the
 * thread that owns a hidden form. UpCalls builds that form once in its static constructor, and
 * Post queues a message onto it with BeginInvoke. UTForm.Deliver hands the queued message to
 * WndProc, which maps 0x8000 plus the code to an event name. It passes the posted argument along
 * for the events that take one.
 */
using System;
using System.Windows.Forms;

namespace Core
{

    public class UpCalls
    {
        static UTForm uf;
        static IntPtr handle;

        /// <summary>
        /// Runs on the first use of UpCalls, so the form and its handle belong to that thread, and
        /// every later Post runs its handlers there. The handle has to exist before BeginInvoke can
        /// queue anything.
        /// </summary>
        static UpCalls()
        {
            uf = new UTForm();
            uf.CreateControl();
            handle = uf.Handle;
        }

        // Queued to the window's own thread through its control (user32's PostMessage is not
        // there under Mono).
        public static void Post(int msg, int args)
        {
            // For example, Post(4, 17) builds message 0x8004 with WParam 17, which WndProc turns
            // into EventManager.Invoke("UpdateSTS", 17). Codes outside 1 to 17 reach only
            // base.WndProc.
            uf.BeginInvoke((Action)(() => uf.Deliver(Message.Create(handle, 0x8000 + msg, (IntPtr)args, IntPtr.Zero))));
        }
    }

    public class UTForm : Form
    {
        const int USER = 0x8000;

        /// <summary>
        /// Zero size and no border keep the form out of sight. CreateControl gives it the window
        /// handle that message queuing needs.
        /// </summary>
        public UTForm()
        {
            Width = 0;
            Height = 0;
            FormBorderStyle = FormBorderStyle.None;
            CreateControl();
        }

        internal void Deliver(Message m)
        {
            WndProc(ref m);
        }

        protected override void WndProc(ref Message m)
        {
            // WParam is read for every message, but only the codes whose events take an argument
            // pass it on; codes 1, 2, 3, 11 and 12 raise their events without it.
            int prm = (int)m.WParam;
            switch (m.Msg)
            {
                case USER + 1:
                    EventManager.Invoke("UpdateSymbol");
                    break;
                case USER + 2:
                    EventManager.Invoke("UpdateIndex");
                    break;
                case USER + 3:
                    EventManager.Invoke("UpdateTS");
                    break;
                case USER + 4:
                    EventManager.Invoke("UpdateSTS", prm);
                    break;
                case USER + 5:
                    EventManager.Invoke("UpdateSym", prm);
                    break;
                case USER + 6:
                    EventManager.Invoke("UpdateLow", prm);
                    break;
                case USER + 7:
                    EventManager.Invoke("UpdateHigh", prm);
                    break;
                case USER + 8:
                    EventManager.Invoke("UpdateOpen", prm);
                    break;
                case USER + 9:
                    EventManager.Invoke("UpdateMBP", prm);
                    break;
                case USER + 10:
                    EventManager.Invoke("UpdateLTDateTime", prm);
                    break;
                case USER + 11:
                    EventManager.Invoke("UpdateTopStocks");
                    break;
                case USER + 12:
                    EventManager.Invoke("UpdateMB");
                    break;
                case USER + 13:
                    EventManager.Invoke("UpdateIdxHigh", prm);
                    break;
                case USER + 14:
                    EventManager.Invoke("UpdateIdxLow", prm);
                    break;
                case USER + 15:
                    EventManager.Invoke("UpdateOI", prm);
                    break;
                case USER + 16:
                    EventManager.Invoke("UpdateAllTimeHigh", prm);
                    break;
                case USER + 17:
                    EventManager.Invoke("UpdateAllTimeLow", prm);
                    break;
            }

            // Every message, mapped or not, still goes on to the default form handling after any
            // event has been raised.
            base.WndProc(ref m);
        }
    }
}
