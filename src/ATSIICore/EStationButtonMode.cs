/*
 * Station button modes SCAN, SPOT, PAPER and CALIBRATE, numbered 0 to 3.
 */
namespace ATSIICore
{
    public enum EStationButtonMode
    {
        SCAN = 0,
        SPOT = 1,
        PAPER = 2,
        CALIBRATE = 3
    }
}
