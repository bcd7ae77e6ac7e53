using System;
using ATSIICore.Connection.Handheld;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;

namespace Handheld
{
	/// <summary>
	/// As an IDisposable, the device should be disposed when done, separately from calling
	/// Disconnect.
	/// </summary>
	public interface IHandheldDevice : IDisposable
	{
		/// <summary>
		/// Port that the Handheld is connected on
		/// </summary>
		string GetPort();

		void Disconnect();

		/// <summary>
		/// Methods to add/remove listeners from the HandheldDevice.
		/// </summary>
		void AddHandheldListener(HandheldDelegate del);

		/// <summary>
		/// Remove a specified HandheldDelegate from the instrument
		/// </summary>
		void RemoveHandheldListener(HandheldDelegate del);
		void RemoveAllListeners();

		/// <summary>
		/// Takes the reflectance bytes, a polarized set, and the cal space they belong to.
		/// </summary>
		void BroadcastBytes(byte[] reflBytes, byte[] polarizedReflBytes, ECalSpaceType calSpaceType);
		
		/// <summary>
		/// Calibration interface and services
		/// </summary>
		bool CalibrationSupported { get; }
		void Calibrate();


		/// <summary>
		/// Check if the device supports measurement start notifications
		/// </summary>
		bool HandheldMeasurementStartNotificationSupported { get; }
		/// <summary>
		/// Measurement-start listeners use GenericEventHandler and are registered apart from
		/// HandheldDelegate listeners, each with its own remove-all method.
		/// </summary>
		EConnectionType ConnectionType { get; }

		/// <summary>
		/// Measurement start delegate related methods
		/// </summary>
		void AddHandheldMeasurementStartListener(GenericEventHandler handler);
		void RemoveHandheldMeasurementStartListener(GenericEventHandler handler);
		void RemoveAllHandheldMeasurementStartListeners();
		void BroadcastHandheldMeasurementStart();
		/// <summary>
		/// The device's own cal space may need comparing with the one passed to BroadcastBytes.
		/// </summary>
		ECalSpaceType GetDeviceCalSpaceType();


		/// <summary>
		/// Device error listener
		/// </summary>
		/// <param name="handler"></param>
		void AddErrorEventReceivedHandler(ErrorEventHandler handler);
	}
}
