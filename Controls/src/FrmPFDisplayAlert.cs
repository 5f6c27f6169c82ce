/*
 * Shows one fired portfolio alert in a small fixed-size dialog. SetText casts Args to an Alert and
 * keeps it in _alert. OnLoad sets the title and icon, then calls DispAlert, which fills the four
 * labels from that alert using Strings lookups and Symbols name and price formatting. If filling
 * fails, the error is logged and any labels not yet reached keep their designer text. The OK
 * button closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Core;
using Symbols;
using Strings;
using AppLogs;

namespace Controls
{
    /// <summary>
    /// Shows a fired alert: what it watches, its type and criteria, the limit, and the value that
    /// triggered it.
    /// </summary>
    public class FrmPFDisplayAlert : WSForm
    {
        /// <summary>
        /// Set only by SetText and read only by DispAlert; it stays null unless Args holds a value.
        /// </summary>
        Alert _alert;
        private IContainer components;
        private CTableLayoutPanel tableLayoutPanel1;
        public CLabel labelTriggeredValue;
        public CLabel labelAlertValue;
        public CLabel labelDesc;
        public CLabel LableSymbolName;
        private Button btnOK;

        /// <summary>
        /// Constructor to intialise all required
        /// </summary>
        public FrmPFDisplayAlert()
        {
            InitializeComponent();
            // Set after InitializeComponent, so this overrides the designer's 126 client height.
            Height = 200;
        }

        /// <summary>
        /// Args must be an Alert. When it is null, _alert stays null, and DispAlert's exception is
        /// caught and logged, leaving the designer texts.
        /// </summary>
        protected override void SetText()
        {
            object obj = Args;
            if (obj != null)
            {
                _alert = (Alert)obj;
            }
        }

        /// <summary>
        /// for form settings.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = Strings.Strings.Get("PFALERT");
            Icon = Core.Res.Images.AppIcon;
            DispAlert();
        }

        /// <summary>
        /// Display the alert.
        /// </summary>
        private void DispAlert()
        {
            try
            {
                // Portfolio alerts show the user's alert name. Holding alerts show market.symbol.
                if (_alert.IsPortfolioAlert)
                    LableSymbolName.Text = _alert.PortfolioAlertName + " under " + _alert.PortfolioName;
                else
                    LableSymbolName.Text = Symbols.Symbols.MarketName(_alert.Token) + "." + Symbols.Symbols.Name(_alert.Token) + " under " + _alert.PortfolioName;
                // Builds the type part, e.g. a GAINVAL alert gives the CRITERIA string, " : ",
                // then the GAINVAL string.
                string crii = Strings.Strings.Get("CRITERIA") + " : ";
                switch (_alert.Type)
                {
                    case AlertType.GAINVAL:
                        crii += Strings.Strings.Get("GAINVAL"); break;
                    case AlertType.GAINPERVAL:
                        crii += Strings.Strings.Get("GAINPERVAL"); break;
                    case AlertType.LOSSVAL:
                        crii += Strings.Strings.Get("LOSSVAL"); break;
                    case AlertType.LOSSPERVAL:
                        crii += Strings.Strings.Get("LOSSPERVAL"); break;
                    default:
                        // Types with no string entry fall back to the enum name.
                        crii += _alert.Type.ToString(); break;
                }

                string criii = "";
                // Only GREATERTHAN has a localized string; any other criterion shows its enum
                // name.
                if (_alert.Criteria == AlertCriteria.GREATERTHAN)
                    criii = Strings.Strings.Get("GREATERTHAN");
                else
                    criii = _alert.Criteria.ToString();

                // The type part and the criterion are joined by one space on a single line.
                labelDesc.Text = crii + " " + criii;
                // Both values use the token's price format, including percentage types.
                labelAlertValue.Text = Strings.Strings.Get("ALERTVAL") + " : " + _alert.Value.ToString(Symbols.Symbols.PriceFormatString(_alert.Token));
                labelTriggeredValue.Text = Strings.Strings.Get("TRIGVAL") + " : " + _alert.LastTriggeredValue.ToString(Symbols.Symbols.PriceFormatString(_alert.Token));
            }
            catch (Exception ex)
            {
                // The exception is swallowed so the dialog still opens. Labels already assigned
                // before the failure keep their new text.
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// To paint the gradient color.
        /// </summary>
        private void FrmDisplayAlert_Paint(object sender, PaintEventArgs e)
        {
            // The gradient stops 50 px above the bottom edge.
            Rectangle rc = new Rectangle(0, 0, Width, Height - 50);
            // The vertical gradient runs from the theme colour at the top to transparent at the
            // bottom of rc. With Height 200 it covers 0 to 150 px.
            LinearGradientBrush lb = new LinearGradientBrush(rc, Core.Table.Themes.Color2, Color.Transparent, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(lb, rc);
            // Drawn after the fill so the icon sits on top of the gradient, 15 px in from the
            // top-left corner.
            e.Graphics.DrawIcon(SystemIcons.Information, 15, 15);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// components owns tableLayoutPanel1, because the panel was constructed with it, so
        /// disposing components also releases the panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The four absolute rows total 34+24+28+32 = 118 px, plus 3 px padding top and bottom,
        /// which gives the panel's 124 px height. The first two labels span both columns. The OK
        /// button takes the 84 px column in the last row.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel1 = new CTableLayoutPanel(components);
            LableSymbolName = new CLabel();
            labelDesc = new CLabel();
            labelAlertValue = new CLabel();
            labelTriggeredValue = new CLabel();
            btnOK = new Button();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.BackColor = Color.Transparent;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 84F));
            tableLayoutPanel1.Controls.Add(LableSymbolName, 0, 0);
            tableLayoutPanel1.Controls.Add(labelDesc, 0, 1);
            tableLayoutPanel1.Controls.Add(labelAlertValue, 0, 2);
            tableLayoutPanel1.Controls.Add(labelTriggeredValue, 0, 3);
            tableLayoutPanel1.Controls.Add(btnOK, 1, 3);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new Padding(3);
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tableLayoutPanel1.Size = new Size(419, 124);
            tableLayoutPanel1.TabIndex = 3;
            // 
            // LableSymbolName
            // 
            LableSymbolName.Anchor = AnchorStyles.Left;
            LableSymbolName.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(LableSymbolName, 2);
            LableSymbolName.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            LableSymbolName.ForeColor = SystemColors.HotTrack;
            LableSymbolName.Location = new Point(3, 11);
            LableSymbolName.Margin = new Padding(0);
            LableSymbolName.Name = "LableSymbolName";
            LableSymbolName.Size = new Size(45, 18);
            LableSymbolName.TabIndex = 0;
            LableSymbolName.Text = "Alert:";
            // 
            // labelDesc
            // 
            labelDesc.Anchor = AnchorStyles.Left;
            labelDesc.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(labelDesc, 2);
            labelDesc.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelDesc.Location = new Point(3, 40);
            labelDesc.Margin = new Padding(0);
            labelDesc.Name = "labelDesc";
            labelDesc.Size = new Size(45, 18);
            labelDesc.TabIndex = 1;
            labelDesc.Text = "Alert:";
            // 
            // labelAlertValue
            // 
            labelAlertValue.Anchor = AnchorStyles.Left;
            labelAlertValue.AutoSize = true;
            labelAlertValue.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelAlertValue.Location = new Point(3, 67);
            labelAlertValue.Margin = new Padding(0);
            labelAlertValue.Name = "labelAlertValue";
            labelAlertValue.Size = new Size(71, 15);
            labelAlertValue.TabIndex = 0;
            labelAlertValue.Text = "Alert Value:";
            // 
            // labelTriggeredValue
            // 
            labelTriggeredValue.Anchor = AnchorStyles.Left;
            labelTriggeredValue.AutoSize = true;
            labelTriggeredValue.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelTriggeredValue.Location = new Point(3, 97);
            labelTriggeredValue.Margin = new Padding(0);
            labelTriggeredValue.Name = "labelTriggeredValue";
            labelTriggeredValue.Size = new Size(98, 15);
            labelTriggeredValue.TabIndex = 1;
            labelTriggeredValue.Text = "Triggered Value:";
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Left;
            btnOK.Location = new Point(332, 93);
            btnOK.Margin = new Padding(0);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 24);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // FrmPFDisplayAlert
            // 
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(419, 126);
            Controls.Add(tableLayoutPanel1);
            Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmPFDisplayAlert";
            Text = "FrmDisplayAlert";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
