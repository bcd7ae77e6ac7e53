/*
 * Connects to an eXact Scan device through IInstrumentConnectionAries, choosing USB or Bluetooth
 * from the instrument options, and ties a keep-alive timer to the connection state. The
 * constructor registers the device with the timer and subscribes to the timer's disconnect event
 * and to the driver's status changes. Connecting starts the timer, and disconnecting stops it.
 * Disconnects detected by the timer are passed on to the registered listeners. After connecting,
 * the device is validated and switched to home or tethered mode; if any of that fails, the device
 * is disconnected and the exception is rethrown.
 */
using System;
using ATSIICore.Connection.Exact;
using ATSIICore.Connection.Handheld;
using ATSIICore.Util;
using AlraLio.Utility;

namespace ATSIICore.Measurement.ZoneControl
{
    public class ExactScanConnectionCreator : IReconnectConnection, IIsConnected, IConnectionCreator, IDisposable, IDisconnectConnection, IInstrumentDisconnect, IKeepAliveStopper, Handheld.IHandheldConnectionStatus
    {
        private readonly IInstrumentConnectionAries _connection;
        private readonly IInstrumentOptions _instrumentOptions;
        private bool _isDisposed;
        private InstrumentDisconnectDelegate _instrumentDisconnectListeners;
        private readonly IKeepAliveTimer _keepAliveTimer;

        public ExactScanConnectionCreator(IInstrumentConnectionAries connection, IInstrumentOptions instrumentOptions, IKeepAliveTimer keepAliveTimer)
        {
            _connection = connection;
            _instrumentOptions = instrumentOptions;
            _keepAliveTimer = keepAliveTimer;
            _keepAliveTimer.SetInstrument(connection);
            // Every disconnect event raised by the timer is turned into a call to the registered
            // listeners.
            _keepAliveTimer.InstrumentDisconnectEvent += OnKeepAlive;

            // Status changes reported by the driver start or stop the keep-alive timer, so the
            // timer follows connects and drops that this class did not start.
            _connection.ConnectionStatusChanged += OnConnectionStatusChanged;
        }

        public bool IsConnected()
        {
            return _connection.IsDeviceConnected();
        }

        public bool Reconnect(string connection, uint uiPort)
        {
            DisposeConnection();
            EstablishConnection(connection);
            return IsConnected();
        }

        public EConnectionType ConnectionType { get { return GetConnectionType(); } }

        public bool CreateConnection(string name, uint port, ref int statusCode)
        {
            return true;
        }

        /// <summary>
        /// The order matters. The device is connected and the timer started before validation, so
        /// the validation checks can talk to the device. The catch then undoes both.
        /// </summary>
        public void EstablishConnection(string name)
        {
            if (_instrumentOptions.ConnectHandheldThroughUSB())
            {
                _connection.ConnectUsb();
            }
            else
            {
                _connection.ConnectBluetooth(_instrumentOptions.GetHandheldBluetoothIdentifier());
            }
            SetIsConnected(true);
            try
            {
                ExactUtility.CheckForValidExactDevice(_connection);
                ExactUtility.CheckDeviceIsScanningCompliant();

                if (ATSIIAppsHelper.IsAutoScan())
                {
                    ExactUtility.SetExactToHomeMode();
                }
                else
                {
                    ExactUtility.SetExactToTetheredMode();
                }
            }
            catch
            {
                DisconnectDevice();
                throw;
            }
        }

        private void DisconnectDevice()
        {
            _connection.DisconnectDevice();
            SetIsConnected(false);
        }

        public bool StopKeepAlive()
        {
            return _keepAliveTimer.Stop();
        }

        /// <summary>
        /// StopTimer is used here, while StopKeepAlive calls Stop on the timer instead.
        /// </summary>
        private void SetIsConnected(bool isConnected)
        {
            if (isConnected)
            {
                _keepAliveTimer.Start();
            }
            else
            {
                _keepAliveTimer.StopTimer();
            }
        }

        public uint GetEthernetPort()
        {
            return 0;
        }

        public string GetConnectionName()
        {
            return "";
        }

        public void SetInstrumentName(string name)
        {

        }

        /// <summary>
        /// The device is sent back to its menu screen before the link is closed, so this needs a
        /// live connection.
        /// </summary>
        public void Disconnect()
        {
            // return ExactScan to Menu screen
            _connection.SendCommand("Menu Go Home");
            DisconnectDevice();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disconnect runs at most once, and only on the disposing path. _isDisposed is set even
        /// when disposing is false, so a later Dispose() will not disconnect.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    Disconnect();
                }
            }
            _isDisposed = true;
        }

        /// <summary>
        /// The connection check avoids sending the menu command to a device that is already gone.
        /// </summary>
        private void DisposeConnection()
        {
            if (IsConnected())
            {
                Disconnect();
            }
        }          

        public void AddInstrumentDisconnectListener(InstrumentDisconnectDelegate del)
        {
            _instrumentDisconnectListeners += del;
        }

        public void RemoveInstrumentDisconnectListener(InstrumentDisconnectDelegate del)
        {
            _instrumentDisconnectListeners -= del;
        }

        /// <summary>
        /// The bool from the timer is ignored; every timer disconnect event notifies the listeners.
        /// </summary>
        private void OnKeepAlive(bool b)
        {
            FireDisconnect();
        }

        private void FireDisconnect()
        {
            // The delegate is copied to a local first, so a listener removed between the null
            // check and the call cannot cause a null invoke.
            var disconnect = _instrumentDisconnectListeners;
            if (disconnect != null)
            {
                disconnect();
            }
        }

        #region [IConnectionCreator]
        public bool IsDeviceConnected { get { return IsConnected(); } }
        public bool IsDensityOnlyDevice { get { return false; } }
        /// <summary>
        /// Once connected, the type is read from the current options rather than from how the
        /// connection was made. If the USB option changes after connecting, the reported type
        /// changes with it.
        /// </summary>
        public EConnectionType GetConnectionType()
        {
            if (!IsConnected())
            {
                return EConnectionType.None;
            }
            if (!_instrumentOptions.ConnectHandheldThroughUSB())
            {
                return EConnectionType.Bluetooth;
            }
            return EConnectionType.USB;
        }
        #endregion

        #region Event responses

        private void OnConnectionStatusChanged(bool isConnected)
        {
            SetIsConnected(isConnected);
        }

        #endregion        
    }
}
