/*
 * Color bar recognition state: lock patch index and position, alignment, an is-set check, a reset,
 * and handling of deleted sheets.
 */
using ColorBar;

namespace ATSIICore.Jobs
{
    public interface IRecognitionInformation : ISetRecognitionInformation, ISheetDeletedListener
    {
        uint LockPatchIndex { get; }
        double LockPatchXPosition { get; }
        EAlignment Alignment { get; }
        bool IsRecognitionSet();
        void ClearColorbarRecognitionInformation();
    }
}
