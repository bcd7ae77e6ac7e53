/*
 * Immutable pair of firmware-loading limits, the maximum buffer size and the maximum data packet
 * size, set once through the constructor. ToString lists the packet size first and then the buffer
 * size.
 */
namespace ATSIICore.Measurement.Capricorn
{
  public struct TCapricornFirmwareLoadingProperties
  {
    readonly int maximumBufferSize;
    readonly int maximumDataPacketSize;

    public TCapricornFirmwareLoadingProperties(int maximumBufferSize, int maximumDataPacketSize)
    {
      this.maximumBufferSize = maximumBufferSize;
      this.maximumDataPacketSize = maximumDataPacketSize;
    }

    public int MaximumDataPacketSize
    {
      get { return maximumDataPacketSize; }
    }

    public int MaximumBufferSize
    {
      get { return maximumBufferSize; }
    }

    public override string ToString()
    {
      return string.Format("Packet Size:  {0}, BufferSize:  {1}", MaximumDataPacketSize, MaximumBufferSize);
    }

  }
}
