namespace Handheld
{
	using System;
	using System.Collections.Generic;
	using ATSIICore;
    using ATSIICore.Connection.Handheld;
	using AlraLio.ColorEnumerations;
	using AlraLio.ColorMath;

	/// <summary>
	/// This handheld device interacts with the SpectroEye device.  This device is used for the
	/// SpectroEye junior handheld device.  The SpectroEye can be connected via serial (RS-232).  It
	/// also has a USB connection, though it uses the CDC protocol to interact with this port.  This
	/// port is of no use for this application.
	/// </summary>
	public class HandheldDeviceSpectroEye : HandheldDeviceBase
	{
		/// <summary>
		/// The start helper alone holds the measurement-start listeners and the supported flag.
		/// </summary>
		private readonly HandheldDeviceStartHelper _handheldStartHelper;
        private readonly SpectroEyeDriverConnectionManager _spectroEyeConnectionDriver;
        /// <summary>
        /// This is not readonly because ConnectAndInitialize reassigns it on every connection
        /// attempt.
        /// </summary>
        private SpectroEyeDriver _spectroEyeDriver;
        private bool _isDisposed;

		/// <summary>
		/// ConnectAndInitialize tries these baud rates in this order and takes an index into this
		/// array.
		/// </summary>
		private readonly uint[] _availableBaudRates = new uint[] { 9600, 19200, 57600 };
		private readonly IXRCalSpaceTransform _calSpaceTransform;
		private readonly ICurrentSystemCalSpaceType _currentSystemCalSpace;

		/// <summary>
		/// The device connects during construction. If no baud rate works or setup fails, the
		/// exception leaves the constructor and no object is returned.
		/// </summary>
		public HandheldDeviceSpectroEye(
			HandheldDeviceStartHelper handheldStartHelper,
			SpectroEyeDriverConnectionManager spectroEyeConnectionDriver,
			string strPort,
			IXRCalSpaceTransform calSpaceTransform,
			ICurrentSystemCalSpaceType currentSystemCalSpace) : base(strPort)
		{
			_handheldStartHelper = handheldStartHelper;
			_spectroEyeConnectionDriver = spectroEyeConnectionDriver;
			_calSpaceTransform = calSpaceTransform;
			_currentSystemCalSpace = currentSystemCalSpace;
			ConnectAndInitialize(0);
			// The driver exists only after ConnectAndInitialize. The handlers are added before
			// StartListening so that no event arrives without a receiver.
			_spectroEyeDriver.AddErrorEventReceivedHandler(OnErrorEvent);
			_spectroEyeDriver.AddUserMeasurementReceivedHandler(OnUserMeasurementReceivedEvent);
			_spectroEyeDriver.AddAllMeasurementsReceivedHandler(OnAllMeasurementsReceivedEvent);
			_spectroEyeDriver.StartListening();
		}

		/// <summary>
		/// Tries the baud rates from baudRateIndex onward. Example: if 9600 raises
		/// InvalidBaudRateException, the link is closed and index 1 (19200) is tried. If 57600 also
		/// fails, index 3 throws InvalidBaudRateException to the caller.
		/// </summary>
		private void ConnectAndInitialize(int baudRateIndex)
		{
			if (baudRateIndex >= _availableBaudRates.Length)
			{
				throw new InvalidBaudRateException();
			}
			// Connect is outside the try, so a failure here propagates without the Disconnect
			// below.
			_spectroEyeConnectionDriver.Connect(GetPort(), _availableBaudRates[baudRateIndex]);
			try
			{
				_spectroEyeDriver = _spectroEyeConnectionDriver.GetSpectroEyeDriver();
				_spectroEyeDriver.Initialize();
			}
			catch (InvalidBaudRateException)
			{
				// The connection is closed and disposed before the same connection manager is
				// asked to connect at the next rate.
				_spectroEyeConnectionDriver.Disconnect();
				_spectroEyeConnectionDriver.Dispose();
				ConnectAndInitialize(++baudRateIndex);
			}
			catch
			{
				// Any other error stops the search at this rate: the link is closed and the
				// original exception rethrown.
				_spectroEyeConnectionDriver.Disconnect();
				throw;
			}
		}

		/// <summary>
		/// Sets only the start helper. The driver fields stay null, so members that use the driver
		/// cannot work on an instance made this way. Dispose skips them because the connection
		/// manager is null.
		/// </summary>
		protected HandheldDeviceSpectroEye() : base(null)
		{
			_handheldStartHelper = new HandheldDeviceStartHelper();
		}

		/// <summary>
		/// Called by the driver when the event happens. This function logs the error.
		/// </summary>
		private static void OnErrorEvent(Exception ex)
		{
			AlraLio.Utility.Logging.ATSIIScanLogger.LogException(ex);
		}

		private void OnUserMeasurementReceivedEvent()
		{
			BroadcastHandheldMeasurementStart();
		}

		private void OnAllMeasurementsReceivedEvent()
		{
			BroadcastEvents();
		}
		#region IDisposable Members
		public override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Only the first call with disposing true stops listening and disposes the connection.
		/// Later calls do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!_isDisposed)
			{
				if (disposing)
				{
                    if (_spectroEyeConnectionDriver != null)
                    {
                        _spectroEyeDriver.StopListening();
                        _spectroEyeConnectionDriver.Dispose();
                    }
				}
			}
			_isDisposed = true;
		}
		#endregion

		/// <summary>
		/// Same order as Dispose: listening stops first, then the connection closes.
		/// </summary>
		public override void Disconnect()
		{
            _spectroEyeDriver.StopListening();
			_spectroEyeConnectionDriver.Disconnect();
		}

		/// <summary>
		/// Used to determine if handheld measurement start notifcation is supported or not.
		/// </summary>
		/// <value><c>true</c> if [handheld measurement start notification supported]; otherwise, <c>false</c>.</value>
		public override bool HandheldMeasurementStartNotificationSupported
		{
			get
			{
				return _handheldStartHelper.HandheldMeasurementStartNotificationSupported;
			}
		}

		public override EConnectionType ConnectionType
		{
			get
			{
				return EConnectionType.Serial;
			}
		}

		/// <summary>
		/// Add a listener to this instance for the event where a user starts a handheld measurement.
		/// </summary>
		/// <param name="handler">The listener to add.</param>
		public override void AddHandheldMeasurementStartListener(AlraLio.Utility.GenericEventHandler handler)
		{
			_handheldStartHelper.AddHandheldMeasurementStartListener(handler);
		}

		/// <summary>
		/// Remove a listener from this instance for the event where a user starts a handheld measurement.
		/// </summary>
		/// <param name="handler">The listener to remove.</param>
		public override void RemoveHandheldMeasurementStartListener(AlraLio.Utility.GenericEventHandler handler)
		{
			_handheldStartHelper.RemoveHandheldMeasurementStartListener(handler);
		}

		/// <summary>
		/// Remove all listeners from this instance for the event where a user starts a handheld measurement.
		/// </summary>
		public override void RemoveAllHandheldMeasurementStartListeners()
		{
			_handheldStartHelper.RemoveAllHandheldMeasurementStartListeners();
		}

		/// <summary>
		/// Releases the GenericEventHandler delegate that is tied to the handheld measurement start notification
		/// support.
		/// </summary>
		public override void BroadcastHandheldMeasurementStart()
		{
			_handheldStartHelper.BroadcastHandheldMeasurementStart();
		}

		public override ECalSpaceType GetDeviceCalSpaceType()
		{
			return _spectroEyeDriver.DeviceCalSpaceType;
		}

		protected override EventHandheld CreateEvent()
		{
			// The unfiltered reading is always the first entry. A polarized entry follows only
			// when the driver returns polarized reflectances, so the list holds one or two items.
			double[] reflectance = _spectroEyeDriver.GetNoFilterRefls();
			double[] filteredReflectance = _spectroEyeDriver.GetPolarizedFilterRefls();

			// Both readings are converted from the device's calibration space into the one the
			// system uses now. The polarized call passes true as the last argument and the
			// unfiltered call passes false.
			ECalSpaceType currentCalSpace = _currentSystemCalSpace.CurrentCalSpace;
			ECalSpaceType deviceCalSpaceType = _spectroEyeDriver.DeviceCalSpaceType;
			double[] convertedReflectance = _calSpaceTransform.TransformSpectralData(
				reflectance,
				deviceCalSpaceType,
				currentCalSpace,
				false);
			// A null polarized array skips the transform and, further down, the second list entry.
			double[] convertedFilteredReflectance = filteredReflectance == null ? null : _calSpaceTransform.TransformSpectralData(
				filteredReflectance,
				deviceCalSpaceType,
				currentCalSpace, true);

			var handheldDataList = new List<HandheldData>
				{
					new HandheldData(
						convertedReflectance,
						currentCalSpace,
						DeviceMeasurementCondition.Nondefined,
						DeviceMeasurementCondition.Nondefined),
				};
			if (convertedFilteredReflectance != null)
			{
				handheldDataList.Add(new HandheldData(
					convertedFilteredReflectance,
					currentCalSpace,
					DeviceMeasurementCondition.Polarized,
					DeviceMeasurementCondition.Polarized));
			}

			return new EventHandheld(handheldDataList);
		}
	}
}
