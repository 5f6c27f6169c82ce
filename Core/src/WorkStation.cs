/*
 * An idle lock for the application built on one WinForms timer whose interval is
 * LoginManager.WorkStationTimeoutTime in milliseconds. When the timer fires, Lock minimizes the
 * main form, sets both lock flags and stops the timer. ResetLock and SetActive(true) restart the
 * countdown, and a timeout of zero or less turns the timer off. UnLock asks UnlockWorkStation for
 * a result and either restores the main window and restarts the countdown or locks again.
 */
using System.Windows.Forms;
using Core.Res;
using Newtonsoft.Json;
using Timer = System.Windows.Forms.Timer;

namespace Core
{
	public class WorkStation
	{
		private static readonly Timer timerIdle;

		static WorkStation()
		{
			timerIdle = new Timer();
			timerIdle.Tick += timerIdle_Tick;
			timerIdle.Enabled = false;
		}

		private static void timerIdle_Tick(object sender, System.EventArgs e)
		{
			Lock();
		}

		public static void ResetLock()
		{
			if (LoginManager.WorkStationTimeoutTime <= 0)
			{
				timerIdle.Enabled = false;
				return;
			}
			// Disabling before enabling restarts the countdown from zero, so the lock only fires
			// after a full idle interval.
			timerIdle.Enabled = false;
			timerIdle.Interval = LoginManager.WorkStationTimeoutTime;
			timerIdle.Enabled = true;
			IsLocked = false;
		}

		public static bool SetActive
		{
			set
			{
				if (value && LoginManager.WorkStationTimeoutTime > 0)
				{
					timerIdle.Enabled = false;
					timerIdle.Interval = LoginManager.WorkStationTimeoutTime;
					timerIdle.Enabled = value;
					IsLocked = false;
					IsWorkstationLocked = false;
					return;
				}
				timerIdle.Enabled = false;
			}
		}

		public static bool IsLocked
		{
			get; set;
		}

		public static bool IsWorkstationLocked
		{
			get; set;
		}

		public static void Lock()
		{
			AppFrame.AppForm.WindowState = FormWindowState.Minimized;

			IsLocked = true;
			IsWorkstationLocked = true;
			timerIdle.Enabled = false;
		}

		public static void UnLock()
		{
			if (!IsLocked) return;

			if (UnlockWorkStation.Instance.Unlock())
			{
				ResetLock();
				AppFrame.AppForm.WindowState = FormWindowState.Normal;
				// Normal then Maximized brings the minimized main form back maximized before it is
				// activated.
				AppFrame.AppForm.WindowState = FormWindowState.Maximized;
				AppFrame.AppForm.Activate();
				WindowActivate.BringMainWindowToFront();
			}
			else
			{
				Lock();
			}
		}
	}
}
