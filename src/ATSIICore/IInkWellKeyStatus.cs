using System;

namespace ATSIICore
{
    /// <summary>
    /// Managed ink key values enabled/disabled in View 4.0 for minidens
    /// </summary>
    public interface IInkWellKeyStatus : ICloneable
    {
        /// <summary>
        /// Two overloads, with an ink well number or by key alone; the type is also ICloneable.
        /// </summary>
        EPatchManagedStatus GetManagedStatus(int iInkWellNum, int iKey);

        EPatchManagedStatus GetManagedStatus(int iKey);
    }
}
