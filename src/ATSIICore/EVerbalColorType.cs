/*
 * Verbal color notation: LAB (0) or LCH (1).
 */
namespace ATSIICore
{
    public enum EVerbalColorType
    {
        LAB = 0,
        LCH = 1
    }
}
