/*
 * A single call that disconnects the instrument connection.
 */
namespace ATSIICore.Measurement
{
    public interface IDisconnectConnection
    {
		  void Disconnect();

    }
}
