// Stand-in for the broker's market-data feed server (the session's feed server, "CF" lines, at
// LoginManager.TcpPort), plain TCP on 127.0.0.1. It speaks the feed as the program reads and writes
// it (Net.FeedHandler, Data.DataParse, Symbols.DataSubscribe): every packet either way is an Int32
// length (little-endian, the bytes after it) and that many bytes.
//   To the program, packets of records (a command byte, then little-endian Int32s; time = seconds
//   since 1980-01-01): on connect "z" (50 bytes, "Client connection successful"), "d" (time) and
//   "1" (market, time, status 1 = open) for each market of the data folder's masters; then, for
//   what the program subscribed: "V" token, open, high, low, previous close, average, open
//   interest; "T" token, time, quantity, price, cumulative volume, and with it "N" token, open
//   interest for a contract that has one; "x" token, bid, bid qty, ask, ask qty,
//   total bid qty, total ask qty; "P" token, time, 5 x (bid, bid qty, ask, ask qty); "i" name
//   (22 bytes, space-padded), token 0, value, open, high, low, previous close; "d" every 4 s (the
//   trend scanner refreshes its lists on every other "d" and open-interest update counted
//   together; an even number of replay steps between two "d" keeps that from always missing "d").
//   From the program, requests: byte 0, flags (type in the low 6 bits, +128 unsubscribe, +64 no
//   snapshot), UInt16 n and n Int32 tokens, or Int16 m and m ASCII bytes "NAME|NAME|..." of
//   indices. Types: 1 reference values (V), 2 trades (V T), 3 best prices (x), 4 indices (i),
//   5 trades and best prices (V T x), 6 depth (P). Without the no-snapshot flag the current values
//   are sent at once; an unsubscribe with a snapshot is a snapshot only; otherwise the tokens and
//   names are added to or taken from what the connection streams.
// Data: <data folder>/feed/quotes.txt, one line a token of IM/<market>.MasterMxCmp.txt or an index
// name: "key,previous close,open,price/qty[/open interest] ..." (indices: values only), prices in
// rupees. Each second every line moves on to its next trade (from the first again after the last):
// the last price, the day's high and low, the cumulative volume, the average and the open interest
// follow the trades;
// best prices and depth are the price less/plus the master's tick size, with quantities from the
// trade's. Token prices go out in the token's segment unit (master field 14: x100, MCX x10000),
// index values x100.
// The tick queries (SignInServer.cs) get from Ticks the trades of a token sent since the start, in
// the records the program reads (TQData.Request.TProcess): 10 bytes big-endian, time of day in
// seconds (2 bytes: a trade after 18:12:15 keeps 65535), price, cumulative volume (4 bytes each);
// an index's values likewise (volume 0), asked for by its name or by its token of
// Data/<market>.Idxtknlst.txt ("token<TAB>name", plus the market's base as ExData.IndexTokenList
// adds it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SignIn.Feed
{
    public sealed class FeedServer : IDisposable
    {
        private static readonly int[] SegmentUnit = { 1, 100, 100, 10000, 100, 100, 100, 100, 100 };
        private static readonly DateTime Epoch = new DateTime(1980, 1, 1);
        private static readonly int[] IndexBase = { 0, 1000000, 4000000, 5000000 };

        /// <summary>One line of the quotes file and where its replay stands.</summary>
        private sealed class Quote
        {
            public string Key;
            public int Token;          // 0 for an index
            public int Unit = 100;
            public int Tick;
            public int Close, Open, High, Low, Last, LastQty, Step, OpenInterest;
            public long Volume, Turnover;
            public int[] Prices, Qtys, OpenInterests;
            public readonly List<byte> Ticks = new List<byte>();
        }

        /// <summary>One connected program and what it subscribed.</summary>
        private sealed class Client
        {
            public NetworkStream Stream;
            public readonly object WriteLock = new object();
            public readonly Dictionary<int, HashSet<int>> Tokens = new Dictionary<int, HashSet<int>>();
            public readonly HashSet<string> Indices = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        }

        private readonly TcpListener _listener;
        private readonly object _locker = new object();
        private readonly Dictionary<int, Quote> _tokens = new Dictionary<int, Quote>();
        private readonly Dictionary<string, Quote> _indices = new Dictionary<string, Quote>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Quote> _tickKeys = new Dictionary<string, Quote>(StringComparer.OrdinalIgnoreCase);
        private readonly List<int> _markets = new List<int>();
        private readonly List<Client> _clients = new List<Client>();
        private Timer _timer;
        private int _ticks;

        /// <param name="dataFolder">The data server's folder: feed/quotes.txt and IM/*.MasterMxCmp.txt.</param>
        /// <param name="port">The port on 127.0.0.1; 0 takes a free one.</param>
        public FeedServer(string dataFolder, int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            var masters = new Dictionary<int, string[]>();
            foreach (var file in Directory.GetFiles(Path.Combine(dataFolder, "IM"), "*.MasterMxCmp.txt"))
                foreach (var line in File.ReadAllLines(file))
                {
                    var f = line.Split('|');
                    if (f.Length < 23 || !int.TryParse(f[1], out int token)) continue;
                    masters[token] = f;
                    if (int.TryParse(f[0], out int market) && !_markets.Contains(market)) _markets.Add(market);
                }
            foreach (var line in File.ReadAllLines(Path.Combine(dataFolder, "feed", "quotes.txt")))
            {
                var f = line.Split(',');
                if (line.StartsWith("#") || f.Length < 4) continue;
                var q = new Quote { Key = f[0].Trim() };
                if (int.TryParse(q.Key, out q.Token))
                {
                    if (!masters.TryGetValue(q.Token, out var m)) continue;
                    int.TryParse(m[14], out int segment);
                    q.Unit = SegmentUnit[segment >= 0 && segment < SegmentUnit.Length ? segment : 1];
                    q.Tick = Math.Max(1, Price(m[19], q.Unit));
                    _tokens[q.Token] = q;
                }
                else _indices[q.Key] = q;
                q.Close = Price(f[1], q.Unit);
                q.Open = q.High = q.Low = Price(f[2], q.Unit);
                var trades = f[3].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Split('/')).ToArray();
                q.Prices = trades.Select(t => Price(t[0], q.Unit)).ToArray();
                q.Qtys = trades.Select(t => t.Length > 1 ? int.Parse(t[1]) : 0).ToArray();
                q.OpenInterests = trades.Select(t => t.Length > 2 ? int.Parse(t[2]) : 0).ToArray();
                q.Step = -1;
                Next(q);
                _tickKeys[q.Key] = q;
            }
            string lists = Path.Combine(dataFolder, "Data");
            foreach (var file in Directory.Exists(lists) ? Directory.GetFiles(lists, "*.Idxtknlst.txt") : new string[0])
                foreach (var f in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(f => f.Length > 1 && _indices.ContainsKey(f[1].Trim())))
                    _tickKeys[(int.Parse(f[0]) + IndexBase[int.Parse(Path.GetFileName(file).Split('.')[0])]).ToString()] = _indices[f[1].Trim()];
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public Action<string> Log { get; set; } = _ => { };

        public void Start()
        {
            _listener.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "feed accept" }.Start();
            _timer = new Timer(_ => Replay(), null, 1000, 1000);
        }

        public void Dispose()
        {
            _timer?.Dispose();
            _listener.Stop();
            lock (_locker)
                foreach (var c in _clients) c.Stream.Close();
        }

        private static int Price(string rupees, int unit)
        {
            return (int)Math.Round(decimal.Parse(rupees.Trim(), CultureInfo.InvariantCulture) * unit);
        }

        private static int Now => (int)(DateTime.Now - Epoch).TotalSeconds;

        /// <summary>The tick records of this token's trades or this index's values (by name or token) sent so far, from byte from on; none for another key.</summary>
        public byte[] Ticks(string key, int from)
        {
            lock (_locker)
                return _tickKeys.TryGetValue(key ?? "", out var q) ? q.Ticks.Skip(Math.Max(from, 0)).ToArray() : new byte[0];
        }

        /// <summary>The line's next trade: last price, quantity, high, low, volume, turnover, open interest and tick record.</summary>
        private static void Next(Quote q)
        {
            q.Step = (q.Step + 1) % q.Prices.Length;
            q.Last = q.Prices[q.Step];
            q.LastQty = q.Qtys[q.Step];
            q.OpenInterest = q.OpenInterests[q.Step];
            q.High = Math.Max(q.High, q.Last);
            q.Low = Math.Min(q.Low, q.Last);
            q.Volume += q.LastQty;
            q.Turnover += (long)q.LastQty * q.Last;
            int time = Math.Min((int)DateTime.Now.TimeOfDay.TotalSeconds, ushort.MaxValue);
            q.Ticks.Add((byte)(time >> 8));
            q.Ticks.Add((byte)time);
            foreach (int v in new[] { q.Last, (int)q.Volume })
                for (int shift = 24; shift >= 0; shift -= 8) q.Ticks.Add((byte)(v >> shift));
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient tcp;
                try { tcp = _listener.AcceptTcpClient(); }
                catch (Exception) { return; } // stopped
                var client = new Client { Stream = tcp.GetStream() };
                var hello = new BinaryWriter(new MemoryStream());
                hello.Write((byte)'z');
                hello.Write(Encoding.ASCII.GetBytes("Client connection successful".PadRight(50)));
                hello.Write((byte)'d');
                hello.Write(Now);
                foreach (int market in _markets)
                {
                    hello.Write((byte)'1');
                    hello.Write((short)market);
                    hello.Write(Now);
                    hello.Write((short)1);
                }
                Send(client, hello);
                lock (_locker) _clients.Add(client);
                Log("feed: connected");
                new Thread(() => Read(tcp, client)) { IsBackground = true, Name = "feed client" }.Start();
            }
        }

        /// <summary>Reads the program's requests until it goes.</summary>
        private void Read(TcpClient tcp, Client client)
        {
            try
            {
                var reader = new BinaryReader(client.Stream);
                while (true)
                {
                    int length = reader.ReadInt32();
                    var packet = reader.ReadBytes(length);
                    if (packet.Length < length) break;
                    if (length >= 4) Request(client, packet);
                }
            }
            catch (Exception) { } // gone
            lock (_locker) _clients.Remove(client);
            tcp.Close();
            Log("feed: disconnected");
        }

        private void Request(Client client, byte[] packet)
        {
            int flags = packet[1], type = flags & 63, n = BitConverter.ToUInt16(packet, 2);
            bool unsubscribe = (flags & 128) != 0, snapshot = (flags & 64) == 0;
            var tokens = new List<int>();
            var names = new List<string>();
            if (packet.Length == 4 + 4 * n)
                for (int i = 0; i < n; i++) tokens.Add(BitConverter.ToInt32(packet, 4 + 4 * i));
            else if (packet.Length == 4 + n)
                names.AddRange(Encoding.ASCII.GetString(packet, 4, n).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
            Log("feed: " + (unsubscribe ? snapshot ? "snapshot" : "unsubscribe" : "subscribe") + " type " + type + " "
                + string.Join(",", tokens.Select(t => t.ToString()).Concat(names)));

            var w = new BinaryWriter(new MemoryStream());
            lock (_locker)
            {
                if (!unsubscribe || !snapshot)
                {
                    foreach (int token in tokens)
                    {
                        if (!client.Tokens.TryGetValue(token, out var types)) client.Tokens[token] = types = new HashSet<int>();
                        if (unsubscribe) types.Remove(type);
                        else types.Add(type);
                        if (types.Count == 0) client.Tokens.Remove(token);
                    }
                    foreach (var name in names)
                        if (unsubscribe) client.Indices.Remove(name);
                        else client.Indices.Add(name);
                }
                if (snapshot)
                {
                    foreach (int token in tokens)
                        if (_tokens.TryGetValue(token, out var q)) Records(w, q, new[] { type }, true);
                    foreach (var name in names)
                        if (_indices.TryGetValue(name, out var q)) IndexRecord(w, q);
                }
            }
            Send(client, w);
        }

        /// <summary>Every line moves on one trade; each program gets what it subscribed, "d" every 4 s.</summary>
        private void Replay()
        {
            lock (_locker)
            {
                foreach (var q in _tokens.Values.Concat(_indices.Values)) Next(q);
                bool time = ++_ticks % 4 == 0;
                foreach (var client in _clients.ToList())
                {
                    var w = new BinaryWriter(new MemoryStream());
                    if (time)
                    {
                        w.Write((byte)'d');
                        w.Write(Now);
                    }
                    foreach (var s in client.Tokens)
                        if (_tokens.TryGetValue(s.Key, out var q)) Records(w, q, s.Value, false);
                    foreach (var name in client.Indices)
                        if (_indices.TryGetValue(name, out var q)) IndexRecord(w, q);
                    Send(client, w);
                }
            }
        }

        /// <summary>The records of a token for these subscription types (V only in a snapshot).</summary>
        private static void Records(BinaryWriter w, Quote q, IEnumerable<int> types, bool snapshot)
        {
            var t = new HashSet<int>(types);
            if (snapshot || t.Contains(1))
            {
                w.Write((byte)'V');
                Ints(w, q.Token, q.Open, q.High, q.Low, q.Close, q.Volume == 0 ? 0 : (int)(q.Turnover / q.Volume), q.OpenInterest);
            }
            if (t.Contains(2) || t.Contains(5))
            {
                w.Write((byte)'T');
                Ints(w, q.Token, Now, q.LastQty, q.Last, (int)q.Volume);
                if (q.OpenInterest > 0)
                {
                    w.Write((byte)'N');
                    Ints(w, q.Token, q.OpenInterest);
                }
            }
            if (t.Contains(3) || t.Contains(5))
            {
                w.Write((byte)'x');
                int bidQty = q.LastQty * 2, askQty = q.LastQty * 3;
                Ints(w, q.Token, q.Last - q.Tick, bidQty, q.Last + q.Tick, askQty, bidQty * 15, askQty * 15);
            }
            if (t.Contains(6))
            {
                w.Write((byte)'P');
                Ints(w, q.Token, Now);
                for (int i = 1; i <= 5; i++)
                    Ints(w, q.Last - i * q.Tick, q.LastQty * (i + 1), q.Last + i * q.Tick, q.LastQty * (i + 2));
            }
        }

        private static void IndexRecord(BinaryWriter w, Quote q)
        {
            w.Write((byte)'i');
            w.Write(Encoding.ASCII.GetBytes(q.Key.PadRight(22).Substring(0, 22)));
            Ints(w, 0, q.Last, q.Open, q.High, q.Low, q.Close);
        }

        private static void Ints(BinaryWriter w, params int[] values)
        {
            foreach (int v in values) w.Write(v);
        }

        /// <summary>One packet: its length, then the records written.</summary>
        private void Send(Client client, BinaryWriter w)
        {
            var body = ((MemoryStream)w.BaseStream).ToArray();
            if (body.Length == 0) return;
            try
            {
                lock (client.WriteLock)
                {
                    client.Stream.Write(BitConverter.GetBytes(body.Length), 0, 4);
                    client.Stream.Write(body, 0, body.Length);
                }
            }
            catch (Exception ex)
            {
                Log("feed: send failed: " + ex.Message);
            }
        }
    }
}
