/*
 * Graph display mode: ACTUAL (0) or DIFFERENCE_EXPANDED (1).
 */
namespace ATSIICore
{
    public enum EGraphMode
    {
        ACTUAL = 0,
        DIFFERENCE_EXPANDED = 1
    }
}
