namespace Handheld
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using ATSIICore;
	using ATSIICore.Connection.Handheld;
	using ATSIICore.Util;
	using AlraLio.ColorEnumerations;
	using AlraLio.ColorMath;
	using AlraLio.Utility;
	using AlraLio.XdsIII;

	/// <summary>
	/// The one place of the application that owns the connected handheld device. It creates the device of the
	/// active handheld model on the port it is asked for (or the virtual device), remembers the port in the
	/// instrument options, and hands the device's measurements, errors and measurement starts to its listeners.
	/// Listeners are stored: RemoveAllDeviceListeners only silences them until AddAllStoredListeners, so a
	/// dialog can take over the handheld for a while and give it back.
	/// </summary>
	public class HandheldDeviceManager : IHandheldDeviceManager
	{
		/// <summary>
		/// A single instance, created on first request under the lock.
		/// </summary>
		private static readonly object _instanceLock = new object();
		private static HandheldDeviceManager _instance;

		private readonly object _lock = new object();
		/// <summary>
		/// The stored lists remember every listener; only the active ones are called. Both are
		/// guarded by _lock.
		/// </summary>
		private readonly List<HandheldDelegate> _storedListeners = new List<HandheldDelegate>();
		private readonly List<HandheldDelegate> _activeListeners = new List<HandheldDelegate>();
		private readonly List<ErrorEventHandler> _storedErrorListeners = new List<ErrorEventHandler>();
		private readonly List<ErrorEventHandler> _activeErrorListeners = new List<ErrorEventHandler>();
		private readonly List<GenericEventHandler> _storedStartListeners = new List<GenericEventHandler>();
		private readonly List<GenericEventHandler> _activeStartListeners = new List<GenericEventHandler>();

		private IHandheldDevice _device;
		private bool _bConnected;
		private IInstrumentOptions _instrumentOptions;
		private ICurrentSystemCalSpaceType _currentSystemCalSpaceType;
		private EHandheldType? _activeHandheldModel;

		private HandheldDeviceManager()
		{
		}

		public static HandheldDeviceManager GetInstance()
		{
			lock (_instanceLock)
			{
				if (_instance == null)
				{
					_instance = new HandheldDeviceManager();
				}
				return _instance;
			}
		}

		#region Options

		public void SetInstrumentOptions(IInstrumentOptions instrumentOptions)
		{
			// With null options, each use falls back to ATSIIAppsHelper.GetInstrumentOptions().
			_instrumentOptions = instrumentOptions;
		}

		public void SetCurrentSystemHolders(ICurrentSystemCalSpaceType currentSystemCalSpaceType)
		{
			_currentSystemCalSpaceType = currentSystemCalSpaceType;
		}

		/// <summary>
		/// The handheld model the application works with; read from the instrument options until it is set.
		/// </summary>
		public EHandheldType ActiveHandheldModel
		{
			get
			{
				// A model set here wins over the options; with no options at all the model is
				// Aries.
				if (_activeHandheldModel.HasValue)
				{
					return _activeHandheldModel.Value;
				}
				IInstrumentOptions options = GetInstrumentOptions();
				return options != null ? options.GetHandheldModel() : EHandheldType.Aries;
			}
			set
			{
				// Setting the model also writes it to the options when there are any.
				_activeHandheldModel = value;
				IInstrumentOptions options = GetInstrumentOptions();
				if (options != null)
				{
					options.SetHandheldModel(value);
				}
			}
		}

		public bool IsHandheldEnabled()
		{
			IInstrumentOptions options = GetInstrumentOptions();
			return options != null && options.GetIsHandheldEnabled();
		}

		private IInstrumentOptions GetInstrumentOptions()
		{
			return _instrumentOptions ?? ATSIIAppsHelper.GetInstrumentOptions();
		}

		private ICurrentSystemCalSpaceType GetCurrentSystemCalSpaceType()
		{
			// Without a holder, a reader of the options is created on each call.
			return _currentSystemCalSpaceType ?? new InstrumentOptionsCalSpace(GetInstrumentOptions());
		}

		#endregion

		#region Connecting

		/// <summary>
		/// Connects the handheld found on the last port stored in the instrument options, when the handheld is enabled.
		/// </summary>
		public void Initialize()
		{
			if (IsHandheldEnabled())
			{
				AutoConfigureDevice();
			}
		}

		/// <summary>
		/// Connects the handheld on the last port stored in the instrument options. A device whose calibration
		/// space differs from the system's stays connected; the mismatch is logged.
		/// </summary>
		public void AutoConfigureDevice()
		{
			// The stored serial flag decides which kind of port is read; an empty port means
			// nothing to connect.
			bool bIsSerial = GetIsLastConnectPortSerial();
			string strPort = GetLastConnectedPort(bIsSerial);
			if (string.IsNullOrEmpty(strPort))
			{
				return;
			}
			try
			{
				ConfigureDevice(strPort, bIsSerial);
			}
			catch (MismatchedCalSpaceException ex)
			{
				AlraLio.Utility.Logging.ATSIIScanLogger.LogWarning(string.Format(
					"Handheld calibration space [{0}] differs from the system calibration space [{1}].", ex.NativeCalSpace, ex.CurrentCalSpace));
			}
		}

		/// <summary>
		/// Connects the handheld of the active model on the port (or the virtual device when the port is
		/// <see cref="HandheldDeviceVirtualBase.VIRTUAL_DEVICE_NAME"/>) and stores the port.
		/// Throws <see cref="MismatchedCalSpaceException"/>, with the device connected, when the device measures in
		/// another calibration space than the system.
		/// </summary>
		public void ConfigureDevice(string portStr, bool bIsSerial)
		{
			// An empty port is refused like a null one.
			if (string.IsNullOrEmpty(portStr))
			{
				throw new ArgumentNullException("portStr");
			}
			// The old device goes first, so if creating the new one fails no device remains.
			RemoveDevice();

			// The virtual device name is matched without regard to case.
			bool bVirtual = HandheldDeviceVirtualBase.VIRTUAL_DEVICE_NAME.Equals(portStr, StringComparison.OrdinalIgnoreCase);
			IHandheldDevice device = bVirtual ? CreateVirtualDevice() : CreateDevice(portStr, bIsSerial);
			// The manager registers its own handlers once and fans each call out to its active
			// listeners.
			device.AddHandheldListener(OnDeviceMeasurement);
			device.AddErrorEventReceivedHandler(OnDeviceError);
			if (device.HandheldMeasurementStartNotificationSupported)
			{
				device.AddHandheldMeasurementStartListener(OnDeviceMeasurementStart);
			}
			lock (_lock)
			{
				_device = device;
				_bConnected = true;
			}
			// The port is stored before the calibration space check, so even a mismatching device
			// is reconnected by AutoConfigureDevice.
			StoreLastConnectedPort(portStr, bIsSerial);

			// the Capricorn station tells its calibration space only with its measurements
			if (!bVirtual && !(device is HandheldDeviceCapricorn))
			{
				ECalSpaceType deviceCalSpace = device.GetDeviceCalSpaceType();
				ECalSpaceType systemCalSpace = GetCurrentSystemCalSpaceType().CurrentCalSpace;
				if (deviceCalSpace != systemCalSpace)
				{
					throw new MismatchedCalSpaceException(deviceCalSpace, systemCalSpace);
				}
			}
		}

		private IHandheldDevice CreateVirtualDevice()
		{
			var virtualBase = new HandheldDeviceVirtualBase();
			// The active model picks the kind of virtual device.
			if (ActiveHandheldModel == EHandheldType.SpectroEye)
			{
				return new HandheldDeviceVirtualSpectroEye(virtualBase);
			}
			return new HandheldDeviceVirtual(virtualBase);
		}

		private IHandheldDevice CreateDevice(string strPort, bool bIsSerial)
		{
			EHandheldType handheldType = ActiveHandheldModel;
			switch (handheldType)
			{
				case EHandheldType.SpectroEye:
					return new HandheldDeviceSpectroEye(
						new HandheldDeviceStartHelper(),
						new SpectroEyeDriverConnectionManager(new InstrumentConnection()),
						strPort,
						new SameCalSpaceTransform(),
						GetCurrentSystemCalSpaceType());
				case EHandheldType.Handheld530:
					return new HandheldDevice5XX(strPort, bIsSerial, new SameCalSpaceTransform(), GetCurrentSystemCalSpaceType());
				default:
					// the Capricorn station is the handheld of the models the manager does not connect itself, once it is configured
					HandheldDeviceCapricorn capricornDevice = HandheldDeviceFactory.GetHandheldDeviceCapricorn();
					if (capricornDevice != null)
					{
						return capricornDevice;
					}
					// A model other than SpectroEye or 530 can only be connected once the
					// Capricorn device has been configured.
					throw new NotSupportedException(string.Format(
						"The handheld model [{0}] is connected through its own instrument connection, not through the handheld device manager.", handheldType));
			}
		}

		public void StoreLastConnectedPort(string strPort, bool bIsSerial)
		{
			IInstrumentOptions options = GetInstrumentOptions();
			if (options == null)
			{
				return;
			}
			// The port is stored per model, while the serial flag is shared by all models.
			options.SetHandheldPort(ActiveHandheldModel, strPort);
			options.SetIsHandheldThroughPCSerial(bIsSerial);
		}

		public bool GetIsLastConnectPortSerial()
		{
			IInstrumentOptions options = GetInstrumentOptions();
			return options != null && options.GetIsHandheldThroughPCSerial();
		}

		/// <summary>
		/// The port stored last, when it was a serial port (bIsSerial) or an instrument name (!bIsSerial) as asked; otherwise empty.
		/// </summary>
		public string GetLastConnectedPort(bool bIsSerial)
		{
			IInstrumentOptions options = GetInstrumentOptions();
			// The stored flag must match what is asked: asking for a serial port while an
			// instrument name is stored gives "".
			if (options == null || options.GetIsHandheldThroughPCSerial() != bIsSerial)
			{
				return string.Empty;
			}
			return options.GetHandheldPort(ActiveHandheldModel) ?? string.Empty;
		}

		public void Disconnect()
		{
			IHandheldDevice device;
			lock (_lock)
			{
				device = _device;
			}
			if (device != null)
			{
				// The device is disconnected first, then forgotten and released.
				device.Disconnect();
			}
			RemoveDevice();
		}

		/// <summary>
		/// Forgets the device and releases it.
		/// </summary>
		public void RemoveDevice()
		{
			IHandheldDevice device;
			lock (_lock)
			{
				device = _device;
				// The device is forgotten under the lock and released outside it.
				_device = null;
				_bConnected = false;
			}
			if (device != null)
			{
				// The call goes through IHandheldDevice, so the Capricorn helper also loses its
				// listeners.
				device.RemoveAllListeners();
				// the Capricorn device is shared through the HandheldDeviceFactory, which releases it
				if (!(device is HandheldDeviceCapricorn))
				{
					device.Dispose();
				}
			}
		}

		public void UpdateConnectionStatus(bool isConnected)
		{
			lock (_lock)
			{
				// The device cannot be marked connected when there is none.
				_bConnected = isConnected && _device != null;
			}
		}

		public bool IsVirtualMode()
		{
			IHandheldDevice device = GetDevice();
			return device != null && HandheldDeviceVirtualBase.VIRTUAL_DEVICE_NAME.Equals(device.GetPort());
		}

		public bool IsDeviceConnected
		{
			get
			{
				lock (_lock)
				{
					return _device != null && _bConnected;
				}
			}
		}

		/// <summary>
		/// The handhelds of this manager are spectrophotometers.
		/// </summary>
		public bool IsDensityOnlyDevice
		{
			get { return false; }
		}

		public EConnectionType GetConnectionType()
		{
			IHandheldDevice device = GetDevice();
			// None when there is no device or it is marked disconnected.
			return device != null && IsDeviceConnected ? device.ConnectionType : EConnectionType.None;
		}

		private IHandheldDevice GetDevice()
		{
			lock (_lock)
			{
				return _device;
			}
		}

		private IHandheldDevice GetConnectedDevice()
		{
			IHandheldDevice device = GetDevice();
			if (device == null)
			{
				throw new InvalidOperationException("No handheld device is connected.");
			}
			return device;
		}

		#endregion

		#region Calibration and measurements

		public bool CalibrationSupported
		{
			get
			{
				IHandheldDevice device = GetDevice();
				return device != null && device.CalibrationSupported;
			}
		}

		/// <summary>
		/// Calibrates the device when it can be calibrated from the application; other devices are calibrated
		/// by the user on the device.
		/// </summary>
		public void CalibrateDevice()
		{
			IHandheldDevice device = GetConnectedDevice();
			// A device that cannot be calibrated from the application is left alone; nothing is
			// thrown.
			if (device.CalibrationSupported)
			{
				device.Calibrate();
			}
		}

		public void BroadcastBytes(byte[] reflBytes, byte[] polarizedReflBytes, ECalSpaceType calSpaceType)
		{
			GetConnectedDevice().BroadcastBytes(reflBytes, polarizedReflBytes, calSpaceType);
		}

		private bool OnDeviceMeasurement(EventHandheld e)
		{
			HandheldDelegate[] listeners;
			lock (_lock)
			{
				listeners = _activeListeners.ToArray();
			}
			foreach (HandheldDelegate listener in listeners)
			{
				// The first listener returning true stops the rest. An exception here reaches the
				// device, which reports it through OnDeviceError.
				if (listener(e))
				{
					return true;
				}
			}
			return false;
		}

		private void OnDeviceError(Exception ex)
		{
			ErrorEventHandler[] listeners;
			lock (_lock)
			{
				listeners = _activeErrorListeners.ToArray();
			}
			// While every error listener is silenced, errors are at least logged.
			if (listeners.Length == 0)
			{
				AlraLio.Utility.Logging.ATSIIScanLogger.LogException(ex);
			}
			foreach (ErrorEventHandler listener in listeners)
			{
				listener(ex);
			}
		}

		#endregion

		#region Listeners

		public void AddHandheldListener(HandheldDelegate del)
		{
			AddListener(del, _storedListeners, _activeListeners);
		}

		public void RemoveHandheldListener(HandheldDelegate del)
		{
			RemoveListener(del, _storedListeners, _activeListeners);
		}

		public void AddHandheldErrorListener(ErrorEventHandler handheldErrorListener)
		{
			AddListener(handheldErrorListener, _storedErrorListeners, _activeErrorListeners);
		}

		/// <summary>
		/// Makes every stored measurement and error listener listen again.
		/// </summary>
		public void AddAllStoredListeners()
		{
			RestoreListeners(_storedListeners, _activeListeners);
			RestoreListeners(_storedErrorListeners, _activeErrorListeners);
		}

		/// <summary>
		/// Silences every measurement and error listener; they stay stored.
		/// </summary>
		public void RemoveAllDeviceListeners()
		{
			// The stored lists are untouched, so AddAllStoredListeners brings the listeners back.
			lock (_lock)
			{
				_activeListeners.Clear();
				_activeErrorListeners.Clear();
			}
		}

		#endregion

		#region Measurement Start Notification

		public bool HandheldMeasurementStartNotificationSupported
		{
			get
			{
				IHandheldDevice device = GetDevice();
				return device != null && device.HandheldMeasurementStartNotificationSupported;
			}
		}

		public void AddHandheldMeasurementStartListener(GenericEventHandler handler)
		{
			AddListener(handler, _storedStartListeners, _activeStartListeners);
		}

		public void RemoveHandheldMeasurementStartListener(GenericEventHandler handler)
		{
			RemoveListener(handler, _storedStartListeners, _activeStartListeners);
		}

		/// <summary>
		/// Silences every measurement start listener; they stay stored.
		/// </summary>
		public void RemoveAllHandheldMeasurementStartListeners()
		{
			lock (_lock)
			{
				_activeStartListeners.Clear();
			}
		}

		public void AddAllStoredMeasurementStartListeners()
		{
			RestoreListeners(_storedStartListeners, _activeStartListeners);
		}

		/// <summary>
		/// Tells the listeners that a measurement has been started on the handheld.
		/// </summary>
		public void BroadcastHandheldMeasurementStart()
		{
			IHandheldDevice device = GetDevice();
			// When the device supports it, the notice goes through the device, which calls
			// OnDeviceMeasurementStart; otherwise it is sent directly.
			if (device != null && device.HandheldMeasurementStartNotificationSupported)
			{
				device.BroadcastHandheldMeasurementStart();
			}
			else
			{
				OnDeviceMeasurementStart();
			}
		}

		private void OnDeviceMeasurementStart()
		{
			GenericEventHandler[] listeners;
			lock (_lock)
			{
				listeners = _activeStartListeners.ToArray();
			}
			foreach (GenericEventHandler listener in listeners)
			{
				listener();
			}
		}

		#endregion

		/// <summary>
		/// Null is ignored. A listener added while listeners are silenced is active at once, and
		/// each list holds it only once.
		/// </summary>
		private void AddListener<T>(T listener, List<T> stored, List<T> active) where T : class
		{
			if (listener == null)
			{
				return;
			}
			lock (_lock)
			{
				if (!stored.Contains(listener))
				{
					stored.Add(listener);
				}
				if (!active.Contains(listener))
				{
					active.Add(listener);
				}
			}
		}

		/// <summary>
		/// The listener is removed from both lists, so a later restore does not bring it back.
		/// </summary>
		private void RemoveListener<T>(T listener, List<T> stored, List<T> active)
		{
			lock (_lock)
			{
				stored.Remove(listener);
				active.Remove(listener);
			}
		}

		private void RestoreListeners<T>(List<T> stored, List<T> active)
		{
			lock (_lock)
			{
				// The ToList snapshot is taken before active is changed; restored listeners are
				// appended after those still active.
				foreach (T listener in stored.Where(l => !active.Contains(l)).ToList())
				{
					active.Add(listener);
				}
			}
		}

		/// <summary>
		/// System calibration space read from the instrument options, for when no holder has been set.
		/// </summary>
		private class InstrumentOptionsCalSpace : ICurrentSystemCalSpaceType
		{
			private readonly IInstrumentOptions _options;

			public InstrumentOptionsCalSpace(IInstrumentOptions options)
			{
				_options = options;
			}

			public ECalSpaceType CurrentCalSpace
			{
				// Without options the system space is UNKNOWN.
				get { return _options != null ? _options.GetCalSpaceStandardType() : ECalSpaceType.UNKNOWN; }
			}
		}

		/// <summary>
		/// Hands reflectances on when they already are in the calibration space asked for; a conversion between
		/// two calibration spaces needs the transform of the colour library, which is not available here.
		/// </summary>
		private class SameCalSpaceTransform : IXRCalSpaceTransform
		{
			public double[] TransformSpectralData(double[] dRefls, ECalSpaceType fromCalSpace, ECalSpaceType toCalSpace, bool bPolarized)
			{
				// Only identical spaces pass. A copy is returned so the caller cannot change the
				// device's array, and null stays null.
				if (fromCalSpace != toCalSpace)
				{
					throw new MismatchedCalSpaceException(fromCalSpace, toCalSpace);
				}
				return dRefls == null ? null : (double[])dRefls.Clone();
			}
		}

		/// <summary>
		/// The handheld 5XX (530) reached on a serial port or through the instrument it is plugged into (Ethernet).
		/// A press of its button sends a message; the measurement is then read from the device.
		/// </summary>
		private class HandheldDevice5XX : HandheldDeviceBase
		{
			private readonly InstrumentHandheld5XX _instrument;
			private readonly bool _bIsSerial;
			private readonly IXRCalSpaceTransform _calSpaceTransform;
			private readonly ICurrentSystemCalSpaceType _currentSystemCalSpace;
			private bool _bDisposed;

			public HandheldDevice5XX(string strPort, bool bIsSerial, IXRCalSpaceTransform calSpaceTransform, ICurrentSystemCalSpaceType currentSystemCalSpace)
				: base(strPort)
			{
				_bIsSerial = bIsSerial;
				_calSpaceTransform = calSpaceTransform;
				_currentSystemCalSpace = currentSystemCalSpace;
				_instrument = new InstrumentHandheld5XX(bIsSerial);
				// The device connects in its constructor, so a connection failure leaves
				// ConfigureDevice without a device.
				_instrument.ConnectAndInit(strPort);
				_instrument.AddMessageReceivedListener(OnMessageReceived);
			}

			private void OnMessageReceived(MessageReceivedEvent messageReceivedEvent)
			{
				if (messageReceivedEvent is EventByteData && _instrument.IsHandheldMessage(messageReceivedEvent))
				{
					// the reader thread of the connection delivers this message; the measurement is read on another one
					ThreadPool.QueueUserWorkItem(state => BroadcastEvents());
				}
			}

			protected override EventHandheld CreateEvent()
			{
				double[] reflectances = _instrument.GetReflectanceData();
				// The device's space is read for each measurement. When it differs from the
				// system's, the transform throws and BroadcastEvents reports the error.
				ECalSpaceType deviceCalSpace = _instrument.GetHandheldCalibrationSpaceType();
				ECalSpaceType currentCalSpace = _currentSystemCalSpace.CurrentCalSpace;
				return new EventHandheld(new List<HandheldData>
					{
						new HandheldData(
							_calSpaceTransform.TransformSpectralData(reflectances, deviceCalSpace, currentCalSpace, false),
							currentCalSpace,
							DeviceMeasurementCondition.Nondefined,
							DeviceMeasurementCondition.Nondefined),
					});
			}

			public override bool CalibrationSupported
			{
				get { return true; }
			}

			public override void Calibrate()
			{
				_instrument.Calibrate();
			}

			public override EConnectionType ConnectionType
			{
				get { return _bIsSerial ? EConnectionType.Serial : EConnectionType.TcpIp; }
			}

			public override ECalSpaceType GetDeviceCalSpaceType()
			{
				return _instrument.GetHandheldCalibrationSpaceType();
			}

			public override void Disconnect()
			{
				// The listener is removed first so no further button message queues a read while
				// the connection closes.
				_instrument.RemoveMessageReceivedListener(OnMessageReceived);
				if (_instrument.IsConnected)
				{
					_instrument.Disconnect();
				}
			}

			public override void Dispose()
			{
				if (!_bDisposed)
				{
					_instrument.RemoveMessageReceivedListener(OnMessageReceived);
					_instrument.Dispose();
					_bDisposed = true;
				}
			}
		}
	}
}
