namespace Handheld
{
	using System;
	using System.ComponentModel;
	using ATSIICore;
	using ATSIICore.Calibration;
	using ATSIICore.SpotMeasurement;
	using AlraLio.Utility;

	/// <summary>
	/// The Capricorn station used as a handheld: a push of the station button makes a spot measurement
	/// (after the calibration and paper checks) that is handed to the measurement listeners like the
	/// measurement of a handheld. The listeners are also kept in the helper, which tells when somebody listens.
	/// </summary>
	public class HandheldDeviceCapricorn : HandheldDeviceBase, IHandheldDevice
	{
		/// <summary>
		/// The device name doubles as its port.
		/// </summary>
		public const string CAPRICORN_DEVICE_NAME = "Capricorn";

		private readonly ISynchronizeInvoke _synchronizedInvoke;
		private readonly HandheldDeviceHelper _handheldDeviceHelper;
		private readonly IReceiverSpotMeasurementStationButtonPushed _stationButton;
		private readonly CapricornSpotMeasurementRunner _spotMeasurementRunner;
		private readonly ICalibrationChecker _calibrationChecker;
		private readonly IPaperInfoMonitor _paperInfoMonitor;
		private readonly object _measureLock = new object();
		private EventHandheld _lastEvent;
		private bool _bListening;
		private bool _bDisposed;

		public HandheldDeviceCapricorn(
			ISynchronizeInvoke synchronizedInvoke,
			HandheldDeviceHelper handheldDeviceHelper,
			IReceiverSpotMeasurementStationButtonPushed stationButton,
			CapricornSpotMeasurementRunner spotMeasurementRunner,
			ICalibrationChecker calibrationChecker,
			IPaperInfoMonitor paperInfoMonitor) : base(CAPRICORN_DEVICE_NAME)
		{
			// synchronizedInvoke, calibrationChecker and paperInfoMonitor may be null: no
			// marshalling, no calibration check, no paper check.
			if (handheldDeviceHelper == null)
			{
				throw new ArgumentNullException("handheldDeviceHelper");
			}
			if (stationButton == null)
			{
				throw new ArgumentNullException("stationButton");
			}
			if (spotMeasurementRunner == null)
			{
				throw new ArgumentNullException("spotMeasurementRunner");
			}
			_synchronizedInvoke = synchronizedInvoke;
			_handheldDeviceHelper = handheldDeviceHelper;
			_stationButton = stationButton;
			_spotMeasurementRunner = spotMeasurementRunner;
			_calibrationChecker = calibrationChecker;
			_paperInfoMonitor = paperInfoMonitor;
			// From construction until Disconnect, a push of the station button makes a
			// measurement.
			_stationButton.AddStationButtonListener(OnStationButtonPushed);
			_bListening = true;
		}

		/// <summary>
		/// These hide the base methods. Because the class lists IHandheldDevice again, calls
		/// through the interface reach them, but calls through a HandheldDeviceBase reference skip
		/// the helper.
		/// </summary>
		public new void AddHandheldListener(HandheldDelegate del)
		{
			base.AddHandheldListener(del);
			_handheldDeviceHelper.AddListener(del);
		}

		public new void RemoveHandheldListener(HandheldDelegate del)
		{
			base.RemoveHandheldListener(del);
			_handheldDeviceHelper.RemoveListener(del);
		}

		public new void RemoveAllListeners()
		{
			base.RemoveAllListeners();
			_handheldDeviceHelper.RemoveAllListeners();
		}

		/// <summary>
		/// The measurement start is told to the listeners before the spot measurement is made.
		/// </summary>
		public override bool HandheldMeasurementStartNotificationSupported
		{
			get { return true; }
		}

		protected override EventHandheld CreateEvent()
		{
			// This is the event that MeasureAndBroadcast stored just before calling
			// BroadcastEvents.
			return _lastEvent;
		}

		/// <summary>
		/// The station button no longer makes spot measurements.
		/// </summary>
		public override void Disconnect()
		{
			// The flag lets Disconnect be called more than once.
			if (_bListening)
			{
				_stationButton.RemoveStationButtonListener(OnStationButtonPushed);
				_bListening = false;
			}
		}

		public override void Dispose()
		{
			// Later calls do nothing; the runner, checker and monitor are not released here.
			if (!_bDisposed)
			{
				Disconnect();
				RemoveAllListeners();
				RemoveAllHandheldMeasurementStartListeners();
				_bDisposed = true;
			}
		}

		/// <summary>
		/// Called (on the station button thread) when the station button is pushed: the measurement is made
		/// on the thread of the user interface, which shows the calibration prompt and the wait dialog.
		/// </summary>
		private void OnStationButtonPushed()
		{
			try
			{
				if (_synchronizedInvoke != null && _synchronizedInvoke.InvokeRequired)
				{
					// Invoke waits, so the button thread is blocked until the measurement is done,
					// and exceptions come back here and go to the error listeners.
					_synchronizedInvoke.Invoke(new GenericEventHandler(MeasureAndBroadcast), null);
				}
				else
				{
					MeasureAndBroadcast();
				}
			}
			catch (Exception ex)
			{
				BroadcastError(ex);
			}
		}

		private void MeasureAndBroadcast()
		{
			// Pushes are measured one at a time; this matters when there is no invoker and pushes
			// arrive on the button thread.
			lock (_measureLock)
			{
				// Calibration is checked before paper. Either failing ends the push before any
				// start notice.
				if (_calibrationChecker != null && !_calibrationChecker.CheckForCalibration())
				{
					return;
				}
				if (_paperInfoMonitor != null && !_paperInfoMonitor.CheckIfPaperInfoAvailable())
				{
					return;
				}
				// Listeners hear of the start before the spot measurement runs.
				BroadcastHandheldMeasurementStart();
				EventHandheld eventHandheld = _spotMeasurementRunner.Run();
				if (eventHandheld == null)
				{
					// the runner has shown the error
					return;
				}
				// This must be set before BroadcastEvents, which reads it through CreateEvent.
				_lastEvent = eventHandheld;
				BroadcastEvents();
			}
		}
	}
}
