/*
 * Sends command bytes either without waiting or waiting for a reply, optionally bounded by
 * response size and timeout.
 */
namespace ATSIICore.Measurement.Capricorn
{
    public interface ICapricornIO
    {
        void SendAsync(byte[] buffer);
        SendResult SendAndReceive(byte[] buffer);
        SendResult SendAndReceive(byte[] buffer, int responseSize, uint timeout);
    }
}
