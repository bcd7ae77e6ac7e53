/*
 * Adds connect, create-by-name-and-port, reconnect and disconnect to connection state, byte I/O
 * and disposal.
 */
using System;

namespace ATSIICore.Measurement.Capricorn
{
    public interface ICapricornInstrumentConnectionWrapper : ICapricornConnectionState, ICapricornIO, IDisposable
    {
        bool Connect();
        SimpleResult CreateConnection(string name, uint port);
        void Disconnect();
        bool ReconnectConnection(string name, uint port);
    }
}
