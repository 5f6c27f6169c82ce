/*
 * Holds two plain record classes for announcement data and a one-shot delayed background task. The
 * record constructors copy their arguments into public string fields. Commonthread creates one
 * background thread in its static constructor. StartProcess starts that thread; after a minute it
 * passes "DYK" and an empty string to Core.EventManager.Invoke, then aborts itself.
 */
using System.Windows.Forms;
using System.Threading;

namespace Anns
{
    public class RCallStrut
    {
        public string Category = "";
        public string IMlevl = "";
        public string Lang = "e";
        public string Message = "";
        public string SeqNo = "0";
        public string UDate = "";
        public string UTime = "";

        /// <summary>
        /// Copies each argument unchecked, so a null argument replaces the field's default.
        /// </summary>
        public RCallStrut(string lang, string seqno, string uDate, string uTime, string message, string imLevl, string category)
        {
            Lang = lang;
            SeqNo = seqno;
            UDate = uDate;
            UTime = uTime;
            Message = message;
            IMlevl = imLevl;
            Category = category;
        }

    }

    public class ann
    {
        public string ADate = "";

        public string ATime = "";
        public string AnnNo = "";
        public string Category = "";
        public string HeadLine = "";
        public string Lang = "e";
        public string MID = "NSE";
        public string RSSFlag = "";
        public string RSSLink = "";

        public string SeqNo = "0";

        public string Ticker = "";

        public int token = 0;

        /// <summary>
        /// The token field is not set here and stays 0.
        /// </summary>
        public ann(string mid, string lang, string seqno, string annNo, string ticker, string aDate, string aTime, string headLine, string rssFlag, string rssLink,string category)
        {
            MID = mid;
            SeqNo = seqno;
            Lang = lang;
            AnnNo = annNo;
            Ticker = ticker;
            ADate = aDate;
            ATime = aTime;
            HeadLine = headLine;
            RSSFlag = rssFlag;
            RSSLink = rssLink;
            Category = category;
        }
    }

    public class Commonthread
    {
        /// <summary>
        /// Being a background thread, it does not keep the process alive at shutdown.
        /// </summary>
        private static readonly System.Threading.Thread cmnThread = null;

        static Commonthread()
        {
            cmnThread = new Thread(proc);
            cmnThread.Name = "cmnThread";
            cmnThread.IsBackground = true;
        }

        /// <summary>
        /// A thread can be started only once, so a second call throws ThreadStateException.
        /// </summary>
        public static void StartProcess()
        {
            cmnThread.Start();
        }

        private static void proc()
        {
            // Waits 60 × 1000 ms, one minute, before invoking the event.
            Thread.Sleep(60 * 1000);

            Core.EventManager.Invoke("DYK", "");

            cmnThread.Abort();
        }

    }
}
