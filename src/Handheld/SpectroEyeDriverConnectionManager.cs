using System;
using AlraLio.Utility;
using AlraLio.XdsIII;
using ATSIICore;

namespace Handheld
{
	/// <summary>
	/// Manages the serial connection to a SpectroEye instrument and hands out a single
	/// <see cref="SpectroEyeDriver"/> that works on this connection.
	/// </summary>
	public class SpectroEyeDriverConnectionManager : IDisposable
	{
		private readonly InstrumentConnection _connection;
		private SpectroEyeDriver _spectroEyeDriver;
		/// <summary>
		/// Used by Connect(string). The link is always 8 data bits, no parity and one stop bit.
		/// </summary>
		private const uint DefaultBaudRate = 9600;

		public SpectroEyeDriverConnectionManager(InstrumentConnection connection)
		{
			_connection = connection;
		}

		/// <summary>
		/// Leaves the connection null, so a subclass must override the members it uses.
		/// </summary>
		protected SpectroEyeDriverConnectionManager()
		{
		}

		/// <summary>
		/// Connect to the Spectroeye instrument.
		///	This method throws an <see cref="ApplicationException"/> if it fails.
		/// </summary>
		public virtual void Connect(string strPort)
		{
			Connect(strPort, DefaultBaudRate);
		}

		/// <summary>
		/// Connect to the Spectroeye instrument.
		///	This method throws an <see cref="ApplicationException"/> if it fails.
		/// </summary>
		public virtual void Connect(string strPort, uint baudRate)
		{
			// Configuring the serial link and opening it are separate steps, and a failure in
			// either gives the same port message.
			if (!_connection.CreateXdsSerialConnection(strPort, baudRate, EParity.None, 8, EStopBits.One, false, EProtocol.None))
			{
				throw new ApplicationException(String.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to connect to SpectroEye on port {0}."), strPort));
			}

			if (!_connection.Connect())
			{
				throw new ApplicationException(String.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to connect to SpectroEye on port {0}."), strPort));
			}
		}

		/// <summary>
		/// Disconnect a SpectroEye instrument.
		/// </summary>
		public virtual bool Disconnect()
		{
			return _connection.Disconnect();
		}

		public virtual SpectroEyeDriver GetSpectroEyeDriver()
		{
			if (null == _spectroEyeDriver)
			{
				// Created on first request and reused, so all callers share one driver and its
				// handlers.
				_spectroEyeDriver = new SpectroEyeDriver(_connection);
			}
			return _spectroEyeDriver;
		}

		#region IDisposable Members

		public virtual void Dispose()
		{
			_connection.Dispose();
		}

		#endregion
	}
}
