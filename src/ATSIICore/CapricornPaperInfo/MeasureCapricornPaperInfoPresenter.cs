/*
 * Connects a measure-paper view to the model and the station button enabler. The constructor
 * subscribes to both, enables the measure button and turns on station-button measuring. A view
 * press or model request passes a calibration check, then the model measures on its own thread;
 * completion and error events reset the view. When cleanupListenersOnSuccess is true, success
 * detaches listeners and closes the dialog. When false, the presenter stays subscribed for further
 * measurements until ShutdownPresenter.
 */
using ATSIICore.Calibration;
using GenericGUI;
using AlraLio.Utility;

namespace ATSIICore.CapricornPaperInfo
{
	public class MeasureCapricornPaperInfoPresenter
	{
		private readonly ICalibrationChecker _calibrationChecker;
		private readonly IMeasureCapricornPaperInfoModel _model;
		private readonly ISimpleStationButtonPushedEnabler _stationButtonEnabler;
		private readonly IMeasureCapricornPaperInfoView _view;
		private readonly Shower _shower;
		private readonly bool _cleanupListenersOnSuccess;

		public MeasureCapricornPaperInfoPresenter(ICalibrationChecker calibrationChecker, 
			IMeasureCapricornPaperInfoModel model, ISimpleStationButtonPushedEnabler stationButtonEnabler, 
			IMeasureCapricornPaperInfoView view, Shower shower)
		: this(calibrationChecker, model, stationButtonEnabler, view, shower, true)
		{
		}
		
		public MeasureCapricornPaperInfoPresenter(ICalibrationChecker calibrationChecker, 
			IMeasureCapricornPaperInfoModel model, ISimpleStationButtonPushedEnabler stationButtonEnabler, 
			IMeasureCapricornPaperInfoView view, Shower shower, bool cleanupListenersOnSuccess)
		{
			_calibrationChecker = calibrationChecker;
			_model = model;
			_stationButtonEnabler = stationButtonEnabler;
			_view = view;
			_shower = shower;
			_cleanupListenersOnSuccess = cleanupListenersOnSuccess;

			AttachListeners();
			InitView();
			stationButtonEnabler.SetEnableStationButtonPushedForMeasurement(true);
		}

		private void InitView()
		{
			_view.MeasurePaperEnabled = true;
		}

		private void AttachListeners()
		{
			_model.MeasurePaperCompletedEvent += OnMeasurePaperCompletedEvent;
			_model.MeasurePaperErrorEvent += OnMeasurePaperErrorEvent;
			_model.MeasureRequestFromModelEvent += OnRequestMeasurePaperFromModelEvent;

			_view.MeasurePaperEvent += OnMeasurePaperEventFromView;
			_view.MeasurePaperCancelledEvent += OnMeasurePaperCancelledEventFromView;
			_view.CloseDialogEvent += OnCloseDialogEventFromView;
			// Cancelling the dialog is treated the same as cancelling the measurement.
			_view.CancelDialogEvent += OnMeasurePaperCancelledEventFromView;
		}

		public void ShutdownPresenter()
		{
			OnCloseDialogEventFromView();
		}

		private void OnCloseDialogEventFromView()
		{
			DetachListeners();
			_stationButtonEnabler.SetEnableStationButtonPushedForMeasurement(false);
		}

		/// <summary>
		/// The two cancel subscriptions stay attached here, so after a close the view can still
		/// forward cancellation to the model. They are removed only on the successful cleanup path.
		/// </summary>
		private void DetachListeners()
		{
			_model.MeasurePaperCompletedEvent -= OnMeasurePaperCompletedEvent;
			_model.MeasurePaperErrorEvent -= OnMeasurePaperErrorEvent;
			_model.MeasureRequestFromModelEvent -= OnRequestMeasurePaperFromModelEvent;

			_view.MeasurePaperEvent -= OnMeasurePaperEventFromView;
			_view.CloseDialogEvent -= OnCloseDialogEventFromView;
		}

		private void OnMeasurePaperErrorEvent(string errorMsg)
		{
			_view.ShowBusyIndicator = false;
			_shower.PopupErrorMessageBox(ResourceBundleATSIICore.GetResourceBundle().GetString("Paper measurement failed."),
				errorMsg);
			// In zone control mode, a failure immediately starts another measurement attempt
			// instead of waiting for the user.
			if (ApplicationOptions.IsZoneControl())
			{
				OnMeasurePaperEventFromView();
			}
			else
			{
				_view.MeasurePaperEnabled = true;
				_stationButtonEnabler.SetEnableStationButtonPushedForMeasurement(true);
			}
		}
		
		private void OnMeasurePaperCompletedEvent()
		{
			// When the flag is false, the presenter stays live: nothing is detached and
			// station-button measuring is re-enabled for the next paper.
			if (_cleanupListenersOnSuccess)
			{
				_stationButtonEnabler.SetEnableStationButtonPushedForMeasurement(false);

				_view.ShowBusyIndicator = false;
				_view.MeasurePaperEnabled = true;
				DetachListeners();
				_view.CloseDialog();
	            _view.MeasurePaperCancelledEvent -= OnMeasurePaperCancelledEventFromView;
				_view.CancelDialogEvent -= OnMeasurePaperCancelledEventFromView;
			}
			else
			{
				_view.ShowBusyIndicator = false;
				_view.MeasurePaperEnabled = true;
				_stationButtonEnabler.SetEnableStationButtonPushedForMeasurement(true);
			}
		}
		
		private void OnRequestMeasurePaperFromModelEvent()
		{
			OnMeasurePaperEventFromView();
		}

		private void OnMeasurePaperEventFromView()
		{
			// The station button is disabled first so it cannot start a second measurement while
			// this one runs. If calibration fails, it is re-enabled and the dialog closes.
			_stationButtonEnabler.SetEnableStationButtonPushedForMeasurement(false);
			if (_calibrationChecker.CheckForCalibration())
			{
				_view.MeasurePaperEnabled = false;
				if (ApplicationOptions.IsCapricorn())
				{
					// The busy indicator is shown only for Capricorn; the error and completion
					// handlers hide it again.
					_view.ShowBusyIndicator = true;
				}
				
				_model.PerformMeasurePaperCommand();
			}
			else
			{
				_stationButtonEnabler.SetEnableStationButtonPushedForMeasurement(true);
				_view.CloseDialog();
			}
		}
		
		private void OnMeasurePaperCancelledEventFromView()
		{
			_model.CancelMeasurePaperCommand();
		}
	}
}
