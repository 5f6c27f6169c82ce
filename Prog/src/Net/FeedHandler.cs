using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Threading;
using AppLogs;
using Core;

namespace Net
{
    /// <summary>
    /// Whether the market-data feed is wanted: setting FeedConnect connects the feed (over TLS
    /// when LoginManager.IsTCPStreamonSSL) or closes it for good.
    /// </summary>
    public static class NetStatus
    {
        private static bool _feedConnect;

        public static bool FeedConnect
        {
            get { return _feedConnect; }
            set
            {
                _feedConnect = value;
                FeedHandler handler = LoginManager.IsTCPStreamonSSL ? TlsTcpHandler.Instance : (FeedHandler)TcpHandler.Instance;
                if (value) handler.Connect();
                else handler.Close(true);
            }
        }
    }

    /// <summary>
    /// The market-data feed connection to LoginManager.CurrentPubIP at LoginManager.TcpPort. The
    /// subscriptions (Symbols.DataSubscribe) are written on it; what comes back is read as
    /// packets, each an Int32 length and that many bytes (the framing the subscriptions use),
    /// and handed to Data.DataParse. A connection that drops, or is closed without
    /// <c>final</c>, is made again after a few seconds while the feed is wanted.
    /// </summary>
    public abstract class FeedHandler
    {
        private const int RetryMs = 5000;
        private readonly object _locker = new object();
        private TcpClient _client;
        private CancellationTokenSource _cancel;
        private int _generation;

        /// <summary>Opens the connection (unless open) and starts reading on a background thread.</summary>
        public void Connect()
        {
            lock (_locker)
            {
                if (_client != null) return;
                int generation = ++_generation;
                new Thread(() => Run(generation)) { IsBackground = true, Name = GetType().Name }.Start();
            }
        }

        /// <summary>Closes the connection; unless final, it is made again while the feed is wanted.</summary>
        public void Close(bool final)
        {
            lock (_locker)
            {
                if (final) _generation++;
                _cancel?.Cancel();
                try { _client?.Close(); }
                catch (Exception ex) { Logs.Write(ex); }
                _client = null;
            }
            LoginManager.IsTcpClientConnect = false;
            Data.DataParseSnap.SetDisconnectedTime();
        }

        /// <summary>The stream to read and write on the connected client (plain or TLS).</summary>
        protected abstract Stream Open(TcpClient client);

        private void Run(int generation)
        {
            while (true)
            {
                lock (_locker)
                {
                    if (generation != _generation || !NetStatus.FeedConnect) return;
                }
                TcpClient client = null;
                try
                {
                    client = new TcpClient();
                    client.Connect(LoginManager.CurrentPubIP, LoginManager.TcpPort);
                    client.ReceiveTimeout = 0;
                    Stream stream = Open(client);
                    lock (_locker)
                    {
                        _client = client;
                        _cancel = new CancellationTokenSource();
                        Data.DataParse.CancellationTokenSource = _cancel;
                        Symbols.DataSubscribe.CancellationTokenSource = _cancel;
                    }
                    Read(stream);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex, GetType().Name);
                }
                lock (_locker)
                {
                    if (_client == client) _client = null;
                }
                LoginManager.IsTcpClientConnect = false;
                try { client?.Close(); }
                catch (Exception) { }
                Thread.Sleep(RetryMs);
            }
        }

        /// <summary>Hands each packet to the feed parser until the connection ends.</summary>
        internal static void Read(Stream stream)
        {
            var size = new byte[4];
            while (ReadFully(stream, size))
            {
                int length = BitConverter.ToInt32(size, 0);
                if (length < 0) throw new InvalidDataException("Feed packet length " + length);
                var packet = new byte[length];
                if (!ReadFully(stream, packet)) return;
                Data.DataParse.PutData(packet);
            }
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }
    }

    /// <summary>The feed over plain TCP.</summary>
    public class TcpHandler : FeedHandler
    {
        public static readonly TcpHandler Instance = new TcpHandler();

        protected override Stream Open(TcpClient client)
        {
            Symbols.DataSubscribe.SetClientForSubscribe(client);
            return client.GetStream();
        }
    }

    /// <summary>The feed over TLS (the server's certificate is checked as usual).</summary>
    public class TlsTcpHandler : FeedHandler
    {
        public static readonly TlsTcpHandler Instance = new TlsTcpHandler();

        protected override Stream Open(TcpClient client)
        {
            var ssl = new SslStream(client.GetStream(), false);
            ssl.AuthenticateAsClient(LoginManager.CurrentPubIP);
            Symbols.DataSubscribe.SetClientForSubscribe(client, ssl);
            return ssl;
        }
    }
}
