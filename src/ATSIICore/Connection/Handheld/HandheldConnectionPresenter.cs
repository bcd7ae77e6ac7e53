/*
 * Drives a handheld-instrument connection dialog. The constructor wires view events to handlers,
 * and those handlers read and write connection settings on the model and push enabled and selected
 * states back into the view. The branch taken depends on _model.IsExactActiveHandheld():
 * eXact-type devices connect over USB or Bluetooth, and other devices connect through the
 * instrument or through a chosen COM port. Connecting and eXact calibration run inside
 * _shower.ShowWaitDialog, using small ILongTask classes that cast their argument back to the
 * object passed with them. Most handlers report exceptions in message boxes, and their finally
 * blocks reset the pressed button and recompute which of Connect, Calibrate and Disconnect are
 * enabled.
 */
using System;
using ATSIICore.Connection.Exact;
using ColorMeterMeasurementLib;
using GenericGUI;
using global::Handheld;
using ISO13655Lib;
using AlraLio.XdsIII;

namespace ATSIICore.Connection.Handheld
{
    public class HandheldConnectionPresenter 
    {
        private readonly IHandheldConnectionView _view;
        private readonly IHandheldConnectionModel _model;
        private readonly IShowerWait _shower;
        private readonly IHandheldCalSpaceNagShower _handheldCalSpaceNagShower;
        private readonly IHandheldCalibrate _calibrateModel;
        /// <summary>
        /// Number of ports from the last UpdateComPorts call; OnThroughSerialPort uses it to decide
        /// whether index 0 can be selected.
        /// </summary>
        private int _iComPortCount;

        #region "constructors"

        /// <summary>
        /// handheldCalSpaceNagShower is not null-checked, and it is used only when a
        /// MismatchedCalSpaceException is caught. InitView runs before AddListeners, so the first
        /// view setup happens before any view event reaches a handler.
        /// </summary>
        public HandheldConnectionPresenter(IHandheldConnectionView view, IHandheldConnectionModel model, IHandheldCalibrate calibrateModel, IShowerWait shower, IHandheldCalSpaceNagShower handheldCalSpaceNagShower)
        {
            if (view == null) throw new ArgumentNullException("view");
            if (model == null) throw new ArgumentNullException("model");
            if (calibrateModel == null) throw new ArgumentNullException("calibrateModel");
            if (shower == null) throw new ArgumentNullException("shower");
            
            _view = view;
            _model = model;
            _calibrateModel = calibrateModel;
            _shower = shower;
            _handheldCalSpaceNagShower = handheldCalSpaceNagShower;
            
            InitView();
            AddListeners();
            
        }
        #endregion
        #region "private functions"
        /// <summary>
        /// For eXact devices, the serial-port widgets are not touched. Otherwise the USB/Bluetooth
        /// choice is hidden and the serial controls are set from the model.
        /// </summary>
        private void InitView()
        {
            if (_model.IsExactActiveHandheld())
            {
                InitViewForExacts();
                return;
            }
            _view.ConnectThroughBluetoothUSBVisible = false;

            bool connectedThroughInstrument = _model.GetConnectedThroughInstrument();

            UpdateThroughInstrumentEnabledState(connectedThroughInstrument);
            // The negation means a port is restored or preselected only when the saved mode is
            // serial, not through the instrument.
            UpdateComPorts(!connectedThroughInstrument);
            RefreshSerialWidgetsEnabled();
        }

        private void InitViewForExacts()
        {
            _view.ConnectThroughBluetoothUSBVisible = true;
            _view.ConnectThroughBluetoothVisible = true;
            _view.ConnectThroughWirelessLabel = _model.GetConnectThroughWirelessLabel();
            _view.AvailableWirelessDevicesTitle = _model.GetAvailableWirelessDevicesLabel();
            UpdateUSBConnectionView();
            UpdateActionButtons(_model.IsDeviceConnected);
        }

        private void UpdateUSBConnectionView()
        {
            // Passes the model's stored preference; USB is still forced when no Bluetooth devices
            // are found.
            UpdateConnectThroughUSBOrBluetoothState(_model.ConnectThroughUSB);
        }
        
        private void AddListeners()
        {
            _view.CloseView += OnClose;
            _view.ThroughInstrument += OnThroughInstrument;
            _view.ThroughSerialPort += OnThroughSerialPort;
            _view.ComPortChanged += OnComPortChanged;
            _view.Connect += OnConnect;
            _view.Calibrate += OnCalibrate;
            _view.Disconnect += OnDisconnect;
            _view.ConnectThroughUSBEvent += OnConnectThroughUSBOptionSelected;
            _view.ConnectThroughBluetoothEvent += OnConnectThroughBluetoothOptionSelected;
            _view.BluetoothDeviceSelectedEvent += OnBluetoothDeviceSelected;
        }

        private void OnClose()
        {
            try
            {
                _view.Close();
            }
            catch (Exception ex)
            {
                _shower.PopupErrorMessageBox(ex);
            }            
        }
        
        private void OnCalibrate()
        {
            try
            {
                if (_model.IsExactActiveHandheld())
                {
                    CalibrateExactDevice();
                }
                else
                {
                    CalibrateLegacyHandheldDevice();
                }
            }
            catch (Exception ex)
            {
                _shower.PopupErrorMessageBox(ex);
            }
            finally
            {
                // Runs whether calibration succeeded or failed, so the Calibrate button never
                // stays pressed.
                _view.SelectedCalibrateButton = false;
            }
        }

        /// <summary>
        /// The instruction text depends on whether the handheld type is ARIES. If ShowWaitDialog
        /// throws, the success message is skipped and the exception reaches OnCalibrate's catch.
        /// </summary>
        private void CalibrateExactDevice()
        {
            if (_model.GetHandHeldType() == ExConsts.HHType.ARIES)
            {
                _shower.PopupMessageBoxWithTitle(
                    ResourceBundleATSIICore.GetResourceBundle().GetString("AriesCalibrationInstructions"),
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Handheld Calibration"));
            }
            else
            {
                _shower.PopupMessageBoxWithTitle(
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Exact2CalibrationInstructions"),
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Handheld Calibration"));
            }
            _shower.ShowWaitDialog(new CalibrateInstrumentLongTask(), _calibrateModel,
                ResourceBundleATSIICore.GetResourceBundle().GetString("Calibrating Instrument"));
            _shower.PopupMessageBoxWithTitle(
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Calibration was successfully completed."),
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Handheld Calibration"));
        }

        private void CalibrateLegacyHandheldDevice()
        {
            // The legacy path calls CalibrateDevice directly, without a wait dialog, and then
            // tells the user to follow the handheld's own prompts.
            _calibrateModel.CalibrateDevice();
            _shower.PopupMessageBoxWithTitle(
                ResourceBundleATSIICore.GetResourceBundle().GetString("Check your handheld and follow the instructions displayed."),
                ResourceBundleATSIICore.GetResourceBundle().GetString("Handheld Calibration"));
        }
        
        private void UpdateConnectThroughUSBOrBluetoothState(bool connectThroughUSB)
        {
            string[] availableBluetoothDevices = _model.GetAvailableBluetoothDevices();
            _view.SetAvailableBluetoothDevices(availableBluetoothDevices);
            // USB is chosen when requested or when the list is empty. For example, picking
            // Bluetooth with zero devices found puts the view back on USB; the model's
            // ConnectThroughUSB is not changed by this fallback.
            if (connectThroughUSB || availableBluetoothDevices.Length == 0)
            {
                UpdateViewForUSBSelected();
                return;
            }
            UpdateViewForBluetoothSelected(availableBluetoothDevices);
        }

        private void UpdateViewForUSBSelected()
        {
            _view.ConnectThroughUSBSelected = true;
            _view.ConnectThroughBluetoothSelected = false;
            _view.BluetoothOptionsEnabled = false;
            UpdateConnectionButtonStatusForUSBSelected();
        }

        private void UpdateViewForBluetoothSelected(string[] availableBluetoothDevices)
        {
            _view.ConnectThroughUSBSelected = false;
            _view.ConnectThroughBluetoothSelected = true;
            _view.SetAvailableBluetoothDevices(availableBluetoothDevices);
            _view.BluetoothOptionsEnabled = true;
            _view.BluetoothConnectionName = _model.BluetoothConnectionName;
            UpdateConnectionButtonStatusForBluetoothSelected();
        }

        /// <summary>
        /// true disables the serial port list and deselects the serial-port button; false does the
        /// opposite.
        /// </summary>
        private void UpdateThroughInstrumentEnabledState(bool bEnabledState)
        {
            _view.EnabledSerialPortListBox = !bEnabledState;
            _view.SelectedThroughSerialPortBtn = !bEnabledState;
        }
        private void UpdateComPorts(bool bIsSerial)
        {
            // Port detection runs on each call. The selected-port logic below runs only for the
            // serial mode.
            string[] coms = _model.GetAvailableComPorts();

            _iComPortCount = coms.Length;
            _view.SetAvailableComPorts(coms);

            //The ports are detected when app starts so re-detecting the ports disconnects the non-serial(Wireless/USB) handheld device.
            //So to avoid the disconnection we just append available ports while connected thru USB/Wireless
            if (bIsSerial)
            {
                var lastConnectedPortName = _model.LastConnectedPortName;

                var connected = false;
                // Example: coms = {"COM1","COM3"} with last port "COM3" selects index 1. A last
                // port "COM7" is not found, so index 0 is used. An empty list selects nothing.
                if ((lastConnectedPortName != null) && (lastConnectedPortName != ""))
                {
                    for (var iCnt = 0; iCnt < _iComPortCount; iCnt++)
                    {
                        if (coms[iCnt].Equals(lastConnectedPortName))
                        {
                            _view.SetSelectedComPortIndex(iCnt);
                            // The handler is called directly so the model's selected port follows
                            // the index just set in the view.
                            OnComPortChanged();
                            connected = true;
                            break;
                        }
                    }
                }
                if (!connected)
                {
                    if (_iComPortCount > 0)
                    {
                        _view.SetSelectedComPortIndex(0);
                        OnComPortChanged();
                    }
                }

            }
        }
        private void OnConnectThroughUSBOptionSelected()
        {
            try
            {
                // Only the USB option writes the model here. The Bluetooth choice reaches the
                // model only when Connect is pressed (ConnectUSBOrBluetoothHandheldDevice).
                _model.ConnectThroughUSB = true;
                UpdateConnectThroughUSBOrBluetoothState(true);
            }
            catch (Exception ex)
            {
                _shower.PopupErrorMessageBox(ex);
            }
        }

        private void OnConnectThroughBluetoothOptionSelected()
        {
            try
            {
                // Passing false can still end with USB selected if no Bluetooth devices are
                // available.
                UpdateConnectThroughUSBOrBluetoothState(false);
            }
            catch(Exception ex)
            {
                _shower.PopupErrorMessageBox(ex);
            }
        }

        private void OnBluetoothDeviceSelected()
        {
            try
            {
                UpdateConnectionButtonStatusForBluetoothSelected();
            }
            catch (Exception ex)
            {
                _shower.PopupErrorMessageBox(ex);
            }
        }

        private void UpdateConnectionButtonStatusForUSBSelected()
        {
            _view.EnabledConnectBtn = !_model.IsDeviceConnected;
        }

        private void UpdateConnectionButtonStatusForBluetoothSelected()
        {
            // Connect needs a non-empty Bluetooth connection name and no device already connected.
            _view.EnabledConnectBtn = !string.IsNullOrEmpty(_view.BluetoothConnectionName) && !_model.IsDeviceConnected;
        }

        private void OnThroughInstrument()
        {
            try
            {
                _model.SetConnectedThroughInstrument(true);
                // Reads the flag back from the model rather than reusing true, so the view
                // reflects what the model stored.
                UpdateThroughInstrumentEnabledState(_model.GetConnectedThroughInstrument());
            }
            catch (Exception ex)
            {
                _shower.PopupErrorMessageBox(ex);
            }
        }

        private void OnThroughSerialPort()
        {
            try
            {
                _model.SetConnectedThroughInstrument(false);
                UpdateThroughInstrumentEnabledState(_model.GetConnectedThroughInstrument());

                // A value below 0 falls back to the first port when any exist. Unlike
                // UpdateComPorts, this only moves the view selection and does not push the index
                // to the model.
                int selectedPort = _model.GetSelectedPort();
                if (selectedPort > -1)
                {
                    _view.SetSelectedComPortIndex(selectedPort);
                }
                else if (_iComPortCount > 0)
                {
                    _view.SetSelectedComPortIndex(0);
                }
            }
            catch (Exception ex)
            {
                _shower.PopupErrorMessageBox(ex);
            }            
            
        }

        private void OnComPortChanged()
        {
            try
            {
                // Stores the view's current index in the model; it is called both by the view
                // event and directly from UpdateComPorts.
                _model.SetSelectedComPort(_view.GetSelectedComPortIndex());
            }
            catch (Exception ex)
            {
                _shower.PopupErrorMessageBox(ex);
            }            
        }
        
        /// <summary>
        /// There is no catch here, so an exception from IsExactActiveHandheld propagates, but the
        /// finally block still refreshes the buttons.
        /// </summary>
        private void OnConnect()
        {
            try
            {
                if (_model.IsExactActiveHandheld())
                {
                    ConnectUSBOrBluetoothHandheldDevice();
                }
                else
                {
                    ConnectSerialHandheldDevice();
                }
            }
            finally
            {
                UpdateActionButtons(_model.IsDeviceConnected);
            }
        }

        private void ConnectUSBOrBluetoothHandheldDevice()
        {
            // Read before the try block so the catch-all can choose a USB or Bluetooth failure
            // message.
            var connectUSB = _view.ConnectThroughUSBSelected;
            try
            {
                if (!connectUSB)
                {
                    _model.ConnectThroughUSB = false;
                    _model.BluetoothConnectionName = _view.BluetoothConnectionName;
                }
                _shower.ShowWaitDialog(new ConnectThroughInstrumentLongTask(), _model, ResourceBundleATSIICore.GetResourceBundle().GetString("Connecting to handheld instrument"));
                // The view closes only when the wait dialog returns normally; any exception skips
                // this line.
                _view.Close();
            }
            catch (MismatchedCalSpaceException ex)
            {
                // The specific exception types are caught first; any other exception falls to the
                // generic message in ShowConnectionFailure.
                _handheldCalSpaceNagShower.HandleMismatchedCalSpaceException(ex);
            }
            catch (ExactConnectionException ex)
            {
                _shower.PopupMessageBoxWithTitle(ex.Message, ResourceBundleATSIICore.GetResourceBundle().GetString("Connection Failure"));
            }
            catch
            {
                ShowConnectionFailure(connectUSB);
            }
            finally
            {
                _view.SelectedConnectButton = false;
            }
        }

        /// <summary>
        /// Builds one message from two resource strings: a common failure text plus a hint that
        /// depends on the transport. For Bluetooth, the hint is the ARIES-specific one or the Wi-Fi
        /// one.
        /// </summary>
        private void ShowConnectionFailure(bool connectUSB)
        {
            if (connectUSB)
            {
                _shower.PopupMessageBoxWithTitle(ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to connect to handheld device. Please close any other application that might be using the device and try again.") +
                                            ResourceBundleATSIICore.GetResourceBundle().GetString("Please ensure that the appropriate cables are connected and the device is powered on."),
                                            ResourceBundleATSIICore.GetResourceBundle().GetString("Connection Failure"));
            }
            else
            {
                if (_model.GetHandHeldType() == ExConsts.HHType.ARIES)
                {
                    _shower.PopupMessageBoxWithTitle(ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to connect to handheld device. Please close any other application that might be using the device and try again.") +
                                        ResourceBundleATSIICore.GetResourceBundle().GetString("BluetoothMoreMessage"),
                                        ResourceBundleATSIICore.GetResourceBundle().GetString("Connection Failure"));
                }
                else
                {
                    _shower.PopupMessageBoxWithTitle(ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to connect to handheld device. Please close any other application that might be using the device and try again.") +
                                        ResourceBundleATSIICore.GetResourceBundle().GetString("WifiErrorMoreMessage"),
                                        ResourceBundleATSIICore.GetResourceBundle().GetString("Connection Failure"));

                }
            }
        }

        private void ConnectSerialHandheldDevice()
        {
            // Starts as false so the catch block can still call UpdateComPorts(true) if
            // GetConnectedThroughInstrument itself threw.
            bool connectedThroughInstrument = false;
            try
            {
                connectedThroughInstrument = _model.GetConnectedThroughInstrument();
                // When the connection is through the instrument, nothing is attempted here; only
                // the finally block runs.
                if (!connectedThroughInstrument)
                {
                    if (_model.IsAvailablePort())
                    {
                        _shower.ShowWaitDialog(new ConnectThroughComPortLongTask(), _model, ResourceBundleATSIICore.GetResourceBundle().GetString("Connecting to handheld instrument"));
                        _view.Close();
                    }
                    else
                    {
                        _shower.PopupMessageBoxWithTitle(
                            ResourceBundleATSIICore.GetResourceBundle().GetString(
                                "COM port either does not exist or is being used by another application. Please close any other application that might be using the port and try again. If the problem persists, try another port."),
                            ResourceBundleATSIICore.GetResourceBundle().GetString("Connection Failure"));

                    }
                }

            }
            catch (MismatchedCalSpaceException ex)
            {
                _handheldCalSpaceNagShower.HandleMismatchedCalSpaceException(ex);
            }
            catch
            {
                _shower.PopupMessageBoxWithTitle(
                            ResourceBundleATSIICore.GetResourceBundle().GetString(
                                "Failed to connect to handheld device. Please close any other application that might be using the device and try again."),
                            ResourceBundleATSIICore.GetResourceBundle().GetString("Connection Failure"));
                // Re-detects ports after a failure, which reselects the last connected port if it
                // is still listed.
                UpdateComPorts(!connectedThroughInstrument);
            }
            finally
            {
                _view.SelectedConnectButton = false;
                RefreshSerialWidgetsEnabled();
            }
        }

        private void OnDisconnect()
        {
            try
            {
                // A failure shows a fixed message instead of the exception text; the buttons are
                // recomputed afterwards from the model's actual connected state.
                _model.Disconnect();
            }
            catch
            {
                _shower.PopupMessageBoxWithTitle(
                      ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to disconnect from handheld device."),
                        ResourceBundleATSIICore.GetResourceBundle().GetString("Disconnect Failure"));
            }
            finally
            {
                _view.SelectedDisconnectButton = false;
                UpdateActionButtons(_model.IsDeviceConnected);
                RefreshSerialWidgetsEnabled();
            }
            
        }

        ///<summary>
        ///Turn DISCONNECT button available (from the onset) if the handheld is still connected handheld.
        ///This is added (new) to fix the limitation of handheld application to be connected with the handheld all time.
        ///</summary>

        private void RefreshSerialWidgetsEnabled()
        {
            var bIsConnected = _model.IsDeviceConnected;

            UpdateActionButtons(bIsConnected);

            // While connected through the instrument, the serial option is locked. After a
            // disconnect, it is always enabled again.
            if (bIsConnected) // is connected
            {
                bool bThroughInstrument = _model.GetConnectedThroughInstrument();

                //if connected through instrument don't allow serial changes
                //else connected through serial port
                _view.SelectedThroughSerialEnabled = !bThroughInstrument;
            }
            else
            {
                _view.SelectedThroughSerialEnabled = true;
            }
        }

        /// <summary>
        /// Calibrate is enabled only when connected and _calibrateModel.CalibrationSupported is
        /// true. For eXact devices not set to USB, the Connect state is then recomputed by the
        /// Bluetooth-name rule, which still yields false while connected.
        /// </summary>
        private void UpdateActionButtons( bool bConnectedState)
        {
            _view.EnabledConnectBtn = !bConnectedState;
            _view.EnabledCalibrateBtn = bConnectedState && _calibrateModel.CalibrationSupported;
            _view.EnabledDisconnectBtn = bConnectedState;
            if (_model.IsExactActiveHandheld() && !_model.ConnectThroughUSB)
            {
                UpdateConnectionButtonStatusForBluetoothSelected();
            }

        }

        /// <summary>
        /// obj must be the model passed next to this task in ShowWaitDialog; any other type makes
        /// the cast throw InvalidCastException.
        /// </summary>
        private class ConnectThroughInstrumentLongTask : ILongTask
        {
            public void DoTask(object obj)
            {
                ((IHandheldConnectionModel)obj).ConnectThroughInstrument();
            }
        }

        /// <summary>
        /// Paired with _calibrateModel in CalibrateExactDevice; the cast needs an
        /// IHandheldCalibrate.
        /// </summary>
        private class CalibrateInstrumentLongTask : ILongTask
        {
            public void DoTask(object obj)
            {
                ((IHandheldCalibrate)obj).CalibrateDevice();
            }
        }

        /// <summary>
        /// Paired with _model in ConnectSerialHandheldDevice; the cast needs an
        /// IHandheldConnectionModel.
        /// </summary>
        private class ConnectThroughComPortLongTask : ILongTask
        {
            public void DoTask(object obj)
            {
                ((IHandheldConnectionModel)obj).ConnectThroughComPort();
            }
        }
        #endregion


    }
}
