using ATSIICore.Jobs;

using System.Collections;

namespace ATSIICore.Sheets
{
    /// <summary> Interface defining Database/File Access for the Sheetdata </summary>
    public interface ISheetsDataSource
    {
        /// <summary> Stores the OK Sheet </summary>
        int AddImportedOKSheet(IJobInfo jobInfo, IJobSheetSide sheetSide, Sheet sheet);

        /// <summary> Stores an additional Sheet for a given SequenceNumber </summary>
        int AddSheet(IJobInfo jobInfo, IJobSheetSide sheetSide, Sheet sheet, int iSheetNumber);

        /// <summary>
        /// Delets a sheet
        /// </summary>
        void DeleteSheet(IJobInfo jobInfo, IJobSheetSide sheetSide, int iSheetNumber);

  

        /// <summary>
        /// Sets the OK Sheet Number
        /// </summary>
        void SetOKSheetNumber(IJobInfo jobInfo, IJobSheetSide sheetSide, int iOKSheetNumber, ArrayList sheets);

        /// <summary> Updates the Sheet Numbers </summary>
        void UpdateSheetNumbers(IJobInfo jobInfo, bool bIsFront, int iSheetNumber);

        

        /// <summary> Sets the Sheetmodes for a given SideID  </summary>
        void SetSheetModes(IJobInfo jobInfo, IJobSheetSide sheetSide, ArrayList sheets);

       

        /// <summary> Returns true, if an OK-Sheet has been imported </summary>
        bool IsOKSheetImported(IJobInfo jobInfo, IJobSheetSide sheetSide);
        /// <summary>
        /// Same check with the side passed as a flag, where true is front, for callers that hold no
        /// IJobSheetSide. IDBSheetsDataSource repeats these members with a leading SqlTransaction.
        /// </summary>
        bool IsOKSheetImported(IJobInfo jobInfo, bool bIsFront);

      

        /// <summary> Gets the Identifier (TimeOfCreation) for the OK Sheet </summary>
        int GetOKSheetID(IJobInfo jobInfo, IJobSheetSide sheetSide);
        /// <summary>
        /// bIsFront variant of the OK sheet ID lookup. It returns the TimeOfCreation identifier,
        /// not a sheet number.
        /// </summary>
        int GetOKSheetID(IJobInfo jobInfo, bool bIsFront);

       

        /// <summary> Is used to process Sheetdata while on keys are on in Makeready </summary>
        void UpdateIsMakeReadyMode(IJobInfo jobInfo, bool bIsInMakeReadyMode, IJobSheetSide sheetSide);

        /// <summary> Is used to update sheet data when keys on/off status is changed in Makeready</summary>
        void UpdateSheetOnKeysOnOffStatusChange(int iJobID, int iSheetSideID, Sheet sheet, int icurrentSheetNumber, AlraLio.ColorEnumerations.ECalSpaceType jobCalSpaceType);
    }
}
