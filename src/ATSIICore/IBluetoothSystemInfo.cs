/*
 * Returns the names of available Bluetooth devices as a string array.
 */
namespace ATSIICore
{
    public interface IBluetoothSystemInfo
    {
        string[] GetAvailableBluetoothDevices();
    }
}
