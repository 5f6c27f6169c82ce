/*
 * Shows a grid of the indices of one broker market with their PP, SL1–SL3 and RL1–RL3 levels, in
 * Classic or Fibonacci form. Picking a market or a level type reloads the levels for every index
 * of that market from EODDatas into _outData. Only indices that return usable levels become rows,
 * and _indexname maps each row number to its index name. At paint time each cell is looked up by
 * index name and column ID. Level cells are coloured against the index's current value, and
 * "UpdateIndex" events only trigger a repaint, never a reload.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Res;
using Core.Table;
using Data;
using ExData;
using Strings;
using Symbols;
// ReSharper disable PossibleLossOfFraction
// ReSharper disable PossibleNullReferenceException
// ReSharper disable ImplicitlyCapturedClosure
namespace Prog {
  public class SectorRSLevels : WndFrame {
    /// <summary>
    /// Level strings for one index as returned by EODDatas. The plain rl/sl fields are the Classic
    /// set and the f-prefixed fields the Fibonacci set, while pp serves both.
    /// </summary>
    public struct SRSData {
      public string pp;
      public string rl1,rl2,rl3;
      public string frl1,frl2,frl3;
      public string sl1;
      public string fsl1;
      public string sl2;
      public string sl3;
      public string fsl2,fsl3;
    }
    /// <summary>
    /// Levels keyed by index name, for the current market only. It is rebuilt from scratch by
    /// FetchRSData.
    /// </summary>
    private readonly Dictionary<string, SRSData> _outData = new Dictionary<string, SRSData>();
    private readonly bool _colfill;
    private readonly SecCmenu _cMenuInd = new SecCmenu();
    private readonly SymCMenu _cMenuSym = new SymCMenu();
    /// <summary>
    /// Row order of the grid: row i shows _indexname[i]. It holds exactly the keys of _outData, so
    /// indices without level data get no row.
    /// </summary>
    private readonly List<string> _indexname = new List<string>();
    private string[] _indName;
    /// <summary>
    /// Broker market ID of the current market. It is only changed when an active market is picked
    /// in _tc.
    /// </summary>
    private int _mid;
    private readonly TableColumn[] _col = {
      new TableColumn("Exchange", 15, 0, true, false),
      new TableColumn("INDEX_NAME", 120, 1, true, false), new TableColumn("INDEX_ID", 100, 2, false, false),
      new TableColumn("INDEX_CURRENTVALUE", 75, 3, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
      new TableColumn("INDEX_CHANGE", 55, 4, true, true), 
      new TableColumn("SL3", 76, 5, true, true), new TableColumn("SL2", 76, 6, true, true),
      new TableColumn("SL1", 76, 7, true, true), new TableColumn("PP", 76, 8, true, true),
      new TableColumn("RL1", 76, 9, true, true), new TableColumn("RL2", 76, 10, true, true), 
      new TableColumn("RL3", 76, 11, true, true)
    };
    private Table _tbl;
    private ToolStripComboBox _tc,_ttype;
    private TableManager _tm;
    /// <summary>
    /// 'C' selects the Classic fields in GetValue; any other value selects the f-prefixed ones.
    /// </summary>
    private char _selType;
    private CTableLayoutPanel tableLayoutPanel1;
    private CPanel pnlTable;
    private System.ComponentModel.IContainer components;

    public SectorRSLevels() {
      InitTable();
    }
    /// <summary>
    /// col1 becomes the grid's FillLastColumn. Only this constructor sets the caption.
    /// </summary>
    public SectorRSLevels(bool col1) {
      _colfill = col1;
      InitTable();
      CaptionText = Strings.Strings.Get("SRSLEVELSINDV");
    }
    /// <summary>
    /// The designer controls must exist before the grid is added to pnlTable, and the toolbar must
    /// be built before _tc and _ttype are used below.
    /// </summary>
    private void InitTable() {
      // ReSharper disable once UnusedVariable
      int _ = UC.GetBrokerMktCount();
      InitializeComponent();
      _tm = TableManagers.Get(GetType().Name);
      _tbl = new Table(_tm,_col) {FillLastColumn = _colfill,IsDragDropEnable = true};
      _tbl.PaintCell += tbl_PaintCell;
      _tbl.DoubleClick += tbl_DoubleClick;
      _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
      _tbl.ContextMenuStripRow = _cMenuInd.MkMenu();
      EventManager.Add("UpdateIndex",UpdateIndex);
      EventManager.Add("ThemeChanged",ThemeChanged);
      EventManager.Add("GlobalFontChanged",CustFontChanged);
      pnlTable.Controls.Add(_tbl.Grid);
      AddToolBarItems(MkToolBarLeft(), ToolStripItemAlignment.Right);
      // The stored default exchange is applied only when it is a valid item index. Setting
      // SelectedIndex raises tc_SelectedIndexChanged, which loads that market.
      if (_tc.Items.Count > LoginManager.SetDefaultExchangeID) _tc.SelectedIndex = LoginManager.SetDefaultExchangeID;
      // Setting the index to 0 raises ttype_SelectedIndexChanged, which sets _selType to 'C' and
      // reloads the rows.
      _ttype.SelectedIndex = 0;
    }
    private void ThemeChanged(object obj) {
      ToolBarBackcolor = Core.Table.Themes.Color1;
    }
    private void CustFontChanged(object obj) {
      _tbl.Customize(_tm);
    }
    /// <summary>
    /// Passes the selected index's position and name to the row context menu, both on the instance
    /// and in the static IdxName. Rows outside _indexname are ignored.
    /// </summary>
    private void tbl_RowSelectionChanged(int rowIndex) {
      if(rowIndex < 0 || rowIndex >= _indexname.Count) return;
      var iname = _indexname[rowIndex];
      var token = Data.Index.IndexPosition(iname);
      _cMenuInd.selectedToken = token;
      _cMenuInd.idxname = iname;
      SecCmenu.IdxName = iname;
      LoginManager.LastTokenSelected = 0;
    }
    private void tbl_DoubleClick(int rowIndex) {
      if(rowIndex < 0) return;
      var iname = _indexname[rowIndex];
      if(iname == "") return;
      _cMenuSym.DoubleClickEventIndex(iname);
    }
    /// <summary>
    /// Calling tc_SelectedIndexChanged with null arguments reloads the currently selected market
    /// once the window loads.
    /// </summary>
    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      tc_SelectedIndexChanged(null, null);
      Logs.WriteFeatureCount("SRSLEVELS");
    }
    /// <summary>
    /// Cell text is taken raw from GetNetCompValue and then adjusted per column. Level columns
    /// compare the level against the index's current value, where an empty value counts as 0.0.
    /// </summary>
    private void tbl_PaintCell(PaintCellArgs e) {
      if(e.Row < 0 || e.Row >= _indexname.Count) return;
      var cid = e.ID;
      var index = _indexname[e.Row];
      var val = GetNetCompValue(index, cid);
      var nval = GetNetCompValue(index, "INDEX_CURRENTVALUE");
      switch(cid) {
        // SL cells get the TickDown fill when the current value is positive and at or below the
        // level. For example, a current value of 100 against SL1 = 101 is filled; against SL1 = 99
        // it is not. A level of 0 is shown as "--".
        case "SL3" : {
          nval = nval == "" ? "0.0" : nval;
          var a = Convert.ToSingle(nval);
          val = (val == "") ? "0.0" : val;
          var v = Convert.ToSingle(val);
          if(v != 0) {
            if(a > 0.0f && a <= v) {
              e.FillColor = TableDefaults.TickDown;
              e.TextColor = Color.Black;
            }
          } else val = "--";
          break;
        }
        case "SL2" : {
          nval = nval == "" ? "0.0" : nval;
          var a = Convert.ToSingle(nval);
          val = (val == "") ? "0.0" : val;
          var v = Convert.ToSingle(val);
          if(v != 0) {
            if(a > 0.0f && a <= v) {
              e.FillColor = TableDefaults.TickDown;
              e.TextColor = Color.Black;
            }
          } else val = "--";
          break;
        }
        case "SL1" : {
          nval = nval == "" ? "0.0" : nval;
          var a = Convert.ToSingle(nval);
          val = (val == "") ? "0.0" : val;
          var v = Convert.ToSingle(val);
          if(v != 0) {
            if(a > 0.0f && a <= v) {
              e.FillColor = TableDefaults.TickDown;
              e.TextColor = Color.Black;
            }
          } else val = "--";
          break;
        }
        // The fill reflects where the current value sits around PP. With PP = 100, SL1 = 95 and
        // RL1 = 110, a value of 105 gets the light green fill and 97 gets the light red fill. A
        // value equal to PP gets neither, and an empty PP text is shown as "--".
        case "PP" : {
          nval = nval == "" ? "0.0" : nval;
          var a = Convert.ToSingle(nval);
          var p = Convert.ToSingle(GetNetCompValue(index, "PP"));
          var s1 = Convert.ToSingle(GetNetCompValue(index, "SL1"));
          var r1 = Convert.ToSingle(GetNetCompValue(index, "RL1"));
          val = (val == "") ? "--" : val;
          if(a > p && a < r1)
            e.FillColor = Color.FromArgb(204,255,153);
          else if(a < p && a > s1)
            e.FillColor = Color.FromArgb(255,204,204);
          break;
        }
        // RL cells mirror the SL rule: TickUp fill when the current value is positive and at or
        // above the level. For example, 112 against RL1 = 110 is filled. A level of 0 shows "--".
        case "RL1" : {
          nval = nval == "" ? "0.0" : nval;
          var a = Convert.ToSingle(nval);
          val = (val == "") ? "0.0" : val;
          var v = Convert.ToSingle(val);
          if(v != 0) {
            if(a > 0.0f && a >= v) {
              e.FillColor = TableDefaults.TickUp;
              e.TextColor = Color.Black;
            }
          } else val = "--";
          break;
        }
        case "RL2" : {
          nval = nval == "" ? "0.0" : nval;
          var a = Convert.ToSingle(nval);
          val = (val == "") ? "0.0" : val;
          var v = Convert.ToSingle(val);
          if(v != 0) {
            if(a > 0.0f && a >= v) {
              e.FillColor = TableDefaults.TickUp;
              e.TextColor = Color.Black;
            }
          } else val = "--";
          break;
        }
        case "RL3" : {
          nval = nval == "" ? "0.0" : nval;
          var a = Convert.ToSingle(nval);
          val = (val == "") ? "0.0" : val;
          var v = Convert.ToSingle(val);
          if(v != 0) {
            if(a > 0.0f && a >= v) {
              e.FillColor = TableDefaults.TickUp;
              e.TextColor = Color.Black;
            }
          } else val = "--";
          break;
        }
        // A change starting with "-" is drawn in the down colour. One starting with "0.00" keeps
        // the default colour, and anything else gets the up colour.
        case "INDEX_CHANGE" : {
          if(val.StartsWith("-"))
            e.TextColor = TableDefaults.ChangeDownColor;
          else if(!(val.StartsWith("0.00")))
            e.TextColor = TableDefaults.ChangeUpColor;
        } break;
      }
      e.CellValue = val;
    }
    /// <summary>
    /// Routes a column to its source. Level columns come from _outData, the name column from the
    /// row key, and Exchange from the current market. Every other ID is read live from Index by the
    /// index's position.
    /// </summary>
    private string GetNetCompValue(string n, string colId) {
      switch(colId) {
        case "SL2": case "SL1": case "SL3": case "PP": case "RL1": case "RL2": case "RL3" :
          return GetValue(n, colId);
        case "INDEX_NAME": return n;
        case "Exchange": return UC.GetMarketName(_mid);
        default: return Index.Value(Index.IndexPosition(n), colId);
      }
    }
    /// <summary>
    /// Returns "" when the index has no levels or the column is not a level. With _selType 'F',
    /// "RL1" returns frl1, while "PP" returns pp whatever the type.
    /// </summary>
    private string GetValue(string iname, string colid) {
      if(!(_outData.ContainsKey(iname))) return "";
      var r = _outData[iname];
      bool isClassic = (_selType == 'C');
      switch(colid) {
        case "SL3": return isClassic ? r.sl3 : r.fsl3;
        case "SL2": return isClassic ? r.sl2 : r.fsl2;
        case "SL1": return isClassic ? r.sl1 : r.fsl1;
        case "PP": return r.pp;
        case "RL1": return isClassic ? r.rl1 : r.frl1;
        case "RL2": return isClassic ? r.rl2 : r.frl2;
        case "RL3": return isClassic ? r.rl3 : r.frl3;
      }
      return "";
    }
    /// <summary>
    /// Invoke moves the repaint onto the UI thread and blocks the raiser until it is done. Updates
    /// raised while there is no handle are skipped.
    /// </summary>
    private void UpdateIndex(object obj) {
      if(!IsHandleCreated) return;
      this.Invoke(new MethodInvoker(() => _tbl.InvalidateTable()));
    }
    private void OnCustomizeClick(object sender, EventArgs e) {
      _tbl.Customize(_tm.CustomizeTable());
    }
    /// <summary>
    /// Rows are rebuilt in _outData's enumeration order once every index has been tried. An
    /// exception here is logged and leaves whatever was collected so far.
    /// </summary>
    private void FetchRSData() {
      _outData.Clear();
      _indexname.Clear();
      try {
        foreach(var iname in _indName)
          CalculateMRSLevels(iname);
        foreach(var kv in _outData) {
          _indexname.Add(kv.Key);
        }
      } catch(Exception ex) {
        Logs.Write(ex);
      }
    }

    /// <summary>
    /// The index is skipped when any Classic level or pp is null, or when all of them are "0.0".
    /// The Fibonacci fields are copied without checks. The name is upper-cased only for the lookup,
    /// and rows are keyed by the name as given. A duplicate name makes Add throw, which is logged
    /// and keeps the first entry.
    /// </summary>
    private void CalculateMRSLevels(string iname) {
      try {
        var mrs = EODDatas.GetMRSdata(_mid, iname.ToUpper());
        if(mrs.pp == null || mrs.rl1 == null || mrs.rl2 == null || mrs.sl1 == null || mrs.sl2 == null || mrs.rl3 == null || mrs.sl3 == null) return;
        if(mrs.pp == "0.0" && mrs.rl1 == "0.0" && mrs.rl2 == "0.0" && mrs.sl1 == "0.0" && mrs.sl2 == "0.0" && mrs.rl3 == "0.0" && mrs.sl3 == "0.0") return;
        var o = new SRSData {
          sl2 = mrs.sl2, sl1 = mrs.sl1, pp = mrs.pp, rl1 = mrs.rl1, rl2 = mrs.rl2, sl3 = mrs.sl3, rl3 = mrs.rl3, frl1 = mrs.frl1, frl2 = mrs.frl2, frl3 = mrs.frl3,
          fsl1 = mrs.fsl1, fsl2 = mrs.fsl2, fsl3 = mrs.fsl3    
        };
        _outData.Add(iname, o);
      } catch(Exception ex) {
        Logs.Write(ex);
      }
    }
    /// <summary>
    /// Removes the handlers added in InitTable so the event bus stops calling into a window with no
    /// handle. They are kept while the handle is only being recreated.
    /// </summary>
    protected override void OnHandleDestroyed(EventArgs e) {
      if(!RecreatingHandle) {
        EventManager.Remove("UpdateIndex",UpdateIndex);
        EventManager.Remove("ThemeChanged",ThemeChanged);
        EventManager.Remove("GlobalFontChanged",CustFontChanged);
      }
      base.OnHandleDestroyed(e);
    }
    /// <summary>
    /// Builds the toolbar items: the copy button (only when the feature is accepted), then the
    /// market combo and the Classic/Fibonacci combo. _tc items are added in broker market order, so
    /// an item index doubles as the index for UC.GetBrokerMktID.
    /// </summary>
    private ToolStripItem[] MkToolBarLeft() {
      var tl = new List<ToolStripItem>();
      _ttype = new ToolStripComboBox("Frequency") {
        Font = new Font("Arial", 8.25F),
        DropDownStyle = ComboBoxStyle.DropDownList,
        AutoSize = false,
      };
      _ttype.Width = 70;
      _ttype.Height = 22;
      // Item 0 and item 1 must stay in this order to match the switch in
      // ttype_SelectedIndexChanged.
      _ttype.Items.Add("Classic");
      _ttype.Items.Add("Fibonacci");
      _ttype.SelectedIndexChanged += ttype_SelectedIndexChanged;
      _tc = new ToolStripComboBox("Frequency") {
        Font = new Font("Arial", 8.25F),
        DropDownStyle = ComboBoxStyle.DropDownList,
        AutoSize = false,
      };
      _tc.Width = 70;
      _tc.Height = 22;
      for(var i = 0; i < UC.GetBrokerMktCount(); i++)
        _tc.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
      _tc.SelectedIndexChanged += tc_SelectedIndexChanged;
      // ReSharper disable once InvertIf
      if(FeatureMaster.AcceptedSilent("IDXCOPYTOEXCEL")) {
        // ReSharper disable once UseObjectOrCollectionInitializer
        var tb = new ToolStripButton(Images.Images.Get("COPYTOEXCEL")) { ToolTipText = Strings.Strings.Get("COPYTOEXCEL") };
        tb.Click += OnCopyExcel;
        tl.Add(tb);
      }
      tl.Add(_tc);
      tl.Add(_ttype);
      return tl.ToArray();
    }
    /// <summary>
    /// Reloads the current market's indices and levels. Nothing changes when SIMap returns null.
    /// </summary>
    private void ttype_SelectedIndexChanged(object sender, EventArgs e) {
      switch (_ttype.SelectedIndex) {
        case 0 : _selType = 'C'; break;
        case 1 : _selType = 'F'; break;
      }
      _indName = SIMap.Indices(false, _mid, "M");
      if(_indName == null) return;
      FetchRSData();
      _tbl.RowCount = _outData.Count;
      _tbl.InvalidateTable();
    }
    /// <summary>
    /// Writes a header line and then one line per row, in grid order, with every column except
    /// INDEX_ID. Each field is followed by a tab whatever file type is picked. Values are the raw
    /// strings from GetNetCompValue, so a zero level is written as stored rather than as "--". The
    /// file is overwritten and encoded as UTF-16.
    /// </summary>
    private void OnCopyExcel(object sender, EventArgs e) {
      if(!FeatureMaster.Accepted("COPYTOEXCEL")) return;
      var sfile = new SaveFileDialog(){
        AddExtension = true,
        Filter = @"CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"
      };
      if(sfile.ShowDialog() != DialogResult.OK) return;
      var fnm = sfile.FileName;
      if(fnm.Trim() == "") return;
      var sHeader = "";
      var sb = new System.Text.StringBuilder();
      sHeader = _col.Where(coln => coln.ID != "INDEX_ID").Aggregate(sHeader, (current, t) => current + (t.HeaderText + "\t"));
      foreach(var t in _indexname) {
        var sCol = _col.Where(coln => coln.ID != "INDEX_ID").Aggregate("", (current, coln) => current + (GetNetCompValue(t, coln.ID) + "\t"));
        sb.AppendLine(sCol);
      }
      var sFinal = sHeader + "\r\n" + sb;
      try {
        using (var outfile = new System.IO.StreamWriter(new System.IO.FileStream(fnm, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite), System.Text.Encoding.Unicode)) {
          outfile.Write(sFinal);
        }
      } catch {
      }
    }
    /// <summary>
    /// For an inactive market the grid is emptied and a message shown, but _mid and the old data
    /// are kept. For an active one the market becomes current and its rows are reloaded. A null
    /// index list leaves the previous rows in place.
    /// </summary>
    private void tc_SelectedIndexChanged(object sender, EventArgs e) {
      var index = _tc.SelectedIndex;
      if (index < 0) return;
      if (index < UC.GetBrokerMktCount()) {
        var bmid = UC.GetBrokerMktID(index);
        var exnm = UC.GetMarketName(bmid);
        if(!(UC.IsActiveMarket(bmid))) {
          _tbl.RowCount = 0;
          _tbl.InvalidateTable();
          ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + exnm + " " + Strings.Strings.Get("XCH"));
          return;
        }
        _mid = bmid;
        _indName = SIMap.Indices(false,_mid, "M");
        if(_indName == null) return;
        FetchRSData();
        _tbl.RowCount = _outData.Count;
        _tbl.InvalidateTable();
      }
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
      this.pnlTable = new Core.CPanel();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // ToolBarContainer
      // 
      this.ToolBarContainer.Size = new System.Drawing.Size(210, 30);
      // 
      // TableContainer
      // 
      this.TableContainer.Location = new System.Drawing.Point(0, 30);
      this.TableContainer.Size = new System.Drawing.Size(210, 143);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.pnlTable, 0, 1);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 30);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 2;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 123F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(210, 143);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // pnlTable
      // 
      this.pnlTable.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTable.Location = new System.Drawing.Point(3, 3);
      this.pnlTable.Name = "pnlTable";
      this.pnlTable.Size = new System.Drawing.Size(204, 137);
      this.pnlTable.TabIndex = 2;
      // 
      // SectorRSLevels
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
      this.Controls.Add(this.tableLayoutPanel1);
      this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "SectorRSLevels";
      this.Size = new System.Drawing.Size(210, 173);
      this.ToolBarBackcolor = System.Drawing.Color.FromArgb(224, 224, 224);
      this.Controls.SetChildIndex(this.ToolBarContainer, 0);
      this.Controls.SetChildIndex(this.TableContainer, 0);
      this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
