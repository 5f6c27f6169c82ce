/*
 * Checks the research-calls panel against the static list Announcements.RSData. The list is
 * cleared and given one call, the panel is shown in a form, then a second call is added and the
 * "ResearchCall" event is raised so the panel reads the list again. The test expects the newest
 * call first, a category letter, a 12-hour time, and a line break shown as a space in the grid but
 * kept in the text box. The list is cleared at the end because other tests share the static.
 */
using System.Windows.Forms;
using Anns;
using Core;
using Xunit;

namespace Tests
{
    [Collection("Windows")]
    public class AnnsTests
    {
        [Fact]
        public void ResearchCallsShowNewestFirstWithCategoryLetterAndOneLineMessage()
        {
            Announcements.RSData.Clear();
            Announcements.RSData.Add(new RCallStrut("e", "1", "", "09:15", "Buy ^http://127.0.0.1/a^ now", "0", "1"));
            using (var form = new Form())
            {
                var calls = new RSCall();
                form.Controls.Add(calls);
                form.Show();
                var grid = NewsTests.Find<DataGridView>(calls);
                Assert.Equal(1, grid.RowCount);

                Announcements.RSData.Add(new RCallStrut("e", "2", "", "14:05", "Hold<br>steady", "1", "2"));
                EventManager.Invoke("ResearchCall", null);
                Assert.Equal(2, grid.RowCount);
                // The newer call's 14:05 is expected as "02:05 PM", and its "<br>" as a space in
                // the grid row.
                Assert.Equal(new object[] { "G", "02:05 PM", "Hold steady" },
                             new[] { grid.Rows[0].Cells["Cat"].Value, grid.Rows[0].Cells["TIME"].Value, grid.Rows[0].Cells["MESSAGE"].Value });
                Assert.Equal("R", grid.Rows[1].Cells["Cat"].Value);
                Assert.Equal("Hold\nsteady", NewsTests.Find<RichTextBox>(calls).Text);

                grid.Rows[1].Selected = true;
                // Selecting the older row switches the text box to that call, with the carets
                // around the link removed.
                Assert.Equal("Buy http://127.0.0.1/a now", NewsTests.Find<RichTextBox>(calls).Text);
            }
            Announcements.RSData.Clear();
        }
    }
}
