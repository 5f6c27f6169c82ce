/*
 * The constructor lays out a two-column grid and shows the cash balance once, as it stood when the
 * dialog opened. OK runs Save, which checks the amount, adds it to the portfolio's deposit or
 * withdrawal total and saves every portfolio. It closes the dialog only by setting DialogResult to
 * OK. Cancel closes through its own DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// Puts cash into a portfolio or takes it out. The cash balance is the money put in less
    /// taken out, plus sells, less buys and commission; no more than that can be taken out. On OK
    /// the portfolio (the caller's instance) carries the change and the portfolios are saved.
    /// </summary>
    public class FrmDepositWithdraw : WSForm
    {
        /// <summary>
        /// Set once by the constructor; Save adds to its totals.
        /// </summary>
        public Portfolio portfolio;

        private readonly RadioButton _deposit = new RadioButton { Text = "Deposit", Checked = true, AutoSize = true };
        private readonly RadioButton _withdraw = new RadioButton { Text = "Withdraw", AutoSize = true };
        private readonly TextBox _amount = new TextBox { Width = 140, TextAlign = HorizontalAlignment.Right };

        /// <summary>With an owner the dialog opens centred on it.</summary>
        public FrmDepositWithdraw(Portfolio p, Form owner)
        {
            portfolio = p;
            Text = "Deposit / Withdraw Cash - " + p.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 140);
            // Without an owner, the dialog keeps its default start position.
            if (owner != null)
            {
                Owner = owner;
                StartPosition = FormStartPosition.CenterParent;
            }

            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4, Padding = new Padding(8) };
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            grid.Controls.Add(new Label { Text = "Cash Balance", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            // Fixed at opening and formatted N2 in the current culture, for example 4950 shows as
            // "4,950.00".
            grid.Controls.Add(new Label { Text = CashBalance.ToString("N2"), AutoSize = true, Anchor = AnchorStyles.Left }, 1, 0);
            grid.Controls.Add(_deposit, 0, 1);
            grid.Controls.Add(_withdraw, 1, 1);
            grid.Controls.Add(new Label { Text = "Amount", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            grid.Controls.Add(_amount, 1, 2);
            var ok = new Button { Text = "OK" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // OK has no DialogResult of its own, so a rejected amount leaves the dialog open.
            ok.Click += (s, e) => Save();
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            grid.Controls.Add(buttons, 0, 3);
            grid.SetColumnSpan(buttons, 2);
            Controls.Add(grid);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Recomputed at each read; for example NetAmount 10000 + sells 2000 - buys 7000 -
        /// commission 50 = 4950.
        /// </summary>
        private double CashBalance
        {
            get
            {
                return portfolio.NetAmount + PortfolioManagement.getTotalSellValue(portfolio.Name)
                       - PortfolioManagement.getTotalBuyValue(portfolio.Name) - PortfolioManagement.getTotalCommPaid(portfolio.Name);
            }
        }

        private void Save()
        {
            double amount;
            // Unparsable text leaves amount at 0, which is rejected below together with negative
            // amounts.
            double.TryParse(_amount.Text.Trim(), out amount);
            if (amount <= 0)
            {
                ConfirmBox.Show("Enter a valid amount", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }
            if (_withdraw.Checked)
            {
                // Uses the current balance, not the one shown at opening; with 4950, a withdrawal
                // of 4950 passes and 4950.01 is refused.
                if (amount > CashBalance)
                {
                    ConfirmBox.Show("Amount exceeds the cash balance", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                    return;
                }
                portfolio.TotalWithdraw += amount;
            }
            else
            {
                portfolio.TotalDeposit += amount;
            }
            // Saves all portfolios, not only this one, after the total has changed.
            PortfolioManagement.SavePortfolios();
            DialogResult = DialogResult.OK;
        }
    }
}
