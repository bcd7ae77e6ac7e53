/*
 * Combines connect/disconnect, connection status, listener registration and calibration into one
 * manager contract. It adds setup, a virtual mode check and measurement-start notification. Its
 * BroadcastBytes and measurement-start members have the same signatures as those on
 * IHandheldDevice, so a manager can pass them through to the device. Options and the cal-space
 * holder come in through setter methods rather than constructor arguments.
 */
using ATSIICore;
using ATSIICore.Connection.Handheld;
using ATSIICore.Util;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;

namespace Handheld
{
    public interface IHandheldDeviceManager: IHandheldConnectDisconnect, IHandheldConnectionStatus, IHandheldDeviceEventListener, IHandheldCalibrate
    {
        bool IsVirtualMode();
        void BroadcastBytes(byte[] reflBytes, byte[] polarizedReflBytes, ECalSpaceType calSpaceType);
        void SetInstrumentOptions(IInstrumentOptions instrumentOptions);
        void SetCurrentSystemHolders(ICurrentSystemCalSpaceType currentSystemCalSpaceType);
        void Initialize();
        void RemoveDevice();

        void AutoConfigureDevice();
        void StoreLastConnectedPort(string strPort, bool bIsSerial);
        bool IsHandheldEnabled();

        /// <summary>
        /// Settable here, separately from IInstrumentOptions.GetHandheldModel and SetHandheldModel.
        /// </summary>
        EHandheldType ActiveHandheldModel { get; set; }

        #region Measurement Start Notification 
        bool HandheldMeasurementStartNotificationSupported { get; } 
        void UpdateConnectionStatus(bool isConnected);

        void AddHandheldMeasurementStartListener(GenericEventHandler handler);
        void RemoveHandheldMeasurementStartListener(GenericEventHandler handler);
        void RemoveAllHandheldMeasurementStartListeners();
        void BroadcastHandheldMeasurementStart();

        void AddAllStoredMeasurementStartListeners();
        
        #endregion
    }
}
