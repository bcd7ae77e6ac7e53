/*
 * Lists the ways a handheld instrument can be linked, with None as zero.
 */
namespace ATSIICore.Connection.Handheld
{
    /// <summary>
    /// Connection type
    /// </summary>
    public enum EConnectionType
    {
        None = 0,
        Serial = 1,
        USB = 2,
        Bluetooth = 3,
        TcpIp = 4,
    }
}
