/*
 * Tests the news requests and the news panel against a local SignInServer that serves the stubs
 * data folder. NewsServerFixture starts one server for the test class, logs every request line
 * into Requests, and repoints DowJonesNewsReq and TPFnewsReq at it through Session.Repoint. The
 * server's log callback adds lines from other threads, so the tests lock Requests before reading
 * or clearing it. The fetch tests check both what comes back and which requests reached the
 * server. The panel tests fill DowJonesNewsReq.AllNews directly and read the grids back by control
 * name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Core;
using DJNews;
using X.Pack;
using Xunit;

namespace Tests
{
    /// <summary>The news requests go to the data server stand-in on this machine, serving its data folder.</summary>
    public class NewsServerFixture : System.IDisposable
    {
        /// <summary>
        /// Three levels up from the build output is the source tree's stubs data folder.
        /// </summary>
        public static readonly string Data = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "SignIn", "data");
        /// <summary>
        /// Line endings become CRLF whatever the file on disk uses. CRLF is first turned into LF,
        /// so existing CRLFs don't end up as CR CR LF.
        /// </summary>
        public static readonly string Story = File.ReadAllText(Path.Combine(Data, "news", "20240105", "20240105AB12.xml")).Trim().Replace("\r\n", "\n").Replace("\n", "\r\n");
        internal readonly SignIn.SignInServer Server = new SignIn.SignInServer("demo", 0, null, "0", "0") { DataFolder = Data };
        public readonly List<string> Requests = new List<string>();

        public NewsServerFixture()
        {
            TestFolder.Use();
            // The callback runs on the server's threads, so it takes the same lock the tests use.
            Server.Log = line => { lock (Requests) Requests.Add(line); };
            Server.Start();
            // murl is given the bare host, while TPFnewsReq's Url carries the /TPFNewsCount/ path
            // as well.
            Session.Repoint(typeof(DowJonesNewsReq), "murl", "http://127.0.0.1:" + Server.Port);
            Session.Repoint(typeof(Controls.TPFnewsReq), "Url", "http://127.0.0.1:" + Server.Port + "/TPFNewsCount/");
        }

        public void Dispose() { Server.Dispose(); }
    }

    [Collection("Windows")]
    public class NewsTests : IClassFixture<NewsServerFixture>
    {
        private readonly NewsServerFixture _news;

        public NewsTests(NewsServerFixture news) { _news = news; }

        /// <summary>
        /// Depth-first search: each child is checked before its own children, and the first match
        /// in that order wins. A null name matches any control of type T, and the result is null
        /// when nothing matches or root has no children.
        /// </summary>
        internal static T Find<T>(Control root, string name = null) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t && (name == null || c.Name == name)) return t;
                var inner = Find<T>(c, name);
                if (inner != null) return inner;
            }
            return null;
        }

        [Fact]
        public void StoryIsFetchedUnpackedAndCachedPacked()
        {
            // The first call must reach the server for the story file. The second must be answered
            // with the same text and without that request, from what the first call stored.
            Assert.Equal(NewsServerFixture.Story, DowJonesNewsReq.DetailedNews("20240105AB12"));
            lock (_news.Requests)
            {
                Assert.Contains("GET /news/20240105/20240105AB12.xml", _news.Requests);
                // Cleared under the lock, so only the second call's requests are checked.
                _news.Requests.Clear();
            }
            Assert.Equal(NewsServerFixture.Story, DowJonesNewsReq.DetailedNews("20240105AB12"));
            lock (_news.Requests) Assert.DoesNotContain("GET /news/20240105/20240105AB12.xml", _news.Requests);
        }

        [Fact]
        public void ThePollTakesTheServersHeadlinesAndFilesThemByScripCode()
        {
            DowJonesNewsReq.AllNews.Clear();
            DowJonesNewsReq.StartProcess(); // its first poll is 30 s after the start
            var clock = System.Diagnostics.Stopwatch.StartNew();
            // Checks every 250 ms until three headlines arrive or 45 s pass, leaving 15 s beyond
            // the first poll's 30 s delay.
            while (DowJonesNewsReq.AllNews.Count < 3 && clock.Elapsed.TotalSeconds < 45)
                System.Threading.Thread.Sleep(250);
            Assert.Equal(new[] { "Markets open higher on bank gains", "Rupee firms against the dollar", "Technical view: index holds its support" },
                DowJonesNewsReq.AllNews.Select(n => n.Split(new[] { "~~~~~" }, System.StringSplitOptions.None)[2]));
            // The third headline must be the only one filed under scrip code 500325, and the same
            // string as in AllNews.
            Assert.Equal(DowJonesNewsReq.AllNews[2], Assert.Single(DowJonesNewsReq.BSEScripCode[500325]));
            // The count request carries 0 here, after AllNews was cleared at the start.
            lock (_news.Requests) Assert.Contains("GET /NewsCount/0", _news.Requests);
        }

        /// <summary>
        /// A poll that fails (a record numbered past what the count holds) is followed by the same
        /// wait as any other, not at once by the next request.
        /// </summary>
        [Fact]
        public void AFailedPollWaitsBeforeTheNext()
        {
            // A separate data folder whose only headline has a record number far past any count,
            // so every poll from this server fails.
            var folder = Path.Combine(LoginManager.AllUsersPath, "badnews");
            Directory.CreateDirectory(Path.Combine(folder, "news"));
            File.WriteAllText(Path.Combine(folder, "news", "headlines.txt"), "99999999999~~~~~20240105AB19~~~~~Too far~~~~~~~~~~20240105~~~~~09:20~~~~~0~~~~~HL\r\n");
            int polls = 0;
            using (var server = new SignIn.SignInServer("demo", 0, null, "0", "0") { DataFolder = folder })
            {
                // Only count requests are counted; Interlocked is used because the log runs on
                // server threads.
                server.Log = line => { if (line.StartsWith("GET /NewsCount/")) System.Threading.Interlocked.Increment(ref polls); };
                server.Start();
                Session.Repoint(typeof(DowJonesNewsReq), "murl", "http://127.0.0.1:" + server.Port);
                // CheckNews runs on a thread of the test's own, so the test can stop it with
                // Abort; being a background thread, it cannot keep the process alive.
                var poll = new System.Threading.Thread(DowJonesNewsReq.CheckNews) { IsBackground = true };
                try
                {
                    poll.Start();
                    System.Threading.Thread.Sleep(33000); // the first poll is 30 s after the start
                }
                finally
                {
                    // Abort and Join end the loop before murl is repointed, so no later poll goes
                    // to this server as it is disposed.
                    poll.Abort();
                    poll.Join();
                    // Points back at the class fixture's server for the other tests in the class.
                    Session.Repoint(typeof(DowJonesNewsReq), "murl", "http://127.0.0.1:" + _news.Server.Port);
                    DowJonesNewsReq.AllNews.Clear();
                }
            }
            // The 33 s cover the first poll at 30 s. One or two count requests pass; more would
            // mean the failed poll was followed at once by another.
            Assert.InRange(polls, 1, 2);
        }

        [Fact]
        public void SourceNewsIsFetchedAfterTheNewestHeld()
        {
            // The first fetch takes three records; the second finds nothing newer than the newest
            // held and takes none.
            Assert.Equal(3, Controls.TPFnewsReq.Fetch());
            Assert.Equal(0, Controls.TPFnewsReq.Fetch());
            // The request path ends in 103, the number the second fetch asks after.
            lock (_news.Requests) Assert.Contains("GET /TPFNewsCount/103", _news.Requests);
            // Records are held tab-separated with the number first; index 1 is record 102.
            Assert.StartsWith("102\tET\tIT majors rise on deal wins", Controls.TPFnewsReq.AllTPFNews[1]);
        }

        [Fact]
        public void FeedRecordsFillTheAllTabAndTheirCategoryTabsNewestFirst()
        {
            DowJonesNewsReq.AllNews.Clear();
            // The headline's padding spaces are expected to be trimmed in the grid. The tab field
            // lists two category constants, comma-separated, so the record must appear in both of
            // those tabs.
            DowJonesNewsReq.AllNews.Add("1~~~~~20240105AB12~~~~~ Rates unchanged ~~~~~~~~~~20240105~~~~~10:30~~~~~0~~~~~"
                                        + Symbols.DowJonesNews.CONST_TABCOMPNEWS + "," + Symbols.DowJonesNews.CONST_TABTECH);
            DowJonesNewsReq.AllNews.Add("2~~~~~20240105AB13~~~~~Rupee firms~~~~~~~~~~20240105~~~~~11:00~~~~~0~~~~~" + Symbols.DowJonesNews.CONST_TABHEADLINES);
            // A record with too few fields must be left out of every grid without stopping the
            // rest.
            DowJonesNewsReq.AllNews.Add("3~~~~~short record");
            using (var form = new Form())
            {
                var panel = new DJNews.DowJonesNews();
                form.Controls.Add(panel);
                form.Show();
                var all = Find<DataGridView>(panel, "dgvNews");
                // Newest first: the 11:00 record above the 10:30 one, with the short record
                // absent.
                Assert.Equal(new[] { "Rupee firms", "Rates unchanged" }, all.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));
                // Date 20240105 and time 10:30 are expected as dd-MM-yy HH:mm.
                Assert.Equal("05-01-24 10:30", all.Rows[1].Cells[0].Value);
                // The story id is carried in the Tag of the CONST_COL4 cell, not in its text.
                Assert.Equal("20240105AB12", all.Rows[1].Cells[Symbols.DowJonesNews.CONST_COL4].Tag);
                Assert.Equal(1, Find<DataGridView>(panel, "dgvcomNews").Rows.Count);
                Assert.Equal(1, Find<DataGridView>(panel, "dgvtechanalysis").Rows.Count);
                Assert.Equal("Rupee firms", Find<DataGridView>(panel, "dgvheadlines").Rows[0].Cells[2].Value);
                // No record carries the BSE press category, so that grid stays empty.
                Assert.Equal(0, Find<DataGridView>(panel, "dgvBSEpress").Rows.Count);
            }
        }

        [Fact]
        public void FeedRecordWithABadDateIsShownAndDoesNotHoldBackTheLaterOnes()
        {
            DowJonesNewsReq.AllNews.Clear();
            DowJonesNewsReq.AllNews.Add("1~~~~~20240105AB12~~~~~Rates unchanged~~~~~~~~~~20240105~~~~~10:30~~~~~0~~~~~" + Symbols.DowJonesNews.CONST_TABHEADLINES);
            // An all-zero date cannot be parsed as a date. The row is still expected between the
            // 11:30 and 10:30 rows, at its place in the reversed order of the records.
            DowJonesNewsReq.AllNews.Add("2~~~~~20240105AB13~~~~~Rupee firms~~~~~~~~~~00000000~~~~~11:00~~~~~0~~~~~" + Symbols.DowJonesNews.CONST_TABHEADLINES);
            DowJonesNewsReq.AllNews.Add("3~~~~~20240105AB14~~~~~Bank shares gain~~~~~~~~~~20240105~~~~~11:30~~~~~0~~~~~" + Symbols.DowJonesNews.CONST_TABHEADLINES);
            using (var form = new Form())
            {
                var panel = new DJNews.DowJonesNews();
                form.Controls.Add(panel);
                form.Show();
                var all = Find<DataGridView>(panel, "dgvNews");
                Assert.Equal(new[] { "Bank shares gain", "Rupee firms", "Rates unchanged" }, all.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));
            }
        }
    }
}
