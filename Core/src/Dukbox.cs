/*
 * Shows a "Tip of the Day" dialog that steps through tips loaded from a compressed, tab-separated
 * data file in the shared data folder. Per-user progress is kept in a separate compressed
 * three-line file. isnewday reads the saved tip key and decides whether a tip is due, and Show2
 * opens the dialog at the tip after a given key. Next and Prev walk the sorted key list while
 * _intseq records the furthest key reached. Closing the window writes that key, today's server
 * date and the checkbox state back through Populatetext in the layout isnewday reads, and OK runs
 * the current tip's feature and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using X.Pack;

namespace Core
{
    public class Dukbox : WSForm
    {
        /// <summary>
        /// Private, so in the shown code instances come only from ShowMessageDialog; the tip table
        /// is built here before any navigation reads it.
        /// </summary>
        private Dukbox()
        {
            this.InitializeComponent();
            this.Builddic();
        }

        /// <summary>
        /// Releasing Esc closes the dialog.
        /// The message still goes on to the base handler.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP && m.WParam.ToInt32() == (int)Keys.Escape)
            {
                this.Close();
            }
            return base.ProcessKeyPreview(ref m);
        }

        
        /// <summary>
        /// t is a previously saved tip key, and isforce allows reopening when t is already the last
        /// key; ShowMessageDialog decides which tip appears.
        /// </summary>
        public static void Show2(int t,bool isforce)
        {
            Dukbox.ShowMessageDialog(t,isforce);
        }

        /// <summary>
        /// Returns false when no tip data file exists. On first use it creates the progress file
        /// with today's server date, key 0 and a cleared flag, and returns true without touching
        /// t2. Otherwise t2 receives the saved key: iscompel returns true at once, a saved True
        /// flag returns false, and in any other case it returns true only if the saved date is
        /// earlier than today's.
        /// </summary>
        public static bool isnewday(ref int t2,bool iscompel)
        {
            string text = LoginManager._userPathOnly + "\\Dyk.txt";
            if (!File.Exists(LoginManager.AllUsersPath + "\\Data\\DUKMsgXc.txt"))
            {
                return false;
            }
            if (!File.Exists(text))
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(LoginManager.GetLTDateFromServer(1).ToString("yyyyMMdd"));
                stringBuilder.Append("\r\n");
                stringBuilder.Append("0");
                stringBuilder.Append("\r\n");
                stringBuilder.Append("False");
                byte[] contents = Compression.Compress(stringBuilder.ToString());
                File.WriteAllBytes(text, contents);
                return true;
            }
            string[] array = Compression.Decompress(File.ReadAllBytes(text)).Split(new string[]
            {
                "\r\n"
            }, StringSplitOptions.RemoveEmptyEntries);
            if (array.Length < 2)
            {
                return false;
            }
            int.TryParse(array[1], out t2);
            if (iscompel)
            {
                return true;
            }
            bool flag;
            bool.TryParse(array[2], out flag);
            if (flag)
            {
                return false;
            }
            int num;
            int.TryParse(array[0], out num);
            int num2;
            // Both dates are yyyyMMdd digit strings parsed as integers, so a later day gives a
            // larger number and a plain comparison is enough.
            int.TryParse(LoginManager.GetLTDateFromServer(1).ToString("yyyyMMdd"), out num2);
            return num < num2;
        }


        /// <summary>
        /// Each line needs at least four tab fields: an integer key, then body text, an access line
        /// and a feature name. A key that fails to parse becomes 0, and a repeated key keeps its
        /// first line. The three text fields are stored re-joined by tabs, and the key list is
        /// sorted so navigation follows ascending key order rather than file order.
        /// </summary>
        private void Builddic()
        {
            this._diduknow = new Dictionary<int, string>();
            this._seqlist = new List<int>();
            string text = LoginManager.AllUsersPath + "\\Data\\DUKMsgXc.txt";
            if (File.Exists(text))
            {
                using (StreamReader streamReader = new StreamReader(text))
                {
                    string text2 = Compression.Decompress(File.ReadAllBytes(text));
                    if (text2 != null && !(text2.Trim() == ""))
                    {
                        string[] array = text2.Split(new string[]
                        {
                            "\r\n"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string text3 in array)
                        {
                            string[] array3 = text3.Split(new string[]
                            {
                                "\t"
                            }, StringSplitOptions.RemoveEmptyEntries);
                            if (array3.Length >= 4)
                            {
                                int key;
                                int.TryParse(array3[0], out key);
                                if (!this._diduknow.ContainsKey(key))
                                {
                                    this._diduknow.Add(key, array3[1] + "\t" + array3[2] + "\t" + array3[3]);
                                    this._seqlist.Add(key);
                                }
                            }
                        }
                        this._seqlist.Sort();
                    }
                }
            }
        }
        /// <summary>
        /// Progress is saved only when the furthest tip reached lies within the list, whichever
        /// tip is current.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // ShowMessageDialog clears this flag when the dialog appears; it is set again here as
            // the window goes away.
            WorkSpace.isdidukn = true;
            if (_intseq <= _seqlist[_seqlist.Count-1])
            {
                Dukbox.Populatetext(this._intseq,this._chkdontshow.Checked);
            }
            base.OnHandleDestroyed(e);
        }
        /// <summary>
        /// Normally shows the tip after seq at IndexOf(seq)+1: with keys 1,2,3 and seq 1 it shows
        /// 2, and seq 0, absent from the list, gives index 0 and shows the first tip. When seq is
        /// at or past the last key, the forced case shows seq itself with Next disabled, and the
        /// unforced case returns without showing anything.
        /// </summary>
        private static void ShowMessageDialog(int seq,bool isfor)
        {
            Dukbox dukbox = new Dukbox();
            if (seq >= dukbox._seqlist[dukbox._seqlist.Count-1] & isfor)
            {
                dukbox._seqno = dukbox._seqlist[dukbox._seqlist.IndexOf(seq)];
                dukbox._btnnext.Enabled =false;
            }
            else
            {
                if (seq >= dukbox._seqlist[dukbox._seqlist.Count - 1] && !isfor)
                {
                    return;
                }
                dukbox._seqno = dukbox._seqlist[dukbox._seqlist.IndexOf(seq) + 1];
            }
            // _intseq starts at the shown tip and only grows as Next moves forward; it is the key
            // saved on close.
            dukbox._intseq = dukbox._seqno;
            if (dukbox._seqlist[0] == dukbox._seqno)
            {
                dukbox._btnback.Enabled = false;
            }
            // This stays as the text when the stored entry does not split into exactly three
            // fields.
            dukbox._textBox1.Text = "Market Tracker";
            if (dukbox._diduknow == null || !dukbox._diduknow.ContainsKey(dukbox._seqno))
            {
                return;
            }
            string[] array = dukbox._diduknow[dukbox._seqno].Split(new string[]
            {
                "\t"
            }, StringSplitOptions.RemoveEmptyEntries);
            // Field 1 follows an Access label unless it is a lone "!", in which case the body is
            // shown alone; empty fields are dropped by the split, so an entry with a blank field
            // keeps the placeholder.
            if (array.Length == 3)
            {
                string text = array[0] + "\r\n\r\nAccess: " + array[1];
                if (array[1] == "!")
                {
                    text = array[0];
                }
                dukbox._textBox1.Text = "Did you know...\r\n" + text;
            }
            dukbox.Show();
            WorkSpace.isdidukn = false;
        }
        /// <summary>
        /// Writes the same compressed three-line layout isnewday reads: today's server date, the
        /// tip key p, and isavai as True or False, replacing any earlier progress.
        /// </summary>
        private static void Populatetext(int p,bool isavai)
        {
            string path = LoginManager._userPathOnly + "\\Dyk.txt";
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(LoginManager.GetLTDateFromServer(1).ToString("yyyyMMdd"));
            stringBuilder.Append("\r\n");
            stringBuilder.Append(p.ToString());
            stringBuilder.Append("\r\n");
            stringBuilder.Append(isavai.ToString());
            byte[] contents = Compression.Compress(stringBuilder.ToString());
            File.WriteAllBytes(path, contents);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._flowLayoutPanel1 = new Core.CFlowLayoutPanel(this.components);
            this._flowLayoutPanel2 = new Core.CFlowLayoutPanel(this.components);
            this._btnok = new System.Windows.Forms.Button();
            this._btnnext = new System.Windows.Forms.Button();
            this._btnback = new System.Windows.Forms.Button();
            this._chkdontshow = new Core.CCheckBox();
            this._panel1 = new Core.CPanel();
            this._textBox1 = new System.Windows.Forms.TextBox();
            this._flowLayoutPanel1.SuspendLayout();
            this._flowLayoutPanel2.SuspendLayout();
            this._panel1.SuspendLayout();
            this.SuspendLayout();
            // _flowLayoutPanel1
            this._flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this._flowLayoutPanel1.Controls.Add(this._flowLayoutPanel2);
            this._flowLayoutPanel1.Controls.Add(this._btnnext);
            this._flowLayoutPanel1.Controls.Add(this._btnback);
            this._flowLayoutPanel1.Controls.Add(this._chkdontshow);
            this._flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._flowLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F);
            this._flowLayoutPanel1.Location = new System.Drawing.Point(0, 146);
            this._flowLayoutPanel1.Name = "_flowLayoutPanel1";
            this._flowLayoutPanel1.Size = new System.Drawing.Size(451, 31);
            this._flowLayoutPanel1.TabIndex = 1;
            this._flowLayoutPanel1.WrapContents = false;
            // _flowLayoutPanel2
            this._flowLayoutPanel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._flowLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this._flowLayoutPanel2.Controls.Add(this._btnok);
            this._flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._flowLayoutPanel2.Font = new System.Drawing.Font("Arial", 8.25F);
            this._flowLayoutPanel2.Location = new System.Drawing.Point(266, 0);
            this._flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this._flowLayoutPanel2.Name = "_flowLayoutPanel2";
            this._flowLayoutPanel2.Size = new System.Drawing.Size(185, 28);
            this._flowLayoutPanel2.TabIndex = 4;
            // _btnok
            this._btnok.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnok.Location = new System.Drawing.Point(147, 2);
            this._btnok.Margin = new System.Windows.Forms.Padding(2);
            this._btnok.Name = "_btnok";
            this._btnok.Padding = new System.Windows.Forms.Padding(2);
            this._btnok.Size = new System.Drawing.Size(36, 26);
            this._btnok.TabIndex = 3;
            this._btnok.Text = "OK";
            this._btnok.UseVisualStyleBackColor = true;
            this._btnok.Click += new System.EventHandler(this.btnok_Click);
            // _btnnext
            this._btnnext.Location = new System.Drawing.Point(212, 0);
            this._btnnext.Margin = new System.Windows.Forms.Padding(0);
            this._btnnext.Name = "_btnnext";
            this._btnnext.Padding = new System.Windows.Forms.Padding(2);
            this._btnnext.Size = new System.Drawing.Size(54, 24);
            this._btnnext.TabIndex = 1;
            this._btnnext.Text = "Next >";
            this._btnnext.UseVisualStyleBackColor = true;
            this._btnnext.Click += new System.EventHandler(this.btnnext_Click);
            // _btnback
            this._btnback.Location = new System.Drawing.Point(151, 0);
            this._btnback.Margin = new System.Windows.Forms.Padding(0);
            this._btnback.Name = "_btnback";
            this._btnback.Padding = new System.Windows.Forms.Padding(2);
            this._btnback.Size = new System.Drawing.Size(61, 24);
            this._btnback.TabIndex = 0;
            this._btnback.Text = "< Prev";
            this._btnback.UseVisualStyleBackColor = true;
            this._btnback.Click += new System.EventHandler(this.Btnback_Click);
            // _chkdontshow
            this._chkdontshow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._chkdontshow.AutoSize = true;
            this._chkdontshow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this._chkdontshow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkdontshow.ForeColor = System.Drawing.Color.Black;
            this._chkdontshow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._chkdontshow.Location = new System.Drawing.Point(15, 3);
            this._chkdontshow.Name = "_chkdontshow";
            this._chkdontshow.Padding = new System.Windows.Forms.Padding(2);
            this._chkdontshow.Size = new System.Drawing.Size(133, 22);
            this._chkdontshow.TabIndex = 2;
            this._chkdontshow.Text = "Dont show again    ";
            this._chkdontshow.UseVisualStyleBackColor = false;
            this._chkdontshow.CheckedChanged += new System.EventHandler(this.chkdontshow_CheckedChanged);
            // _panel1
            this._panel1.AutoSize = true;
            this._panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this._panel1.Controls.Add(this._textBox1);
            this._panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel1.Location = new System.Drawing.Point(0, 0);
            this._panel1.Name = "_panel1";
            this._panel1.Size = new System.Drawing.Size(451, 146);
            this._panel1.TabIndex = 3;
            this._panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.Dukbox_Paint);
            // _textBox1
            this._textBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._textBox1.BackColor = System.Drawing.Color.White;
            this._textBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this._textBox1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._textBox1.Location = new System.Drawing.Point(49, 9);
            this._textBox1.Multiline = true;
            this._textBox1.Name = "_textBox1";
            this._textBox1.ReadOnly = true;
            this._textBox1.Size = new System.Drawing.Size(361, 127);
            this._textBox1.TabIndex = 1;
            this._textBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseClick);
            // Dukbox
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(451, 177);
            this.Controls.Add(this._panel1);
            this.Controls.Add(this._flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dukbox";
            this.RightToLeftLayout = true;
            this.Text = "Tip of the Day";
            this._flowLayoutPanel1.ResumeLayout(false);
            this._flowLayoutPanel1.PerformLayout();
            this._flowLayoutPanel2.ResumeLayout(false);
            this._panel1.ResumeLayout(false);
            this._panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private void Dukbox_Paint(object sender, PaintEventArgs e)
        {
            // Draws the information icon at x 10, with y set to one fifth of the panel height less
            // one fifth of the icon height; with the 146-pixel panel and a 32-pixel icon that is
            // 29 - 6 = 23.
            e.Graphics.DrawIcon(SystemIcons.Information, 10, this._panel1.Height / 5 - SystemIcons.Information.Height / 5);
        }

        private void chkdontshow_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Moves to the next key in the sorted list and raises _intseq when that key is beyond the
        /// furthest reached. It does nothing at the last key and leaves the text unchanged when the
        /// entry has fewer than two fields. Next is disabled on reaching the last key, and Prev is
        /// re-enabled once away from the first.
        /// </summary>
        private void btnnext_Click(object sender, EventArgs e)
        {
            if (this._seqno >= this._seqlist[this._seqlist.Count-1])
            {
                return;
            }
            this._seqno = this._seqlist[this._seqlist.IndexOf(this._seqno) + 1];
            if (this._diduknow == null || !this._diduknow.ContainsKey(this._seqno))
            {
                return;
            }
            if (this._seqno > this._intseq)
            {
                this._intseq = this._seqno;
            }
            string[] array = this._diduknow[this._seqno].Split(new string[]
            {
                "\t"
            }, StringSplitOptions.RemoveEmptyEntries);
            if (array.Length < 2)
            {
                return;
            }
            string text = array[0] + "\r\n\r\nAccess: " + array[1];
            if (array[1] == "!")
            {
                text = array[0];
            }
            this._textBox1.Text = "Did you know...\r\n" + text;
            if (this._seqno == this._seqlist[this._seqlist.Count - 1])
            {
                this._btnnext.Enabled = false;
            }
            if (this._seqno != this._seqlist[0])
            {
                this._btnback.Enabled = true;
            }             
        }

        /// <summary>
        /// Steps one key back in the sorted list, mirroring btnnext_Click, but leaves _intseq alone
        /// so stepping back never lowers the saved progress. Prev turns off at the first key and
        /// Next turns on away from the last.
        /// </summary>
        private void Btnback_Click(object sender, EventArgs e)
        {
            if (this._seqno <= 1)
            {
                return;
            }
            this._seqno = this._seqlist[this._seqlist.IndexOf(this._seqno) - 1];
            if (this._diduknow == null || !this._diduknow.ContainsKey(this._seqno))
            {
                return;
            }
            string[] array = this._diduknow[this._seqno].Split(new string[]
            {
                "\t"
            }, StringSplitOptions.RemoveEmptyEntries);
            if (array.Length < 2)
            {
                return;
            }
            string text = array[0] + "\r\n\r\nAccess: " + array[1];
            if (array[1] == "!")
            {
                text = array[0];
            }
            this._textBox1.Text = "Did you know...\r\n" + text;
            if (this._seqno == this._seqlist[0])
            {
                this._btnback.Enabled = false;
            }
            if (this._seqno != this._seqlist[this._seqlist.Count - 1])
            {
                this._btnnext.Enabled = true;
            }
        }

        private void textBox1_MouseClick(object sender, MouseEventArgs e)
        {
            this._btnnext.Focus();
        }

        /// <summary>
        /// Runs the feature named in the current tip's third field and then closes; an entry with
        /// fewer than three fields, or a key not in the table, leaves the dialog open with nothing
        /// run.
        /// </summary>
        private void btnok_Click(object sender, EventArgs e)
        {
            if (this._diduknow != null && this._diduknow.ContainsKey(this._seqno))
            {
                string[] array = this._diduknow[this._seqno].Split(new string[]
                {
                    "\t"
                }, StringSplitOptions.RemoveEmptyEntries);
                if (array.Length < 3)
                {
                    return;
                }
                FeatureInvoke.Invoke(array[2]);
                this.Close();
            }
        }

        private CFlowLayoutPanel _flowLayoutPanel1;
        private CCheckBox _chkdontshow;
        private Button _btnback;
        private Button _btnnext;
        private TextBox _textBox1;
        private CPanel _panel1;
        /// <summary>
        /// Key of the tip currently displayed.
        /// </summary>
        private int _seqno;
        private Button _btnok;
        /// <summary>
        /// Furthest key reached in this session; it is written to the progress file when the window
        /// handle is destroyed.
        /// </summary>
        private int _intseq;
        private System.ComponentModel.IContainer components;
        private CFlowLayoutPanel _flowLayoutPanel2;
        /// <summary>
        /// All tip keys in ascending order; navigation indexes into this list, so its first and
        /// last items mark the ends.
        /// </summary>
        private List<int> _seqlist;
        /// <summary>
        /// Maps a tip key to its body, access line and feature name joined by tabs.
        /// </summary>
        private Dictionary<int, string> _diduknow;
        /// <summary>
        /// Win32 message value for a released key, checked in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x101;
        private const string Didukno = "Did you know...\r\n";
    }
}
