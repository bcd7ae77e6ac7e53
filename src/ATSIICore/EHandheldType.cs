/*
 * Handheld instrument kinds numbered 0 to 3, with -1 for Unknown.
 */
namespace ATSIICore
{
    public enum EHandheldType
    {
        Unknown = -1,
        Aries = 0,
        SpectroEye = 1,
        Handheld530 = 2,
        Exact2 = 3
    }
}
