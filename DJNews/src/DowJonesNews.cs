/*
 * Builds a tabbed newswire panel as a Windows Forms user control. When the control loads, and then
 * on each tick of a 60-second forms timer, UpdateNews reads the entries added since the last pass
 * from the shared list DowJonesNewsReq.DowJonesAllNews. It splits each entry into fields and hands
 * it to LoadingData, once for the All grid and once for each category grid whose code the entry
 * carries. The newscount field records how far into that list the grids have been filled. Clicking
 * a headline link runs ContentSelection, which fetches the story synchronously through
 * DowJonesNewsReq.DetailedNews and shows it in that tab's text box. LoadImg shows or hides the
 * loading image of whichever tab is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using AppLogs;




namespace DJNews
{
    /// <summary>
    /// Tabbed newswire panel. Every headline goes into the All grid and also into the grid of each
    /// category it carries; clicking a headline loads its full story into the text box under that
    /// grid.
    /// </summary>
    public class DowJonesNews : UserControl
    {

        /// <summary>
        /// Number of feed entries already turned into rows. Each pass resumes from here so an entry
        /// is added once, which relies on the shared list only ever being appended to.
        /// </summary>
        private int newscount = 0;
        #region intialization...
        /// <summary>
        /// InitializeComponent must run first, because InitImage assigns images to picture boxes
        /// that only exist once InitializeComponent has created them.
        /// </summary>
        public DowJonesNews()
        {
            InitializeComponent();
            InitImage();
        }

        /// <summary>
        /// Gives all ten loading picture boxes the same image from Images.Images.Get. The designer
        /// creates them hidden, and afterwards only LoadImg and LoadingData change their
        /// visibility.
        /// </summary>
        void InitImage()
        {
            imgLoadingAll.Image = Images.Images.Get(Symbols.DowJonesNews.CONST_IMGLOADING);
            imgLoadingCompNews.Image = Images.Images.Get(Symbols.DowJonesNews.CONST_IMGLOADING);
            imgloadingtechNews.Image = Images.Images.Get(Symbols.DowJonesNews.CONST_IMGLOADING);
            imgloadingheadlines.Image = Images.Images.Get(Symbols.DowJonesNews.CONST_IMGLOADING);
            imgloadingindianmarkettalk.Image = Images.Images.Get(Symbols.DowJonesNews.CONST_IMGLOADING);
            imgloadingindiamorning.Image = Images.Images.Get(Symbols.DowJonesNews.CONST_IMGLOADING);
            imgloadingtopeconomic.Image = Images.Images.Get(Symbols.DowJonesNews.CONST_IMGLOADING);
            imgloadingbse.Image = Images.Images.Get(Symbols.DowJonesNews.CONST_IMGLOADING);
            imgloadingindiaeconomic.Image = Images.Images.Get(Symbols.DowJonesNews.CONST_IMGLOADING);
            imgloadingclosingmarketcomments.Image = Images.Images.Get(Symbols.DowJonesNews.CONST_IMGLOADING);
            // SelectedIndex is still 0 here, so this shows only the All tab's loading image until
            // the first headline arrives.
            LoadImg(true);
        }

        /// <summary>
        /// Loads whatever the feed already holds before enabling the timer, so the panel is filled
        /// without waiting for the first 60000 ms tick.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Puts the All tab in front before the first fill.
            tabControl1.SelectedIndex = 0;
            UpdateNews();
            // The timer is enabled only here, after the first fill, and OnHandleDestroyed disables
            // it again.
            timer1.Enabled = true;
            // Passes CONST_NEWS to Logs.WriteFeatureCount each time the control loads.
            Logs.WriteFeatureCount(Symbols.DowJonesNews.CONST_NEWS);


        }

        /// <summary>
        /// Raised every 60000 ms, the Interval set in InitializeComponent. Because timer1 is a
        /// System.Windows.Forms.Timer, the tick runs on the UI thread, so UpdateNews can change the
        /// grids directly.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            UpdateNews();
        }

        #region updatenewsfromsocket...

        /// <summary>
        /// Processes only the list positions from newscount up to the count captured at the start
        /// of the pass. For example, with newscount 5 and eight entries, it handles positions 5, 6
        /// and 7 and then sets newscount to 8. Entries appended while the loop runs wait for the
        /// next pass.
        /// </summary>
        void UpdateNews()
        {
            try
            {
                // Fields are split on "~~~~~". Index 1 is the story id, 2 the headline, 4 an
                // 8-digit year-month-day date, 5 text shown after the date, and 7 comma-separated
                // category codes.
                List<string> lstnews = DowJonesNewsReq.DowJonesAllNews;
                // A null or empty list leaves newscount as it is. If the list is non-empty but
                // holds fewer entries than newscount (say 3 against 10), the loop body does not
                // run and newscount drops to 3.
                if (lstnews != null && lstnews.Count > 0)
                {
                    // The count is captured once, so this pass has a fixed upper bound even if the
                    // list grows while it runs.
                    int count = lstnews.Count;
                    for (int i = newscount; i < count; i++)
                    {
                        // StringSplitOptions.None keeps empty fields, so each field keeps its
                        // index. For example, "a~~~~~~~~~~b" splits into "a", "", "b".
                        string[] ndata = lstnews[i].Split(new string[] { "~~~~~" }, StringSplitOptions.None);
                        // Entries with fewer than 8 fields get no row. Because newscount still
                        // moves past them, they are never retried.
                        if (ndata.Length >= 8)
                        {
                            // Both branches below overwrite this default, so no row is ever given
                            // the DateTime minimum value.
                            DateTime dt = default(DateTime);
                            // The 8 characters split 4/2/2 into year, month and day. A value that
                            // does not form a valid date falls back to today, as an empty field does.
                            if (ndata[4] != "" && ndata[4].Length == 8)
                            {
                                // Substring(0,4), (4,2) and (6,2) take the year, month and day
                                // parts. int.TryParse returns false for a part that is not a
                                // number, and that sends the entry to the fallback date.
                                int yy; bool y = int.TryParse(ndata[4].Substring(0, 4), out yy);
                                int mm; bool m = int.TryParse(ndata[4].Substring(4, 2), out mm);
                                int dd; bool d = int.TryParse(ndata[4].Substring(6, 2), out dd);
                                // The year and month ranges are tested before DateTime.DaysInMonth
                                // because that call throws for a month outside 1 to 12 or a year
                                // outside 1 to 9999. The short-circuiting && means it only ever
                                // receives checked values. A month of 02 with day 30 fails here,
                                // since DaysInMonth returns 28 or 29.
                                if (y && m && d && yy >= 1 && yy <= 9999 && mm >= 1 && mm <= 12 && dd >= 1 && dd <= DateTime.DaysInMonth(yy, mm))
                                    dt = new DateTime(yy, mm, dd);
                                else
                                    dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                            }
                            else
                            { dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day); }
                            // One entry can carry several codes and so appear in several tabs.
                            // Codes that match no case are ignored.
                            string[] nclass = ndata[7].Split(',');

                            // Added to All before the category tabs, whatever codes the entry has.
                            LoadingData(dgvNews, ndata, dt, Symbols.DowJonesNews.CONST_COL4, imgLoadingAll);
                            #region tabsnewsaddition...



                            // Codes are compared exactly, with no trimming and no case folding. A
                            // code written after a comma with a leading space, such as " X",
                            // matches no case.
                            for (int rn = 0; rn < nclass.Length; rn++)
                            {
                                string s = nclass[rn];
                                // A switch on strings needs each Symbols case value to be a
                                // compile-time constant. Two cases with the same value would not
                                // compile.
                                switch (s)
                                {
                                    // Each case names its grid, that grid's link-column name and
                                    // its loading image. The column name must match the Name given
                                    // to that grid's link column in InitializeComponent, otherwise
                                    // Cells[link] throws inside LoadingData and the row is only
                                    // logged.
                                    case Symbols.DowJonesNews.CONST_TABCOMPNEWS:
                                        LoadingData(dgvcomNews, ndata, dt, Symbols.DowJonesNews.CONST_COL5, imgLoadingCompNews);
                                        break;

                                    case Symbols.DowJonesNews.CONST_TABTECH:
                                        LoadingData(dgvtechanalysis, ndata, dt, Symbols.DowJonesNews.CONST_COL11, imgloadingtechNews);
                                        break;
                                    case Symbols.DowJonesNews.CONST_TABHEADLINES:
                                        LoadingData(dgvheadlines, ndata, dt, Symbols.DowJonesNews.CONST_COL14, imgloadingheadlines);
                                        break;

                                    case Symbols.DowJonesNews.CONST_TABIDM:
                                        LoadingData(dgvindianmarkettalk, ndata, dt, Symbols.DowJonesNews.CONST_COL17, imgloadingindianmarkettalk);
                                        break;

                                    case Symbols.DowJonesNews.CONST_TABIM:
                                        LoadingData(dgvindiamorning, ndata, dt, Symbols.DowJonesNews.CONST_COL20, imgloadingindiamorning);
                                        break;

                                    case Symbols.DowJonesNews.CONST_TABTOPECO:
                                        LoadingData(dgvtopeconomic, ndata, dt, Symbols.DowJonesNews.CONST_COL23, imgloadingtopeconomic);
                                        break;


                                    case Symbols.DowJonesNews.CONST_TABBSE:
                                        LoadingData(dgvBSEpress, ndata, dt, Symbols.DowJonesNews.CONST_COL26, imgloadingbse);
                                        break;


                                    case Symbols.DowJonesNews.CONST_TABECONOMICS:
                                        LoadingData(dgvindiaeconomic, ndata, dt, Symbols.DowJonesNews.CONST_COL29, imgloadingindiaeconomic);
                                        break;

                                    case Symbols.DowJonesNews.CONST_TABMARKETRES:
                                        LoadingData(dgvclocingmarketcomments, ndata, dt, Symbols.DowJonesNews.CONST_COL32, imgloadingclosingmarketcomments);
                                        break;


                                    // Shares the closing-market grid with the case above, so an
                                    // entry carrying both codes appears there twice.
                                    case Symbols.DowJonesNews.CONST_TABCLOSING:
                                        LoadingData(dgvclocingmarketcomments, ndata, dt, Symbols.DowJonesNews.CONST_COL32, imgloadingclosingmarketcomments);

                                        break;




                                   
                                }

                            }
                        }
                        #endregion
                    }

                    // Set only after the whole batch has been processed.
                    newscount = count;
                }
            }
            catch (Exception ex)
            {
                // Logged under CONST_DJMETHOD. newscount is assigned only after the loop, so an
                // exception mid-batch leaves it unchanged and the next pass starts from the same
                // position.
                Logs.Write(ex, Symbols.DowJonesNews.CONST_DJMETHOD);
            }

        }
        /// <summary>
        /// Inserts one headline at the top of a grid so the newest row comes first. link names the
        /// grid's headline column, whose cell Tag carries the story id that ContentSelection later
        /// requests.
        /// </summary>
        void LoadingData(DataGridView dgv, string[] ndata, DateTime dt, string link, PictureBox img)
        {

            // The catch below is per call, so a failure in one grid does not stop UpdateNews from
            // adding the same entry to its other grids.
            try
            {
                // Columns are date plus field 5, source, and headline, in that order.
                // ContentSelection reads the headline back through Cells[2].
                dgv.Rows.Insert(0, new object[] { dt.ToString("dd-MM-yy") + Symbols.DowJonesNews.CONST_SPACE + ndata[5], Symbols.DowJonesNews.CONST_DJ, ndata[2].Trim() });
                // The Tag holds the story id as a string. ContentSelection reads it back and calls
                // ToString on it to request the story.
                dgv.Rows[0].Cells[link].Tag = ndata[1];
                DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
                // A new 7-point bold Font in CONST_FONTNAME is created for every inserted row.
                cellStyle.Font = new Font(Symbols.DowJonesNews.CONST_FONTNAME, 7, FontStyle.Bold);
                // BottomLeft alignment applies only to this headline cell. The date and source
                // cells keep the grid's default MiddleLeft.
                cellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
                dgv.Rows[0].Cells[link].Style.ForeColor = Color.Black;
                // Replaces the cell's whole style object, including the ForeColor set just above.
                dgv.Rows[0].Cells[link].Style = cellStyle;


                // The tab's loading image stays up until the first row reaches that grid.
                img.Visible = false;
                dgv.Visible = true;
                // Each call moves focus to the grid that just received a row, so after a pass the
                // focus rests on the last grid written.
                dgv.Focus();
            }
            catch (Exception ex)
            {
                // Logged under CONST_DJMETHODLOADING and not rethrown. Whatever the insert already
                // did stays in the grid.
                Logs.Write(ex, Symbols.DowJonesNews.CONST_DJMETHODLOADING);
            }
        }

        /// <summary>
        /// Toggles the loading image of the selected tab only. The case numbers must follow the
        /// order in which the tab pages are added to tabControl1.
        /// </summary>
        public void LoadImg(bool img)
        {


            // A SelectedIndex with no matching case, such as -1, changes nothing.
            switch (tabControl1.SelectedIndex)
            {
                // The All tab, added first to tabControl1.
                case 0:
                    {
                        imgLoadingAll.Visible = img;
                        break;
                    }

                case 1:
                    {
                        imgLoadingCompNews.Visible = img;
                        break;
                    }

                case 2:
                    {
                        imgloadingtechNews.Visible = img;
                        break;

                    }

                case 3:
                    {
                        imgloadingheadlines.Visible = img;
                        break;
                    }

                case 4:
                    {
                        imgloadingindianmarkettalk.Visible = img;
                        break;
                    }

                case 5:
                    {
                        imgloadingindiamorning.Visible = img;
                        break;
                    }

                case 6:
                    {
                        imgloadingtopeconomic.Visible = img;
                        break;
                    }


                case 7:
                    {
                        imgloadingbse.Visible = img;
                        break;
                    }

                case 8:
                    {
                        imgloadingindiaeconomic.Visible = img;
                        break;
                    }

                case 9:
                    {
                        // The closing-market tab, added tenth. The CONST_TABMARKETRES and
                        // CONST_TABCLOSING codes both fill its grid.
                        imgloadingclosingmarketcomments.Visible = img;
                        break;
                    }

            }


        }

        /// <summary>
        /// Stops the timer before the handle goes, so a later tick does not insert rows into grids
        /// with no window.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Disabling first means no tick can start while the base class tears down the handle.
            timer1.Enabled = false;
            base.OnHandleDestroyed(e); 
        }
        #endregion

        #region tabsnewscontentclick...
        /// <summary>
        ///  upon hyperlink click the news id kept in the link cell's tag is used
        /// to request the detailed news, which is shown inside the detail text box
        /// </summary>
        private void dgvNews_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Each click handler forwards its own grid, detail text box, link-column name and
            // loading image. The column name must be the one LoadingData used for that grid, or
            // the Tag lookup fails.
            ContentSelection(e, dgvNews, txtDtlNewsAll, Symbols.DowJonesNews.CONST_COL4, imgLoadingAll);
        }
        #endregion
        private void dgvcomNews_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ContentSelection(e, dgvcomNews, txtDtlNewsCompNews, Symbols.DowJonesNews.CONST_COL5, imgLoadingCompNews);
        }

        private void dgvtechanalysis_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            ContentSelection(e, dgvtechanalysis, txtDtlNewstechNews, Symbols.DowJonesNews.CONST_COL11, imgloadingtechNews);
        }

        private void dgvheadlines_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ContentSelection(e, dgvheadlines, txtDtlNewsheadlines, Symbols.DowJonesNews.CONST_COL14, imgloadingheadlines);
        }

        private void dgvindianmarkettalk_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ContentSelection(e, dgvindianmarkettalk, txtDtlNewsindianmarkettalk, Symbols.DowJonesNews.CONST_COL17, imgloadingindianmarkettalk);
        }

        private void dgvindiamorning_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ContentSelection(e, dgvindiamorning, txtDtlNewsindiamorning, Symbols.DowJonesNews.CONST_COL20, imgloadingindiamorning);
        }

        private void dgvtopeconomic_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ContentSelection(e, dgvtopeconomic, txtDtlNewstopeconomic, Symbols.DowJonesNews.CONST_COL23, imgloadingtopeconomic);
        }

        private void dgvBSEpress_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ContentSelection(e, dgvBSEpress, txtDtlNewsbse, Symbols.DowJonesNews.CONST_COL26, imgloadingbse);
        }

        private void dgvindiaeconomic_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ContentSelection(e, dgvindiaeconomic, txtDtlNewsindiaeconomic, Symbols.DowJonesNews.CONST_COL29, imgloadingindiaeconomic);
        }

        private void dgvclocingmarketcomments_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // This grid collects rows from two category codes, but every row stores its story id
            // in the same way, so one handler serves both.
            ContentSelection(e, dgvclocingmarketcomments, txtDtlNewsclosingmarketcomments, Symbols.DowJonesNews.CONST_COL32, imgloadingclosingmarketcomments);
        }

        #region
        /// <summary>
        /// Handles clicks on the headline link column only; other columns and the header row, where
        /// RowIndex is -1, do nothing.
        /// </summary>
        void ContentSelection(DataGridViewCellEventArgs e, DataGridView dg, TextBox txt, string col, PictureBox img)
        {
            try
            {
                // The check is on the column type, not its name, so only clicks in the headline
                // link column go on.
                if (dg.Columns[e.ColumnIndex] is DataGridViewLinkColumn)
                {
                    if (e.RowIndex != -1)
                    {
                        // The id is read from the row's link cell, where LoadingData stored it.
                        object nId = dg.Rows[e.RowIndex].Cells[col].Tag;
                        // The story fetch runs on the UI thread. The grid is disabled and the text
                        // box hidden for its duration, and Refresh paints the wait state before
                        // the call blocks.
                        dg.Enabled = false;
                        txt.Visible = false;
                        Cursor = Cursors.WaitCursor;
                        // Only the clicked grid's tab can be on screen, so the selected tab is the
                        // one whose image LoadImg shows.
                        LoadImg(true);
                        // Refresh paints the disabled grid, the wait cursor and the loading image
                        // now, before DetailedNews blocks the message loop.
                        this.Refresh();
                        // Clearing first means a rejected reply leaves an empty box rather than
                        // the previous story.
                        txt.Text = "";
                        // A headline starting with CONST_END marks a withdrawn story. It is never
                        // fetched; the removed notice is shown in its place.
                        if (!dg.Rows[e.RowIndex].Cells[2].Value.ToString().StartsWith(Symbols.DowJonesNews.CONST_END))//deleted
                        {
                            // The reply is trimmed before the comparisons below, so a reply of
                            // only whitespace counts as empty.
                            string s = DowJonesNewsReq.DetailedNews(nId.ToString()).Trim();
                            // By operator precedence, this reads as (not CONST_EC and not empty)
                            // or starts with CONST_END. Any other reply leaves the box blank.
                            if ((!s.Equals(Symbols.DowJonesNews.CONST_EC)) && (!s.Equals(string.Empty)) || s.Trim().StartsWith(Symbols.DowJonesNews.CONST_END))
                            {
                                txt.Text = s;
                            }
                        }
                        else
                        { txt.Text = Symbols.DowJonesNews.CONST_NEWSREMOVED; }
                        // Restores the wait state. If an exception reaches the catch, the catch
                        // restores it there.
                        LoadImg(false);
                        // Restores the cursor that was set to WaitCursor before the fetch.
                        Cursor = Cursors.Default;
                        // Re-enabling the grid here is what lets the catch block tell whether the
                        // wait state is still active.
                        dg.Enabled = true;
                        txt.Visible = true;
                        // Focus moves to the text box so the story can be scrolled with the
                        // keyboard straight away.
                        txt.Focus();
                        // Puts the caret at the start so the top of the story is shown with
                        // nothing selected.
                        txt.Select(0, 0);
                    }
                }
            }
            catch (Exception ex)
            {

                // Logged under CONST_DJMETHODNEWS and not rethrown to the click event.
                Logs.Write(ex, Symbols.DowJonesNews.CONST_DJMETHODNEWS);
                // A disabled grid shows the exception was thrown after the wait state began. If it
                // was thrown before that, there is nothing to restore.
                if (!dg.Enabled)
                {
                    LoadImg(false);
                    Cursor = Cursors.Default;
                    dg.Enabled = true;
                    // Unlike the normal path, this does not focus the text box or reset the caret.
                    txt.Visible = true;
                }
            }
        }
        #endregion
        #endregion

        #region designer...
        /// <summary>
        /// Container that owns timer1, because the timer is constructed with it. Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The order in which pages are added to this control sets the SelectedIndex values that
        /// LoadImg switches on.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tbPAll;
        private SplitContainer sptPnlAll;
        /// <summary>
        /// The All grid. UpdateNews adds every parsed entry to it before any category grid.
        /// </summary>
        private DataGridView dgvNews;
        private PictureBox imgLoadingAll;
        /// <summary>
        /// Detail box for the All tab. It starts hidden and is shown by ContentSelection after the
        /// first click.
        /// </summary>
        private TextBox txtDtlNewsAll;
        private TabPage tbPCompNews;
        private SplitContainer sptPnlCompNews;
        private DataGridView dgvcomNews;
        private PictureBox imgLoadingCompNews;
        private TextBox txtDtlNewsCompNews;
        private TabPage tbptechnews;
        private SplitContainer sptpnltechNews;
        private DataGridView dgvtechanalysis;
        private PictureBox imgloadingtechNews;
        private TextBox txtDtlNewstechNews;
        private TabPage tbpheadlines;
        private SplitContainer sptpnlheadlines;
        private DataGridView dgvheadlines;
        private PictureBox imgloadingheadlines;
        private TextBox txtDtlNewsheadlines;
        private TabPage tbpindianmarkettalk;
        private SplitContainer sptpnlindianmarkettalk;
        private DataGridView dgvindianmarkettalk;
        private PictureBox imgloadingindianmarkettalk;
        private TextBox txtDtlNewsindianmarkettalk;
        private TabPage tbpindiamorning;
        private SplitContainer sptpnlindiamorning;
        private DataGridView dgvindiamorning;
        private PictureBox imgloadingindiamorning;
        private TextBox txtDtlNewsindiamorning;
        private TabPage tbptopeconomic;
        private SplitContainer sptpnltopeconomic;
        private DataGridView dgvtopeconomic;
        private PictureBox imgloadingbse;
        private TextBox txtDtlNewstopeconomic;
        private PictureBox imgloadingtopeconomic;
        private TabPage tbpbse;
        private SplitContainer sptpnlbse;
        private DataGridView dgvBSEpress;
        private TextBox txtDtlNewsbse;
        private TabPage tbpindiaeconomic;
        private SplitContainer sptpnlindiaeconomic;
        private DataGridView dgvindiaeconomic;
        private PictureBox imgloadingindiaeconomic;
        private TextBox txtDtlNewsindiaeconomic;
        private TabPage tbpclosingmarketcomments;
        private SplitContainer sptpnlclosingmarketcomments;
        private DataGridView dgvclocingmarketcomments;
        private PictureBox imgloadingclosingmarketcomments;
        private TextBox txtDtlNewsclosingmarketcomments;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colSource;
        /// <summary>
        /// Named CONST_COL4. LoadingData and ContentSelection use that name to reach the Tag
        /// holding the story id.
        /// </summary>
        private DataGridViewLinkColumn colHeadLine;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        /// <summary>
        /// Link column of the company grid, named CONST_COL5 and used in the same way.
        /// </summary>
        private DataGridViewLinkColumn dataGridViewLinkColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewLinkColumn dataGridViewLinkColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewLinkColumn dataGridViewLinkColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewLinkColumn dataGridViewLinkColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private DataGridViewLinkColumn dataGridViewLinkColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private DataGridViewLinkColumn dataGridViewLinkColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private DataGridViewLinkColumn dataGridViewLinkColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
        private DataGridViewLinkColumn dataGridViewLinkColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
        /// <summary>
        /// Link column of the closing-market grid, named CONST_COL32. Rows from both
        /// closing-related codes store their ids here.
        /// </summary>
        private DataGridViewLinkColumn dataGridViewLinkColumn11;
        /// <summary>
        /// Interval 60000 ms, set in InitializeComponent. It is enabled in OnLoad and disabled in
        /// OnHandleDestroyed.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// When called with disposing false, components is skipped and only the base class cleanup
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns timer1, so disposing it also stops the refresh timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs last, after the owned components are released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds ten tab pages with the same layout. Each has a horizontal split container with a
        /// grid in the top panel, whose columns are Date, Source and a Headline link column named
        /// from a Symbols constant, and a hidden loading picture box and hidden detail text box in
        /// the bottom panel. It also wires each grid's CellContentClick handler and the timer's
        /// Tick. Because grids are read-only and edited programmatically, rows only come from
        /// LoadingData.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle23 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle24 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle25 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle26 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle27 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle28 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle29 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle30 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle31 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle32 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle33 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle34 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle35 = new DataGridViewCellStyle();
            tabControl1 = new TabControl();
            tbPAll = new TabPage();
            sptPnlAll = new SplitContainer();
            dgvNews = new DataGridView();
            colDate = new DataGridViewTextBoxColumn();
            colSource = new DataGridViewTextBoxColumn();
            colHeadLine = new DataGridViewLinkColumn();
            imgLoadingAll = new PictureBox();
            txtDtlNewsAll = new TextBox();
            tbPCompNews = new TabPage();
            sptPnlCompNews = new SplitContainer();
            dgvcomNews = new DataGridView();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            dataGridViewLinkColumn2 = new DataGridViewLinkColumn();
            imgLoadingCompNews = new PictureBox();
            txtDtlNewsCompNews = new TextBox();
            tbptechnews = new TabPage();
            sptpnltechNews = new SplitContainer();
            dgvtechanalysis = new DataGridView();
            dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn11 = new DataGridViewTextBoxColumn();
            dataGridViewLinkColumn4 = new DataGridViewLinkColumn();
            imgloadingtechNews = new PictureBox();
            txtDtlNewstechNews = new TextBox();
            tbpheadlines = new TabPage();
            sptpnlheadlines = new SplitContainer();
            dgvheadlines = new DataGridView();
            dataGridViewTextBoxColumn13 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn14 = new DataGridViewTextBoxColumn();
            dataGridViewLinkColumn5 = new DataGridViewLinkColumn();
            imgloadingheadlines = new PictureBox();
            txtDtlNewsheadlines = new TextBox();
            tbpindianmarkettalk = new TabPage();
            sptpnlindianmarkettalk = new SplitContainer();
            dgvindianmarkettalk = new DataGridView();
            dataGridViewTextBoxColumn16 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn17 = new DataGridViewTextBoxColumn();
            dataGridViewLinkColumn6 = new DataGridViewLinkColumn();
            imgloadingindianmarkettalk = new PictureBox();
            txtDtlNewsindianmarkettalk = new TextBox();
            tbpindiamorning = new TabPage();
            sptpnlindiamorning = new SplitContainer();
            dgvindiamorning = new DataGridView();
            dataGridViewTextBoxColumn19 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn20 = new DataGridViewTextBoxColumn();
            dataGridViewLinkColumn7 = new DataGridViewLinkColumn();
            imgloadingindiamorning = new PictureBox();
            txtDtlNewsindiamorning = new TextBox();
            tbptopeconomic = new TabPage();
            sptpnltopeconomic = new SplitContainer();
            dgvtopeconomic = new DataGridView();
            dataGridViewTextBoxColumn22 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn23 = new DataGridViewTextBoxColumn();
            dataGridViewLinkColumn8 = new DataGridViewLinkColumn();
            imgloadingtopeconomic = new PictureBox();
            txtDtlNewstopeconomic = new TextBox();
            tbpbse = new TabPage();
            sptpnlbse = new SplitContainer();
            dgvBSEpress = new DataGridView();
            dataGridViewTextBoxColumn25 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn26 = new DataGridViewTextBoxColumn();
            dataGridViewLinkColumn9 = new DataGridViewLinkColumn();
            imgloadingbse = new PictureBox();
            txtDtlNewsbse = new TextBox();
            tbpindiaeconomic = new TabPage();
            sptpnlindiaeconomic = new SplitContainer();
            dgvindiaeconomic = new DataGridView();
            dataGridViewTextBoxColumn28 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn29 = new DataGridViewTextBoxColumn();
            dataGridViewLinkColumn10 = new DataGridViewLinkColumn();
            imgloadingindiaeconomic = new PictureBox();
            txtDtlNewsindiaeconomic = new TextBox();
            tbpclosingmarketcomments = new TabPage();
            sptpnlclosingmarketcomments = new SplitContainer();
            dgvclocingmarketcomments = new DataGridView();
            dataGridViewTextBoxColumn31 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn32 = new DataGridViewTextBoxColumn();
            dataGridViewLinkColumn11 = new DataGridViewLinkColumn();
            imgloadingclosingmarketcomments = new PictureBox();
            txtDtlNewsclosingmarketcomments = new TextBox();
            timer1 = new System.Windows.Forms.Timer(components);
            tabControl1.SuspendLayout();
            tbPAll.SuspendLayout();
            sptPnlAll.Panel1.SuspendLayout();
            sptPnlAll.Panel2.SuspendLayout();
            sptPnlAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvNews)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imgLoadingAll)).BeginInit();
            tbPCompNews.SuspendLayout();
            sptPnlCompNews.Panel1.SuspendLayout();
            sptPnlCompNews.Panel2.SuspendLayout();
            sptPnlCompNews.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvcomNews)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imgLoadingCompNews)).BeginInit();
            tbptechnews.SuspendLayout();
            sptpnltechNews.Panel1.SuspendLayout();
            sptpnltechNews.Panel2.SuspendLayout();
            sptpnltechNews.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvtechanalysis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingtechNews)).BeginInit();
            tbpheadlines.SuspendLayout();
            sptpnlheadlines.Panel1.SuspendLayout();
            sptpnlheadlines.Panel2.SuspendLayout();
            sptpnlheadlines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvheadlines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingheadlines)).BeginInit();
            tbpindianmarkettalk.SuspendLayout();
            sptpnlindianmarkettalk.Panel1.SuspendLayout();
            sptpnlindianmarkettalk.Panel2.SuspendLayout();
            sptpnlindianmarkettalk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvindianmarkettalk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingindianmarkettalk)).BeginInit();
            tbpindiamorning.SuspendLayout();
            sptpnlindiamorning.Panel1.SuspendLayout();
            sptpnlindiamorning.Panel2.SuspendLayout();
            sptpnlindiamorning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvindiamorning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingindiamorning)).BeginInit();
            tbptopeconomic.SuspendLayout();
            sptpnltopeconomic.Panel1.SuspendLayout();
            sptpnltopeconomic.Panel2.SuspendLayout();
            sptpnltopeconomic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvtopeconomic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingtopeconomic)).BeginInit();
            tbpbse.SuspendLayout();
            sptpnlbse.Panel1.SuspendLayout();
            sptpnlbse.Panel2.SuspendLayout();
            sptpnlbse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvBSEpress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingbse)).BeginInit();
            tbpindiaeconomic.SuspendLayout();
            sptpnlindiaeconomic.Panel1.SuspendLayout();
            sptpnlindiaeconomic.Panel2.SuspendLayout();
            sptpnlindiaeconomic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvindiaeconomic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingindiaeconomic)).BeginInit();
            tbpclosingmarketcomments.SuspendLayout();
            sptpnlclosingmarketcomments.Panel1.SuspendLayout();
            sptpnlclosingmarketcomments.Panel2.SuspendLayout();
            sptpnlclosingmarketcomments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvclocingmarketcomments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingclosingmarketcomments)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tbPAll);
            tabControl1.Controls.Add(tbPCompNews);
            tabControl1.Controls.Add(tbptechnews);
            tabControl1.Controls.Add(tbpheadlines);
            tabControl1.Controls.Add(tbpindianmarkettalk);
            tabControl1.Controls.Add(tbpindiamorning);
            tabControl1.Controls.Add(tbptopeconomic);
            tabControl1.Controls.Add(tbpbse);
            tabControl1.Controls.Add(tbpindiaeconomic);
            tabControl1.Controls.Add(tbpclosingmarketcomments);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new Point(0, 0);
            tabControl1.Margin = new Padding(0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(334, 340);
            tabControl1.TabIndex = 1;
            // 
            // tbPAll
            // 
            tbPAll.BackColor = SystemColors.Control;
            tbPAll.Controls.Add(sptPnlAll);
            tbPAll.Location = new Point(4, 23);
            tbPAll.Name = "tbPAll";
            tbPAll.Padding = new Padding(3);
            tbPAll.Size = new Size(326, 313);
            tbPAll.TabIndex = 0;
            tbPAll.Text = "All";
            // 
            // sptPnlAll
            // 
            sptPnlAll.Dock = DockStyle.Fill;
            sptPnlAll.Location = new Point(3, 3);
            sptPnlAll.Name = "sptPnlAll";
            sptPnlAll.Orientation = Orientation.Horizontal;
            sptPnlAll.Panel1.Controls.Add(dgvNews);
            sptPnlAll.Panel1.RightToLeft = RightToLeft.No;
            sptPnlAll.Panel2.Controls.Add(imgLoadingAll);
            sptPnlAll.Panel2.Controls.Add(txtDtlNewsAll);
            sptPnlAll.Panel2.RightToLeft = RightToLeft.No;
            sptPnlAll.Size = new Size(320, 307);
            sptPnlAll.SplitterDistance = 117;
            sptPnlAll.SplitterWidth = 1;
            sptPnlAll.TabIndex = 1;
            // 
            // dgvNews
            // 
            dgvNews.AllowUserToAddRows = false;
            dgvNews.AllowUserToDeleteRows = false;
            dgvNews.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(236, 236, 236);
            dataGridViewCellStyle1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dgvNews.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvNews.BackgroundColor = SystemColors.Control;
            dgvNews.BorderStyle = BorderStyle.Fixed3D;
            dgvNews.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.LightGray;
            dataGridViewCellStyle2.Font = new Font(Symbols.DowJonesNews.CONST_FONTNAME, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dgvNews.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvNews.ColumnHeadersHeight = 25;
            dgvNews.Columns.AddRange(new DataGridViewColumn[] { colDate, colSource, colHeadLine });
            dgvNews.Dock = DockStyle.Fill;
            dgvNews.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvNews.EnableHeadersVisualStyles = false;
            dgvNews.Location = new Point(0, 0);
            dgvNews.MultiSelect = false;
            dgvNews.Name = "dgvNews";
            dgvNews.ReadOnly = true;
            dgvNews.RowHeadersVisible = false;
            dgvNews.RowHeadersWidth = 25;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dgvNews.RowsDefaultCellStyle = dataGridViewCellStyle3;
            dgvNews.RowTemplate.Height = 19;
            dgvNews.RowTemplate.Resizable = DataGridViewTriState.False;
            dgvNews.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvNews.Size = new Size(320, 117);
            dgvNews.TabIndex = 0;
            dgvNews.CellContentClick += new DataGridViewCellEventHandler(dgvNews_CellContentClick);
            // 
            // colDate
            // 
            colDate.FillWeight = 60.9137F;
            colDate.HeaderText = "Date";
            colDate.Name = "colDate";
            colDate.ReadOnly = true;
            colDate.Width = 110;
            // 
            // colSource
            // 
            colSource.FillWeight = 19.5432F;
            colSource.HeaderText = "Source";
            colSource.MinimumWidth = 15;
            colSource.Name = "colSource";
            colSource.ReadOnly = true;
            colSource.Width = 70;
            // 
            // colHeadLine
            // 
            colHeadLine.ActiveLinkColor = Color.Black;
            colHeadLine.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(255, 128, 128);
            colHeadLine.DefaultCellStyle = dataGridViewCellStyle4;
            colHeadLine.FillWeight = 119.5432F;
            colHeadLine.HeaderText = "Headline";
            colHeadLine.LinkBehavior = LinkBehavior.HoverUnderline;
            colHeadLine.LinkColor = Color.FromArgb(64, 64, 64);
            colHeadLine.Name = Symbols.DowJonesNews.CONST_COL4;
            colHeadLine.ReadOnly = true;
            colHeadLine.SortMode = DataGridViewColumnSortMode.Automatic;
            colHeadLine.Text = "";
            // 
            // imgLoadingAll
            // 
            imgLoadingAll.Anchor = AnchorStyles.None;
            imgLoadingAll.Location = new Point(110, 28);
            imgLoadingAll.Margin = new Padding(0);
            imgLoadingAll.Name = "imgLoadingAll";
            imgLoadingAll.Size = new Size(107, 113);
            imgLoadingAll.SizeMode = PictureBoxSizeMode.AutoSize;
            imgLoadingAll.TabIndex = 1;
            imgLoadingAll.TabStop = false;
            imgLoadingAll.Visible = false;
            // 
            // txtDtlNewsAll
            // 
            txtDtlNewsAll.AllowDrop = true;
            txtDtlNewsAll.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            txtDtlNewsAll.Cursor = Cursors.Arrow;
            txtDtlNewsAll.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtDtlNewsAll.HideSelection = false;
            txtDtlNewsAll.Location = new Point(0, 3);
            txtDtlNewsAll.Multiline = true;
            txtDtlNewsAll.Name = "txtDtlNewsAll";
            txtDtlNewsAll.ReadOnly = true;
            txtDtlNewsAll.ScrollBars = ScrollBars.Both;
            txtDtlNewsAll.Size = new Size(320, 193);
            txtDtlNewsAll.TabIndex = 1;
            txtDtlNewsAll.TextAlign = HorizontalAlignment.Center;
            txtDtlNewsAll.Visible = false;
            // 
            // tbPCompNews
            // 
            tbPCompNews.BackColor = SystemColors.Control;
            tbPCompNews.Controls.Add(sptPnlCompNews);
            tbPCompNews.Location = new Point(4, 22);
            tbPCompNews.Name = "tbPCompNews";
            tbPCompNews.Padding = new Padding(3);
            tbPCompNews.Size = new Size(987, 491);
            tbPCompNews.TabIndex = 2;
            tbPCompNews.Text = "Company News";
            // 
            // sptPnlCompNews
            // 
            sptPnlCompNews.Dock = DockStyle.Fill;
            sptPnlCompNews.Location = new Point(3, 3);
            sptPnlCompNews.Name = "sptPnlCompNews";
            sptPnlCompNews.Orientation = Orientation.Horizontal;
            sptPnlCompNews.Panel1.Controls.Add(dgvcomNews);
            sptPnlCompNews.Panel1.RightToLeft = RightToLeft.No;
            sptPnlCompNews.Panel2.Controls.Add(imgLoadingCompNews);
            sptPnlCompNews.Panel2.Controls.Add(txtDtlNewsCompNews);
            sptPnlCompNews.Panel2.RightToLeft = RightToLeft.No;
            sptPnlCompNews.Size = new Size(981, 485);
            sptPnlCompNews.SplitterDistance = 186;
            sptPnlCompNews.SplitterWidth = 1;
            sptPnlCompNews.TabIndex = 1;
            // 
            // dgvcomNews
            // 
            dgvcomNews.AllowUserToAddRows = false;
            dgvcomNews.AllowUserToDeleteRows = false;
            dgvcomNews.AllowUserToOrderColumns = true;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = Color.FromArgb(236, 236, 236);
            dataGridViewCellStyle5.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = Color.Black;
            dgvcomNews.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            dgvcomNews.BackgroundColor = SystemColors.Control;
            dgvcomNews.BorderStyle = BorderStyle.Fixed3D;
            dgvcomNews.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = Color.LightGray;
            dataGridViewCellStyle6.Font = new Font(Symbols.DowJonesNews.CONST_FONTNAME, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            dgvcomNews.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            dgvcomNews.ColumnHeadersHeight = 25;
            dgvcomNews.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn4, dataGridViewTextBoxColumn5, dataGridViewLinkColumn2 });
            dgvcomNews.Dock = DockStyle.Fill;
            dgvcomNews.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvcomNews.EnableHeadersVisualStyles = false;
            dgvcomNews.Location = new Point(0, 0);
            dgvcomNews.MultiSelect = false;
            dgvcomNews.Name = "dgvcomNews";
            dgvcomNews.ReadOnly = true;
            dgvcomNews.RowHeadersVisible = false;
            dgvcomNews.RowHeadersWidth = 25;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = Color.White;
            dataGridViewCellStyle7.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle7.SelectionForeColor = Color.Black;
            dgvcomNews.RowsDefaultCellStyle = dataGridViewCellStyle7;
            dgvcomNews.RowTemplate.Height = 19;
            dgvcomNews.RowTemplate.Resizable = DataGridViewTriState.False;
            dgvcomNews.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvcomNews.Size = new Size(981, 186);
            dgvcomNews.TabIndex = 0;
            dgvcomNews.CellContentClick += new DataGridViewCellEventHandler(dgvcomNews_CellContentClick);
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.FillWeight = 60.9137F;
            dataGridViewTextBoxColumn4.HeaderText = "Date";
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Width = 110;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.FillWeight = 19.5432F;
            dataGridViewTextBoxColumn5.HeaderText = "Source";
            dataGridViewTextBoxColumn5.MinimumWidth = 15;
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.Width = 70;
            // 
            // dataGridViewLinkColumn2
            // 
            dataGridViewLinkColumn2.ActiveLinkColor = Color.Black;
            dataGridViewLinkColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewLinkColumn2.FillWeight = 119.5432F;
            dataGridViewLinkColumn2.HeaderText = "Headline";
            dataGridViewLinkColumn2.LinkBehavior = LinkBehavior.HoverUnderline;
            dataGridViewLinkColumn2.LinkColor = Color.Black;
            dataGridViewLinkColumn2.Name = Symbols.DowJonesNews.CONST_COL5;
            dataGridViewLinkColumn2.ReadOnly = true;
            dataGridViewLinkColumn2.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewLinkColumn2.Text = "";
            // 
            // imgLoadingCompNews
            // 
            imgLoadingCompNews.Anchor = AnchorStyles.None;
            imgLoadingCompNews.Location = new Point(440, 83);
            imgLoadingCompNews.Name = "imgLoadingCompNews";
            imgLoadingCompNews.Size = new Size(107, 113);
            imgLoadingCompNews.SizeMode = PictureBoxSizeMode.AutoSize;
            imgLoadingCompNews.TabIndex = 1;
            imgLoadingCompNews.TabStop = false;
            imgLoadingCompNews.Visible = false;
            // 
            // txtDtlNewsCompNews
            // 
            txtDtlNewsCompNews.AllowDrop = true;
            txtDtlNewsCompNews.Cursor = Cursors.Arrow;
            txtDtlNewsCompNews.Dock = DockStyle.Fill;
            txtDtlNewsCompNews.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtDtlNewsCompNews.HideSelection = false;
            txtDtlNewsCompNews.Location = new Point(0, 0);
            txtDtlNewsCompNews.Multiline = true;
            txtDtlNewsCompNews.Name = "txtDtlNewsCompNews";
            txtDtlNewsCompNews.ReadOnly = true;
            txtDtlNewsCompNews.ScrollBars = ScrollBars.Both;
            txtDtlNewsCompNews.Size = new Size(981, 298);
            txtDtlNewsCompNews.TabIndex = 1;
            txtDtlNewsCompNews.TextAlign = HorizontalAlignment.Center;
            txtDtlNewsCompNews.Visible = false;
            // 
            // tbptechnews
            // 
            tbptechnews.BackColor = SystemColors.Control;
            tbptechnews.Controls.Add(sptpnltechNews);
            tbptechnews.Location = new Point(4, 22);
            tbptechnews.Name = "tbptechnews";
            tbptechnews.Padding = new Padding(3);
            tbptechnews.Size = new Size(987, 491);
            tbptechnews.TabIndex = 3;
            tbptechnews.Text = "Technical Analysis";
            // 
            // sptpnltechNews
            // 
            sptpnltechNews.Dock = DockStyle.Fill;
            sptpnltechNews.Location = new Point(3, 3);
            sptpnltechNews.Name = "sptpnltechNews";
            sptpnltechNews.Orientation = Orientation.Horizontal;
            sptpnltechNews.Panel1.BackgroundImageLayout = ImageLayout.Center;
            sptpnltechNews.Panel1.Controls.Add(dgvtechanalysis);
            sptpnltechNews.Panel2.Controls.Add(imgloadingtechNews);
            sptpnltechNews.Panel2.Controls.Add(txtDtlNewstechNews);
            sptpnltechNews.Size = new Size(981, 485);
            sptpnltechNews.SplitterDistance = 186;
            sptpnltechNews.TabIndex = 4;
            // 
            // dgvtechanalysis
            // 
            dgvtechanalysis.AllowUserToAddRows = false;
            dgvtechanalysis.AllowUserToDeleteRows = false;
            dgvtechanalysis.AllowUserToOrderColumns = true;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = Color.FromArgb(236, 236, 236);
            dataGridViewCellStyle8.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = Color.Black;
            dgvtechanalysis.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle8;
            dgvtechanalysis.BackgroundColor = SystemColors.Control;
            dgvtechanalysis.BorderStyle = BorderStyle.Fixed3D;
            dgvtechanalysis.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = Color.LightGray;
            dataGridViewCellStyle9.Font = new Font(Symbols.DowJonesNews.CONST_FONTNAME, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle9.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            dgvtechanalysis.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            dgvtechanalysis.ColumnHeadersHeight = 25;
            dgvtechanalysis.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvtechanalysis.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn10, dataGridViewTextBoxColumn11, dataGridViewLinkColumn4 });
            dgvtechanalysis.Dock = DockStyle.Fill;
            dgvtechanalysis.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvtechanalysis.EnableHeadersVisualStyles = false;
            dgvtechanalysis.Location = new Point(0, 0);
            dgvtechanalysis.MultiSelect = false;
            dgvtechanalysis.Name = "dgvtechanalysis";
            dgvtechanalysis.ReadOnly = true;
            dgvtechanalysis.RowHeadersVisible = false;
            dgvtechanalysis.RowHeadersWidth = 25;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = Color.White;
            dataGridViewCellStyle10.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = Color.Black;
            dataGridViewCellStyle10.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle10.SelectionForeColor = Color.Black;
            dgvtechanalysis.RowsDefaultCellStyle = dataGridViewCellStyle10;
            dgvtechanalysis.RowTemplate.Height = 19;
            dgvtechanalysis.RowTemplate.Resizable = DataGridViewTriState.False;
            dgvtechanalysis.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvtechanalysis.Size = new Size(981, 186);
            dgvtechanalysis.TabIndex = 2;
            dgvtechanalysis.CellContentClick += new DataGridViewCellEventHandler(dgvtechanalysis_CellContentClick);
            // 
            // dataGridViewTextBoxColumn10
            // 
            dataGridViewTextBoxColumn10.FillWeight = 60.9137F;
            dataGridViewTextBoxColumn10.HeaderText = "Date";
            dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            dataGridViewTextBoxColumn10.ReadOnly = true;
            dataGridViewTextBoxColumn10.Width = 110;
            // 
            // dataGridViewTextBoxColumn11
            // 
            dataGridViewTextBoxColumn11.FillWeight = 19.5432F;
            dataGridViewTextBoxColumn11.HeaderText = "Source";
            dataGridViewTextBoxColumn11.MinimumWidth = 15;
            dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            dataGridViewTextBoxColumn11.ReadOnly = true;
            dataGridViewTextBoxColumn11.Width = 70;
            // 
            // dataGridViewLinkColumn4
            // 
            dataGridViewLinkColumn4.ActiveLinkColor = Color.Black;
            dataGridViewLinkColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewLinkColumn4.FillWeight = 119.5432F;
            dataGridViewLinkColumn4.HeaderText = "Headline";
            dataGridViewLinkColumn4.LinkBehavior = LinkBehavior.HoverUnderline;
            dataGridViewLinkColumn4.LinkColor = Color.Black;
            dataGridViewLinkColumn4.Name = Symbols.DowJonesNews.CONST_COL11;
            dataGridViewLinkColumn4.ReadOnly = true;
            dataGridViewLinkColumn4.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewLinkColumn4.Text = "";
            // 
            // imgloadingtechNews
            // 
            imgloadingtechNews.Anchor = AnchorStyles.None;
            imgloadingtechNews.Location = new Point(440, 83);
            imgloadingtechNews.Name = "imgloadingtechNews";
            imgloadingtechNews.Size = new Size(107, 113);
            imgloadingtechNews.SizeMode = PictureBoxSizeMode.AutoSize;
            imgloadingtechNews.TabIndex = 4;
            imgloadingtechNews.TabStop = false;
            imgloadingtechNews.Visible = false;
            // 
            // txtDtlNewstechNews
            // 
            txtDtlNewstechNews.AllowDrop = true;
            txtDtlNewstechNews.Cursor = Cursors.Arrow;
            txtDtlNewstechNews.Dock = DockStyle.Fill;
            txtDtlNewstechNews.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtDtlNewstechNews.HideSelection = false;
            txtDtlNewstechNews.Location = new Point(0, 0);
            txtDtlNewstechNews.Multiline = true;
            txtDtlNewstechNews.Name = "txtDtlNewstechNews";
            txtDtlNewstechNews.ReadOnly = true;
            txtDtlNewstechNews.ScrollBars = ScrollBars.Both;
            txtDtlNewstechNews.Size = new Size(981, 295);
            txtDtlNewstechNews.TabIndex = 3;
            txtDtlNewstechNews.TextAlign = HorizontalAlignment.Center;
            txtDtlNewstechNews.Visible = false;
            // 
            // tbpheadlines
            // 
            tbpheadlines.BackColor = SystemColors.Control;
            tbpheadlines.Controls.Add(sptpnlheadlines);
            tbpheadlines.Location = new Point(4, 22);
            tbpheadlines.Name = "tbpheadlines";
            tbpheadlines.Padding = new Padding(3);
            tbpheadlines.Size = new Size(987, 491);
            tbpheadlines.TabIndex = 4;
            tbpheadlines.Text = "Headlines";
            // 
            // sptpnlheadlines
            // 
            sptpnlheadlines.Dock = DockStyle.Fill;
            sptpnlheadlines.Location = new Point(3, 3);
            sptpnlheadlines.Name = "sptpnlheadlines";
            sptpnlheadlines.Orientation = Orientation.Horizontal;
            sptpnlheadlines.Panel1.Controls.Add(dgvheadlines);
            sptpnlheadlines.Panel2.Controls.Add(imgloadingheadlines);
            sptpnlheadlines.Panel2.Controls.Add(txtDtlNewsheadlines);
            sptpnlheadlines.Size = new Size(981, 485);
            sptpnlheadlines.SplitterDistance = 186;
            sptpnlheadlines.TabIndex = 7;
            // 
            // dgvheadlines
            // 
            dgvheadlines.AllowUserToAddRows = false;
            dgvheadlines.AllowUserToDeleteRows = false;
            dgvheadlines.AllowUserToOrderColumns = true;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = Color.FromArgb(236, 236, 236);
            dataGridViewCellStyle11.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = Color.Black;
            dgvheadlines.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
            dgvheadlines.BackgroundColor = SystemColors.Control;
            dgvheadlines.BorderStyle = BorderStyle.Fixed3D;
            dgvheadlines.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = Color.LightGray;
            dataGridViewCellStyle12.Font = new Font(Symbols.DowJonesNews.CONST_FONTNAME, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle12.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle12.WrapMode = DataGridViewTriState.True;
            dgvheadlines.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            dgvheadlines.ColumnHeadersHeight = 25;
            dgvheadlines.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvheadlines.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn13, dataGridViewTextBoxColumn14, dataGridViewLinkColumn5 });
            dgvheadlines.Dock = DockStyle.Fill;
            dgvheadlines.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvheadlines.EnableHeadersVisualStyles = false;
            dgvheadlines.Location = new Point(0, 0);
            dgvheadlines.MultiSelect = false;
            dgvheadlines.Name = "dgvheadlines";
            dgvheadlines.ReadOnly = true;
            dgvheadlines.RowHeadersVisible = false;
            dgvheadlines.RowHeadersWidth = 25;
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = Color.White;
            dataGridViewCellStyle13.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = Color.Black;
            dataGridViewCellStyle13.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle13.SelectionForeColor = Color.Black;
            dgvheadlines.RowsDefaultCellStyle = dataGridViewCellStyle13;
            dgvheadlines.RowTemplate.Height = 19;
            dgvheadlines.RowTemplate.Resizable = DataGridViewTriState.False;
            dgvheadlines.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvheadlines.Size = new Size(981, 186);
            dgvheadlines.TabIndex = 7;
            dgvheadlines.CellContentClick += new DataGridViewCellEventHandler(dgvheadlines_CellContentClick);
            // 
            // dataGridViewTextBoxColumn13
            // 
            dataGridViewTextBoxColumn13.FillWeight = 60.9137F;
            dataGridViewTextBoxColumn13.HeaderText = "Date";
            dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            dataGridViewTextBoxColumn13.ReadOnly = true;
            dataGridViewTextBoxColumn13.Width = 110;
            // 
            // dataGridViewTextBoxColumn14
            // 
            dataGridViewTextBoxColumn14.FillWeight = 19.5432F;
            dataGridViewTextBoxColumn14.HeaderText = "Source";
            dataGridViewTextBoxColumn14.MinimumWidth = 15;
            dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            dataGridViewTextBoxColumn14.ReadOnly = true;
            dataGridViewTextBoxColumn14.Width = 70;
            // 
            // dataGridViewLinkColumn5
            // 
            dataGridViewLinkColumn5.ActiveLinkColor = Color.Black;
            dataGridViewLinkColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle14.SelectionBackColor = SystemColors.ActiveCaption;
            dataGridViewCellStyle14.SelectionForeColor = Color.White;
            dataGridViewLinkColumn5.DefaultCellStyle = dataGridViewCellStyle14;
            dataGridViewLinkColumn5.FillWeight = 119.5432F;
            dataGridViewLinkColumn5.HeaderText = "Headline";
            dataGridViewLinkColumn5.LinkBehavior = LinkBehavior.NeverUnderline;
            dataGridViewLinkColumn5.LinkColor = Color.Black;
            dataGridViewLinkColumn5.Name = Symbols.DowJonesNews.CONST_COL14;
            dataGridViewLinkColumn5.ReadOnly = true;
            dataGridViewLinkColumn5.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewLinkColumn5.Text = "";
            // 
            // imgloadingheadlines
            // 
            imgloadingheadlines.Anchor = AnchorStyles.None;
            imgloadingheadlines.Location = new Point(440, 83);
            imgloadingheadlines.Name = "imgloadingheadlines";
            imgloadingheadlines.Size = new Size(107, 113);
            imgloadingheadlines.SizeMode = PictureBoxSizeMode.AutoSize;
            imgloadingheadlines.TabIndex = 6;
            imgloadingheadlines.TabStop = false;
            imgloadingheadlines.Visible = false;
            // 
            // txtDtlNewsheadlines
            // 
            txtDtlNewsheadlines.AllowDrop = true;
            txtDtlNewsheadlines.Cursor = Cursors.Arrow;
            txtDtlNewsheadlines.Dock = DockStyle.Fill;
            txtDtlNewsheadlines.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtDtlNewsheadlines.HideSelection = false;
            txtDtlNewsheadlines.Location = new Point(0, 0);
            txtDtlNewsheadlines.Multiline = true;
            txtDtlNewsheadlines.Name = "txtDtlNewsheadlines";
            txtDtlNewsheadlines.ReadOnly = true;
            txtDtlNewsheadlines.ScrollBars = ScrollBars.Both;
            txtDtlNewsheadlines.Size = new Size(981, 295);
            txtDtlNewsheadlines.TabIndex = 5;
            txtDtlNewsheadlines.TextAlign = HorizontalAlignment.Center;
            txtDtlNewsheadlines.Visible = false;
            // 
            // tbpindianmarkettalk
            // 
            tbpindianmarkettalk.BackColor = SystemColors.Control;
            tbpindianmarkettalk.Controls.Add(sptpnlindianmarkettalk);
            tbpindianmarkettalk.Location = new Point(4, 22);
            tbpindianmarkettalk.Name = "tbpindianmarkettalk";
            tbpindianmarkettalk.Padding = new Padding(3);
            tbpindianmarkettalk.Size = new Size(987, 491);
            tbpindianmarkettalk.TabIndex = 5;
            tbpindianmarkettalk.Text = "Indian Market Talk";
            // 
            // sptpnlindianmarkettalk
            // 
            sptpnlindianmarkettalk.Dock = DockStyle.Fill;
            sptpnlindianmarkettalk.Location = new Point(3, 3);
            sptpnlindianmarkettalk.Name = "sptpnlindianmarkettalk";
            sptpnlindianmarkettalk.Orientation = Orientation.Horizontal;
            sptpnlindianmarkettalk.Panel1.Controls.Add(dgvindianmarkettalk);
            sptpnlindianmarkettalk.Panel2.Controls.Add(imgloadingindianmarkettalk);
            sptpnlindianmarkettalk.Panel2.Controls.Add(txtDtlNewsindianmarkettalk);
            sptpnlindianmarkettalk.Size = new Size(981, 485);
            sptpnlindianmarkettalk.SplitterDistance = 186;
            sptpnlindianmarkettalk.TabIndex = 10;
            // 
            // dgvindianmarkettalk
            // 
            dgvindianmarkettalk.AllowUserToAddRows = false;
            dgvindianmarkettalk.AllowUserToDeleteRows = false;
            dgvindianmarkettalk.AllowUserToOrderColumns = true;
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = Color.FromArgb(236, 236, 236);
            dataGridViewCellStyle15.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = Color.Black;
            dgvindianmarkettalk.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle15;
            dgvindianmarkettalk.BackgroundColor = SystemColors.Control;
            dgvindianmarkettalk.BorderStyle = BorderStyle.Fixed3D;
            dgvindianmarkettalk.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = Color.LightGray;
            dataGridViewCellStyle16.Font = new Font(Symbols.DowJonesNews.CONST_FONTNAME, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle16.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle16.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle16.WrapMode = DataGridViewTriState.True;
            dgvindianmarkettalk.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle16;
            dgvindianmarkettalk.ColumnHeadersHeight = 25;
            dgvindianmarkettalk.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvindianmarkettalk.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn16, dataGridViewTextBoxColumn17, dataGridViewLinkColumn6 });
            dgvindianmarkettalk.Dock = DockStyle.Fill;
            dgvindianmarkettalk.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvindianmarkettalk.EnableHeadersVisualStyles = false;
            dgvindianmarkettalk.Location = new Point(0, 0);
            dgvindianmarkettalk.MultiSelect = false;
            dgvindianmarkettalk.Name = "dgvindianmarkettalk";
            dgvindianmarkettalk.ReadOnly = true;
            dgvindianmarkettalk.RowHeadersVisible = false;
            dgvindianmarkettalk.RowHeadersWidth = 25;
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = Color.White;
            dataGridViewCellStyle17.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.ForeColor = Color.Black;
            dataGridViewCellStyle17.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle17.SelectionForeColor = Color.Black;
            dgvindianmarkettalk.RowsDefaultCellStyle = dataGridViewCellStyle17;
            dgvindianmarkettalk.RowTemplate.Height = 19;
            dgvindianmarkettalk.RowTemplate.Resizable = DataGridViewTriState.False;
            dgvindianmarkettalk.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvindianmarkettalk.Size = new Size(981, 186);
            dgvindianmarkettalk.TabIndex = 10;
            dgvindianmarkettalk.CellContentClick += new DataGridViewCellEventHandler(dgvindianmarkettalk_CellContentClick);
            // 
            // dataGridViewTextBoxColumn16
            // 
            dataGridViewTextBoxColumn16.FillWeight = 60.9137F;
            dataGridViewTextBoxColumn16.HeaderText = "Date";
            dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            dataGridViewTextBoxColumn16.ReadOnly = true;
            dataGridViewTextBoxColumn16.Width = 110;
            // 
            // dataGridViewTextBoxColumn17
            // 
            dataGridViewTextBoxColumn17.FillWeight = 19.5432F;
            dataGridViewTextBoxColumn17.HeaderText = "Source";
            dataGridViewTextBoxColumn17.MinimumWidth = 15;
            dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            dataGridViewTextBoxColumn17.ReadOnly = true;
            dataGridViewTextBoxColumn17.Width = 70;
            // 
            // dataGridViewLinkColumn6
            // 
            dataGridViewLinkColumn6.ActiveLinkColor = Color.Black;
            dataGridViewLinkColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewLinkColumn6.FillWeight = 119.5432F;
            dataGridViewLinkColumn6.HeaderText = "Headline";
            dataGridViewLinkColumn6.LinkBehavior = LinkBehavior.HoverUnderline;
            dataGridViewLinkColumn6.LinkColor = Color.Black;
            dataGridViewLinkColumn6.Name = Symbols.DowJonesNews.CONST_COL17;
            dataGridViewLinkColumn6.ReadOnly = true;
            dataGridViewLinkColumn6.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewLinkColumn6.Text = "";
            // 
            // imgloadingindianmarkettalk
            // 
            imgloadingindianmarkettalk.Anchor = AnchorStyles.None;
            imgloadingindianmarkettalk.Location = new Point(440, 83);
            imgloadingindianmarkettalk.Name = "imgloadingindianmarkettalk";
            imgloadingindianmarkettalk.Size = new Size(107, 113);
            imgloadingindianmarkettalk.SizeMode = PictureBoxSizeMode.AutoSize;
            imgloadingindianmarkettalk.TabIndex = 9;
            imgloadingindianmarkettalk.TabStop = false;
            imgloadingindianmarkettalk.Visible = false;
            // 
            // txtDtlNewsindianmarkettalk
            // 
            txtDtlNewsindianmarkettalk.AllowDrop = true;
            txtDtlNewsindianmarkettalk.Cursor = Cursors.Arrow;
            txtDtlNewsindianmarkettalk.Dock = DockStyle.Fill;
            txtDtlNewsindianmarkettalk.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtDtlNewsindianmarkettalk.HideSelection = false;
            txtDtlNewsindianmarkettalk.Location = new Point(0, 0);
            txtDtlNewsindianmarkettalk.Multiline = true;
            txtDtlNewsindianmarkettalk.Name = "txtDtlNewsindianmarkettalk";
            txtDtlNewsindianmarkettalk.ReadOnly = true;
            txtDtlNewsindianmarkettalk.ScrollBars = ScrollBars.Both;
            txtDtlNewsindianmarkettalk.Size = new Size(981, 295);
            txtDtlNewsindianmarkettalk.TabIndex = 8;
            txtDtlNewsindianmarkettalk.TextAlign = HorizontalAlignment.Center;
            txtDtlNewsindianmarkettalk.Visible = false;
            // 
            // tbpindiamorning
            // 
            tbpindiamorning.BackColor = SystemColors.Control;
            tbpindiamorning.Controls.Add(sptpnlindiamorning);
            tbpindiamorning.Location = new Point(4, 22);
            tbpindiamorning.Name = "tbpindiamorning";
            tbpindiamorning.Padding = new Padding(3);
            tbpindiamorning.Size = new Size(987, 491);
            tbpindiamorning.TabIndex = 6;
            tbpindiamorning.Text = "India Morning";
            // 
            // sptpnlindiamorning
            // 
            sptpnlindiamorning.Dock = DockStyle.Fill;
            sptpnlindiamorning.Location = new Point(3, 3);
            sptpnlindiamorning.Name = "sptpnlindiamorning";
            sptpnlindiamorning.Orientation = Orientation.Horizontal;
            sptpnlindiamorning.Panel1.Controls.Add(dgvindiamorning);
            sptpnlindiamorning.Panel2.Controls.Add(imgloadingindiamorning);
            sptpnlindiamorning.Panel2.Controls.Add(txtDtlNewsindiamorning);
            sptpnlindiamorning.Size = new Size(981, 485);
            sptpnlindiamorning.SplitterDistance = 186;
            sptpnlindiamorning.TabIndex = 13;
            // 
            // dgvindiamorning
            // 
            dgvindiamorning.AllowUserToAddRows = false;
            dgvindiamorning.AllowUserToDeleteRows = false;
            dgvindiamorning.AllowUserToOrderColumns = true;
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = Color.FromArgb(236, 236, 236);
            dataGridViewCellStyle18.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.ForeColor = Color.Black;
            dgvindiamorning.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle18;
            dgvindiamorning.BackgroundColor = SystemColors.Control;
            dgvindiamorning.BorderStyle = BorderStyle.Fixed3D;
            dgvindiamorning.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = Color.LightGray;
            dataGridViewCellStyle19.Font = new Font(Symbols.DowJonesNews.CONST_FONTNAME, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle19.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle19.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle19.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle19.WrapMode = DataGridViewTriState.True;
            dgvindiamorning.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle19;
            dgvindiamorning.ColumnHeadersHeight = 25;
            dgvindiamorning.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvindiamorning.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn19, dataGridViewTextBoxColumn20, dataGridViewLinkColumn7 });
            dgvindiamorning.Dock = DockStyle.Fill;
            dgvindiamorning.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvindiamorning.EnableHeadersVisualStyles = false;
            dgvindiamorning.Location = new Point(0, 0);
            dgvindiamorning.MultiSelect = false;
            dgvindiamorning.Name = "dgvindiamorning";
            dgvindiamorning.ReadOnly = true;
            dgvindiamorning.RowHeadersVisible = false;
            dgvindiamorning.RowHeadersWidth = 25;
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.BackColor = Color.White;
            dataGridViewCellStyle20.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle20.ForeColor = Color.Black;
            dataGridViewCellStyle20.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle20.SelectionForeColor = Color.Black;
            dgvindiamorning.RowsDefaultCellStyle = dataGridViewCellStyle20;
            dgvindiamorning.RowTemplate.Height = 19;
            dgvindiamorning.RowTemplate.Resizable = DataGridViewTriState.False;
            dgvindiamorning.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvindiamorning.Size = new Size(981, 186);
            dgvindiamorning.TabIndex = 12;
            dgvindiamorning.CellContentClick += new DataGridViewCellEventHandler(dgvindiamorning_CellContentClick);
            // 
            // dataGridViewTextBoxColumn19
            // 
            dataGridViewTextBoxColumn19.FillWeight = 60.9137F;
            dataGridViewTextBoxColumn19.HeaderText = "Date";
            dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            dataGridViewTextBoxColumn19.ReadOnly = true;
            dataGridViewTextBoxColumn19.Width = 110;
            // 
            // dataGridViewTextBoxColumn20
            // 
            dataGridViewTextBoxColumn20.FillWeight = 19.5432F;
            dataGridViewTextBoxColumn20.HeaderText = "Source";
            dataGridViewTextBoxColumn20.MinimumWidth = 15;
            dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            dataGridViewTextBoxColumn20.ReadOnly = true;
            dataGridViewTextBoxColumn20.Width = 70;
            // 
            // dataGridViewLinkColumn7
            // 
            dataGridViewLinkColumn7.ActiveLinkColor = Color.Black;
            dataGridViewLinkColumn7.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewLinkColumn7.FillWeight = 119.5432F;
            dataGridViewLinkColumn7.HeaderText = "Headline";
            dataGridViewLinkColumn7.LinkBehavior = LinkBehavior.HoverUnderline;
            dataGridViewLinkColumn7.LinkColor = Color.Black;
            dataGridViewLinkColumn7.Name = Symbols.DowJonesNews.CONST_COL20;
            dataGridViewLinkColumn7.ReadOnly = true;
            dataGridViewLinkColumn7.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewLinkColumn7.Text = "";
            // 
            // imgloadingindiamorning
            // 
            imgloadingindiamorning.Anchor = AnchorStyles.None;
            imgloadingindiamorning.Location = new Point(440, 83);
            imgloadingindiamorning.Name = "imgloadingindiamorning";
            imgloadingindiamorning.Size = new Size(107, 113);
            imgloadingindiamorning.SizeMode = PictureBoxSizeMode.AutoSize;
            imgloadingindiamorning.TabIndex = 15;
            imgloadingindiamorning.TabStop = false;
            imgloadingindiamorning.Visible = false;
            // 
            // txtDtlNewsindiamorning
            // 
            txtDtlNewsindiamorning.AllowDrop = true;
            txtDtlNewsindiamorning.Cursor = Cursors.Arrow;
            txtDtlNewsindiamorning.Dock = DockStyle.Fill;
            txtDtlNewsindiamorning.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtDtlNewsindiamorning.HideSelection = false;
            txtDtlNewsindiamorning.Location = new Point(0, 0);
            txtDtlNewsindiamorning.Multiline = true;
            txtDtlNewsindiamorning.Name = "txtDtlNewsindiamorning";
            txtDtlNewsindiamorning.ReadOnly = true;
            txtDtlNewsindiamorning.ScrollBars = ScrollBars.Both;
            txtDtlNewsindiamorning.Size = new Size(981, 295);
            txtDtlNewsindiamorning.TabIndex = 14;
            txtDtlNewsindiamorning.TextAlign = HorizontalAlignment.Center;
            txtDtlNewsindiamorning.Visible = false;
            // 
            // tbptopeconomic
            // 
            tbptopeconomic.BackColor = SystemColors.Control;
            tbptopeconomic.Controls.Add(sptpnltopeconomic);
            tbptopeconomic.Location = new Point(4, 22);
            tbptopeconomic.Name = "tbptopeconomic";
            tbptopeconomic.Padding = new Padding(3);
            tbptopeconomic.Size = new Size(987, 491);
            tbptopeconomic.TabIndex = 7;
            tbptopeconomic.Text = "Top Economic News";
            // 
            // sptpnltopeconomic
            // 
            sptpnltopeconomic.Dock = DockStyle.Fill;
            sptpnltopeconomic.Location = new Point(3, 3);
            sptpnltopeconomic.Name = "sptpnltopeconomic";
            sptpnltopeconomic.Orientation = Orientation.Horizontal;
            sptpnltopeconomic.Panel1.Controls.Add(dgvtopeconomic);
            sptpnltopeconomic.Panel2.Controls.Add(imgloadingtopeconomic);
            sptpnltopeconomic.Panel2.Controls.Add(txtDtlNewstopeconomic);
            sptpnltopeconomic.Size = new Size(981, 485);
            sptpnltopeconomic.SplitterDistance = 186;
            sptpnltopeconomic.TabIndex = 16;
            // 
            // dgvtopeconomic
            // 
            dgvtopeconomic.AllowUserToAddRows = false;
            dgvtopeconomic.AllowUserToDeleteRows = false;
            dgvtopeconomic.AllowUserToOrderColumns = true;
            dataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = Color.FromArgb(236, 236, 236);
            dataGridViewCellStyle21.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle21.ForeColor = Color.Black;
            dgvtopeconomic.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle21;
            dgvtopeconomic.BackgroundColor = SystemColors.Control;
            dgvtopeconomic.BorderStyle = BorderStyle.Fixed3D;
            dgvtopeconomic.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle22.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = Color.LightGray;
            dataGridViewCellStyle22.Font = new Font(Symbols.DowJonesNews.CONST_FONTNAME, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle22.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle22.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle22.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle22.WrapMode = DataGridViewTriState.True;
            dgvtopeconomic.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle22;
            dgvtopeconomic.ColumnHeadersHeight = 25;
            dgvtopeconomic.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvtopeconomic.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn22, dataGridViewTextBoxColumn23, dataGridViewLinkColumn8 });
            dgvtopeconomic.Dock = DockStyle.Fill;
            dgvtopeconomic.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvtopeconomic.EnableHeadersVisualStyles = false;
            dgvtopeconomic.Location = new Point(0, 0);
            dgvtopeconomic.MultiSelect = false;
            dgvtopeconomic.Name = "dgvtopeconomic";
            dgvtopeconomic.ReadOnly = true;
            dgvtopeconomic.RowHeadersVisible = false;
            dgvtopeconomic.RowHeadersWidth = 25;
            dataGridViewCellStyle23.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = Color.White;
            dataGridViewCellStyle23.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle23.ForeColor = Color.Black;
            dataGridViewCellStyle23.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle23.SelectionForeColor = Color.Black;
            dgvtopeconomic.RowsDefaultCellStyle = dataGridViewCellStyle23;
            dgvtopeconomic.RowTemplate.Height = 19;
            dgvtopeconomic.RowTemplate.Resizable = DataGridViewTriState.False;
            dgvtopeconomic.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvtopeconomic.Size = new Size(981, 186);
            dgvtopeconomic.TabIndex = 15;
            dgvtopeconomic.CellContentClick += new DataGridViewCellEventHandler(dgvtopeconomic_CellContentClick);
            // 
            // dataGridViewTextBoxColumn22
            // 
            dataGridViewTextBoxColumn22.FillWeight = 60.9137F;
            dataGridViewTextBoxColumn22.HeaderText = "Date";
            dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            dataGridViewTextBoxColumn22.ReadOnly = true;
            dataGridViewTextBoxColumn22.Width = 110;
            // 
            // dataGridViewTextBoxColumn23
            // 
            dataGridViewTextBoxColumn23.FillWeight = 19.5432F;
            dataGridViewTextBoxColumn23.HeaderText = "Source";
            dataGridViewTextBoxColumn23.MinimumWidth = 15;
            dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            dataGridViewTextBoxColumn23.ReadOnly = true;
            dataGridViewTextBoxColumn23.Width = 70;
            // 
            // dataGridViewLinkColumn8
            // 
            dataGridViewLinkColumn8.ActiveLinkColor = Color.Black;
            dataGridViewLinkColumn8.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewLinkColumn8.FillWeight = 119.5432F;
            dataGridViewLinkColumn8.HeaderText = "Headline";
            dataGridViewLinkColumn8.LinkBehavior = LinkBehavior.HoverUnderline;
            dataGridViewLinkColumn8.LinkColor = Color.Black;
            dataGridViewLinkColumn8.Name = Symbols.DowJonesNews.CONST_COL23;
            dataGridViewLinkColumn8.ReadOnly = true;
            dataGridViewLinkColumn8.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewLinkColumn8.Text = "";
            // 
            // imgloadingtopeconomic
            // 
            imgloadingtopeconomic.Anchor = AnchorStyles.None;
            imgloadingtopeconomic.Location = new Point(440, 83);
            imgloadingtopeconomic.Name = "imgloadingtopeconomic";
            imgloadingtopeconomic.Size = new Size(107, 113);
            imgloadingtopeconomic.SizeMode = PictureBoxSizeMode.AutoSize;
            imgloadingtopeconomic.TabIndex = 15;
            imgloadingtopeconomic.TabStop = false;
            imgloadingtopeconomic.Visible = false;
            // 
            // txtDtlNewstopeconomic
            // 
            txtDtlNewstopeconomic.AllowDrop = true;
            txtDtlNewstopeconomic.Cursor = Cursors.Arrow;
            txtDtlNewstopeconomic.Dock = DockStyle.Fill;
            txtDtlNewstopeconomic.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtDtlNewstopeconomic.HideSelection = false;
            txtDtlNewstopeconomic.Location = new Point(0, 0);
            txtDtlNewstopeconomic.Multiline = true;
            txtDtlNewstopeconomic.Name = "txtDtlNewstopeconomic";
            txtDtlNewstopeconomic.ReadOnly = true;
            txtDtlNewstopeconomic.ScrollBars = ScrollBars.Both;
            txtDtlNewstopeconomic.Size = new Size(981, 295);
            txtDtlNewstopeconomic.TabIndex = 14;
            txtDtlNewstopeconomic.TextAlign = HorizontalAlignment.Center;
            txtDtlNewstopeconomic.Visible = false;
            // 
            // tbpbse
            // 
            tbpbse.BackColor = SystemColors.Control;
            tbpbse.Controls.Add(sptpnlbse);
            tbpbse.Location = new Point(4, 22);
            tbpbse.Name = "tbpbse";
            tbpbse.Padding = new Padding(3);
            tbpbse.Size = new Size(987, 491);
            tbpbse.TabIndex = 8;
            tbpbse.Text = "BSE Press Release";
            // 
            // sptpnlbse
            // 
            sptpnlbse.Dock = DockStyle.Fill;
            sptpnlbse.Location = new Point(3, 3);
            sptpnlbse.Name = "sptpnlbse";
            sptpnlbse.Orientation = Orientation.Horizontal;
            sptpnlbse.Panel1.Controls.Add(dgvBSEpress);
            sptpnlbse.Panel2.Controls.Add(imgloadingbse);
            sptpnlbse.Panel2.Controls.Add(txtDtlNewsbse);
            sptpnlbse.Size = new Size(981, 485);
            sptpnlbse.SplitterDistance = 186;
            sptpnlbse.TabIndex = 5;
            // 
            // dgvBSEpress
            // 
            dgvBSEpress.AllowUserToAddRows = false;
            dgvBSEpress.AllowUserToDeleteRows = false;
            dgvBSEpress.AllowUserToOrderColumns = true;
            dataGridViewCellStyle24.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = Color.FromArgb(236, 236, 236);
            dataGridViewCellStyle24.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle24.ForeColor = Color.Black;
            dgvBSEpress.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle24;
            dgvBSEpress.BackgroundColor = SystemColors.Control;
            dgvBSEpress.BorderStyle = BorderStyle.Fixed3D;
            dgvBSEpress.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle25.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle25.BackColor = Color.LightGray;
            dataGridViewCellStyle25.Font = new Font(Symbols.DowJonesNews.CONST_FONTNAME, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle25.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle25.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle25.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle25.WrapMode = DataGridViewTriState.True;
            dgvBSEpress.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle25;
            dgvBSEpress.ColumnHeadersHeight = 25;
            dgvBSEpress.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvBSEpress.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn25, dataGridViewTextBoxColumn26, dataGridViewLinkColumn9 });
            dgvBSEpress.Dock = DockStyle.Fill;
            dgvBSEpress.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvBSEpress.EnableHeadersVisualStyles = false;
            dgvBSEpress.Location = new Point(0, 0);
            dgvBSEpress.MultiSelect = false;
            dgvBSEpress.Name = "dgvBSEpress";
            dgvBSEpress.ReadOnly = true;
            dgvBSEpress.RowHeadersVisible = false;
            dgvBSEpress.RowHeadersWidth = 25;
            dataGridViewCellStyle26.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle26.BackColor = Color.White;
            dataGridViewCellStyle26.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle26.ForeColor = Color.Black;
            dataGridViewCellStyle26.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle26.SelectionForeColor = Color.Black;
            dgvBSEpress.RowsDefaultCellStyle = dataGridViewCellStyle26;
            dgvBSEpress.RowTemplate.Height = 19;
            dgvBSEpress.RowTemplate.Resizable = DataGridViewTriState.False;
            dgvBSEpress.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvBSEpress.Size = new Size(981, 186);
            dgvBSEpress.TabIndex = 5;
            dgvBSEpress.CellContentClick += new DataGridViewCellEventHandler(dgvBSEpress_CellContentClick);
            // 
            // dataGridViewTextBoxColumn25
            // 
            dataGridViewTextBoxColumn25.FillWeight = 60.9137F;
            dataGridViewTextBoxColumn25.HeaderText = "Date";
            dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            dataGridViewTextBoxColumn25.ReadOnly = true;
            dataGridViewTextBoxColumn25.Width = 110;
            // 
            // dataGridViewTextBoxColumn26
            // 
            dataGridViewTextBoxColumn26.FillWeight = 19.5432F;
            dataGridViewTextBoxColumn26.HeaderText = "Source";
            dataGridViewTextBoxColumn26.MinimumWidth = 15;
            dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            dataGridViewTextBoxColumn26.ReadOnly = true;
            dataGridViewTextBoxColumn26.Width = 70;
            // 
            // dataGridViewLinkColumn9
            // 
            dataGridViewLinkColumn9.ActiveLinkColor = Color.Black;
            dataGridViewLinkColumn9.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle27.ForeColor = Color.FromArgb(255, 128, 128);
            dataGridViewLinkColumn9.DefaultCellStyle = dataGridViewCellStyle27;
            dataGridViewLinkColumn9.FillWeight = 119.5432F;
            dataGridViewLinkColumn9.HeaderText = "Headline";
            dataGridViewLinkColumn9.LinkBehavior = LinkBehavior.HoverUnderline;
            dataGridViewLinkColumn9.LinkColor = Color.Black;
            dataGridViewLinkColumn9.Name = Symbols.DowJonesNews.CONST_COL26;
            dataGridViewLinkColumn9.ReadOnly = true;
            dataGridViewLinkColumn9.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewLinkColumn9.Text = "";
            // 
            // imgloadingbse
            // 
            imgloadingbse.Anchor = AnchorStyles.None;
            imgloadingbse.Location = new Point(440, 83);
            imgloadingbse.Name = "imgloadingbse";
            imgloadingbse.Size = new Size(107, 113);
            imgloadingbse.SizeMode = PictureBoxSizeMode.AutoSize;
            imgloadingbse.TabIndex = 16;
            imgloadingbse.TabStop = false;
            imgloadingbse.Visible = false;
            // 
            // txtDtlNewsbse
            // 
            txtDtlNewsbse.AllowDrop = true;
            txtDtlNewsbse.Cursor = Cursors.Arrow;
            txtDtlNewsbse.Dock = DockStyle.Fill;
            txtDtlNewsbse.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtDtlNewsbse.HideSelection = false;
            txtDtlNewsbse.Location = new Point(0, 0);
            txtDtlNewsbse.Multiline = true;
            txtDtlNewsbse.Name = "txtDtlNewsbse";
            txtDtlNewsbse.ReadOnly = true;
            txtDtlNewsbse.ScrollBars = ScrollBars.Both;
            txtDtlNewsbse.Size = new Size(981, 295);
            txtDtlNewsbse.TabIndex = 3;
            txtDtlNewsbse.TextAlign = HorizontalAlignment.Center;
            txtDtlNewsbse.Visible = false;
            // 
            // tbpindiaeconomic
            // 
            tbpindiaeconomic.BackColor = SystemColors.Control;
            tbpindiaeconomic.Controls.Add(sptpnlindiaeconomic);
            tbpindiaeconomic.Location = new Point(4, 22);
            tbpindiaeconomic.Name = "tbpindiaeconomic";
            tbpindiaeconomic.Padding = new Padding(3);
            tbpindiaeconomic.Size = new Size(987, 491);
            tbpindiaeconomic.TabIndex = 9;
            tbpindiaeconomic.Text = "India Economic News";
            // 
            // sptpnlindiaeconomic
            // 
            sptpnlindiaeconomic.Dock = DockStyle.Fill;
            sptpnlindiaeconomic.Location = new Point(3, 3);
            sptpnlindiaeconomic.Name = "sptpnlindiaeconomic";
            sptpnlindiaeconomic.Orientation = Orientation.Horizontal;
            sptpnlindiaeconomic.Panel1.Controls.Add(dgvindiaeconomic);
            sptpnlindiaeconomic.Panel2.Controls.Add(imgloadingindiaeconomic);
            sptpnlindiaeconomic.Panel2.Controls.Add(txtDtlNewsindiaeconomic);
            sptpnlindiaeconomic.Size = new Size(981, 485);
            sptpnlindiaeconomic.SplitterDistance = 186;
            sptpnlindiaeconomic.TabIndex = 8;
            // 
            // dgvindiaeconomic
            // 
            dgvindiaeconomic.AllowUserToAddRows = false;
            dgvindiaeconomic.AllowUserToDeleteRows = false;
            dgvindiaeconomic.AllowUserToOrderColumns = true;
            dataGridViewCellStyle28.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle28.BackColor = Color.FromArgb(236, 236, 236);
            dataGridViewCellStyle28.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle28.ForeColor = Color.Black;
            dgvindiaeconomic.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle28;
            dgvindiaeconomic.BackgroundColor = SystemColors.Control;
            dgvindiaeconomic.BorderStyle = BorderStyle.Fixed3D;
            dgvindiaeconomic.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle29.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle29.BackColor = Color.LightGray;
            dataGridViewCellStyle29.Font = new Font(Symbols.DowJonesNews.CONST_FONTNAME, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle29.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle29.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle29.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle29.WrapMode = DataGridViewTriState.True;
            dgvindiaeconomic.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle29;
            dgvindiaeconomic.ColumnHeadersHeight = 25;
            dgvindiaeconomic.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvindiaeconomic.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn28, dataGridViewTextBoxColumn29, dataGridViewLinkColumn10 });
            dgvindiaeconomic.Dock = DockStyle.Fill;
            dgvindiaeconomic.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvindiaeconomic.EnableHeadersVisualStyles = false;
            dgvindiaeconomic.Location = new Point(0, 0);
            dgvindiaeconomic.MultiSelect = false;
            dgvindiaeconomic.Name = "dgvindiaeconomic";
            dgvindiaeconomic.ReadOnly = true;
            dgvindiaeconomic.RowHeadersVisible = false;
            dgvindiaeconomic.RowHeadersWidth = 25;
            dataGridViewCellStyle30.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle30.BackColor = Color.White;
            dataGridViewCellStyle30.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle30.ForeColor = Color.Black;
            dataGridViewCellStyle30.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle30.SelectionForeColor = Color.Black;
            dgvindiaeconomic.RowsDefaultCellStyle = dataGridViewCellStyle30;
            dgvindiaeconomic.RowTemplate.Height = 19;
            dgvindiaeconomic.RowTemplate.Resizable = DataGridViewTriState.False;
            dgvindiaeconomic.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvindiaeconomic.Size = new Size(981, 186);
            dgvindiaeconomic.TabIndex = 8;
            dgvindiaeconomic.CellContentClick += new DataGridViewCellEventHandler(dgvindiaeconomic_CellContentClick);
            // 
            // dataGridViewTextBoxColumn28
            // 
            dataGridViewTextBoxColumn28.FillWeight = 60.9137F;
            dataGridViewTextBoxColumn28.HeaderText = "Date";
            dataGridViewTextBoxColumn28.Name = "dataGridViewTextBoxColumn28";
            dataGridViewTextBoxColumn28.ReadOnly = true;
            dataGridViewTextBoxColumn28.Width = 110;
            // 
            // dataGridViewTextBoxColumn29
            // 
            dataGridViewTextBoxColumn29.FillWeight = 19.5432F;
            dataGridViewTextBoxColumn29.HeaderText = "Source";
            dataGridViewTextBoxColumn29.MinimumWidth = 15;
            dataGridViewTextBoxColumn29.Name = "dataGridViewTextBoxColumn29";
            dataGridViewTextBoxColumn29.ReadOnly = true;
            dataGridViewTextBoxColumn29.Width = 70;
            // 
            // dataGridViewLinkColumn10
            // 
            dataGridViewLinkColumn10.ActiveLinkColor = Color.Black;
            dataGridViewLinkColumn10.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle31.ForeColor = Color.FromArgb(255, 128, 128);
            dataGridViewLinkColumn10.DefaultCellStyle = dataGridViewCellStyle31;
            dataGridViewLinkColumn10.FillWeight = 119.5432F;
            dataGridViewLinkColumn10.HeaderText = "Headline";
            dataGridViewLinkColumn10.LinkBehavior = LinkBehavior.HoverUnderline;
            dataGridViewLinkColumn10.LinkColor = Color.Black;
            dataGridViewLinkColumn10.Name = Symbols.DowJonesNews.CONST_COL29;
            dataGridViewLinkColumn10.ReadOnly = true;
            dataGridViewLinkColumn10.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewLinkColumn10.Text = "";
            // 
            // imgloadingindiaeconomic
            // 
            imgloadingindiaeconomic.Anchor = AnchorStyles.None;
            imgloadingindiaeconomic.Location = new Point(440, 83);
            imgloadingindiaeconomic.Name = "imgloadingindiaeconomic";
            imgloadingindiaeconomic.Size = new Size(107, 113);
            imgloadingindiaeconomic.SizeMode = PictureBoxSizeMode.AutoSize;
            imgloadingindiaeconomic.TabIndex = 16;
            imgloadingindiaeconomic.TabStop = false;
            imgloadingindiaeconomic.Visible = false;
            // 
            // txtDtlNewsindiaeconomic
            // 
            txtDtlNewsindiaeconomic.AllowDrop = true;
            txtDtlNewsindiaeconomic.Cursor = Cursors.Arrow;
            txtDtlNewsindiaeconomic.Dock = DockStyle.Fill;
            txtDtlNewsindiaeconomic.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtDtlNewsindiaeconomic.HideSelection = false;
            txtDtlNewsindiaeconomic.Location = new Point(0, 0);
            txtDtlNewsindiaeconomic.Multiline = true;
            txtDtlNewsindiaeconomic.Name = "txtDtlNewsindiaeconomic";
            txtDtlNewsindiaeconomic.ReadOnly = true;
            txtDtlNewsindiaeconomic.ScrollBars = ScrollBars.Both;
            txtDtlNewsindiaeconomic.Size = new Size(981, 295);
            txtDtlNewsindiaeconomic.TabIndex = 6;
            txtDtlNewsindiaeconomic.TextAlign = HorizontalAlignment.Center;
            txtDtlNewsindiaeconomic.Visible = false;
            // 
            // tbpclosingmarketcomments
            // 
            tbpclosingmarketcomments.BackColor = SystemColors.Control;
            tbpclosingmarketcomments.Controls.Add(sptpnlclosingmarketcomments);
            tbpclosingmarketcomments.Location = new Point(4, 22);
            tbpclosingmarketcomments.Name = "tbpclosingmarketcomments";
            tbpclosingmarketcomments.Padding = new Padding(3);
            tbpclosingmarketcomments.Size = new Size(987, 491);
            tbpclosingmarketcomments.TabIndex = 10;
            tbpclosingmarketcomments.Text = "Closing Market Comments";
            // 
            // sptpnlclosingmarketcomments
            // 
            sptpnlclosingmarketcomments.Dock = DockStyle.Fill;
            sptpnlclosingmarketcomments.Location = new Point(3, 3);
            sptpnlclosingmarketcomments.Name = "sptpnlclosingmarketcomments";
            sptpnlclosingmarketcomments.Orientation = Orientation.Horizontal;
            sptpnlclosingmarketcomments.Panel1.Controls.Add(dgvclocingmarketcomments);
            sptpnlclosingmarketcomments.Panel2.Controls.Add(imgloadingclosingmarketcomments);
            sptpnlclosingmarketcomments.Panel2.Controls.Add(txtDtlNewsclosingmarketcomments);
            sptpnlclosingmarketcomments.Size = new Size(981, 485);
            sptpnlclosingmarketcomments.SplitterDistance = 186;
            sptpnlclosingmarketcomments.TabIndex = 8;
            // 
            // dgvclocingmarketcomments
            // 
            dgvclocingmarketcomments.AllowUserToAddRows = false;
            dgvclocingmarketcomments.AllowUserToDeleteRows = false;
            dgvclocingmarketcomments.AllowUserToOrderColumns = true;
            dataGridViewCellStyle32.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle32.BackColor = Color.FromArgb(236, 236, 236);
            dataGridViewCellStyle32.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle32.ForeColor = Color.Black;
            dgvclocingmarketcomments.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle32;
            dgvclocingmarketcomments.BackgroundColor = SystemColors.Control;
            dgvclocingmarketcomments.BorderStyle = BorderStyle.Fixed3D;
            dgvclocingmarketcomments.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle33.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle33.BackColor = Color.LightGray;
            dataGridViewCellStyle33.Font = new Font(Symbols.DowJonesNews.CONST_FONTNAME, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle33.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle33.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle33.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle33.WrapMode = DataGridViewTriState.True;
            dgvclocingmarketcomments.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle33;
            dgvclocingmarketcomments.ColumnHeadersHeight = 25;
            dgvclocingmarketcomments.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn31, dataGridViewTextBoxColumn32, dataGridViewLinkColumn11 });
            dgvclocingmarketcomments.Dock = DockStyle.Fill;
            dgvclocingmarketcomments.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvclocingmarketcomments.EnableHeadersVisualStyles = false;
            dgvclocingmarketcomments.Location = new Point(0, 0);
            dgvclocingmarketcomments.MultiSelect = false;
            dgvclocingmarketcomments.Name = "dgvclocingmarketcomments";
            dgvclocingmarketcomments.ReadOnly = true;
            dgvclocingmarketcomments.RowHeadersVisible = false;
            dgvclocingmarketcomments.RowHeadersWidth = 25;
            dataGridViewCellStyle34.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle34.BackColor = Color.White;
            dataGridViewCellStyle34.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle34.ForeColor = Color.Black;
            dataGridViewCellStyle34.SelectionBackColor = Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle34.SelectionForeColor = Color.Black;
            dgvclocingmarketcomments.RowsDefaultCellStyle = dataGridViewCellStyle34;
            dgvclocingmarketcomments.RowTemplate.Height = 19;
            dgvclocingmarketcomments.RowTemplate.Resizable = DataGridViewTriState.False;
            dgvclocingmarketcomments.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvclocingmarketcomments.Size = new Size(981, 186);
            dgvclocingmarketcomments.TabIndex = 8;
            dgvclocingmarketcomments.CellContentClick += new DataGridViewCellEventHandler(dgvclocingmarketcomments_CellContentClick);
            // 
            // dataGridViewTextBoxColumn31
            // 
            dataGridViewTextBoxColumn31.FillWeight = 60.9137F;
            dataGridViewTextBoxColumn31.HeaderText = "Date";
            dataGridViewTextBoxColumn31.Name = "dataGridViewTextBoxColumn31";
            dataGridViewTextBoxColumn31.ReadOnly = true;
            dataGridViewTextBoxColumn31.Width = 110;
            // 
            // dataGridViewTextBoxColumn32
            // 
            dataGridViewTextBoxColumn32.FillWeight = 19.5432F;
            dataGridViewTextBoxColumn32.HeaderText = "Source";
            dataGridViewTextBoxColumn32.MinimumWidth = 15;
            dataGridViewTextBoxColumn32.Name = "dataGridViewTextBoxColumn32";
            dataGridViewTextBoxColumn32.ReadOnly = true;
            dataGridViewTextBoxColumn32.Width = 70;
            // 
            // dataGridViewLinkColumn11
            // 
            dataGridViewLinkColumn11.ActiveLinkColor = Color.Black;
            dataGridViewLinkColumn11.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle35.ForeColor = Color.FromArgb(255, 128, 128);
            dataGridViewLinkColumn11.DefaultCellStyle = dataGridViewCellStyle35;
            dataGridViewLinkColumn11.FillWeight = 119.5432F;
            dataGridViewLinkColumn11.HeaderText = "Headline";
            dataGridViewLinkColumn11.LinkBehavior = LinkBehavior.HoverUnderline;
            dataGridViewLinkColumn11.LinkColor = Color.Black;
            dataGridViewLinkColumn11.Name = Symbols.DowJonesNews.CONST_COL32;
            dataGridViewLinkColumn11.ReadOnly = true;
            dataGridViewLinkColumn11.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewLinkColumn11.Text = "";
            // 
            // imgloadingclosingmarketcomments
            // 
            imgloadingclosingmarketcomments.Anchor = AnchorStyles.None;
            imgloadingclosingmarketcomments.Location = new Point(440, 83);
            imgloadingclosingmarketcomments.Name = "imgloadingclosingmarketcomments";
            imgloadingclosingmarketcomments.Size = new Size(107, 113);
            imgloadingclosingmarketcomments.SizeMode = PictureBoxSizeMode.AutoSize;
            imgloadingclosingmarketcomments.TabIndex = 16;
            imgloadingclosingmarketcomments.TabStop = false;
            imgloadingclosingmarketcomments.Visible = false;
            // 
            // txtDtlNewsclosingmarketcomments
            // 
            txtDtlNewsclosingmarketcomments.AllowDrop = true;
            txtDtlNewsclosingmarketcomments.Cursor = Cursors.Arrow;
            txtDtlNewsclosingmarketcomments.Dock = DockStyle.Fill;
            txtDtlNewsclosingmarketcomments.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtDtlNewsclosingmarketcomments.HideSelection = false;
            txtDtlNewsclosingmarketcomments.Location = new Point(0, 0);
            txtDtlNewsclosingmarketcomments.Multiline = true;
            txtDtlNewsclosingmarketcomments.Name = "txtDtlNewsclosingmarketcomments";
            txtDtlNewsclosingmarketcomments.ReadOnly = true;
            txtDtlNewsclosingmarketcomments.ScrollBars = ScrollBars.Both;
            txtDtlNewsclosingmarketcomments.Size = new Size(981, 295);
            txtDtlNewsclosingmarketcomments.TabIndex = 8;
            txtDtlNewsclosingmarketcomments.TextAlign = HorizontalAlignment.Center;
            txtDtlNewsclosingmarketcomments.Visible = false;
            // 
            // timer1
            // 
            timer1.Interval = 60000;
            timer1.Tick += new EventHandler(timer1_Tick);
            // 
            // DowJonesNews
            // 
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(tabControl1);
            this.Font = new Font(Symbols.DowJonesNews.CONST_FONTNAME, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "DowJonesNews";
            this.Size = new Size(334, 340);
            tabControl1.ResumeLayout(false);
            tbPAll.ResumeLayout(false);
            sptPnlAll.Panel1.ResumeLayout(false);
            sptPnlAll.Panel2.ResumeLayout(false);
            sptPnlAll.Panel2.PerformLayout();
            sptPnlAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvNews)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imgLoadingAll)).EndInit();
            tbPCompNews.ResumeLayout(false);
            sptPnlCompNews.Panel1.ResumeLayout(false);
            sptPnlCompNews.Panel2.ResumeLayout(false);
            sptPnlCompNews.Panel2.PerformLayout();
            sptPnlCompNews.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvcomNews)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imgLoadingCompNews)).EndInit();
            tbptechnews.ResumeLayout(false);
            sptpnltechNews.Panel1.ResumeLayout(false);
            sptpnltechNews.Panel2.ResumeLayout(false);
            sptpnltechNews.Panel2.PerformLayout();
            sptpnltechNews.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvtechanalysis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingtechNews)).EndInit();
            tbpheadlines.ResumeLayout(false);
            sptpnlheadlines.Panel1.ResumeLayout(false);
            sptpnlheadlines.Panel2.ResumeLayout(false);
            sptpnlheadlines.Panel2.PerformLayout();
            sptpnlheadlines.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvheadlines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingheadlines)).EndInit();
            tbpindianmarkettalk.ResumeLayout(false);
            sptpnlindianmarkettalk.Panel1.ResumeLayout(false);
            sptpnlindianmarkettalk.Panel2.ResumeLayout(false);
            sptpnlindianmarkettalk.Panel2.PerformLayout();
            sptpnlindianmarkettalk.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvindianmarkettalk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingindianmarkettalk)).EndInit();
            tbpindiamorning.ResumeLayout(false);
            sptpnlindiamorning.Panel1.ResumeLayout(false);
            sptpnlindiamorning.Panel2.ResumeLayout(false);
            sptpnlindiamorning.Panel2.PerformLayout();
            sptpnlindiamorning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvindiamorning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingindiamorning)).EndInit();
            tbptopeconomic.ResumeLayout(false);
            sptpnltopeconomic.Panel1.ResumeLayout(false);
            sptpnltopeconomic.Panel2.ResumeLayout(false);
            sptpnltopeconomic.Panel2.PerformLayout();
            sptpnltopeconomic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvtopeconomic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingtopeconomic)).EndInit();
            tbpbse.ResumeLayout(false);
            sptpnlbse.Panel1.ResumeLayout(false);
            sptpnlbse.Panel2.ResumeLayout(false);
            sptpnlbse.Panel2.PerformLayout();
            sptpnlbse.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvBSEpress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingbse)).EndInit();
            tbpindiaeconomic.ResumeLayout(false);
            sptpnlindiaeconomic.Panel1.ResumeLayout(false);
            sptpnlindiaeconomic.Panel2.ResumeLayout(false);
            sptpnlindiaeconomic.Panel2.PerformLayout();
            sptpnlindiaeconomic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvindiaeconomic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingindiaeconomic)).EndInit();
            tbpclosingmarketcomments.ResumeLayout(false);
            sptpnlclosingmarketcomments.Panel1.ResumeLayout(false);
            sptpnlclosingmarketcomments.Panel2.ResumeLayout(false);
            sptpnlclosingmarketcomments.Panel2.PerformLayout();
            sptpnlclosingmarketcomments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvclocingmarketcomments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imgloadingclosingmarketcomments)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion



    }
}
