namespace Handheld
{
	using System;
	using System.Collections.Generic;
	using ATSIICore.Connection.Handheld;
	using AlraLio.ColorEnumerations;
	using AlraLio.Utility;

	/// <summary>
	/// Base of the handheld devices: keeps the port the device is on, the measurement listeners, the error
	/// listeners and the measurement start listeners, and hands every measurement the device makes
	/// (see <see cref="CreateEvent"/>) to the measurement listeners.
	/// </summary>
	public abstract class HandheldDeviceBase : IHandheldDevice
	{
		private readonly string _strPort;
		private readonly object _lock = new object();
		/// <summary>
		/// Each listener appears once, kept in the order added; that order decides who may stop the
		/// broadcast.
		/// </summary>
		private readonly List<HandheldDelegate> _listeners = new List<HandheldDelegate>();
		private ErrorEventHandler _errorListeners;
		private GenericEventHandler _measurementStartListeners;
		private ECalSpaceType _lastCalSpaceType = ECalSpaceType.UNKNOWN;

		protected HandheldDeviceBase(string strPort)
		{
			_strPort = strPort;
		}

		/// <summary>
		/// Builds the event of the measurement the device has just made.
		/// </summary>
		protected abstract EventHandheld CreateEvent();

		public abstract void Disconnect();

		public abstract void Dispose();

		/// <summary>
		/// Port that the Handheld is connected on
		/// </summary>
		public virtual string GetPort()
		{
			return _strPort;
		}

		public void AddHandheldListener(HandheldDelegate del)
		{
			// Null and already registered listeners are ignored.
			if (del == null)
			{
				return;
			}
			lock (_lock)
			{
				if (!_listeners.Contains(del))
				{
					_listeners.Add(del);
				}
			}
		}

		public void RemoveHandheldListener(HandheldDelegate del)
		{
			lock (_lock)
			{
				_listeners.Remove(del);
			}
		}

		public void RemoveAllListeners()
		{
			lock (_lock)
			{
				_listeners.Clear();
			}
		}

		/// <summary>
		/// Only a virtual device can be fed with the bytes of a measurement.
		/// </summary>
		public virtual void BroadcastBytes(byte[] reflBytes, byte[] polarizedReflBytes, ECalSpaceType calSpaceType)
		{
			throw new NotSupportedException(string.Format("The handheld device on port [{0}] cannot broadcast measurement bytes; only a virtual device can.", GetPort()));
		}

		public virtual bool CalibrationSupported
		{
			get { return false; }
		}

		public virtual void Calibrate()
		{
			throw new NotSupportedException(string.Format("The handheld device on port [{0}] cannot be calibrated from the application.", GetPort()));
		}

		public virtual bool HandheldMeasurementStartNotificationSupported
		{
			get { return false; }
		}

		public virtual EConnectionType ConnectionType
		{
			get { return EConnectionType.None; }
		}

		public virtual void AddHandheldMeasurementStartListener(GenericEventHandler handler)
		{
			lock (_lock)
			{
				_measurementStartListeners += handler;
			}
		}

		public virtual void RemoveHandheldMeasurementStartListener(GenericEventHandler handler)
		{
			lock (_lock)
			{
				_measurementStartListeners -= handler;
			}
		}

		public virtual void RemoveAllHandheldMeasurementStartListeners()
		{
			lock (_lock)
			{
				_measurementStartListeners = null;
			}
		}

		public virtual void BroadcastHandheldMeasurementStart()
		{
			GenericEventHandler listeners;
			lock (_lock)
			{
				// The delegate is copied under the lock and fired outside it, so a handler can add
				// or remove handlers without blocking.
				listeners = _measurementStartListeners;
			}
			GenericEventHandlerHelper.FireEvent(listeners);
		}

		/// <summary>
		/// Calibration space of the measurements the device delivers: that of its last measurement.
		/// </summary>
		public virtual ECalSpaceType GetDeviceCalSpaceType()
		{
			// UNKNOWN until the first measurement that carried data.
			return _lastCalSpaceType;
		}

		public void AddErrorEventReceivedHandler(ErrorEventHandler handler)
		{
			lock (_lock)
			{
				_errorListeners += handler;
			}
		}

		/// <summary>
		/// Hands the measurement the device has just made to the listeners, in the order they were added,
		/// until one of them returns true (handled). A failure building the measurement goes to the error listeners.
		/// </summary>
		protected void BroadcastEvents()
		{
			EventHandheld eventHandheld;
			try
			{
				// When building the event fails, the failure goes to the error listeners and no
				// measurement listener is called.
				eventHandheld = CreateEvent();
			}
			catch (Exception ex)
			{
				BroadcastError(ex);
				return;
			}
			// Without an event nothing is broadcast and the calibration space stays as it was.
			if (eventHandheld == null)
			{
				return;
			}
			if (eventHandheld.Data != null && eventHandheld.Data.Count > 0)
			{
				// The calibration space is taken from the first data of the event.
				_lastCalSpaceType = eventHandheld.Data[0].CalSpaceType;
			}

			HandheldDelegate[] listeners;
			lock (_lock)
			{
				// A snapshot is taken so listeners may add or remove listeners while the event is
				// handed out.
				listeners = _listeners.ToArray();
			}
			foreach (HandheldDelegate listener in listeners)
			{
				try
				{
					// A listener returning true stops the later ones; a listener that throws is
					// reported and the next one still gets the event.
					if (listener(eventHandheld))
					{
						break;
					}
				}
				catch (Exception ex)
				{
					BroadcastError(ex);
				}
			}
		}

		/// <summary>
		/// Hands a device error to the error listeners.
		/// </summary>
		protected void BroadcastError(Exception ex)
		{
			ErrorEventHandler errorListeners;
			lock (_lock)
			{
				errorListeners = _errorListeners;
			}
			if (errorListeners != null)
			{
				// Without error listeners the error is dropped.
				errorListeners(ex);
			}
		}
	}
}
