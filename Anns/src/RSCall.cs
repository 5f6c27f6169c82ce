/*
 * Lists the entries of Announcements.RSData in a three-column table (category, time, message) and
 * shows the selected entry's full text in a read-only rich text box below it. Rows are shown
 * newest-last-first: row 0 maps to the last item in RSData. The "ResearchCall" event is registered
 * in the constructor and removed when the handle is destroyed; it runs UpdateResearch, which
 * resizes and redraws the table and reselects row 0. Every link click, whether from caret-marked
 * text or detected URLs, goes through OpenUrl, which opens only absolute http or https addresses.
 */
using AppLogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Core;
using Core.Res;
using Strings;

namespace Anns
{
  public class RSCall : WndFrame
  {
    private readonly Core.Table.Table tbl;
    private readonly Core.Table.TableManager tm;
    private RCallStrut obj;
    /// <summary>
    /// Category "1" maps to "R" and "2" maps to "G" through index Category - 1.
    /// </summary>
    private readonly string[] cat = { "R", "G" };
    /// <summary>
    /// tbl_PaintCell switches on these column IDs, and the constructor expects "TIME" at index 1.
    /// </summary>
    private readonly Core.Table.TableColumn[] col = new[] {   new Core.Table.TableColumn("Cat", 35, 0, false, false),
      new Core.Table.TableColumn("TIME", 150, 1, true, false),
      new Core.Table.TableColumn("MESSAGE", 250, 2, true, false)};
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private RichTextBox txtMsg;
    private string rscallmsg = "";
    private CPanel pnlrscall;

    public RSCall()
    {
      InitializeComponent();
      this.tm = Core.Table.TableManagers.Get(this.GetType().Name);
      // A saved layout is replaced with a fresh TableManager when its second column is not "TIME"
      // or its column count differs from col's three. A layout from an older column set is
      // therefore never applied.
      if (this.tm.ColumnsList != null )
      {
        if (this.tm.ColumnsList[1].ID != "TIME")
        {
          this.tm = new Core.Table.TableManager(this.GetType().Name);
        }
        else if (this.tm.ColumnsList != null)
        {
          if (this.tm.ColumnsList.Length < col.Length || this.tm.ColumnsList.Length > col.Length)
          {
            this.tm = new Core.Table.TableManager(this.GetType().Name);
          }
        }
      }
      this.tbl = new Core.Table.Table(this.tm, this.col);
      this.tbl.ItemsFont = new Font("Arial", 8.5f);
      this.tbl.PaintCell += new Core.Table.Table.OnPaintCell(this.tbl_PaintCell);
      this.tbl.RowSelectionChanged += new Core.Table.Table.OnRowSelectionChanged(this.tbl_RowSelectionChanged);
      this.txtMsg.MouseMove += new MouseEventHandler(this.txtMsg_MouseMove);
      tbl.AllowRowSelect = true;
      this.pnlrscall.Controls.Add(this.tbl.Grid);
      this.CaptionText = "General Messages";
      // This subscription is removed in OnHandleDestroyed.
      EventManager.Add("ResearchCall",  this.ResearchCalls);
    }

    private void tbl_RowSelectionChanged(int rowIndex)
    {
      if (rowIndex < 0)
      {
        return;
      }
      int count = Announcements.ResCount;
      // The row index is reversed. With ResCount 5, row 0 reads RSData[4] and row 4 reads
      // RSData[0], which matches tbl_PaintCell.
      RCallStrut currObj = Announcements.RSData[count - rowIndex - 1];
      rscallmsg = currObj.Message;
      FormatTextWithLinks(currObj.Message);
    }

    private void FormatTextWithLinks(string inputText)
    {
      txtMsg.Text = "";
      txtMsg.Tag = null;
      inputText = inputText.Replace("<br>", "\n");
      int lastMatchIndex = 0;
      var matches = Regex.Matches(inputText, @"\^(.*?)\^");
      txtMsg.ForeColor = Color.Black;
      foreach (Match match in matches)
      {
        // The regex matches are in order and do not overlap, so searching from lastMatchIndex
        // finds the same occurrence as the match.
        int beforeTextLength = inputText.IndexOf(match.Value, lastMatchIndex);
        string linkText = match.Groups[1].Value;
        if (beforeTextLength > lastMatchIndex)
        {
          txtMsg.AppendText(inputText.Substring(lastMatchIndex, beforeTextLength - lastMatchIndex));
        }
        int linkStartPos = txtMsg.TextLength;
        txtMsg.SelectionStart = txtMsg.TextLength;
        txtMsg.SelectionLength = 0;
        txtMsg.SelectionColor = Color.Blue;
        txtMsg.SelectionFont = new Font(txtMsg.Font, FontStyle.Underline);
        txtMsg.AppendText(linkText);
        // Resets the insertion formatting so text appended after the link is not blue or
        // underlined.
        txtMsg.SelectionColor = txtMsg.ForeColor;
        txtMsg.SelectionFont = txtMsg.Font;
        txtMsg.Tag = new {
                              linkText = linkText,
                              linkPosition = linkStartPos,
                              linkLength = linkText.Length
                          };
        lastMatchIndex = beforeTextLength + match.Value.Length;
      }
      if (lastMatchIndex < inputText.Length)
      {
        txtMsg.AppendText(inputText.Substring(lastMatchIndex));
      }
    }

    /// <summary>
    /// Shows a hand cursor over any http(s) run in the displayed text, whatever Tag holds.
    /// </summary>
    private void txtMsg_MouseMove(object sender, MouseEventArgs e)
    {
      int charIndex = txtMsg.GetCharIndexFromPosition(e.Location);

      if (charIndex < 0 || charIndex >= txtMsg.Text.Length)
      {
        txtMsg.Cursor = Cursors.Default;
        return;
      }
      var matches = Regex.Matches(txtMsg.Text, @"https?:\/\/[^\s]+"); 
      foreach (Match match in matches)
      {
        if (charIndex >= match.Index && charIndex < match.Index + match.Length)
        {
          txtMsg.Cursor = Cursors.Hand;
          return;
        }
      }
      txtMsg.Cursor = Cursors.Default;
    }

    private void txtMsg_MouseClick(object sender, MouseEventArgs e)
    {
      int clickPosition = txtMsg.GetCharIndexFromPosition(e.Location);
      dynamic linkInfo = txtMsg.Tag;
      // The <= also accepts the character position just after the link's last character.
      if (linkInfo != null && clickPosition >= linkInfo.linkPosition && clickPosition <= (linkInfo.linkPosition + linkInfo.linkLength))
      {
        OpenUrl(linkInfo.linkText);
      }
    }

    private void OpenUrl(string url)
    {
      Uri uri;
      // Drops empty input, relative URIs and any scheme other than http or https before anything
      // is started.
      if (string.IsNullOrEmpty(url)
          || !Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)
          || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
      {
        return;
      }
      try
      {
        System.Diagnostics.Process.Start(uri.AbsoluteUri);
      }
      catch (Exception ex)
      {
        MessageBox.Show("Unable to open link: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    protected override void OnHandleDestroyed(EventArgs e)
    {
      EventManager.Remove("ResearchCall", ResearchCalls);
      base.OnHandleDestroyed(e);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      this.UpdateResearch();
      Logs.WriteFeatureCount("RESEARCHCALL");
    }

    /// <summary>
    /// Invoke blocks the raising thread until the table update has finished on the UI thread.
    /// </summary>
    private void ResearchCalls(object obj)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(() => UpdateResearch()));
        return;
      }
      UpdateResearch();
    }

    private void UpdateResearch()
    {
      int RCount = Announcements.ResCount;
      tbl.RowCount = RCount;
      tbl.InvalidateTable();
      // Refreshes the detail pane with the newest entry. When there are no rows, the pane keeps
      // its previous text.
      if (tbl.RowCount > 0)
      {
        tbl_RowSelectionChanged(0);
      }
    }

    /// <summary>
    /// Tries a full parse first, then the text prefixed with today's date, so "14:05" becomes
    /// "02:05 PM". Text that fails both parses is returned unchanged.
    /// </summary>
    private string GetFormattedTime(string timeString)
    {
      DateTime parsedTime;
      if (DateTime.TryParse(timeString, out parsedTime))
      {
        return parsedTime.ToString("hh:mm tt");
      }

      if (DateTime.TryParse(DateTime.Today.ToShortDateString() + " " + timeString, out parsedTime))
      {
        return parsedTime.ToString("hh:mm tt");
      }
      return timeString; 
    }

    private void tbl_PaintCell(Core.Table.PaintCellArgs e)
    {
      string val = "";
      if (Announcements.RSData == null || Announcements.RSData.Count == 0)
      {
        return;
      }
      int recCount = Announcements.RSData.Count;
      // this.obj is reassigned for every painted cell and uses the same reversed index as row
      // selection.
      this.obj = Announcements.RSData[recCount - e.Row - 1];

      if (e.ID == "Cat")
      {
        if (string.IsNullOrEmpty(obj.Category))
        {
          return;
        }
        int type = int.Parse(obj.Category);
        if (type == 1)
        {
          val = cat[type -1];
        }
        else
        {
          val = cat[type - 1];
        }
      }
      else if (e.ID == "TIME")
      {
        val = GetFormattedTime(obj.UTime);
      }
      else if (e.ID == "MESSAGE")
      {
        int iMlevl;
        // TryParse leaves 0 when it fails, so an unparseable level is painted red like level 0.
        // Level 1 is purple and level 9 is blue; other levels keep the default color.
        int.TryParse(obj.IMlevl, out iMlevl);

        if (iMlevl == 0)
        {
          e.TextColor = Color.FromArgb(238, 0, 0);
        }
        else if (iMlevl == 1)
        {
          e.TextColor = Color.FromArgb(128, 0, 128);
        }
        else if (iMlevl == 9)
        {
          e.TextColor = Color.Blue;
        }
        val = obj.Message;
        // Line breaks become spaces so the message fits on one table line.
        val = val.Replace("<br>", " ");
        e.TextRegular = true;
      }
      e.CellValue = val;
    }

    /// <summary>
    /// Handles URLs that the RichTextBox detects itself; they pass through the same OpenUrl checks.
    /// </summary>
    private void txtMsg_LinkClicked(object sender, LinkClickedEventArgs e)
    {
      OpenUrl(e.LinkText);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The table panel fills the top half and the message box the bottom half of a one-column
    /// layout.
    /// </summary>
    private void InitializeComponent()
    {
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.txtMsg = new RichTextBox();
      this.pnlrscall = new CPanel();
      this.TableContainer.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // ToolBarContainer
      // 
      this.ToolBarContainer.Size = new Size(463, 28);
      // 
      // TableContainer
      // 
      this.TableContainer.Controls.Add(this.tableLayoutPanel1);
      this.TableContainer.Font =
 new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.TableContainer.Location = new Point(0, 28);
      this.TableContainer.Margin = new Padding(0);
      this.TableContainer.Size = new Size(463, 245);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.txtMsg, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.pnlrscall, 0, 0);
      this.tableLayoutPanel1.Dock = DockStyle.Fill;
      this.tableLayoutPanel1.Font =
 new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.tableLayoutPanel1.Location = new Point(2, 2);
      this.tableLayoutPanel1.Margin = new Padding(0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 2;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
      this.tableLayoutPanel1.Size = new Size(459, 241);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // txtMsg
      // 
      this.txtMsg.BackColor = SystemColors.Control;
      this.txtMsg.Dock = DockStyle.Fill;
      this.txtMsg.Font =
 new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point,((byte)(0)));
      this.txtMsg.ForeColor = Color.Blue;
      this.txtMsg.Location = new Point(5, 125);
      this.txtMsg.Margin = new Padding(5);
      this.txtMsg.Name = "txtMsg";
      this.txtMsg.ReadOnly = true;
      this.txtMsg.Size = new Size(449, 111);
      this.txtMsg.TabIndex = 0;
      this.txtMsg.Text = "";
      this.txtMsg.LinkClicked += new LinkClickedEventHandler(this.txtMsg_LinkClicked);
      this.txtMsg.MouseClick += new MouseEventHandler(this.txtMsg_MouseClick);
      // 
      // pnlrscall
      // 
      this.pnlrscall.BackColor = Color.FromArgb(250, 250, 250);
      this.pnlrscall.Dock = DockStyle.Fill;
      this.pnlrscall.Location = new Point(3, 3);
      this.pnlrscall.Name = "pnlrscall";
      this.pnlrscall.Size = new Size(453, 114);
      this.pnlrscall.TabIndex = 1;
      // 
      // RSCall
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Name = "RSCall";
      this.Size = new Size(463, 273);
      this.TableContainer.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
