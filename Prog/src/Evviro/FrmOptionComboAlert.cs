/*
 * Hosts one Alertmanager.OptionComboAlert control, docked to fill the form, for adding or editing
 * an option combo alert. Each constructor stores its inputs and then calls BuildControls, which
 * picks the control's constructor based on which of those fields are set. The form closes itself
 * on a key-up with code 27. When its handle is destroyed, it clears the FrmOptionComboAlert
 * reference held by whichever owner created it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Prog;
using Alertmanager = Prog.Alertmanager;

namespace Evviro
{
    public class FrmOptionComboAlert : WSForm
    {
        private const int WM_KEYUP = 0x101;
        /// <summary>
        /// Every constructor creates this empty, and nothing in this form fills it afterwards.
        /// </summary>
        public Alertmanager.Alert localAlert;

        private Alertmanager.OptionComboAlert _mainCrtl;
        private readonly Alertmanager.OptionsAlert _alerts;
        private readonly FrmOptionsAlertManager _frmOptionComboAlert;
        private readonly Option _frmOption;
        private IContainer components;
        private readonly string _name = "";
        private readonly string Symname = "";
        private readonly string Strikeprice = "";
        private readonly string expdate = "";
        private readonly string exchangeName = "";

        /// <summary>
        /// Used by the manager's Set Alert button. The manager is kept so that OnHandleDestroyed
        /// can clear the manager's single-instance field.
        /// </summary>
        public FrmOptionComboAlert(FrmOptionsAlertManager frmOptionComboAlert)
        {
            InitializeComponent();
            _frmOptionComboAlert = frmOptionComboAlert;
            Text = Strings.Strings.Get("OPTIONSADDCOMBOALERT");
            localAlert = new Alertmanager.Alert();
            BuildControls();
        }

        /// <summary>
        /// Opened from an option monitor with symbol details. A non-empty name makes BuildControls
        /// pass these four strings to the control.
        /// </summary>
        public FrmOptionComboAlert(Option frmOption, string name, string strikePrice, string expDate,string xch)
        {
            InitializeComponent();
            Symname = name;
            Strikeprice = strikePrice;
            expdate = expDate;
            exchangeName = xch;
            _frmOption = frmOption;
            Text = Strings.Strings.Get("OPTIONSADDCOMBOALERT");
            localAlert = new Alertmanager.Alert();
            BuildControls();
        }

        /// <summary>
        /// Edit mode: the alert's name and its OptionsAlert are handed to the control through the
        /// last branch of BuildControls.
        /// </summary>
        public FrmOptionComboAlert(string name, Alertmanager.OptionsAlert alerts)
        {
            InitializeComponent();
            localAlert = new Alertmanager.Alert();
            _alerts = alerts;
            _name = name;
            BuildControls();
        }

        protected override void SetText()
        {
            base.SetText();

            Text = Strings.Strings.Get("OPTIONSADDCOMBOALERT");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        private void BuildControls()
        {
            // Order of tests matters: symbol details win, then no alerts with an empty name gives
            // a blank control, and anything else uses the name and alerts. The option-monitor
            // constructor with an empty name therefore falls through to the blank control.
            if (_alerts == null && !string.IsNullOrEmpty(Symname))
            {
                _mainCrtl = new Alertmanager.OptionComboAlert(Symname, Strikeprice, expdate, exchangeName);
            }
            else if(_alerts == null && string.IsNullOrEmpty(_name))
            {
                _mainCrtl = new Alertmanager.OptionComboAlert();
            }
            else
            {
                _mainCrtl = new Alertmanager.OptionComboAlert(_name, _alerts);
            }
            _mainCrtl.Dock = DockStyle.Fill;
            Controls.Add(_mainCrtl);
        }

        public override bool Accept(Object args)
        {
            return true;
        }
        
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KEYUP:
                    // For WM_KEYUP, WParam carries the key code. Base processing still runs after
                    // Close.
                    switch (m.WParam.ToInt32())
                    {
                        case 27:
                            Close();
                            break;
                    }
                    break;
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Clearing the manager's field lets its Set Alert button build a fresh form instead of
            // focusing this destroyed one.
            if (_frmOptionComboAlert != null)
            {
                _frmOptionComboAlert.FrmOptionComboAlert = null;
            }
            if (_frmOption != null)
            {
                _frmOption.FrmOptionComboAlert = null;
            }
            base.OnHandleDestroyed(e);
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
            SuspendLayout();
            // FrmOptionComboAlert
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(648, 311);
            Name = "FrmOptionComboAlert";
            Text = "Option Combo Alert Manager";
            ResumeLayout(false);
        }
    }
}
