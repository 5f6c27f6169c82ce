/*
 * Collects %K periods, %K slowing and %D periods for a stochastic-oscillator alert on one symbol
 * and stores it through IndicatorsAlertManager. The parameterless constructor fills 9, 3 and 9 and
 * SetText reads the symbol token from Args; the other constructor copies an existing alert and
 * records its key. btnOk_Click validates the inputs, builds a new alert item and updates or adds
 * it depending on IsEdit. Both constructors subscribe to theme changes, and OnHandleDestroyed
 * unsubscribes.
 */
#region Imports

using System;
using System.Collections.Generic;
using Core;
using Symbols;

#endregion Imports

namespace Prog
{
    public partial class FrmStochasticSettings : WSForm
    {
        #region Private Variable

        private int _token = 0;
        private bool IsEdit;
        /// <summary>
        /// Key of the alert being edited, built like the name in btnOk_Click; set only by the
        /// editing constructor.
        /// </summary>
        private string _name;

        #endregion Private Variable

        #region Create Object

        private static FrmStochasticSettings FrmStochastic = null;

        #endregion Create Object

        public FrmStochasticSettings()
        {
            InitializeComponent();

            txtKPeriods.Text = "9";
            txtKSlowing.Text = "3";
            txtDPeriods.Text = "9";

            ThemeChanged(null);

            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        public FrmStochasticSettings(Alertmanager.IndicatorAlertItems a)
        {
            InitializeComponent();
       
            _token = a.token;
            txtKPeriods.Text = a.StochasticSettings.KPeriods.ToString();
            txtKSlowing.Text = a.StochasticSettings.Slowing.ToString();
            txtDPeriods.Text = a.StochasticSettings.DPeriods.ToString();

            // An empty stored message shows the placeholder, which btnOk_Click turns back into an
            // empty string.
            txtMsg.Text = a.PersonalizedMsg == "" ? "[Insert your text here (Max 50 Charcters)]" : a.PersonalizedMsg;
            // Token, %K periods, slowing and %D periods concatenated as text: token 26000 with 14,
            // 3, 3 gives "260001433".
            _name = a.token.ToString() + a.StochasticSettings.KPeriods.ToString() + a.StochasticSettings.Slowing.ToString() + a.StochasticSettings.DPeriods.ToString();
            
            chkOrderPopup.Checked = a.OrderPopup;
            IsEdit = true;

            ThemeChanged(null);

            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        private void ThemeChanged(Object obj)
        {
            this.BackColor = Core.Table.Themes.Color1;
        }

		/// <summary>
		/// Args, when present, is unboxed straight to int, so it must hold a boxed int token.
		/// </summary>
		protected override void SetText()
        {
            var obj = Args;
            if (obj != null)
            {
                _token = (int)obj;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Size = new System.Drawing.Size(245, 385);
            lblSymbol.Text = Symbols.Symbols.Series(_token) == "XX" ? Symbols.Symbols.Name(_token) : Symbols.Symbols.Ticker(_token);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int kperiods, kslow, dperiods;
            // Fields are checked in the order %K periods, slowing, %D periods; each must parse as
            // an int above zero, and the first failure shows a message and leaves the form open
            // unsaved.
            if (int.TryParse(txtKPeriods.Text, out kperiods) && kperiods > 0)
            {
                if (!int.TryParse(txtKSlowing.Text, out kslow) || kslow <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Enter valid %K Slowing");
                    return;
                }
                if (!int.TryParse(txtDPeriods.Text, out dperiods) || dperiods <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Enter valid %D Periods");
                    return;
                }
                var MsgWithOutDefaultMsg = txtMsg.Text == "[Insert your text here (Max 50 Charcters)]" ? "" : txtMsg.Text;

                // The name repeats the _name concatenation with the new values, and the MA type is
                // fixed to Simple.
                var iaitem = new Alertmanager.IndicatorAlertItems()
                {
                    name = _token.ToString() + kperiods.ToString() + kslow.ToString() + dperiods.ToString(),
                    token = _token,
                    IndicatorType = Alertmanager.IndicatorType.STOCHASTICALERT,
                    PersonalizedMsg = MsgWithOutDefaultMsg,
                    SetDate = DateTime.Now,
                    Status = Alertmanager.IndicatorAlertStatus.Active,
                    OrderPopup = chkOrderPopup.Checked,
                    StochasticSettings = new StochasticOscillatorSettings()
                    {
                        KPeriods = kperiods,
                        Slowing = kslow,
                        DPeriods = dperiods,
                        MAType = "Simple"
                    }
                };

                // UpdateAlerts gets the key captured when the form opened, so an alert whose
                // periods were changed is still found by its old name.
                if (IsEdit)
                {
                    Alertmanager.IndicatorsAlertManager.UpdateAlerts(_name, iaitem);
                }
                else
                {
                    Alertmanager.IndicatorsAlertManager.AddAlerts(iaitem);
                }

                Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Enter valid %K Periods");
                return;
            }
        }

        /// <summary>
        /// Opens a non-modal editor on an existing alert; because the initializer runs after the
        /// constructor, isEdit false makes Apply add the copied values as a new alert.
        /// </summary>
        public static void ShowFrm(Alertmanager.IndicatorAlertItems a, bool isEdit)
        {
            FrmStochastic = new FrmStochasticSettings(a)
            {
                IsEdit = isEdit,
                Text = "Edit - Stochastic Oscillator Alert"
            };
            FrmStochastic.Show();
        }

        private void txtMsg_Click(object sender, EventArgs e)
        {
            // Clears the placeholder on click and switches to black text; text the user typed is
            // left as is.
            if (txtMsg.Text == "[Insert your text here (Max 50 Charcters)]")
            {
                txtMsg.Text = string.Empty;
                txtMsg.ForeColor = System.Drawing.Color.Black;
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Keeps ThemeChanged from being called for a form whose window is gone.
            EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnHandleDestroyed(e);
        }
    }
}
