namespace Handheld
{
    public interface IHandheldConnectDisconnect
    {
        /// <summary>
        ///     Configures a device by the specified name or port as found by device.
        /// </summary>
        /// <param name="portStr">
        ///     An System.String containing the name of the
        ///     serial or USB port that the device is connected through.
        /// </param>
        /// <param name="bIsSerial">
        ///     A System.Boolean indicating that a serial or USB device is to be configured.
        ///     Specify true to configure a serial device, false for a USB device.
        /// </param>
        void ConfigureDevice(string portStr, bool bIsSerial);

        /// <summary>
        /// Used to determine if the last port connected is a serial port.
        /// </summary>
        /// <returns>True if the last port was serial.</returns>
        bool GetIsLastConnectPortSerial();
        /// <summary>
        /// The flag selects which remembered port is returned, serial or USB.
        /// </summary>
        string GetLastConnectedPort(bool bIsSerial);

        /// <summary>
        /// Takes no port, so it acts on whatever device is currently configured.
        /// </summary>
        void Disconnect();
    }
}
