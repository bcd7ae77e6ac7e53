/*
 * Instrument connection calls covering the connected state, the SetIsConnectedTurnTrueToFalse
 * transition and a keep-alive send, each returning a bool.
 */
namespace ATSIICore.Connection
{
    public interface IKeepAliveInstrument
    {
        bool IsConnected();

        bool SetIsConnectedTurnTrueToFalse();

        bool SendKeepAliveCommand();
    }
}
