using System.Collections.Generic;
using ColorBar;

namespace ATSIICore.Targets
{
    /// <summary>
    /// Interface for determining editable targets
    /// </summary>
    public interface IEditableTargetDeterminer
    {
        /// <summary>
        /// Gets the list of editable targets per the standard in use
        /// </summary>
        List<EAttributeType> GetEditableTargets(EStandardType standardType);

        /// <summary>
        /// Gets the list of editable action tolerances per the standard in use
        /// </summary>
        List<EAttributeType> GetEditableActionTolerances(EStandardType standardType);

        /// <summary>
        /// Gets the list of editable control tolerances per the standard in use
        /// </summary>
        List<EAttributeType> GetEditableControlTolerances(EStandardType standardType);

        /// <summary>
        /// Returns true if the targets can be updated with a job scan
        /// otherwise false
        /// </summary>
        bool IsUpdateScanAllowed(EStandardType standardType);
    }
}
