using System;
using ColorBar;

namespace ATSIICore.TargetTolerance
{
    /// <summary>
    /// Represents conditions during which retargeting may be done.
    /// </summary>
    public class RetargetContext
    {
        public RetargetContext()
        {
        }
        
        /// <summary>
        /// True if the current status of the RetargetContext allows the given patch type to be retargeted.
        /// </summary>
        /// <param name="patchType"></param>
        /// <returns></returns>
        public virtual Boolean IsRetargetCandidate(EPatchType patchType)
        {
            // Only SOLID patches are candidates; every other patch type returns false.
            return patchType == EPatchType.SOLID;
        }
    }
}
