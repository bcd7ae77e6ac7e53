/*
 * Shows a SpectroEye measurement-start notice on its own thread, unless the ini file says not to.
 * A second start while a notice is open leaves it alone if it is on top. Otherwise it closes the
 * notice, waits up to one second for the old thread, and opens a fresh one.
 */
using System;
using System.Runtime.InteropServices;

namespace Handheld
{
#pragma warning disable 612

	using System.Windows.Forms;
	using GenericGUI;
	using ATSIICore;
	using AlraLio.UI.TigerStudio.Dialogs;

	public class HandheldMeasurementStartMessageShower
	{
		[DllImport("user32.dll")]
		private static extern IntPtr WindowFromPoint(System.Drawing.Point Point);
		private readonly global::ATSIICore.ATS2IniFile _ats2INIFile;
		private readonly Shower m_shower;
		private System.Threading.Thread m_thread;
		private FrmWarningShowAgain _warningMessageBox;

		public HandheldMeasurementStartMessageShower(IWin32Window parent, ATS2IniFile ats2INIFile)
		{
			_ats2INIFile = ats2INIFile;
			m_shower = new Shower(parent);
		}

		public virtual void ShowHandheldMeasurementStartMessage()
		{
			if (m_thread != null && m_thread.IsAlive)
			{
				if (_warningMessageBox != null)
				{
					bool bringCurrentToFront = false;
					// Runs the check on the dialog's creating thread, since the form's handle and
					// Close belong to that UI thread.
					AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(_warningMessageBox, new MethodInvoker(() =>
						{
							bringCurrentToFront = BringCurrentToFront();

						}));
					if (bringCurrentToFront)
					{
						m_thread.Join(1000);
					}
					else
					{
						return;
					}
				}
				else
				{
					// The thread is alive but no dialog exists yet or it has just closed, so no
					// second notice is started.
					return;
				}
			}
			m_thread = AlraLio.Utility.Threading.ThreadUtilityLocalCulture.CreateAndStartThread(
				ShowHandheldMeasurementStartMessageThread, "ShowHandheldMeasurementStartMessage", AlraLio.Localization.CultureManager.Culture);
		}

		private bool BringCurrentToFront()
		{
			// Compares the window under the client-area origin with the dialog itself; any other
			// window there means the notice is covered.
			if (WindowFromPoint(_warningMessageBox.PointToScreen(new System.Drawing.Point(0, 0))) != _warningMessageBox.Handle)
			{
				_warningMessageBox.Close();
				return true;
			}
			return false;
		}

		private void ShowHandheldMeasurementStartMessageThread()
		{
			if (_ats2INIFile.ShowHandheldMeasurementStartMessage())
			{
				bool showAgainChecked = false;
				_warningMessageBox = m_shower.CreateDlgWarningShowAgainBox(
					ResourceBundleATSIICore.GetResourceBundle().GetString(
						"You have started a SpectroEye handheld measurement."),
					ResourceBundleATSIICore.GetResourceBundle().GetString("INFORMATION"));
				m_shower.PopupWarningMessageBoxWithTitle(_warningMessageBox, ref showAgainChecked);
				// Cleared after the popup call returns, so a later start sees no open dialog.
				_warningMessageBox = null;
				if (!showAgainChecked)
				{
					// Leaving "show again" unchecked saves false, so later calls skip the notice.
					_ats2INIFile.SetShowHandheldMeasurementStartMessage(false);
				}
			}
		}
	}
}
#pragma warning restore 612
