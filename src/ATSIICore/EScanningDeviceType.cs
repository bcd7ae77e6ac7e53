/*
 * Scanning device kind: AutoScan (0) or ManualScan (1).
 */
namespace ATSIICore
{
    public enum EScanningDeviceType
    {
        AutoScan = 0,
        ManualScan = 1
    }
}
