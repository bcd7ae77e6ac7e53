using ATSIICore.Jobs;

using System.Collections;
using System.Data.SqlClient;

namespace ATSIICore.Sheets
{
    /// <summary> 
    /// Interface for SQL Databasse implementations of the sheets part of the DataSource 
    /// </summary>
    public interface IDBSheetsDataSource : ISheetsDataSource
    {
        /// <summary> Stores the OK Sheet into the Database</summary>
        int AddImportedOKSheet(SqlTransaction sqlTrans, IJobInfo jobInfo, IJobSheetSide sheetSide, Sheet sheet);
        /// <summary>
        /// Same as the overload above, but with the side given as a flag where true is front. Every
        /// member here takes the caller's SqlTransaction first.
        /// </summary>
        int AddImportedOKSheet(SqlTransaction sqlTrans, IJobInfo jobInfo, bool bIsFront, Sheet sheet);    
        
        /// <summary> Updates the Sheetnumbers for a given Sequence</summary>
        void UpdateSheetNumbers(SqlTransaction sqlTrans, IJobInfo jobInfo, bool bIsFront, int iSheetNumber);

        /// <summary> Sets the Sheetmodes for a given list of sheets </summary>
        void SetSheetModes(SqlTransaction sqlTrans, IJobInfo jobInfo, IJobSheetSide sheetSide, ArrayList sheets);

        /// <summary> Sets the Sheetmode for a single Sheet </summary>
        void SetSheetModeInDB(SqlTransaction sqlTrans, int iSheetSideID, ESheetState sheetState, int iSheetNumber);

        /// <summary> Returns true, if an OK Sheet has been imported </summary>
        bool IsOKSheetImported(SqlTransaction sqlTrans, IJobInfo jobInfo, IJobSheetSide sheetSide);
        /// <summary>
        /// bIsFront variant of the check above.
        /// </summary>
        bool IsOKSheetImported(SqlTransaction sqlTrans, IJobInfo jobInfo, bool bIsFront);

        /// <summary> Gets the identifier (TimeOfCreation) for the OK Sheet </summary>
        int GetOKSheetID(SqlTransaction sqlTrans, IJobInfo jobInfo, IJobSheetSide sheetSide);
        /// <summary>
        /// bIsFront variant of the lookup above.
        /// </summary>
        int GetOKSheetID(SqlTransaction sqlTrans, IJobInfo jobInfo, bool bIsFront);

        /// <summary> Deletes a sheet given by its Identifier (TimeOfCreation) </summary>
        void DeleteSheet(SqlTransaction sqlTrans, IJobInfo jobInfo, IJobSheetSide sheetSide, int iSheetNumber);
        /// <summary>
        /// Identifies the sheet by job ID and sheet ID instead of job info, side and sheet number.
        /// </summary>
        void DeleteSheet(SqlTransaction sqlTrans, int iJobID, int iSheetID);

        /// <summary> Sets the OK Sheet Number </summary>
        void SetOKSheetNumber(SqlTransaction sqlTrans, IJobInfo jobInfo, IJobSheetSide sheetSide, int iOKSheetNumber, ArrayList sheets);

        /// <summary>
        /// Write the reflectance measurement values to the database. 
        /// If this sheet is kay sheet also the transmission values and the substance spectral values are written; otherwise this values will not be changed.
        /// </summary>
        void StoreOKSheetRefls(SqlTransaction sqlTrans, IJobInfo jobInfo, IJobSheetSide sheetSide, int iOKSheetNumber, Sheet okSheet);

        /// <summary>
        /// Limited to the OK sheet of the given side, inside the caller's transaction.
        /// </summary>
        void DeleteColorSpectralDataForOKSheet(SqlTransaction sqlTrans, IJobInfo jobInfo, IJobSheetSide sheetSide);

        // Sheet Memo
        void SetSheetMemoInDB(SqlTransaction sqlTransaction, int iSheetSideID, string sheetMemo, int sheetNumber);
        /// <summary>
        /// Scores arrive already serialized as JSON. Here the sheet number comes before the text,
        /// while SetSheetMemoInDB has the text first, so check argument order.
        /// </summary>
        void SetSheetScoresInDB(SqlTransaction sqlTransaction, int iSheetSideID, int sheetNumber, string sheetScoresJson);
        /// <summary>
        /// Same argument order as SetSheetScoresInDB: the sheet number comes before the JSON.
        /// </summary>
        void SetSheetVisualScoresInDB(SqlTransaction sqlTransaction, int iSheetSideID, int sheetNumber, string sheetVisualScoresJson);
    }
}
