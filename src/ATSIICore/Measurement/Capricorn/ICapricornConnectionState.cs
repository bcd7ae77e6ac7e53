/*
 * Exposes a single query for whether the instrument connection is open.
 */
namespace ATSIICore.Measurement.Capricorn
{
    public interface ICapricornConnectionState
    {
        bool IsConnected();
    }
}
