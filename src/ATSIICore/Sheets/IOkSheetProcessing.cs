using AlraLio.Utility;

namespace ATSIICore.Sheets
{
    /// <summary>
    /// Interface for OKSheetProcessing
    /// </summary>
    public interface IOkSheetBusinessLogic
    {
        /// <summary>
        /// Notify that the current Sheet is the OK Sheet; so that we can do all required actions
        /// </summary>
        void SetCurrentSheetAsOKSheet();

        /// <summary>
        /// Notfies about an OK Sheet Deletion. All actions necessary in consequence of this action will be done.
        /// </summary>
        void OKSheetDeleted();
    }
}
