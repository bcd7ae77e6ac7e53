using System.Windows.Forms;
using ATSIICore.Calibration;
using GenericGUI;
using Handheld;
using AlraLio.Utility;

namespace ATSIICore.CapricornPaperInfo
{
	/// <summary>
	/// Show the Measure Paper screen to the user and then let them know the results
	/// </summary>
	public class MeasureCapricornPaperInfoLauncher : IMeasureCapricornPaperInfoLauncher
	{
		private readonly ICalibrationChecker _calibrationChecker;
		private readonly IMeasureCapricornPaperInfoModel model;
		private readonly ISimpleStationButtonPushedEnabler stationButtonEnabler;
		private readonly Shower shower;
		private readonly IWin32Window parent;
		private readonly string reasonForMeasurementMessage;
		private MeasureCapricornPaperInfoPresenter backgroundPresenter;

		public MeasureCapricornPaperInfoLauncher(
			ICalibrationChecker calibrationChecker,
			IMeasureCapricornPaperInfoModel model,
			ISimpleStationButtonPushedEnabler stationButtonEnabler,
			Shower shower,
			IWin32Window parent) : this(calibrationChecker, model, stationButtonEnabler, shower, parent, null)
		{
			this.model = model;
			this.stationButtonEnabler = stationButtonEnabler;
			this.shower = shower;
			this.parent = parent;
		}

		public MeasureCapricornPaperInfoLauncher(
			ICalibrationChecker calibrationChecker,
			IMeasureCapricornPaperInfoModel model,
			ISimpleStationButtonPushedEnabler stationButtonEnabler,
			Shower shower,
			IWin32Window parent,
			string reasonForMeasurementMessage)
		{
			_calibrationChecker = calibrationChecker;
			this.model = model;
			this.stationButtonEnabler = stationButtonEnabler;
			this.shower = shower;
			this.parent = parent;
			this.reasonForMeasurementMessage = reasonForMeasurementMessage;
		}

		protected MeasureCapricornPaperInfoLauncher()
		{
			
		}
		
		/// <summary>
		/// Must end up on the thread that owns the parent form. If it is called from another
		/// thread, it runs itself again there through Invoke and returns. ShowDialog is modal, so
		/// the call blocks until the dialog closes.
		/// </summary>
		public virtual void Launch()
		{
			MeasureCapricornPaperInfoView view;
			if (reasonForMeasurementMessage != null)
			{
				view = new MeasureCapricornPaperInfoView(reasonForMeasurementMessage);
			}
			else
			{
				view = new MeasureCapricornPaperInfoView();
			}

			Form viewForm = view;
			bool invokeRequired = view.InvokeRequired;

			// hitting m when the instrument was cal'ing the embedded card would cause a problem
			// check for one of our conditions where we're InvokeRquired, but our parent is not
			// swapping the blocking thread to the WinForm ensures that the Mutex is properly understood
			// by ourselves too (the subsequent WinForm Invoke after this).  Inside of this is a blocking call, so
			// we're not holding our current thread for any longer.  Slight problem if we run jobs/ printsets before
			// the Invoke completes
			
			if (!invokeRequired && parent != null && parent is Form && ((Form)parent).InvokeRequired)
			{
				// Switches to the parent's thread. The view built above is dropped; the re-entered
				// Launch builds a new one on that thread.
				viewForm = (Form) parent;
				invokeRequired = true;
			}

			if (invokeRequired)
			{
				// Invoke blocks this thread until the re-entered Launch returns, which means until
				// its dialog has closed.
				viewForm.Invoke(new LaunchDelegate(Launch));
				return;
			}
			
			// The presenter is not kept in a field. The model and view hold it through the
			// handlers it attaches, and by default it detaches them after a successful
			// measurement.
			new MeasureCapricornPaperInfoPresenter(_calibrationChecker, model, stationButtonEnabler, view, shower);
			viewForm.ShowDialog(parent);
		}

		private delegate IPaperMeasurementListener HandlePaperMeasurementsInBackgroundDelegate();

		private delegate void LaunchDelegate();
		
		/// <summary>
		/// Sets up a presenter that stays attached after each success, without showing a dialog,
		/// and returns the model as the listener. Called off the parent's thread, it re-runs on
		/// that thread and ignores the Invoke result. The same model is returned on both paths.
		/// </summary>
		public IPaperMeasurementListener HandlePaperMeasurementsInBackground()
		{
			Form parentForm = null;
			bool invoked = false;
			if (parent != null && parent is Form && ((Form)parent).InvokeRequired)
			{
				parentForm = ((Form) parent);
				invoked = true;
			}

			// the GetImageServerReadPaperInterface IPaperMeasurementListener could be called at a
			// time like the TMA Startup where our regular Invoke couldn't actually take place
			if (invoked)
			{
				parentForm.Invoke(new HandlePaperMeasurementsInBackgroundDelegate(HandlePaperMeasurementsInBackground));
			}
			else
			{
				// The cast throws InvalidCastException when parent is a window that is not a Form;
				// a null parent passes through as null.
				backgroundPresenter = new MeasureCapricornPaperInfoPresenter(_calibrationChecker,
					model, stationButtonEnabler, new BackgroundMeasureCapricornPaperInfoView((Form) parent), shower, false);
			}
			
			return model;
		}

		/// <summary>
		/// Does nothing unless HandlePaperMeasurementsInBackground has built a presenter on this
		/// instance.
		/// </summary>
		public void DisableBackgroundPaperMeasurements()
		{
			if (backgroundPresenter != null)
			{
				backgroundPresenter.ShutdownPresenter();
			}
		}
	}
}
