/*
 * Holds the recognition result for a printed colorbar: the lock patch index, the lock patch X
 * position, the colorbar alignment, and the number of the sheet whose scan produced them. Each
 * value starts at a "not set" sentinel. The patch values and alignment arrive through the setters.
 * The sheet number is taken only from the first OnSheetScanned call while it is unset. Deleting
 * that sheet clears everything, and deleting an earlier sheet shifts the number down so it keeps
 * pointing at the same sheet.
 */
using ColorBar;

namespace ATSIICore.Jobs
{
    //
    //Class holding all information about printed colorbar recognition.
    //
    public class RecognitionScanHolder : IRecognitionInformation, ISetRecognitionInformation, ISheetDeletedListener
    {
        public const double LOCKPATCH_POS_NOT_SET = -1;
        public const uint LOCKPATCH_INDEX_NOT_SET = uint.MaxValue;
        public const int RECOGNITION_SCAN_NOT_SET = int.MaxValue;
        /// <summary>
        /// AutoAlignment is both the reset value and what IsCBAlignmentSet treats as unset, so
        /// IsRecognitionSet stays false while the alignment is AutoAlignment.
        /// </summary>
        public const EAlignment DEFAULT_ALIGNMENT = EAlignment.AutoAlignment;

        public RecognitionScanHolder()
        {
            // Without this, the field defaults (sheet 0, index 0) would differ from the sentinels
            // and count as set.
            ClearColorbarRecognitionInformation();
        }

        #region Implementation of IRecognitionInformation
        public virtual uint LockPatchIndex
        {
            get { return lockPatchIndex; }
        }

        public virtual double LockPatchXPosition
        {
            get { return lockPatchXPos; }
        }

        public virtual int RecognitionScanSheetNumber
        {
            get { return recognitionScanSheetNumber; }
        }

        public virtual EAlignment Alignment
        {
            get { return cbAlignment; }
        }

        public bool IsRecognitionSet()
        {
            // All four values must differ from their sentinels. A single unset value makes the
            // whole recognition unset.
            return IsLockPatchIndexSet() &&
                IsLockPatchXPositionSet() &&
                IsRecognitionScanSheetIDSet() &&
                IsCBAlignmentSet();
        }

        #endregion

        #region Implementation of ISetRecognitionInformation
        public virtual void SetLockPatchIndex(uint patchIndex)
        {
            lockPatchIndex = patchIndex;
        }

        public virtual void SetLockPatchXPosition(double lockPatchXPosition)
        {
            lockPatchXPos = lockPatchXPosition;
        }

        public void SetColorbarAlignment(EAlignment alignment)
        {
            cbAlignment = alignment;
        }
        #endregion

        #region private implementation
        private int recognitionScanSheetNumber;
        private double lockPatchXPos;
        private uint lockPatchIndex;
        private EAlignment cbAlignment;

        #endregion

        #region Implementation of IOnSheetScannedListener, IOnSheetDeletedListener
        public virtual void OnSheetScanned(int sheetNumber)
        {
            // Only the first sheet scanned after a clear is recorded. Later scans leave the number
            // unchanged until the information is cleared again.
            if (RecognitionScanSheetNumber == RECOGNITION_SCAN_NOT_SET)
            {
                recognitionScanSheetNumber = sheetNumber;
            }
        }

        public virtual void OnSheetDeleted(int sheetNumber)
        {
            if (sheetNumber == RecognitionScanSheetNumber)
            {
                ClearColorbarRecognitionInformation();
                return;
            }
            // Sheet numbers shift when an earlier sheet is removed. For example, with recognition
            // on sheet 5, deleting sheet 2 makes it 4, while deleting sheet 7 leaves it at 5. The
            // set check keeps the int.MaxValue sentinel from being decremented.
            if (IsRecognitionScanSheetIDSet() && sheetNumber < RecognitionScanSheetNumber)
            {
                recognitionScanSheetNumber--;
            }
        }
        #endregion

        private bool IsLockPatchIndexSet()
        {
            return LockPatchIndex != LOCKPATCH_INDEX_NOT_SET;
        }

        public void ClearColorbarRecognitionInformation()
        {
            recognitionScanSheetNumber = RECOGNITION_SCAN_NOT_SET;
            // These go through the virtual setters, so overrides also run here, including from the
            // constructor.
            SetLockPatchIndex(LOCKPATCH_INDEX_NOT_SET);
            SetLockPatchXPosition(LOCKPATCH_POS_NOT_SET);
            SetColorbarAlignment(EAlignment.AutoAlignment);
        }

        private bool IsRecognitionScanSheetIDSet()
        {
            return RecognitionScanSheetNumber != RECOGNITION_SCAN_NOT_SET;
        }
        private bool IsLockPatchXPositionSet()
        {
            // -1 is the same value as LOCKPATCH_POS_NOT_SET.
            return LockPatchXPosition != -1;
        }
        private bool IsCBAlignmentSet()
        {
            return Alignment != DEFAULT_ALIGNMENT;
        }
    }
}
