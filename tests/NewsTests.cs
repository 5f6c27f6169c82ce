using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Core;
using DJNews;
using X.Pack;
using Xunit;

namespace Tests
{
    /// <summary>The news requests go to a data server on this machine that sends one packed story.</summary>
    public class NewsServerFixture : System.IDisposable
    {
        public const string Story = "Markets closed higher.\r\nBanks led the gains.";
        internal readonly OneAnswerServer Server = new OneAnswerServer(Compression.Compress(Story));

        public NewsServerFixture()
        {
            TestFolder.Use();
            string saved = LoginManager.DataServerIP;
            LoginManager.DataServerIP = Server.Address;
            RuntimeHelpers.RunClassConstructor(typeof(DowJonesNewsReq).TypeHandle);
            LoginManager.DataServerIP = saved;
        }

        public void Dispose() { Server.Dispose(); }
    }

    [Collection("Windows")]
    public class NewsTests : IClassFixture<NewsServerFixture>
    {
        private readonly NewsServerFixture _news;

        public NewsTests(NewsServerFixture news) { _news = news; }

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
            Assert.Equal(NewsServerFixture.Story, DowJonesNewsReq.DetailedNews("20240105AB12"));
            Assert.Equal("GET /news/20240105/20240105AB12.xml", _news.Server.LastRequest);
            _news.Server.LastRequest = null;
            Assert.Equal(NewsServerFixture.Story, DowJonesNewsReq.DetailedNews("20240105AB12"));
            Assert.Null(_news.Server.LastRequest);
        }

        [Fact]
        public void FeedRecordsFillTheAllTabAndTheirCategoryTabsNewestFirst()
        {
            DowJonesNewsReq.AllNews.Add("1~~~~~20240105AB12~~~~~ Rates unchanged ~~~~~~~~~~20240105~~~~~10:30~~~~~0~~~~~"
                                        + Symbols.DowJonesNews.CONST_TABCOMPNEWS + "," + Symbols.DowJonesNews.CONST_TABTECH);
            DowJonesNewsReq.AllNews.Add("2~~~~~20240105AB13~~~~~Rupee firms~~~~~~~~~~20240105~~~~~11:00~~~~~0~~~~~" + Symbols.DowJonesNews.CONST_TABHEADLINES);
            DowJonesNewsReq.AllNews.Add("3~~~~~short record");
            using (var form = new Form())
            {
                var panel = new DJNews.DowJonesNews();
                form.Controls.Add(panel);
                form.Show();
                var all = Find<DataGridView>(panel, "dgvNews");
                Assert.Equal(new[] { "Rupee firms", "Rates unchanged" }, all.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));
                Assert.Equal("05-01-24 10:30", all.Rows[1].Cells[0].Value);
                Assert.Equal("20240105AB12", all.Rows[1].Cells[Symbols.DowJonesNews.CONST_COL4].Tag);
                Assert.Equal(1, Find<DataGridView>(panel, "dgvcomNews").Rows.Count);
                Assert.Equal(1, Find<DataGridView>(panel, "dgvtechanalysis").Rows.Count);
                Assert.Equal("Rupee firms", Find<DataGridView>(panel, "dgvheadlines").Rows[0].Cells[2].Value);
                Assert.Equal(0, Find<DataGridView>(panel, "dgvBSEpress").Rows.Count);
            }
        }
    }
}
