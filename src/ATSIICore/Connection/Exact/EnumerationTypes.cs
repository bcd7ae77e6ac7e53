/*
 * Declares three measurement standard options, numbered 0, 1 and 2 by default.
 */
namespace ATSIICore.Connection.Exact
{ 
    public enum EMeasurementStandardType
    {
        M0M1,
        M2,
       M3
    }
}
