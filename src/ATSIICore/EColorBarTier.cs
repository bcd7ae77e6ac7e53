/*
 * Color bar tier, with BOTTOM as 0 and TOP as 1.
 */
namespace ATSIICore
{
    public enum EColorBarTier
    {
        BOTTOM = 0,
        TOP = 1
    }
}
