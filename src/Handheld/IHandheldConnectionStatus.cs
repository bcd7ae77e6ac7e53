/*
 * Read-only connection state: whether connected, whether density-only, and the connection type.
 */
using ATSIICore.Connection.Handheld;

namespace Handheld
{
    public interface IHandheldConnectionStatus
    {
       bool IsDeviceConnected { get; }
       bool IsDensityOnlyDevice { get; }
       EConnectionType GetConnectionType();
    }
}
