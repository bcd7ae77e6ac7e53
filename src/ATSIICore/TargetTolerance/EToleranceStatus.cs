using System;

namespace ATSIICore.TargetTolerance
{
    /// <summary>
    ///  Enum defining the various states for the patch tolerance status
    /// </summary>
    public enum EToleranceStatus
    {
        /// <summary>
        /// StatusNotSet is -1, so StatusOK is 0, StatusActionExceeded 1 and StatusControlExceeded
        /// 2. A default-initialized value is therefore StatusOK, not StatusNotSet.
        /// </summary>
        StatusNotSet = -1,
        StatusOK,
        StatusActionExceeded,
        StatusControlExceeded
    }
}
