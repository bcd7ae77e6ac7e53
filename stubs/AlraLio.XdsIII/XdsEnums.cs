// Stand-in for the vendor library AlraLio.XdsIII: the enumerations of its instrument connection layer
// (message types, wire protocols and serial line settings).
namespace AlraLio.XdsIII
{
    // Kind of a message sent to an instrument; the value travels in the type byte of an ICP frame.
    public enum EIcpMessageType
    {
        Other = 0,
        Question = 1,
        eIcpCommandMessage = 2
    }

    // How the bytes of a message are put on the wire (see InstrumentConnection).
    public enum EProtocol
    {
        None = 0,   // raw bytes, no framing
        Ascii = 1,  // text lines ended by CR LF
        Icp = 2,    // STX-framed messages with device address, type, status and checksum
        ATSII = 3   // length-prefixed binary messages of the ATSII instruments (Capricorn)
    }

    // Parity of a serial line; values are those of System.IO.Ports.Parity.
    public enum EParity
    {
        None = 0,
        NoParity = 0
    }

    // Stop bits of a serial line; values are those of System.IO.Ports.StopBits.
    public enum EStopBits
    {
        One = 1,
        OneStopBit = 1
    }
}
