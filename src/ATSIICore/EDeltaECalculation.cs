/*
 * Delta E formula choices numbered 0 to 3, with -1 meaning none specified.
 */
namespace ATSIICore
{
    [EnumValidation(typeof(EDeltaECalculation))]
    public enum EDeltaECalculation
    {
        DELTA_E_NOT_SPECIFIED = -1,
        CIE_2000 = 0,
        CIE_94 = 1,
        CMC = 2,
        CIE_76 = 3
    }
}
