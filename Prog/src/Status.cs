/*
 * SeqStatus is a topmost window whose text box shows the latest payload of the "US" event.
 * SubScriptionStatus builds one Market per entry of LoginManager.Exchanges and shows them in a
 * grid with exchange, expiry date, status text and segments. Market holds the four strings of one
 * row.
 */
#region NameSpaces.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Res;
using Core.Table;
using Data;

#endregion
// ReSharper disable PossibleNullReferenceException
namespace Prog {
  public class SeqStatus:Form {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox txtStatus;

    public SeqStatus() {
      InitializeComponent();
      Icon = Core.Res.Images.AppIcon;
      EventManager.Add("US",US);
    }

    /// <summary>
    /// The event can be raised off the UI thread, so the text box is updated through Invoke in that
    /// case. A null payload clears the text.
    /// </summary>
    private void US(object obj) {
      if (InvokeRequired) {
        this.Invoke(new MethodInvoker(() => {
          txtStatus.Text = obj?.ToString() ?? "";
        }));
      } else {
        txtStatus.Text = obj?.ToString() ?? "";
      }
    }
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.txtStatus = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // txtStatus
      // 
      this.txtStatus.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtStatus.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtStatus.Location = new System.Drawing.Point(0, 0);
      this.txtStatus.Multiline = true;
      this.txtStatus.Name = "txtStatus";
      this.txtStatus.Size = new System.Drawing.Size(233, 314);
      this.txtStatus.TabIndex = 0;
      // 
      // SeqStatus
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(233, 314);
      this.Controls.Add(this.txtStatus);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SeqStatus";
      this.ShowInTaskbar = false;
      this.Text = "SeqStatus";
      this.TopMost = true;
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
  public class SubScriptionStatus : WSForm {
    private const int WM_KEYUP = 0x101;
    private Market _m;
    private readonly List<Market> _info = new List<Market>();
    private Table _tbl;
    private readonly Dictionary<String, String> _status = new Dictionary<String, String>();
    private TableManager _tm;
    private readonly TableColumn[] _col=new TableColumn[]{
                                                 new TableColumn("Exchange", 60, 0, true,false),
                                                 new TableColumn("ExpDate", 80, 1, true,false),
                                                 new TableColumn("STATUS", 60, 2, true,false),
                                                 new TableColumn("Segment", 200, 3, true,false)
                                               };
    System.ComponentModel.IContainer components;

    public SubScriptionStatus() {
      InitializeComponent();
      AddDictionary();
      InitTable();
      GetInformation();
    }
    /// <summary>
    /// Closes the form when Escape is released, then lets the base class handle the key as usual.
    /// </summary>
    protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m) {
      if(m.Msg == WM_KEYUP) {
        if(m.WParam.ToInt32() == (int)System.Windows.Forms.Keys.Escape) {
          this.Close();
        }
      }
      return base.ProcessKeyPreview(ref m);
    }
    /// <summary>
    /// Maps the status code of an entry to the text shown in the STATUS column. A code missing here
    /// is shown as an empty cell.
    /// </summary>
    private void AddDictionary() {
      this._status.Add("A", "Active");
      this._status.Add("S", "Suspend");
      this._status.Add("E", "Expiery");
    }
    private void InitTable() {
      _tm = TableManagers.Get(GetType().Name);
      _tbl= new Table(_tm, _col);
      panel1.Controls.Add(_tbl.Grid);
      _tbl.PaintCell+= tbl_PaintCell;
    }
    /// <summary>
    /// The row number indexes _info directly, so RowCount must match _info.Count, which
    /// GetInformation ensures.
    /// </summary>
    private void tbl_PaintCell(PaintCellArgs e){
      if (_info == null || _status == null) return;
      var   str = "";
      _m = _info[e.Row];
      switch(e.ID) {
        case "Exchange": str = _m.Exchange; break;
        case "ExpDate": str = GetTime(_m.ExpiryDate).ToString("dd/MM/yyyy"); break;
        case "STATUS": str = !_status.ContainsKey(_m.Status) ? "" : _status[_m.Status]; break;
        case "Segment": str = _m.Segment; break;
      }
      e.CellValue = str;
    }
    /// <summary>
    /// Each entry is comma separated: field 1 is the exchange, 2 the expiry date, 3 the status
    /// code, and 4–6 are flags where 1 adds a segment. Entries with fewer than six fields are
    /// skipped, and with exactly six the third flag counts as 0. A flag that does not parse counts
    /// as 0.
    /// </summary>
    private void GetInformation() {
      try {
        var exc = LoginManager.Exchanges;
        if(exc == null) return;
        foreach(var t in exc) {
          var e = t.Split(new[] { ',' });
          if(e.Length < 6) continue;
          int si, fo, cr;
          if(e.Length > 6) {
            int.TryParse(e[4].Trim(), out si);
            int.TryParse(e[5].Trim(), out fo);
            int.TryParse(e[6].Trim(), out cr);
          } else {
            int.TryParse(e[4].Trim(), out si);
            int.TryParse(e[5].Trim(), out fo);
            cr = 0;
          }
          string seg = "";
          if(si == 1) seg = "CASH";
          if(fo == 1) seg += ", FO";
          if(cr == 1) seg += ", CUR";
          _info.Add(new Market(e[1], e[2], e[3], seg));
        }
        _tbl.RowCount = _info.Count;
      } catch(Exception ex) {
        Logs.Write(ex);
      }
    }
    /// <summary>
    /// Reads the first eight characters as four digits of year, two of month and two of day. A part
    /// that does not parse becomes 0, which the DateTime constructor rejects.
    /// </summary>
    private DateTime GetTime(string sdate){
      int yr; int mn; int dy;
      int.TryParse(sdate.Substring(0, 4), out yr);
      int.TryParse(sdate.Substring(4, 2), out mn);
      int.TryParse(sdate.Substring(6, 2), out dy);
      return new DateTime(yr, mn, dy);
    }
    /// <summary>
    /// Accepts every event source.
    /// </summary>
    public override bool Accept(IEventSource eventSrc) {
      return true;
    }
    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private CPanel panel1;

    private void InitializeComponent() {
      this.panel1 = new Core.CPanel();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.panel1.BorderColor = System.Drawing.Color.Transparent;
      this.panel1.BorderRadius = 0;
      this.panel1.BorderWidth = 1;
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(366, 112);
      this.panel1.TabIndex = 0;
      // 
      // SubScriptionStatus
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(366, 112);
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SubScriptionStatus";
      this.Text = "Subscription Status";
      this.ResumeLayout(false);

    }
  }
  public class Market {
    public readonly String Exchange;
    public readonly String ExpiryDate;
    public readonly String Segment;
    public readonly String Status;
    /// <summary>
    /// The arguments map in order to exchange, expiry date, status code and segment text.
    /// </summary>
    public Market(String m, String e, String s,String seg) {
      Exchange	= m;
      ExpiryDate= e;
      Status 		= s;
      Segment   = seg;
    }
  }
}
