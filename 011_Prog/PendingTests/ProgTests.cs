// For tests/ once Prog builds and Tests.csproj references it (kept out of every build until then).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Core;
using Prog;
using Prog.Alertmanager;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A local HTTPS server on 127.0.0.1 (the sign-in stand-in's certificate, which
    /// stubs/SignIn/trust-cert.sh makes Mono trust) that gives every request the same text.
    /// </summary>
    internal sealed class TlsOneAnswerServer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly string Address;
        public string LastRequest;

        public TlsOneAnswerServer(string body)
        {
            string pfx = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "SignIn", "cert", "signin.pfx");
            var certificate = new X509Certificate2(pfx, "");
            _listener.Start();
            Address = "127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port;
            byte[] bytes = Encoding.ASCII.GetBytes(body);
            Task.Run(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = _listener.AcceptTcpClient(); } catch { return; }
                    using (c)
                    using (var ssl = new SslStream(c.GetStream()))
                    {
                        try
                        {
                            ssl.AuthenticateAsServer(certificate);
                            var reader = new StreamReader(ssl, Encoding.ASCII);
                            LastRequest = reader.ReadLine();
                            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
                            ssl.Write(head, 0, head.Length);
                            ssl.Write(bytes, 0, bytes.Length);
                            ssl.Flush();
                        }
                        catch (IOException) { }
                    }
                }
            });
        }

        public void Dispose() { _listener.Stop(); }
    }

    public class ProgTests
    {
        private static SimpleQuote Bar(int day, decimal high, decimal low, decimal close)
        {
            return new SimpleQuote { DateTime = new DateTime(2024, 5, day), High = high, Low = low, Close = close };
        }

        /// <summary>Daily bars as the history service writes them: date, open, high, low, close, volume.</summary>
        private static string History(params SimpleQuote[] bars)
        {
            var sb = new StringBuilder();
            foreach (var b in bars)
                sb.Append(b.DateTime.ToString("yyyyMMdd")).Append(",0,").Append(b.High).Append(',').Append(b.Low)
                  .Append(',').Append(b.Close).Append(",1000\r\n");
            return sb.ToString();
        }

        /// <summary>The live price as the feed gives it (Data's trade entry is internal).</summary>
        private static int _volume;
        private static void LastPrice(int token, double price, double previousClose)
        {
            var mult = Symbols.Symbols.SegmentMultiplier(token);
            Data.Symbol.SymbolClose(token, (int)Math.Round(previousClose * mult));
            typeof(Data.Symbol).Assembly.GetType("Data.Trades").GetMethod("UpdateTrades")
                .Invoke(null, new object[] { token, 36000, 1, (int)Math.Round(price * mult), ++_volume });
        }

        [Fact]
        public void BollingerBandsOfFiveClosesAreTheAverageAndItsDeviations()
        {
            var queue = new FixedSizeQueue<SimpleQuote>(5);
            for (int d = 1; d <= 4; d++) queue.Enqueue(Bar(d, d, d, d));
            var bb = new BollingerBands();
            bb.SetHistoryQuotes(queue, 5, 1.65m);
            var result = bb.Compute(Bar(5, 5, 5, 5));
            // Closes 1..5: average 3, population deviation √2.
            Assert.Equal(3m, result.Sma);
            Assert.Equal(3 + 1.65 * Math.Sqrt(2), (double)result.UpperBand, 6);
            Assert.Equal(3 - 1.65 * Math.Sqrt(2), (double)result.LowerBand, 6);
            // A sixth close drops the first: 2..6 average 4.
            Assert.Equal(4m, bb.Compute(Bar(6, 6, 6, 6)).Sma);
        }

        [Fact]
        public void RsiReplaysTheDailyHistoryWithWilderSmoothing()
        {
            string body = History(Bar(1, 10, 10, 10), Bar(2, 11, 11, 11), Bar(3, 12, 12, 12), Bar(6, 11, 11, 11), Bar(7, 13, 13, 13));
            using (var server = new TlsOneAnswerServer(body))
            {
                LoginManager.DataserverIp = server.Address;
                var rsi = new RelativeStrengthIndex();
                rsi.SetRsiSettings(3);
                RsiResult result = rsi.RsiCompute(9101, Bar(8, 14, 14, 14));
                Assert.StartsWith("GET /IdDataService/diDataService.aspx?cmd=hdly&bar=d&t=9101&nd=30", server.LastRequest);
                // Seed: gains 1, 1, 0 and losses 0, 0, 1 over 3 bars; then +2 and +1 smoothed:
                // average gain 29/27, average loss 4/27, RSI 100 - 100 / (1 + 29/4).
                Assert.Equal(87.8788m, result.RsiValue);
            }
        }

        [Fact]
        public void StochasticPercentKIsTheCloseWithinTheLookbackRange()
        {
            string body = History(Bar(1, 110, 90, 100), Bar(2, 108, 95, 104), Bar(3, 112, 100, 110));
            using (var server = new TlsOneAnswerServer(body))
            {
                LoginManager.DataserverIp = server.Address;
                var stoch = new StochasticOscillator();
                stoch.SetStochasticSettings(3, 1, 1);
                StochResult result = stoch.StochasticCompute(9102, Bar(6, 115, 105, 111), false);
                // Last three bars: highest high 115, lowest low 95, close 111: 100 × 16 / 20.
                Assert.Equal(80m, result.Oscillator);
                // One %D period: %D is %K and %J is 3K - 2D.
                Assert.Equal(80m, result.Signal);
                Assert.Equal(80m, result.PercentJ);
            }
        }

        [Fact]
        public void PriceAlertFiresOnceTheLastPriceCrossesItsTarget()
        {
            var alert = new Alert(9201, AlertType.TargetPrice, AlertCriteria.GreaterThan, 100, AlertExpiry.EndOfDay, "");
            LastPrice(9201, 100, 99);
            Assert.False(alert.CheckOccurance());
            LastPrice(9201, 101, 99);
            Assert.True(alert.CheckOccurance());
            Assert.Equal(101, alert.lastTriggeredValue);
        }

        [Fact]
        public void LossAlertComparesTheSizeOfTheMove()
        {
            var alert = new Alert(9202, AlertType.PriceLossPc, AlertCriteria.GreaterThan, 2, AlertExpiry.Never, "");
            LastPrice(9202, 98, 100);   // -2 %: not more than 2
            Assert.False(alert.CheckOccurance());
            LastPrice(9202, 97, 100);   // -3 %
            Assert.True(alert.CheckOccurance());
        }
    }
}
