/*
 * A single check for whether a connection is currently up.
 */
namespace ATSIICore.Measurement
{
    public interface IIsConnected
    {
        bool IsConnected();
    }
}
