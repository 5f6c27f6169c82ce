/*
 * A Windows Forms window that hosts a CreateCustomIndexNew control filling its client area, in one
 * of three setups: bare, create (linked to a manager form) or edit/view of an existing index by
 * key. In edit or view mode it subscribes to "CustomIndexUpdate" and rewrites its title with that
 * index's current value, on the UI thread. Escape closes it, and once its handle is destroyed it
 * unsubscribes and clears the manager's FrmCustomIndex reference.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
    public class FrmCustomIndex : Core.WSForm
    {
        /// <summary>
        /// Windows message for a key release, matched in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x0101;

        private readonly CreateCustomIndexNew createCustomIndex = null;
        private FrmCustomIndexManagerNew frmCustomIndexManager;
        /// <summary>
        /// Set only by the edit/view constructor and used as the dictionary key when the title is
        /// refreshed.
        /// </summary>
        private string _indexName;
        private bool _isEdit;
        private bool _isViewOnly;
        private IContainer components;

        public FrmCustomIndex()
        {
            this.InitializeComponent();
            this.createCustomIndex = new CreateCustomIndexNew
            {
                Dock = DockStyle.Fill
            };
            Controls.Add(this.createCustomIndex);
        }

        public FrmCustomIndex(FrmCustomIndexManagerNew frmCustomIndexManager)
        {
            this.InitializeComponent();
            this.createCustomIndex = new CreateCustomIndexNew
            {
                Dock = DockStyle.Fill
            };
            Controls.Add(this.createCustomIndex);
            this.frmCustomIndexManager = frmCustomIndexManager;
            Text = "Create New Index";
        }

        public FrmCustomIndex(string key, CustomIndexData customIndexData, FrmCustomIndexManagerNew frmCustomIndexManager, bool isViewOnly = false)
        {
            this.InitializeComponent();
            this.createCustomIndex = new CreateCustomIndexNew(key, customIndexData, isViewOnly)
            {
                Dock = DockStyle.Fill
            };

            Controls.Add(this.createCustomIndex);
            this.frmCustomIndexManager = frmCustomIndexManager;
            this.Text = isViewOnly ? key : "Edit Index - " + key;

            _indexName = key;
            _isEdit = true;
            _isViewOnly = isViewOnly;
            // Only this constructor subscribes, which is why OnHandleDestroyed removes the handler
            // only when _isEdit is true.
            Core.EventManager.Add("CustomIndexUpdate", OnCustomIndexUpdate);
        }

        /// <summary>
        /// The title text is built first, then assigned through Invoke when the caller is off the
        /// UI thread; if the key is missing from the dictionary, the title is left as it was.
        /// </summary>
        private void OnCustomIndexUpdate(object obj)
        {
            var customIndexDict = CustomIndexManager.CustomIndexDataDict;
            if (customIndexDict.ContainsKey(_indexName))
            {
                // N2 formats with the current culture: for view-only key "ABC" with value 1234.5
                // and an English culture this gives "ABC | 1,234.50".
                var newText = _isViewOnly ? _indexName + " | " + customIndexDict[_indexName].IndexValue.ToString("N2")
                    : "Edit Index - " + _indexName + " | " + customIndexDict[_indexName].IndexValue.ToString("N2");

                if (InvokeRequired)
                {
                    this.Invoke((Action)(() =>
                    {
                        this.Text = newText;
                    }));
                }
                else
                {
                    this.Text = newText;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Both Accept overloads return true for any argument.
        /// </summary>
        public override Boolean Accept(Object args)
        {
            return true;
        }

        public override Boolean Accept(Core.IEventSource eventSrc)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // 27 is the Escape virtual-key code, so the form closes when Escape is released,
                // and the message still goes to the base preview.
                if (m.WParam.ToInt32() == 27)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            if (this._isEdit)
            {
                Core.EventManager.Remove("CustomIndexUpdate", OnCustomIndexUpdate);
            }

            // Null for the parameterless constructor; otherwise the manager's reference is cleared
            // so it does not keep pointing at this destroyed form.
            if (frmCustomIndexManager != null)
            {
                frmCustomIndexManager.FrmCustomIndex = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmCustomIndex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 281);
            this.MaximizeBox = false;
            this.Name = "FrmCustomIndex";
            this.Text = "Custom Index";
            this.ResumeLayout(false);
        }
    }
}
