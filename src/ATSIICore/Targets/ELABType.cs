using System;

namespace ATSIICore.Targets
{
    /// <summary>
    /// Enum containing L*a*b* so that it can be used in tolerance calculations and in
    /// the target toleraznce user interface
    /// </summary>
    public enum ELABType
    {
        /// <summary>
        /// Implicit values are L 0, A 1 and B 2, in L*a*b* component order.
        /// </summary>
        L,
        A,
        B
    } 
}
