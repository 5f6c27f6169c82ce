/*
 * Fetches intraday tick records for one token over HTTP or HTTPS and decodes the binary reply into
 * TickData lists. GetServerData chooses one of two endpoints and record layouts from
 * FeatureMaster.Intradayfolder, runs the download under a shared lock, and passes the bytes to
 * TProcessN (16-byte records) or TProcess (10-byte records). prevVol is passed by reference so the
 * decoders can carry the last cumulative volume from one poll to the next.
 */
using System;
using System.Net;
using System.Collections.Generic;
using Core;

using Symbols;

namespace TQData
{
    class Request
    {
        /// <summary>
        /// One downloader shared by all callers; GetServerData only reaches it through GetData
        /// inside the SyncObject lock, so its downloads run one at a time.
        /// </summary>
        private static readonly CWC Req = new CWC();
        private static readonly object SyncObject = new object();

        public static List<TickData> GetServerData(string tok, int range, string ltd, ref int prevVol)
        {
            byte[] data;

            // The "TLN" request sends nd=0 and no date, while the other request sends the
            // last-trade date part ltd. Both pass range through unchanged as p.
            if (FeatureMaster.Intradayfolder == "TLN")
            {
                string url = LoginManager.HttpProtocal + LoginManager.CurrentPubIP + "/MXDS/tln.aspx?nd=0&t=" + Uri.EscapeDataString(tok) + "&p=" + range;
                if (LoginManager.IsTCPStreamonSSL == true)
                    url = "https://" + LoginManager.CurrentPubIP + "/MXDS/tln.aspx?nd=0&t=" + Uri.EscapeDataString(tok) + "&p=" + range;

                lock (SyncObject)
                {
                    data = GetData(url);
                }
                // A reply shorter than one 16-byte record counts as no data, and prevVol is then
                // left untouched.
                if (data == null || data.Length < 16) return null;

                return TProcessN(data, ref prevVol, tok);
            }
            else
            {
                string url = "http://" + LoginManager.CurrentPubIP + "/MXDS/tl.aspx?d=" + ltd + "&t=" + Uri.EscapeDataString(tok) + "&p=" + range;
                if (LoginManager.IsTCPStreamonSSL == true)
                    url = "https://" + LoginManager.CurrentPubIP + "/MXDS/tl.aspx?d=" + ltd + "&t=" + Uri.EscapeDataString(tok) + "&p=" + range;
                AppLogs.Logs.Debug("tickdata URL:" + url);
                lock (SyncObject)
                {
                    data = GetData(url);
                }
                if (data == null || data.Length < 10) return null;

                return TProcess(data, ref prevVol, tok);
            }
        }
        /// <summary>
        /// Once a download gets HTTP 401 this flag turns false. Nothing in this class sets it back,
        /// so every later GetData call returns null without making a request.
        /// </summary>
        private static bool isAuthorized = true;
        private static byte[] GetData(string url)
        {
            AppLogs.Logs.Debug("TLN URL:" + url);
            if (isAuthorized == false)
                return null;

            try
            {
                return Req.DownloadData(url);
            }
            catch (WebException wx)
            {
                AppLogs.Logs.Trace("Tickdata exception:\t" + wx.Response);
                if (wx.Status == WebExceptionStatus.ProtocolError)
                {
                    var response = wx.Response as HttpWebResponse;
                    if (response != null && response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        isAuthorized = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                AppLogs.Logs.Write(Ex, "Tick query download");
            }
            // Every failure path returns null, which GetServerData hands on to its caller.
            return null;
        }

        /// <summary>
        /// Decodes big-endian 10-byte records made of a 2-byte time, a 4-byte price and a 4-byte
        /// cumulative volume. The quantity is the rise over Pvol: for example, Pvol 1000 and a
        /// record volume of 1250 give qty 250, and Pvol becomes 1250. Pvol only moves for records
        /// that are kept, and a trailing fragment shorter than 10 bytes is dropped.
        /// </summary>
        private static List<TickData> TProcess(byte[] data, ref int Pvol, string tok)
        {
            List<TickData> TickDataRaw = new List<TickData>();
            int cursor = 0;
            while (cursor < data.Length)
            {
                if (data.Length - cursor < 10) break;
                int time = (data[cursor++] << 8) + data[cursor++];
                int price = (data[cursor++] << 24) + (data[cursor++] << 16) + (data[cursor++] << 8) + data[cursor++];
                int vol = data[cursor++] << 24;

                vol += data[cursor++] << 16;
                vol += data[cursor++] << 8;
                vol += data[cursor++];

                int qty = vol - Pvol;
                int index = SIMap.IndexMarketID(tok);

                // A record with no volume rise is still kept when SIMap.IndexMarketID returns a
                // non-negative index for the token.
                if (qty >= 1 || index >= 0)
                {
                    Pvol = vol;
                    TickDataRaw.Add(new TickData(time, price, qty, 0));
                }
            }
            return TickDataRaw;
        }



        /// <summary>
        /// Decodes 16-byte records of four Int32 values (time, price, volume, open interest) in the
        /// machine's byte order. The volume becomes the tick quantity as it stands, with no
        /// differencing. Pvol is overwritten by every record, whether or not that record is kept.
        /// </summary>
        private static List<TickData> TProcessN(byte[] data, ref int Pvol, string tok)
        {
            List<TickData> TickDataRaw = new List<TickData>();
            int cursor = 0;

            while (cursor < data.Length && data.Length >= 16)
            {
                if (data.Length - cursor < 16) break;
                int time = BitConverter.ToInt32(data, cursor);
                cursor += 4;
                int price = BitConverter.ToInt32(data, cursor);
                cursor += 4;
                int vol = BitConverter.ToInt32(data, cursor);
                cursor += 4;
                Pvol = vol;
                int oi = BitConverter.ToInt32(data, cursor);
                cursor += 4;

                int index = SIMap.IndexMarketID(tok);
                if (vol >= 1 || index >= 0) TickDataRaw.Add(new TickData(time, price, vol, oi));
            }
            return TickDataRaw;
        }
    }
}
