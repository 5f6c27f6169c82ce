/*
 * Raw feed packets are queued by PutData and consumed on one background task started by the static
 * constructor, so packets are handled one at a time in arrival order. Each packet is a run of
 * records, each a one-byte command code followed by its payload. ProcessData reads the code and
 * hands the array and offset to a parser, which reads its fields with BitConverter and returns the
 * offset just past the record. Symbol, Index and Trades updates for a whole packet are bracketed
 * by one BeginUpdate/EndUpdate pair. A 'd' record tracks the day number and calls InitSeq when it
 * moves forward.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AppLogs;
using Core;
using Symbols;


namespace Data
{
    public class DataParse
    {
        /// <summary>
        /// Day number (seconds divided by 86400) from the 'd' records; zero means no 'd' record has
        /// been seen yet.
        /// </summary>
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        private static int _ltd;
        /// <summary>
        /// Raw seconds value from the latest 'd' record, passed on to DateUpdater.
        /// </summary>
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        private static int _lasttime;

        /// <summary>
        /// Unbounded producer/consumer queue between PutData and the single ProcessRaw loop.
        /// </summary>
        private static readonly BlockingCollection<byte[]> DataCollection;

        /// <summary>
        /// Must be assigned before a connection-success 'z' record arrives, because that branch
        /// reads it without a null check. Its token both gates and cancels the subscription tasks
        /// started there.
        /// </summary>
        public static CancellationTokenSource CancellationTokenSource { get; set; }

        /// <summary>
        /// A static constructor runs once, before the class is first used, so exactly one consumer
        /// task exists. Because there is only one consumer, records from different packets never
        /// interleave.
        /// </summary>
        static DataParse()
        {
            DataCollection = new BlockingCollection<byte[]>();

            Task.Factory.StartNew(ProcessRaw);
        }

        /// <summary>
        /// Take blocks until a packet is queued, and the loop never exits. Each packet's exception
        /// is logged and the loop continues, so one malformed packet does not stop the consumer.
        /// </summary>
        private static void ProcessRaw()
        {
            // continuous loop for incoming data packets
            while (true)
            {
                // wait for a packet to be added to the internal buffer
                // take it out when it arrives

                var d = DataCollection.Take();

                try
                {
                    ProcessData(d);
                }
                catch (Exception er)
                {
                    Logs.Error(er);
                }
            }
        }

        /// <summary>
        /// Returns as soon as the array is queued; parsing happens later on the background task.
        /// </summary>
        public static void PutData(byte[] d)
        {
            DataCollection.Add(d);
        }

        /// <summary>
        /// p is the read cursor. Each parser returns the offset after its record. If a parser
        /// throws, for example because BitConverter runs past the end of a truncated array, p has
        /// only moved past the command byte. The loop then resumes at the first payload byte and
        /// reads it as a command code.
        /// </summary>
        private static void ProcessData(byte[] data)
        {
            int p = 0;
            // These three BeginUpdate calls are matched by the EndUpdate calls after the loop,
            // which run even when individual records fail.
            Symbol.BeginUpdate();
            Index.BeginUpdate();
            Trades.BeginUpdate();

            // prev is kept only so unknown codes can be logged alongside the code before them.
            char prev = ' ';
            char cmd = ' ';
            while (p < data.Length)
            {
                try
                {
                    prev = cmd;
                    cmd = (char)data[p++];
                    // p now points to the payload of the command
                    switch (cmd)
                    {
                        case '1':
                            p = MarketStatusParse(data, p);
                            break;
                        case '2':
                            p = ExchangeMessageParse(data, p);
                            break;
                        // 'z' carries a fixed 50-byte ASCII text. A case-insensitive prefix match
                        // marks the TCP client as connected. It then starts the snapshot
                        // subscription and, as a continuation, Subscribe. The task is not awaited,
                        // so parsing of the packet carries on immediately.
                        case 'z':
                            {
                                string s = Encoding.ASCII.GetString(data, p, 50);
                                Logs.Debug($"z: {s}");
                                p += 50;
                                if (s.ToLower().StartsWith("client connection successful"))
                                {
                                    LoginManager.IsTcpClientConnect = true;
                                    try
                                    {
                                        var task = Task.Run(async () =>
                                        {
                                            if (CancellationTokenSource.IsCancellationRequested) return;
                                            await
                                                DataParseSnap.WatchListItemSubscribeWithSnap(
                                                    CancellationTokenSource);
                                        }, CancellationTokenSource.Token).ContinueWith(
                                            t => { DataParseSnap.Subscribe(CancellationTokenSource); },
                                            CancellationTokenSource.Token);



                                    }
                                    catch (AggregateException)
                                    {
                                    }



                                }
                            }
                            break;
                        // 'd' carries a 4-byte seconds value. For example, 172800 gives day 2. The
                        // first record only stores the day. A later record with a larger day
                        // stores it and calls InitSeq, while the same or an earlier day changes
                        // nothing. DateUpdater is called for every 'd' record.
                        case 'd':
                            {
                                _lasttime = BitConverter.ToInt32(data, p);
                                p += 4;
                                var days = _lasttime / 86400;
                                if (_ltd == 0) _ltd = days;
                                else if (days > _ltd)
                                {
                                    Logs.Debug("Resetting Sequence...");
                                    _ltd = days;
                                    InitSeq();

                                }
                                // push last time variable to db time
                                DateUpdater.UpdateLTDate(_lasttime);
                            }
                            break;
                        case 'T':
                            p = TradeDataParse(data, p);
                            break;
                        case 'B':
                            p = BestDataParse(data, p);
                            break;
                        case 'b':
                            p = BestDataParsewithTotal(data, p);
                            break;
                        case 'x':
                            p = BestDataParsewithTotalV2(data, p);
                            break;
                        case 'V':
                            p = RefDataParse(data, p);
                            break;
                        case 'O':
                            p = OpenValParse(data, p);
                            break;
                        case 'H':
                            p = HighValParse(data, p);
                            break;
                        case 'L':
                            p = LowValParse(data, p);
                            break;
                        case 'C':
                            p = CloseValueParse(data, p);
                            break;
                        case 'W':
                            p = AvgPriceParse(data, p);
                            break;
                        case 'N':
                            p = OpenInterestValParse(data, p);
                            break;
                        case 'J':
                            p = AthighValParse(data, p);
                            break;
                        case 'K':
                            p = AtlowValParse(data, p);
                            break;
                        // 'P' records get their own MBP Begin/End pair per record, and UpdateMBP
                        // returns the offset after what it consumed.
                        case 'P':
                            {
                                MBP.BeginUpdate();
                                p = MBP.UpdateMBP(data, p);
                                MBP.EndUpdate();
                                break;
                            }
                        case 'i':
                            p = IndexDataParse(data, p);
                            break;
                        // A zero byte consumes only itself, so zero padding between or after
                        // records is skipped one byte at a time.
                        case '\0':
                            // empty data
                            break;
                        // An unknown code consumes only its own byte, so the next byte is read as
                        // a command.
                        default:
                            Logs.Debug($"Unknown: {cmd}, Prev: {prev}");
                            break;

                    }
                }
                catch (Exception er)
                {
                    Logs.Write(er, "DataParser Byte Process");
                }
            }
            // The order matters: if Symbol.EndUpdate throws, the Index and Trades EndUpdate calls
            // after it in this block are skipped.
            try
            {
                Symbol.EndUpdate();
                Index.EndUpdate();
                Trades.EndUpdate();
            }
            catch (Exception er)
            {
                Logs.Write(er, "DataParser EndUpdate");
            }
        }

        /// <summary>
        /// Layout: 2-byte category, 4-byte time, 2-byte length, then that many ASCII bytes. A
        /// 10-character message therefore spans 18 bytes. st is kept only for the log line.
        /// </summary>
        private static int ExchangeMessageParse(byte[] data, int p)
        {
            int st = p;
            var category = BitConverter.ToInt16(data, p);
            p += 2;
            var time = BitConverter.ToInt32(data, p);
            p += 4;
            var len = BitConverter.ToInt16(data, p);
            p += 2;
            var s = Encoding.ASCII.GetString(data, p, len);
            p += len;
            ExchangeMessages.PostMessage(category, time, s);

            Logs.Debug($"Msg: {len}, {s.Length}, {s}, p1: {st}, p2: {p}");
            return p;
        }

        /// <summary>
        /// Fixed 8 bytes: 2-byte market code, 4-byte time, 2-byte status.
        /// </summary>
        private static int MarketStatusParse(byte[] data, int p)
        {
            var mc = BitConverter.ToInt16(data, p);
            p += 2;
            var time = BitConverter.ToInt32(data, p);
            p += 4;
            var status = BitConverter.ToInt16(data, p);
            p += 2;
            MarketOperationalStatus.PostStatus(mc, time, status);

            return p;
        }

        /// <summary>
        /// The single-value parsers all read 8 bytes, a 4-byte token followed by a 4-byte value.
        /// Here the value is cast to uint, so its bit pattern is read as unsigned: -1 becomes
        /// 4294967295.
        /// </summary>
        private static int OpenInterestValParse(byte[] data, int p)
        {
            var k = BitConverter.ToInt32(data, p);
            p += 4;
            var v = BitConverter.ToInt32(data, p);
            p += 4;
            Symbol.SymbolOI(k, (uint)v);
            return p;
        }

        /// <summary>
        /// Same 8-byte token/value layout, routed to SymbolAvg.
        /// </summary>
        private static int AvgPriceParse(byte[] data, int p)
        {
            var k = BitConverter.ToInt32(data, p);
            p += 4;
            var v = BitConverter.ToInt32(data, p);
            p += 4;
            Symbol.SymbolAvg(k, v);
            return p;
        }

        private static int CloseValueParse(byte[] data, int p)
        {
            var k = BitConverter.ToInt32(data, p);
            p += 4;
            var v = BitConverter.ToInt32(data, p);
            p += 4;
            Symbol.SymbolClose(k, v);
            return p;
        }

        private static int LowValParse(byte[] data, int p)
        {
            var k = BitConverter.ToInt32(data, p);
            p += 4;
            var v = BitConverter.ToInt32(data, p);
            p += 4;
            Symbol.SymbolLow(k, v);
            return p;
        }

        private static int HighValParse(byte[] data, int p)
        {
            var k = BitConverter.ToInt32(data, p);

            p += 4;
            var v = BitConverter.ToInt32(data, p);
            p += 4;
            Symbol.SymbolHigh(k, v);
            return p;
        }

        private static int OpenValParse(byte[] data, int p)
        {
            var k = BitConverter.ToInt32(data, p);
            p += 4;
            var v = BitConverter.ToInt32(data, p);
            p += 4;
            Symbol.SymbolOpen(k, v);
            return p;
        }

        /// <summary>
        /// Same 8-byte layout, feeding the all-time high rather than the session high.
        /// </summary>
        private static int AthighValParse(byte[] data, int p)
        {
            var k = BitConverter.ToInt32(data, p);
            p += 4;
            var v = BitConverter.ToInt32(data, p);
            p += 4;
            Symbol.AllTimeSymbolHigh(k, v);
            return p;
        }

        private static int AtlowValParse(byte[] data, int p)
        {
            var k = BitConverter.ToInt32(data, p);
            p += 4;
            var v = BitConverter.ToInt32(data, p);
            p += 4;
            Symbol.AllTimeSymbolLow(k, v);
            return p;
        }


        /// <summary>
        /// Layout: a 22-byte ASCII name, which is trimmed because it is padded, then a token and
        /// five 4-byte values (value, open, high, low, close), 46 bytes in all. Only IndexVal
        /// receives the token; the others are keyed by the trimmed name.
        /// </summary>
        private static int IndexDataParse(byte[] data, int p)
        {

            string indexname = Encoding.ASCII.GetString(data, p, 22);
            p += 22;

            int symbolToken = BitConverter.ToInt32(data, p);
            p += 4;

            int val = BitConverter.ToInt32(data, p);
            p += 4;

            int open = BitConverter.ToInt32(data, p);
            p += 4;

            int high = BitConverter.ToInt32(data, p);
            p += 4;

            int low = BitConverter.ToInt32(data, p);
            p += 4;

            int close = BitConverter.ToInt32(data, p);
            p += 4;

            Index.IndexVal(indexname.Trim(), val, symbolToken);
            Index.IndexOpen(indexname.Trim(), open);
            Index.IndexHigh(indexname.Trim(), high);
            Index.IndexLow(indexname.Trim(), low);
            Index.IndexClose(indexname.Trim(), close);
            return p;
        }

        /// <summary>
        /// 'V' packs seven ints in 28 bytes: a token plus the six values that 'O', 'H', 'L', 'C',
        /// 'W' and 'N' send separately. They go to the same Symbol setters, including the uint cast
        /// for open interest.
        /// </summary>
        private static int RefDataParse(byte[] data, int p)
        {
            int k = BitConverter.ToInt32(data, p);
            p += 4;
            int op = BitConverter.ToInt32(data, p);
            p += 4;
            int hi = BitConverter.ToInt32(data, p);
            p += 4;
            int lo = BitConverter.ToInt32(data, p);
            p += 4;
            int cl = BitConverter.ToInt32(data, p);
            p += 4;
            int aw = BitConverter.ToInt32(data, p);
            p += 4;
            int oi = BitConverter.ToInt32(data, p);
            p += 4;
            Symbol.SymbolOpen(k, op);
            Symbol.SymbolHigh(k, hi);
            Symbol.SymbolLow(k, lo);
            Symbol.SymbolClose(k, cl);
            Symbol.SymbolAvg(k, aw);
            Symbol.SymbolOI(k, (uint)oi);
            return p;
        }

        /// <summary>
        /// 'B' is five 4-byte ints, 20 bytes in all.
        /// </summary>
        private static int BestDataParse(byte[] data, int p)
        {
            var k = BitConverter.ToInt32(data, p);
            p += 4;
            var v = BitConverter.ToInt32(data, p);
            p += 4;
            var a = BitConverter.ToInt32(data, p);
            p += 4;
            var w = BitConverter.ToInt32(data, p);
            p += 4;
            var vw = BitConverter.ToInt32(data, p);
            p += 4;
            Symbol.SymbolBest(k, v, a, w, vw);
            return p;
        }

        /// <summary>
        /// 'b' is the 'B' layout plus two 8-byte totals, 36 bytes in all.
        /// </summary>
        private static int BestDataParsewithTotal(byte[] data, int p)
        {
            var k = BitConverter.ToInt32(data, p);
            p += 4;
            var v = BitConverter.ToInt32(data, p);
            p += 4;
            var a = BitConverter.ToInt32(data, p);
            p += 4;
            var w = BitConverter.ToInt32(data, p);
            p += 4;
            var vw = BitConverter.ToInt32(data, p);
            p += 4;
            var d = BitConverter.ToInt64(data, p);
            p += 8;
            var e = BitConverter.ToInt64(data, p);
            p += 8;
            Symbol.SymbolBestwithTotal(k, v, a, w, vw, d, e);
            return p;
        }

        /// <summary>
        /// 'x' carries the same totals as 4-byte ints widened to long, 28 bytes in all, so one
        /// SymbolBestwithTotal serves both 'b' and 'x'.
        /// </summary>
        private static int BestDataParsewithTotalV2(byte[] data, int p)
        {
            var k = BitConverter.ToInt32(data, p);
            p += 4;
            var v = BitConverter.ToInt32(data, p);
            p += 4;
            var a = BitConverter.ToInt32(data, p);
            p += 4;
            var w = BitConverter.ToInt32(data, p);
            p += 4;
            var vw = BitConverter.ToInt32(data, p);
            p += 4;
            // totals as 4-byte values
            long d = BitConverter.ToInt32(data, p);
            p += 4;
            long e = BitConverter.ToInt32(data, p);
            p += 4;
            Symbol.SymbolBestwithTotal(k, v, a, w, vw, d, e);
            return p;
        }

        /// <summary>
        /// 'T' is five 4-byte ints, 20 bytes in all, routed to Trades rather than Symbol.
        /// </summary>
        private static int TradeDataParse(byte[] data, int p)
        {
            var k = BitConverter.ToInt32(data, p);
            p += 4;
            var v = BitConverter.ToInt32(data, p);
            p += 4;
            var a = BitConverter.ToInt32(data, p);
            p += 4;
            var w = BitConverter.ToInt32(data, p);
            p += 4;
            var vw = BitConverter.ToInt32(data, p);
            p += 4;
            Trades.UpdateTrades(k, v, a, w, vw);
            return p;
        }

        /// <summary>
        /// Called on a day rollover from a 'd' record, and public so other code can also reset the
        /// trade state and the trading-date list.
        /// </summary>
        public static void InitSeq()
        {
            Trades.Init();
            LoginManager.TradingDates.Clear();
        }
    }
}
