/*
 * Stops the keep-alive and reports success as a boolean.
 */
namespace ATSIICore.Measurement
{
    public interface IKeepAliveStopper
    {
		  bool StopKeepAlive();
    }
}
