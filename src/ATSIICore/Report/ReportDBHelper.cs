using System;
using System.Data;
using ATSIICore.TargetTolerance;
using ColorBar;

namespace ATSIICore.Report
{
    /// <summary>
    /// Reads the target a report shows for a patch: the OK-sheet target when the patch was retargeted
    /// (its type is a retarget candidate of the context and its ink well is selected for make-OK),
    /// otherwise the job target.
    /// </summary>
    public class ReportDBHelper
    {
        private readonly RetargetContext _retargetContext;

        public ReportDBHelper(RetargetContext retargetContext)
        {
            _retargetContext = retargetContext;
        }

        public double GetTarget(IDataReader reader, int iOkTargetOrdinal, int iTargetOrdinal, int iPatchTypeOrdinal, int iIsSelectedForMakeOKOrdinal)
        {
            if (!reader.IsDBNull(iOkTargetOrdinal)
                && !reader.IsDBNull(iIsSelectedForMakeOKOrdinal) && Convert.ToBoolean(reader.GetValue(iIsSelectedForMakeOKOrdinal))
                && _retargetContext != null && _retargetContext.IsRetargetCandidate((EPatchType)Convert.ToInt32(reader.GetValue(iPatchTypeOrdinal))))
            {
                return Convert.ToDouble(reader.GetValue(iOkTargetOrdinal));
            }
            return reader.IsDBNull(iTargetOrdinal) ? 0.0 : Convert.ToDouble(reader.GetValue(iTargetOrdinal));
        }
    }
}
