/*
 * Reconnects by connection name and port, and reports the connection type.
 */
using ATSIICore.Connection.Handheld;

namespace ATSIICore.Measurement
{
    public interface IReconnectConnection : IIsConnected
    {
        bool Reconnect(string connection, uint uiPort);
        EConnectionType ConnectionType { get; }
    }
}
