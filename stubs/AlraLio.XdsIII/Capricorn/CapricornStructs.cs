// Stand-in for the vendor library AlraLio.Utility.Capricorn: the packed structures the Capricorn firmware
// exchanges with the host (an IPv4 address, the white calibration tile values).
using System.Runtime.InteropServices;

namespace AlraLio.Utility.Capricorn
{
    // An IPv4 address as the firmware stores it: four octets, most significant first.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TIPv4Address
    {
        public byte Octet1;
        public byte Octet2;
        public byte Octet3;
        public byte Octet4;

        public override string ToString()
        {
            return string.Format("{0}.{1}.{2}.{3}", Octet1, Octet2, Octet3, Octet4);
        }
    }

    // Reflectances of the white calibration tile, 31 values from 400 nm to 700 nm in 10 nm steps.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TCapricornCalibrationTileValues
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
        public double[] TileReflectances;
    }
}
