/*
 * Holds Ethernet settings: address mode, IP, netmask, gateway and two DNS addresses.
 */
using System.Runtime.InteropServices;
using AlraLio.Utility.Capricorn;

namespace ATSIICore.Measurement.Capricorn
{
    /// <summary>
    /// Pack = 1 lays fields out in declared order without padding, so reordering them changes the
    /// marshalled bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TCapricornEthernetConfiguration
    {
        public EAddressMode addressMode;
        public TIPv4Address ipAddress;
        public TIPv4Address netMask;
        public TIPv4Address gatewayAddress;
        public TIPv4Address primaryDNSAddress;
        public TIPv4Address secondaryDNSAddress;
    }
}
