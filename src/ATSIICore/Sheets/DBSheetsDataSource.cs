/*
 * Writes print-sheet measurements and sheet state to a SQL Server database through stored
 * procedures, all run on one shared SqlConnection. Most public operations come in pairs: one
 * overload opens a transaction on the connection, calls the overload that takes a SqlTransaction,
 * then commits, or rolls back and rethrows on failure. Storing a sheet cascades downward: insert
 * the sheet and read its new ID, then for each zone insert a zone row, its measured patches, each
 * patch's color data, and the zone's per-color averages. The commands for this cascade are built
 * and prepared once per call, then reused in the loops with only their parameter values changed.
 * The keys on/off path reuses the same zone lookup to delete patches, rebuild zone averages and
 * delete zones inside one transaction.
 */
using System;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using ATSIICore.Jobs;
using AlraLio.Utility.DB;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using AlraLio.XdsIII;
using AlraLioXdsIIIWrapper;
using AlraLio.Utility.Calculators;
using System.Collections.Generic;
using ColorBar;
using ATSIICore.Utility;

namespace ATSIICore.Sheets
{
	public class DBSheetsDataSource : IDBSheetsDataSource, ISheetsDataSource, IOKSheetDataSource
	{
		/// <summary>
		/// Timeout handed to the command helper for the sheet insert, zone, patch, color-data and
		/// zone-average commands and the OK-sheet spectral delete; other commands use the helper's
		/// default.
		/// </summary>
		private const int SHEETS_COMMAND_TIMEOUT= 300;

		/// <summary>
		/// Shared by every command this class builds; the class neither opens nor closes it, so it
		/// must already be open before any method that calls BeginTransaction, which ADO.NET
		/// rejects on a closed connection.
		/// </summary>
		private readonly SqlConnection m_connection= null;
		#region Constructor
		/// <summary>
		/// Internal, so only code in the same assembly can create an instance; a null connection is
		/// rejected at once rather than failing on the first command.
		/// </summary>
		internal DBSheetsDataSource(SqlConnection connection)
		{
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			m_connection = connection;
		}
		#endregion Constructor

		public void UpdateSheetNumbers(SqlTransaction trans, IJobInfo jobInfo, bool bIsFront, int iSheetNumber)
		{
			// The sheet side ID is derived from the job and the front/back flag; the procedure
			// then stores the given sheet number against that side.
			int iCurrentSheetSideID= ATSIIUtility.GetCurrentSheetSideID(jobInfo, bIsFront);
			SqlCommand cmdSelect= DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_SheetNumberUpdate");
			// ADO.NET requires a command on a connection with a pending local transaction to carry
			// that transaction, otherwise execution throws; every command here sets it for that
			// reason.
			cmdSelect.Transaction= trans;		
			
			cmdSelect.Parameters.AddWithValue("@ssID", iCurrentSheetSideID);
			cmdSelect.Parameters.AddWithValue("@snNumber", iSheetNumber);
			cmdSelect.ExecuteNonQuery();
		}

		public void UpdateSheetNumbers(IJobInfo jobInfo, bool bIsFront, int iSheetNumber)
		{
			// Transaction wrapper: on success the single call is committed; any exception rolls
			// back and is rethrown unchanged.
			SqlTransaction trans= m_connection.BeginTransaction();
			try
			{
				UpdateSheetNumbers(trans, jobInfo, bIsFront, iSheetNumber);
				trans.Commit();
			}
			catch
			{
				trans.Rollback();
				throw;
			}
		}

		public void UpdateIsMakeReadyMode(IJobInfo jobInfo, bool bIsInMakeReadyMode, IJobSheetSide sheetSide)
		{
			SqlTransaction trans= m_connection.BeginTransaction();
			try
			{
				UpdateIsMakeReadyMode(jobInfo, bIsInMakeReadyMode, sheetSide, trans);
				trans.Commit();
			}
			catch
			{
				trans.Rollback();
				throw;
			}
		}

		public void UpdateIsMakeReadyMode(IJobInfo jobInfo, bool bIsInMakeReadyMode, IJobSheetSide sheetSide, SqlTransaction trans)
		{
			// Both arguments are checked here, before the side ID is resolved, so a null fails
			// with a named argument instead of deeper inside the utility call.
			if (jobInfo == null)
			{	
				throw new ArgumentNullException("jobInfo");
			}

			if (sheetSide == null)
			{	
				throw new ArgumentNullException("sheetSide");
			}

			// The side ID comes from the job plus the side object; the private overload below only
			// needs that integer.
			int iCurrentSheetSideID= ATSIIUtility.GetCurrentSheetSideID(jobInfo, sheetSide);
			UpdateIsMakeReadyMode(iCurrentSheetSideID, bIsInMakeReadyMode, trans);
		}

		private void UpdateIsMakeReadyMode(int iSheetSideID, bool bIsInMakeReadyMode, SqlTransaction trans)
		{
			// Also used by AddImportedOKSheet, which passes true to switch the side into
			// make-ready mode when an OK sheet is imported.
			SqlCommand cmdSelect= DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_SetCurrentMode");
			cmdSelect.Transaction= trans;
			cmdSelect.Parameters.AddWithValue("@ssID", iSheetSideID);
			cmdSelect.Parameters.AddWithValue("@ssIsInMakeReadyMode", bIsInMakeReadyMode);
			cmdSelect.ExecuteNonQuery();
		}

		/// <summary>
		/// Resolves the side once and hands the whole ordered list to the virtual writer, so an
		/// override of SetSheetModesInDB changes both this path and SetOKSheetNumber.
		/// </summary>
		public void SetSheetModes(SqlTransaction trans, IJobInfo jobInfo, IJobSheetSide sheetSide, ArrayList sheets)
		{
			int iCurrentSheetSideID= ATSIIUtility.GetCurrentSheetSideID(jobInfo, sheetSide);
			SetSheetModesInDB(trans, iCurrentSheetSideID, sheets);
		}
		
		public void SetSheetModes(IJobInfo jobInfo, IJobSheetSide sheetSide, ArrayList sheets)
		{
			SqlTransaction trans= m_connection.BeginTransaction();
			try
			{
				SetSheetModes(trans, jobInfo, sheetSide, sheets);
				trans.Commit();
			}
			catch
			{
				trans.Rollback();
				throw;
			}
		}
		#region set sheet state
		/// <summary>
		/// Sheet numbers are 1-based positions in the list: for a list of three sheets the
		/// procedure is called with numbers 1, 2 and 3. Each element must be a Sheet, or the cast
		/// throws and the caller's transaction is rolled back; an empty list writes nothing.
		/// </summary>
		protected virtual void SetSheetModesInDB(SqlTransaction sqlTrans, int iSheetSideID, ArrayList sheets)
		{
			for (int i = 0; i < sheets.Count; i++)
			{
				SetSheetModeInDB(sqlTrans, iSheetSideID, ((Sheet)sheets[i]).GetState(), i+1);
			}
		}

		/// <summary>
		/// Writes one sheet's state keyed by side ID and sheet number; public and virtual, so it
		/// can also be called or overridden for a single sheet.
		/// </summary>
		public virtual void SetSheetModeInDB(SqlTransaction sqlTrans, int iSheetSideID, ESheetState sheetState, int iSheetNumber)
		{
			SqlCommand cmdSelect= DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_SetSheetMode");
			cmdSelect.Transaction= sqlTrans;
			cmdSelect.Parameters.AddWithValue("@ssID", iSheetSideID);
			cmdSelect.Parameters.AddWithValue("@snNumber", iSheetNumber);
			// The enum is cast to int so the procedure receives its numeric value.
			cmdSelect.Parameters.AddWithValue("@shState", (int)sheetState);
			cmdSelect.ExecuteNonQuery();
		}
		#endregion

		#region delete make ready sheet
		/// <summary>
		/// Deletes by sheet ID through sp_SheetDeleteByID, unlike the overloads below, which delete
		/// by side ID and sheet number through sp_SheetDelete.
		/// </summary>
		public void DeleteSheet(SqlTransaction trans, int iJobID, int iSheetID)
		{
			SqlCommand cmd = PrepareDeleteSheetByID(trans, iJobID, iSheetID);
			cmd.ExecuteNonQuery();
		}

		public void DeleteSheet(SqlTransaction trans, IJobInfo jobInfo, IJobSheetSide sheetSide, int iSheetNumber)
		{
			// The job ID comes from the job object and the side ID from the utility; both go to
			// the protected virtual overload, which is the override point for the by-number
			// delete.
			int iCurrentSheetSideID= ATSIIUtility.GetCurrentSheetSideID(jobInfo, sheetSide);
			DeleteSheet(trans, jobInfo.GetJobID(), iCurrentSheetSideID, iSheetNumber);
		}

		public void DeleteSheet(IJobInfo jobInfo, IJobSheetSide sheetSide, int iSheetNumber)
		{
			SqlTransaction trans= m_connection.BeginTransaction();
			try
			{
				DeleteSheet(trans, jobInfo, sheetSide, iSheetNumber);
				trans.Commit();
			}
			catch
			{
				trans.Rollback();
				throw;
			}
		}

		protected virtual void DeleteSheet(SqlTransaction sqlTrans, int iJobID, int iSheetSideID, int iSheetNumber)
		{
			this.PrepareDeleteSheet(sqlTrans, iJobID, iSheetSideID, iSheetNumber).ExecuteNonQuery();
		}

		/// <summary>
		/// Builds the by-number delete command in the caller's transaction and prepares it; the
		/// caller executes it once.
		/// </summary>
		private SqlCommand PrepareDeleteSheet(SqlTransaction sqlTrans, int iJobID, int iSheetSideID, int iSheetNumber)
		{
			SqlCommand cmdSheets = DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_SheetDelete");
			cmdSheets.Transaction= sqlTrans;

			cmdSheets.Parameters.AddWithValue("@jbID", iJobID);
			cmdSheets.Parameters.AddWithValue("@ssID", iSheetSideID);
			cmdSheets.Parameters.AddWithValue("@snNumber", iSheetNumber);
			cmdSheets.Prepare();
			return cmdSheets;
		}
		#endregion

		#region add ok or make ready sheet to db
		/// <summary>
		/// Inserts one sheet with all its zones, patches, color data and zone averages in a single
		/// transaction, records the given number as the job's current sheet, and returns the new
		/// sheet ID.
		/// </summary>
		public int AddSheet(IJobInfo jobInfo, IJobSheetSide sheetSide, Sheet sheet, int iSheetNumber)
		{
            // The whole operation runs inside a ThreadSafeSql scope, disposed when the block exits
            // on success or exception.
            using (new AlraLio.Utility.DB.ThreadSafeSql())
            {
                // Arguments are validated before any transaction is opened, so a null argument
                // leaves nothing to roll back.
                if (sheet == null)
                {	
                    throw new ArgumentNullException("sheet");
                }

                if (jobInfo == null)
                {
                    throw new ArgumentNullException("jobInfo");
                }

                if (sheetSide == null)
                {
                    throw new ArgumentNullException("sheetSide");
                }

                int iJobID = jobInfo.GetJobID();
                int iCurrentSheetSideID = ATSIIUtility.GetCurrentSheetSideID(jobInfo, sheetSide);

                // Everything from here to Commit shares this transaction; a failure in any zone,
                // patch or average insert undoes the sheet row as well.
                SqlTransaction trans = m_connection.BeginTransaction();
                int iSheetID;
                try
                {
                    SqlCommand cmdInsertSheet = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_connection, "sp_SheetsInsert", trans, SHEETS_COMMAND_TIMEOUT);
                    cmdInsertSheet.Parameters.AddWithValue("@ssID", iCurrentSheetSideID);
                    cmdInsertSheet.Parameters.AddWithValue("@snNumber", iSheetNumber);
                    // The state enum is passed directly, so AddWithValue infers the parameter type
                    // from the enum's underlying type.
                    cmdInsertSheet.Parameters.AddWithValue("@shState", sheet.GetState());
                    cmdInsertSheet.Parameters.AddWithValue("@shScanningDateTime", sheet.CreationTime);
                    cmdInsertSheet.Parameters.AddWithValue("@shIsEmpty", sheet.IsEmpty());
                    cmdInsertSheet.Parameters.AddWithValue("@shBarcode",sheet.Barcode);
                    // The helper adds a parameter named @RetVal; after execution it holds the new
                    // sheet's ID, which every child row below needs.
                    DBDataSourceHelper.AddRetValParamToCommand(cmdInsertSheet);
                    cmdInsertSheet.ExecuteNonQuery();
                    iSheetID = (int)cmdInsertSheet.Parameters["@RetVal"].Value;

                    // Reflectances are requested here; AddZones still drops them when the sheet
                    // has none.
                    AddZones(trans, iJobID, sheet, iSheetID, true, jobInfo.GetCalibrationSpaceType());

                    // Runs after the zones so the current-sheet number only changes once the sheet
                    // and its data have been written.
                    UpdateCurrentSheetNum(trans, iJobID, iSheetNumber);

                    trans.Commit();
                }
                catch (Exception e)
                {
                    // The exception is written to the console before rollback, then rethrown
                    // unchanged to the caller.
                    Console.WriteLine(e);
                    trans.Rollback();
                    throw;
                }
                return iSheetID;
            }
		}
		
		/// <summary>
		/// Stores the job's current sheet number keyed by job ID, within the caller's transaction.
		/// </summary>
		protected void UpdateCurrentSheetNum(SqlTransaction sqlTrans, int iJobID, int iCurrentSheetNum)
		{
			SqlCommand cmdSet = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_connection, "sp_UpdateCurrentSheetNum", sqlTrans, SHEETS_COMMAND_TIMEOUT);
			cmdSet.Parameters.AddWithValue("@jbID", iJobID);
			cmdSet.Parameters.AddWithValue("@jbCurrentSheetNum", iCurrentSheetNum);
			cmdSet.ExecuteNonQuery();
		}
		#endregion

        #region add zone
        /// <summary>
        /// Inserts every printed zone of the sheet. The four commands are created once here and
        /// shared across all zones, patches and color data, so only parameter values change per
        /// row.
        /// </summary>
        protected void AddZones(SqlTransaction sqlTrans, int iJobID, Sheet sheet, int iSheetID, bool bStoreRefls, ECalSpaceType jobCalSpaceType)
        {
            // Storing reflectances is switched off when the sheet has none, so the color-data
            // command below is built without the reflectance parameters.
            if (bStoreRefls && (sheet.IsReflsAvailable() == false))
            {
                bStoreRefls = false;
            }

            SqlCommand cmdZone = PrepareZone(sqlTrans, true);
            SqlCommand cmdZoneAvg = PrepareAddZoneAverages(sqlTrans);
            SqlCommand cmdMetaSpectralPatch = PrepareAddMeasuredPatches(sqlTrans);
            SqlCommand cmdColorData = PrepareColorData(sqlTrans, bStoreRefls);

            // Zone numbers are 1-based and inclusive: with a maximum printed zone of 24, numbers 1
            // through 24 are tried, and those for which ZoneExists is false or GetZone returns
            // null are skipped.
            for (int index = 1; index <= sheet.GetMaxPrintedZone(); index++)
            {
                if (sheet.ZoneExists(index))
                {
                    MeasuredColorBarSegment[] zone = sheet.GetZone(index);
                    if (zone != null)
                    {
                        // The zone row is inserted first because its new ID is the key for the
                        // zone's patches and for its averages.
                        int iZoneID = AddZone(cmdZone, cmdMetaSpectralPatch, cmdColorData, zone, iSheetID, index, bStoreRefls);
                        // Every inserted zone reads sheet.ZoneAverages; if that is null,
                        // AddZoneAverages throws and the caller's transaction is rolled back.
                        AddZoneAverages(cmdZoneAvg, iJobID, iZoneID, index, sheet.ZoneAverages, jobCalSpaceType);
                    }
                }
            }
        }

        protected SqlCommand PrepareZone(SqlTransaction sqlTrans, bool bInsertZone)
        {
            SqlCommand cmd;
            if (bInsertZone)
            {
                cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_connection, "sp_ZonesInsert", sqlTrans, SHEETS_COMMAND_TIMEOUT);
            }
            else
            {
                cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_connection, "sp_GetZoneIDBySheetIDZoneNumber", sqlTrans, SHEETS_COMMAND_TIMEOUT);
            }
            // Parameters are added typed and without values; AddZone and
            // GetZoneIDFromSheetIDAndZoneNumber fill them for each execution.
            cmd.Parameters.Add("@zoshID", SqlDbType.Int);
            cmd.Parameters.Add("@zoNumber", SqlDbType.Int);
            DBDataSourceHelper.AddRetValParamToCommand(cmd);
            cmd.Prepare();
            return cmd;
        }

        protected int AddZone(SqlCommand cmdZone, SqlCommand cmdMeasuredPatches, SqlCommand cmdColorData, MeasuredColorBarSegment[] cgSegment, int iSheetID, int iZoneNumber, bool bStoreRefls)
        {
            using (new AlraLio.Utility.DB.ThreadSafeSql())
            {
                cmdZone.Parameters["@zoshID"].Value = iSheetID;
                cmdZone.Parameters["@zoNumber"].Value = iZoneNumber;
                cmdZone.ExecuteNonQuery();
                int iZoneID = (int)cmdZone.Parameters["@RetVal"].Value;

                // The array index doubles as the color bar location stored with each patch, so
                // segment 0 is stored with location 0; null entries are skipped but keep their
                // index, so later segments keep their positions.
                for (int index = 0; index < cgSegment.Length; index++)
                {
                    if (cgSegment[index] != null)
                    {
                        AddMeasuredPatches(cmdMeasuredPatches, cmdColorData, cgSegment[index], iSheetID, index, iZoneID, bStoreRefls);
                    }
                }

                return iZoneID;
            }
        }

        /// <summary>
        /// The patch insert command is prepared once per sheet and reused for every patch of every
        /// zone.
        /// </summary>
        protected SqlCommand PrepareAddMeasuredPatches(SqlTransaction sqlTrans)
        {
            SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_connection, "sp_MeasuredPatchesInsert", sqlTrans, SHEETS_COMMAND_TIMEOUT);
            cmd.Parameters.Add("@shID", SqlDbType.Int);
            cmd.Parameters.Add("@mpchZoID", SqlDbType.Int);
            cmd.Parameters.Add("@mpchWidth", SqlDbType.Decimal);
            cmd.Parameters.Add("@mpchLocationFromBeginSheet", SqlDbType.Decimal);
            cmd.Parameters.Add("@mpchIsDud", SqlDbType.Bit);
            cmd.Parameters.Add("@mpchcodID", SqlDbType.Int);
            cmd.Parameters.Add("@mpchNumber", SqlDbType.Int);
            cmd.Parameters.Add("@cbLocation", SqlDbType.Int);
            DBDataSourceHelper.AddRetValParamToCommand(cmd);
            cmd.Prepare();
            return cmd;
        }
       

        /// <summary>
        /// For each patch, its color data is inserted first to obtain the color data ID, then the
        /// patch row is inserted with that ID, its zone, sheet, width, start position, dud flag,
        /// patch number and color bar location.
        /// </summary>
        private void AddMeasuredPatches(SqlCommand cmdMP, SqlCommand cmdColorData, IMeasuredColorBarSegment cbSeg, int iSheetID, int iCBLocation, int iZoneID, bool bStoreRefls)
        {
            using (new AlraLio.Utility.DB.ThreadSafeSql())
            {
                for (int i = 0; i < cbSeg.Count; i++)
                {
                    PatchMeasured measPatch = cbSeg[i];
                    ColorData cdMeasured = measPatch.MeasuredColorData;
                    int iCodID = AddColorData(cdMeasured, cmdColorData, bStoreRefls);

                    cmdMP.Parameters["@shID"].Value = iSheetID;
                    cmdMP.Parameters["@mpchZoID"].Value = iZoneID;
                    // Width and position are converted to decimal to match the Decimal parameter
                    // types declared in PrepareAddMeasuredPatches.
                    cmdMP.Parameters["@mpchWidth"].Value = Convert.ToDecimal(measPatch.MeasuredWidth);
                    cmdMP.Parameters["@mpchLocationFromBeginSheet"].Value = Convert.ToDecimal(measPatch.MeasuredLeftmostStartPos);
                    cmdMP.Parameters["@mpchIsDud"].Value = measPatch.IsDud;
                    cmdMP.Parameters["@mpchcodID"].Value = iCodID;
                    cmdMP.Parameters["@mpchNumber"].Value = measPatch.PatchNumber;
                    cmdMP.Parameters["@cbLocation"].Value = iCBLocation;
                    cmdMP.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Builds the color-data insert command. The reflectance parameters and the byte blob are
        /// added only when reflectances will be stored, so callers must pass the same flag to
        /// AddColorData as they used here.
        /// </summary>
        protected SqlCommand PrepareColorData(SqlTransaction sqlTrans, bool bStoreRefls)
        {
            SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_connection, "sp_ColorDataInsert", sqlTrans, SHEETS_COMMAND_TIMEOUT);
            cmd.Parameters.Add("@codIllumObs", SqlDbType.TinyInt);
            cmd.Parameters.Add("@codL", SqlDbType.Decimal);
            cmd.Parameters.Add("@codA", SqlDbType.Decimal);
            cmd.Parameters.Add("@codB", SqlDbType.Decimal);
            cmd.Parameters.Add("@codDensityStatus", SqlDbType.TinyInt);
            cmd.Parameters.Add("@codDensityV", SqlDbType.Decimal);
            cmd.Parameters.Add("@codDensityC", SqlDbType.Decimal);
            cmd.Parameters.Add("@codDensityM", SqlDbType.Decimal);
            cmd.Parameters.Add("@codDensityY", SqlDbType.Decimal);
            cmd.Parameters.Add("@codDensityMax", SqlDbType.Decimal);
            cmd.Parameters.Add("@codCalSpaceType", SqlDbType.TinyInt);
            cmd.Parameters.Add("@codPLGUID", SqlDbType.NVarChar, 36);
            cmd.Parameters.Add("@cocsdType", SqlDbType.TinyInt);
            cmd.Parameters.Add("@codPLVersion", SqlDbType.Int);
            // InitReflsParamsToParams adds the reflectance parameters that
            // UpdateReflsParamToParams fills later for each patch.
            if (bStoreRefls)
            {
                DBDataSourceHelper.InitReflsParamsToParams(cmd.Parameters);
                cmd.Parameters.Add("@csdPLColorData", SqlDbType.VarBinary, 384);
            }
            DBDataSourceHelper.AddRetValParamToCommand(cmd);
            cmd.Prepare();
            return cmd;
        }

        private static int AddColorData(ColorData cdMeasured, SqlCommand cmdColorData, bool bStoreRefls)
        {
            using (new AlraLio.Utility.DB.ThreadSafeSql())
            {
                // In density-only mode the illuminant/observer and Lab columns are written as
                // database nulls and reflectances are not updated; density values are written in
                // both modes.
                if (ApplicationOptions.IsDensityOnly())
                {
                    cmdColorData.Parameters["@codIllumObs"].Value = DBNull.Value;
                    cmdColorData.Parameters["@codL"].Value = DBNull.Value;
                    cmdColorData.Parameters["@codA"].Value = DBNull.Value;
                    cmdColorData.Parameters["@codB"].Value = DBNull.Value;
                }
                else
                {
                    if (bStoreRefls)
                    {
                        DBDataSourceHelper.UpdateReflsParamToParams(cmdColorData.Parameters, cdMeasured.GetRefls());
                    }
                    cmdColorData.Parameters["@codIllumObs"].Value = cdMeasured.GetIllumObs();
                    // Lab and density values pass through GetTruncatedValue so they fit the fixed
                    // decimal format described on that method.
                    cmdColorData.Parameters["@codL"].Value = GetTruncatedValue(cdMeasured.GetLab().L);
                    cmdColorData.Parameters["@codA"].Value = GetTruncatedValue(cdMeasured.GetLab().a);
                    cmdColorData.Parameters["@codB"].Value = GetTruncatedValue(cdMeasured.GetLab().b);
                }

                cmdColorData.Parameters["@codDensityStatus"].Value = cdMeasured.GetDensityStatus();
                cmdColorData.Parameters["@codDensityV"].Value = GetTruncatedValue(cdMeasured.GetDensity().v);
                cmdColorData.Parameters["@codDensityC"].Value = GetTruncatedValue(cdMeasured.GetDensity().c);
                cmdColorData.Parameters["@codDensityM"].Value = GetTruncatedValue(cdMeasured.GetDensity().m);
                cmdColorData.Parameters["@codDensityY"].Value = GetTruncatedValue(cdMeasured.GetDensity().y);
                cmdColorData.Parameters["@codDensityMax"].Value = GetTruncatedValue(cdMeasured.GetDensity().dMax);
                // Values from here down are set in both modes, since density data is always
                // stored.
                cmdColorData.Parameters["@codCalSpaceType"].Value = cdMeasured.GetCalibrationSpaceType();

                // When the M1 parts condition is M1Partial or M2Partial, that condition is stored
                // as the measurement type; any other value falls back to the colorimetric
                // measurement condition.
                if (cdMeasured.M1PartsMeasurementCondition.In(DeviceMeasurementCondition.M1Partial, DeviceMeasurementCondition.M2Partial))
                {
                    cmdColorData.Parameters["@cocsdType"].Value = cdMeasured.M1PartsMeasurementCondition;
                }
                else
                {
                    cmdColorData.Parameters["@cocsdType"].Value = cdMeasured.ColorimetricMeasurementCondition;
                }

                cmdColorData.ExecuteNonQuery();
                // The procedure reports the new color data row's ID through @RetVal; the caller
                // links the patch row to it.
                return (int)cmdColorData.Parameters["@RetVal"].Value;
            }
        }

		/// <summary>
		/// In old CalFree, the density value will be able to be represented using 
		///  six digits from the decimal separator, followed by four digits after 
		///  the decimal separator, ex: 9999.9999. To be fully compatible with the old Calfree, 
		///  the value is ensured to be this.
		/// </summary>
		private static decimal GetTruncatedValue(double dValue)
		{
			// TruncateWithMultiplier is called with a multiplier of 10000, matching the four
			// decimal places the summary describes, and the result is converted to decimal for the
			// Decimal parameters.
			return Convert.ToDecimal(AlraLio.Utility.Calculators.MathEx.TruncateWithMultiplier(dValue,10000));
		}
		#endregion add zone
        #region add ZoneAverages

        /// <summary>
        /// Prepared once per call and reused for every color of every zone; each parameter is typed
        /// and set per row in AddZoneAverages.
        /// </summary>
        protected SqlCommand PrepareAddZoneAverages(SqlTransaction sqlTrans)
        {
            SqlCommand cmdZoneAvg = DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_ZoneAveragesInsert", SHEETS_COMMAND_TIMEOUT);
            cmdZoneAvg.Transaction = sqlTrans;
            cmdZoneAvg.Parameters.Add("@jbID", SqlDbType.Int);
            cmdZoneAvg.Parameters.Add("@coName", SqlDbType.NVarChar);
            cmdZoneAvg.Parameters.Add("@cogrName", SqlDbType.NVarChar);
            cmdZoneAvg.Parameters.Add("@zazoID", SqlDbType.Int);
            cmdZoneAvg.Parameters.Add("@zaDensity", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaDotGain", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaTrapping", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaPrintContrast", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaHueError", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaGrayBalance", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaGrayness", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaBrightness", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaL", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaA", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaB", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaG7NeutralDensity", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaG7DeltaEAB", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaG7NeutralTintDensity", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaCTV", SqlDbType.Decimal);
            cmdZoneAvg.Parameters.Add("@zaCalSpaceType", SqlDbType.TinyInt);
            cmdZoneAvg.Prepare();
            return cmdZoneAvg;
        }

        /// <summary>
        /// Writes one row per color for a zone: the attribute averages for that zone are first
        /// grouped by color key, then each color's row is filled from its attributes and inserted.
        /// A null averages object throws; a zone number absent from the averages writes nothing.
        /// </summary>
        protected virtual void AddZoneAverages(SqlCommand cmdZoneAvg, int iJobID, int iZoneID, int iZoneNumber, ZoneAverages zoneAverages, ECalSpaceType calSpaceType)
        {
            using (new AlraLio.Utility.DB.ThreadSafeSql())
            {
                if (zoneAverages == null)
                {
                    throw new ArgumentNullException("zoneAverages");
                }

                // do not add, if specified zone number does not exist in zone averages
                if (false == zoneAverages.HasZoneNumber(iZoneNumber))
                {
                    return;
                }

                // The keys pair a color with an attribute; the values are the averages for that
                // pair in this zone.
                IDictionary<TColorKeyAndEAttribute, AverageCalculatedValue> hmAvg = zoneAverages.GetHashtableForZoneNumber(iZoneNumber);
                // Groups attributes by color so each color yields one row. Example: keys (Cyan,
                // Density), (Cyan, DotGain), (Magenta, Density) give two groups and two inserts,
                // the Cyan row carrying density and dot gain.
                IDictionary<ColorKey, ICollection<EAttributeType>> hmColorKeyAndAttributes = new Dictionary<ColorKey, ICollection<EAttributeType>>();

                foreach (TColorKeyAndEAttribute trkAvgAttributes in hmAvg.Keys)
                {
                    ColorKey colorKey = trkAvgAttributes.ColorKey;
                    if (hmColorKeyAndAttributes.ContainsKey(colorKey) == false)
                    {
                        hmColorKeyAndAttributes[colorKey] = new List<EAttributeType>();
                    }
                    hmColorKeyAndAttributes[colorKey].Add(trkAvgAttributes.AttrType);
                }

                foreach (ColorKey colorKey in hmColorKeyAndAttributes.Keys)
                {
                    cmdZoneAvg.Parameters["@jbID"].Value = iJobID;
                    cmdZoneAvg.Parameters["@coName"].Value = colorKey.ColorName;
                    cmdZoneAvg.Parameters["@cogrName"].Value = colorKey.GroupName;
                    cmdZoneAvg.Parameters["@zazoID"].Value = iZoneID;

                    // Every measured column is reset to database null for each color because the
                    // command is reused; without this a value set for the previous color would be
                    // written again for a color that lacks that attribute.
                    cmdZoneAvg.Parameters["@zaDensity"].Value = DBNull.Value;
                    cmdZoneAvg.Parameters["@zaDotGain"].Value = DBNull.Value;
                    cmdZoneAvg.Parameters["@zaTrapping"].Value = DBNull.Value;
                    cmdZoneAvg.Parameters["@zaPrintContrast"].Value = DBNull.Value;
                    cmdZoneAvg.Parameters["@zaHueError"].Value = DBNull.Value;
                    cmdZoneAvg.Parameters["@zaGrayBalance"].Value = DBNull.Value;
                    cmdZoneAvg.Parameters["@zaGrayness"].Value = DBNull.Value;
                    cmdZoneAvg.Parameters["@zaBrightness"].Value = DBNull.Value;
                    cmdZoneAvg.Parameters["@zaL"].Value = DBNull.Value;
                    cmdZoneAvg.Parameters["@zaA"].Value = DBNull.Value;
                    cmdZoneAvg.Parameters["@zaB"].Value = DBNull.Value;
                    cmdZoneAvg.Parameters["@zaG7NeutralDensity"].Value = DBNull.Value;
                    cmdZoneAvg.Parameters["@zaG7DeltaEAB"].Value = DBNull.Value;
                    cmdZoneAvg.Parameters["@zaG7NeutralTintDensity"].Value = DBNull.Value;
                    cmdZoneAvg.Parameters["@zaCTV"].Value = DBNull.Value;
                    // The calibration space type is the job's value passed in, the same for every
                    // row.
                    cmdZoneAvg.Parameters["@zaCalSpaceType"].Value = calSpaceType;

                    foreach (EAttributeType attr in hmColorKeyAndAttributes[colorKey])
                    {
                        // A new key is built from the color and attribute; the lookup relies on it
                        // comparing equal to the key stored in the averages dictionary.
                        TColorKeyAndEAttribute trkAvgAttributes = new TColorKeyAndEAttribute(colorKey, attr);
                        AverageCalculatedValue av = hmAvg[trkAvgAttributes];
                        // A null average leaves that column null in the row.
                        if (av != null)
                        {
                            switch (attr)
                            {
                                case EAttributeType.ATTRIBUTE_COLOR_AT_EQUIVALENT_DENSITY:
                                    // there is nothing to update ,the ATTRIBUTE_COLOR_AT_EQUIVALENT_DENSITY has the same values with ATTRIBUTE_L_A_B
                                    break;
                                case EAttributeType.ATTRIBUTE_DENSITY:
                                    cmdZoneAvg.Parameters["@zaDensity"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    break;
                                case EAttributeType.ATTRIBUTE_DOT_GAIN:
                                    cmdZoneAvg.Parameters["@zaDotGain"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    break;
                                case EAttributeType.ATTRIBUTE_CTV:
                                    cmdZoneAvg.Parameters["@zaCTV"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    break;
                                case EAttributeType.ATTRIBUTE_TRAPPING:
                                    cmdZoneAvg.Parameters["@zaTrapping"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    break;
                                case EAttributeType.ATTRIBUTE_PRINT_CONTRAST:
                                    cmdZoneAvg.Parameters["@zaPrintContrast"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    break;
                                case EAttributeType.ATTRIBUTE_HUE_ERROR:
                                    cmdZoneAvg.Parameters["@zaHueError"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    break;
                                case EAttributeType.ATTRIBUTE_GRAY_BALANCE:
                                    cmdZoneAvg.Parameters["@zaGrayBalance"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    break;
                                case EAttributeType.ATTRIBUTE_DELTAE_LAB:
                                case EAttributeType.ATTRIBUTE_DELTAE_CMC:
                                case EAttributeType.ATTRIBUTE_DELTAE_CIE94:
                                case EAttributeType.ATTRIBUTE_DELTAE_CIE2000:
                                    // All four delta-E kinds share one path that writes L, a and
                                    // b; if separate L, A or B attributes appear later in the
                                    // list, they overwrite these columns.
                                    AddDeltaEValueToZoneAverage(av, cmdZoneAvg);
                                    break;
                                case EAttributeType.ATTRIBUTE_GRAYNESS:
                                    cmdZoneAvg.Parameters["@zaGrayness"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    break;
                                case EAttributeType.ATTRIBUTE_BRIGHTNESS:
                                    cmdZoneAvg.Parameters["@zaBrightness"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    break;
                                case EAttributeType.ATTRIBUTE_L:
                                    cmdZoneAvg.Parameters["@zaL"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    break;
                                case EAttributeType.ATTRIBUTE_A:
                                    cmdZoneAvg.Parameters["@zaA"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    break;
                                case EAttributeType.ATTRIBUTE_B:
                                    cmdZoneAvg.Parameters["@zaB"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    break;
                                // One G7 neutral density average fills two columns, density from
                                // the first value and delta E ab from the second; a later G7 delta
                                // E ab attribute for the same color overwrites the second.
                                case EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY:
                                    cmdZoneAvg.Parameters["@zaG7NeutralDensity"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    cmdZoneAvg.Parameters["@zaG7DeltaEAB"].Value = Convert.ToDecimal(av.ActualValue.DValue2);
                                    break;
                                case EAttributeType.ATTRIBUTE_G7_DELTAE_AB:
                                    cmdZoneAvg.Parameters["@zaG7DeltaEAB"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    break;
                                case EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY:
                                    cmdZoneAvg.Parameters["@zaG7NeutralTintDensity"].Value = Convert.ToDecimal(av.ActualValue.DValue1);
                                    break;
                                default:
                                    // Any attribute without a case aborts the insert with an
                                    // exception, which rolls back the caller's whole transaction.
                                    throw new ApplicationException(string.Format("Invalid attribute: {0}", attr));
                            }
                        }
                    }

                    cmdZoneAvg.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Writes the three components of a delta-E average into the L, a and b columns; only
        /// multi-value averages are accepted, anything else throws.
        /// </summary>
        private static void AddDeltaEValueToZoneAverage(AverageCalculatedValue values, SqlCommand cmdZoneAvg)
        {
            if (values.ActualValue.EValueType == EAverageCalculatedValueType.MULTI_VALUE)
            {
                cmdZoneAvg.Parameters["@zaL"].Value = Convert.ToDecimal(values.ActualValue.DValue1);
                cmdZoneAvg.Parameters["@zaA"].Value = Convert.ToDecimal(values.ActualValue.DValue2);
                cmdZoneAvg.Parameters["@zaB"].Value = Convert.ToDecimal(values.ActualValue.DValue3);
            }
            else
            {
                throw new ApplicationException("Attribute is not multi value type");
            }
        }

        /// <summary>
        /// Replaces a zone's averages: existing rows for the zone ID are deleted before new rows
        /// are inserted, so the zone ends with one set of averages. With the flag false nothing is
        /// changed.
        /// </summary>
        private void UpdateZoneAverages(SqlCommand cmdZoneAvgDelete, SqlCommand cmdZoneAvgAdd, int iJobID, int iZoneID, int iZoneNumber, ZoneAverages zoneAverages, bool bAddZoneAverages, ECalSpaceType calSpaceType)
        {
            if (bAddZoneAverages)
            {
                DeleteExistingZoneAverages(cmdZoneAvgDelete, iZoneID);
                AddZoneAverages(cmdZoneAvgAdd, iJobID, iZoneID, iZoneNumber, zoneAverages, calSpaceType);
            }
        }
        #endregion add ZoneAverages
        #region delete ZoneAverages
        /// <summary>
        /// Prepared once and reused for each zone whose averages are replaced.
        /// </summary>
        protected SqlCommand PrepareDeleteZoneAverages(SqlTransaction sqlTrans)
        {
            SqlCommand cmdZoneAvgDelete = DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_ZoneAveragesDelete");
            cmdZoneAvgDelete.Transaction = sqlTrans;
            cmdZoneAvgDelete.Parameters.Add("@zazoID", SqlDbType.Int);
            cmdZoneAvgDelete.Prepare();
            return cmdZoneAvgDelete;
        }

        /// <summary>
        /// Removes all average rows for one zone ID using the shared delete command.
        /// </summary>
        protected static void DeleteExistingZoneAverages(SqlCommand cmdZoneAvgDelete, int iZoneID)
        {
            cmdZoneAvgDelete.Parameters["@zazoID"].Value = iZoneID;
            cmdZoneAvgDelete.ExecuteNonQuery();
        }

        #endregion delete ZoneAverages

        #region on keys on/off
        /// <summary>
        /// Applies a keys on/off change to a stored sheet: removes patches and zones the sheet
        /// marks for deletion and recomputes every existing zone's averages, in one transaction
        /// that rolls back and rethrows on failure.
        /// </summary>
        public void UpdateSheetOnKeysOnOffStatusChange(int iJobID, int iSheetSideID, Sheet sheet, int iCurrentSheetNumber, ECalSpaceType jobCalSpaceType)
        {
            if (sheet == null)
            {
                throw new ArgumentNullException("sheet");
            }

            SqlTransaction trans = m_connection.BeginTransaction();
            try
            {
                // The stored sheet is located by job, side and sheet number; its ID scopes every
                // zone lookup that follows.
                int iCurrentSheetID = GetCurrentSheetIDFromJobIDSheetSideIDSheetNumber(trans, iJobID, iSheetSideID, iCurrentSheetNumber);

                // Passing false builds the lookup command, so the zone steps below find existing
                // zone IDs instead of inserting zones.
                SqlCommand cmdZoneSelect = PrepareZone(trans, false);
                SqlCommand cmdMetaSpectralPatchDelete = PrepareDeleteMeasuredPatch(trans);
                SqlCommand cmdZoneDelete = PrepareDeleteZone(trans);

                SqlCommand cmdZoneAvgAdd = PrepareAddZoneAverages(trans);
                SqlCommand cmdZoneAvgDelete = PrepareDeleteZoneAverages(trans);

                // All five prepared commands share the transaction, so any failure in patch,
                // average or zone deletion undoes the whole change.
                UpdateZoneOnKeysOnOffStatusChange(cmdZoneSelect, cmdZoneDelete, cmdZoneAvgDelete, cmdZoneAvgAdd, cmdMetaSpectralPatchDelete, sheet, iJobID, iCurrentSheetID, jobCalSpaceType);
                trans.Commit();
            }
            catch (Exception)
            {
                trans.Rollback();
                throw;
            }
        }


        private void UpdateZoneOnKeysOnOffStatusChange(SqlCommand cmdZoneSelect, SqlCommand cmdZoneDelete, SqlCommand cmdZoneAvgDelete, SqlCommand cmdZoneAvgAdd, SqlCommand cmdMeasuredPatchDelete, Sheet sheet, int iJobID, int iSheetID, ECalSpaceType jobCalSpaceType)
        {
            if (sheet == null)
            {
                throw new ArgumentNullException("sheet");
            }

            // Patches are deleted first, then averages rebuilt, and zones deleted last, so the
            // zone lookups by number in the earlier steps still find zones that are about to be
            // removed.
            DeleteUnwantedMeasuredPatches(sheet.ToBeDeletedPatchNumbersPerZone, cmdZoneSelect, iSheetID, cmdMeasuredPatchDelete);

            DeleteExistingZoneAveragesAddNewZoneAverages(sheet, cmdZoneSelect, iSheetID, cmdZoneAvgDelete, cmdZoneAvgAdd, iJobID, jobCalSpaceType);

            DeleteUnwantedZones(sheet.ToBeDeletedZones, cmdZoneSelect, iSheetID, cmdZoneDelete);
        }

        /// <summary>
        /// Zone numbers in the list are resolved to IDs one by one; a null list throws, and an
        /// empty list deletes nothing.
        /// </summary>
        private static void DeleteUnwantedZones(ArrayList arrToBeDeletedZones, SqlCommand cmdZoneSelect, int iSheetID, SqlCommand cmdZoneDelete)
        {
            if (arrToBeDeletedZones == null)
            {
                throw new ArgumentNullException("arrToBeDeletedZones");
            }

            foreach (int zoneNumberToBeDeleted in arrToBeDeletedZones)
            {
                int iZoneID = GetZoneIDFromSheetIDAndZoneNumber(cmdZoneSelect, iSheetID, zoneNumberToBeDeleted);
                // A zone number with no matching zone gives an ID of 0 or less and is skipped.
                if (iZoneID > 0)
                {
                    DeleteZone(cmdZoneDelete, iZoneID);
                }
            }
        }

        /// <summary>
        /// The dictionary maps a zone number to an ArrayList whose entries are themselves
        /// ArrayLists of patch numbers; every number found is deleted under that zone's ID. A
        /// different structure fails on the casts and rolls back the transaction.
        /// </summary>
        private static void DeleteUnwantedMeasuredPatches(IDictionary hashToBeDeletedPatchNumbersPerZone, SqlCommand cmdZoneSelect, int iSheetID, SqlCommand cmdMeasuredPatchDelete)
        {
            if (hashToBeDeletedPatchNumbersPerZone == null)
            {
                throw new ArgumentNullException("hashToBeDeletedPatchNumbersPerZone");
            }

            if (hashToBeDeletedPatchNumbersPerZone.Count > 0)
            {
                foreach (int zoneNumber in hashToBeDeletedPatchNumbersPerZone.Keys)
                {
                    int iZoneID = GetZoneIDFromSheetIDAndZoneNumber(cmdZoneSelect, iSheetID, zoneNumber);

                    foreach (ArrayList lst2 in (ArrayList)hashToBeDeletedPatchNumbersPerZone[zoneNumber])
                    {
                        foreach (int patchNumber2Delete in lst2)
                        {
                            DeleteMeasuredPatch(cmdMeasuredPatchDelete, iZoneID, patchNumber2Delete);
                        }
                    }
                }
            }
        }

        // Enabling one key will affect other keys therefore zoneaverages need to be calculated again
        private void DeleteExistingZoneAveragesAddNewZoneAverages(Sheet sheet, SqlCommand cmdZoneSelect, int iSheetID, SqlCommand cmdZoneAvgDelete, SqlCommand cmdZoneAvgAdd, int iJobID, ECalSpaceType jobCalSpaceType)
        {
            // Every existing zone is looked up by number and gets its average rows deleted and
            // reinserted from the sheet's current averages, whether or not that zone itself
            // changed.
            for (int index = 1; index <= sheet.GetMaxPrintedZone(); index++)
            {
                if (sheet.ZoneExists(index))
                {
                    int iZoneID = GetZoneIDFromSheetIDAndZoneNumber(cmdZoneSelect, iSheetID, index);
                    UpdateZoneAverages(cmdZoneAvgDelete, cmdZoneAvgAdd, iJobID, iZoneID, index, sheet.ZoneAverages, true, jobCalSpaceType);
                }
            }
        }

        private int GetCurrentSheetIDFromJobIDSheetSideIDSheetNumber(SqlTransaction sqlTrans, int iJobID, int iSheetSideID, int iCurrentSheetNumber)
        {
            SqlCommand cmdSheet = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_connection, "sp_GetCurrentSheetIDByJobIDSheetSideIDSheetNumber", sqlTrans);
            cmdSheet.Parameters.AddWithValue("@jbID", iJobID);
            cmdSheet.Parameters.AddWithValue("@ssID", iSheetSideID);
            cmdSheet.Parameters.AddWithValue("@snNumber", iCurrentSheetNumber);
            DBDataSourceHelper.AddRetValParamToCommand(cmdSheet);
            cmdSheet.ExecuteNonQuery();
            return (int)cmdSheet.Parameters["@RetVal"].Value;
        }
        private static int GetZoneIDFromSheetIDAndZoneNumber(SqlCommand cmdZone, int iSheetID, int iZoneNumber)
        {
            cmdZone.Parameters["@zoshID"].Value = iSheetID;
            cmdZone.Parameters["@zoNumber"].Value = iZoneNumber;
            cmdZone.ExecuteNonQuery();
            return (int)cmdZone.Parameters["@RetVal"].Value;
        }

        /// <summary>
        /// Deletes by zone ID plus patch number, so one prepared command serves every patch of
        /// every zone.
        /// </summary>
        private SqlCommand PrepareDeleteMeasuredPatch(SqlTransaction sqlTrans)
        {
            SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_connection, "sp_DeleteMeasuredPatchesByZoneIDAndPatchNumber", sqlTrans);
            cmd.Parameters.Add("@mpchzoID", SqlDbType.Int);
            cmd.Parameters.Add("@pchNumber", SqlDbType.Int);
            cmd.Prepare();
            return cmd;
        }

        private static void DeleteMeasuredPatch(SqlCommand cmdMeasuredPatchDelete, int iZoID, int iPatchNumber)
        {
            cmdMeasuredPatchDelete.Parameters["@mpchzoID"].Value = iZoID;
            cmdMeasuredPatchDelete.Parameters["@pchNumber"].Value = iPatchNumber;
            cmdMeasuredPatchDelete.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes one zone row by its ID; prepared once and reused for each zone removed.
        /// </summary>
        private SqlCommand PrepareDeleteZone(SqlTransaction sqlTrans)
        {
            SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_connection, "sp_ZonesDelete", sqlTrans);
            cmd.Parameters.Add("@zoID", SqlDbType.Int);
            cmd.Prepare();
            return cmd;
        }

        private static void DeleteZone(SqlCommand cmdZoneDelete, int iZoID)
        {
            cmdZoneDelete.Parameters["@zoID"].Value = iZoID;
            cmdZoneDelete.ExecuteNonQuery();
        }

        #endregion on keys on/off
        #region OK sheet
        /// <summary>
        /// Wraps the transactional overload; the -1 initial value is never returned, because a
        /// failure rethrows after rollback.
        /// </summary>
        public int AddImportedOKSheet(IJobInfo jobInfo, IJobSheetSide sheetSide, Sheet sheet)
        {
		    SqlTransaction trans= m_connection.BeginTransaction();
            int iSheetID = -1;
            try
            {
                iSheetID = AddImportedOKSheet(trans, jobInfo, sheetSide, sheet);
			    trans.Commit();
            }
            catch (Exception)
            {
                trans.Rollback();
                throw;
            }
            return iSheetID;
        }

        /// <summary>
        /// Only the side's front/back flag is used to resolve the side.
        /// </summary>
        public int AddImportedOKSheet(SqlTransaction sqlTrans, IJobInfo jobInfo, IJobSheetSide sheetSide, Sheet sheet)
        {
            return AddImportedOKSheet(sqlTrans, jobInfo, sheetSide.IsSheetFront(), sheet);
        }

       /// <summary>
       /// Imports an OK sheet for one side: inserts the sheet row, switches the side into
       /// make-ready mode, marks the new sheet as the side's OK sheet, then stores its zones with
       /// reflectances. Returns the new sheet ID.
       /// </summary>
       public int AddImportedOKSheet(SqlTransaction sqlTrans, IJobInfo jobInfo, bool bIsFront, Sheet sheet)
		{
			if (sheet == null)
			{	
				throw new ArgumentNullException("sheet");
			}
			// Only sheets already in the OK state are accepted; any other state throws before
			// anything is written.
			if (sheet.GetState() != ESheetState.EOKSheet)
			{
				throw new ApplicationException(string.Format("Invalid sheet type [{0}]", sheet.GetState()));
			}
			int iJobID = jobInfo.GetJobID();
			int iCurrentSheetSideID= ATSIIUtility.GetCurrentSheetSideID(jobInfo, bIsFront);

			SqlCommand cmdSelect= DBDataSourceHelper.CreateAndGetCommandInATransaction(m_connection, "sp_SheetInsertImportedOK", sqlTrans);
			cmdSelect.Parameters.AddWithValue("@shState", sheet.GetState());
            cmdSelect.Parameters.AddWithValue("@shScanningDateTime", sheet.CreationTime);
            cmdSelect.Parameters.AddWithValue("@shIsEmpty", sheet.IsEmpty());
			cmdSelect.Parameters.AddWithValue("@shBarcode",sheet.Barcode);
			DBDataSourceHelper.AddRetValParamToCommand(cmdSelect);
			cmdSelect.ExecuteNonQuery();
			int iSheetID= (int) cmdSelect.Parameters["@RetVal"].Value;

            // The mode and OK-sheet updates use the sheet ID just read from @RetVal, so they must
            // follow the insert.
            UpdateIsMakeReadyMode(iCurrentSheetSideID, true, sqlTrans);
            SetOKSheetInDB(sqlTrans, iCurrentSheetSideID, iSheetID);

			// Zones are written last with the same transaction, so a failing zone rolls back the
			// OK sheet import as well.
			AddZones(sqlTrans, iJobID, sheet, iSheetID, true, jobInfo.GetCalibrationSpaceType());
			return iSheetID;
		}
		
		/// <summary>
		/// Runs the check in its own transaction and returns the result only after a successful
		/// commit.
		/// </summary>
		public bool IsOKSheetImported(IJobInfo jobInfo, bool bIsFront)
		{
			SqlTransaction trans= m_connection.BeginTransaction();
			bool bOkSheetImported;
			try
			{
				bOkSheetImported= IsOKSheetImported(trans, jobInfo, bIsFront);
				trans.Commit();
			}
			catch
			{
				trans.Rollback();
				throw;
			}
			return bOkSheetImported;
		}

		public bool IsOKSheetImported(IJobInfo jobInfo, IJobSheetSide sheetSide)
		{
            return IsOKSheetImported(jobInfo, sheetSide.IsSheetFront());
		}

		public bool IsOKSheetImported(SqlTransaction sqlTrans, IJobInfo jobInfo, IJobSheetSide sheetSide)
		{
			return IsOKSheetImported(sqlTrans, jobInfo, sheetSide.IsSheetFront());
		}

		public bool IsOKSheetImported(SqlTransaction sqlTrans, IJobInfo jobInfo, bool bIsFront)
		{
            int iCurrentSheetSideID = ATSIIUtility.GetCurrentSheetSideID(jobInfo, bIsFront);
			SqlCommand cmdSelect= DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_SelectIsOKSheetImported");
			cmdSelect.Transaction= sqlTrans;
			cmdSelect.Parameters.AddWithValue("@ssID", iCurrentSheetSideID);
			DBDataSourceHelper.AddRetValParamToCommand(cmdSelect);
			cmdSelect.ExecuteNonQuery();
			return Convert.ToBoolean((int)cmdSelect.Parameters["@RetVal"].Value);
		}

		/// <summary>
		/// Wraps the transactional overload in its own transaction, returning the ID after commit.
		/// </summary>
		public  int GetOKSheetID(IJobInfo jobInfo, bool bIsFront)
		{
			SqlTransaction trans= m_connection.BeginTransaction();
			int iOkSheetID;
			try
			{
				iOkSheetID= GetOKSheetID(trans, jobInfo, bIsFront);
				trans.Commit();
			}
			catch
			{
				trans.Rollback();
				throw;
			}
			return iOkSheetID;
		}

		public int GetOKSheetID(IJobInfo jobInfo, IJobSheetSide sheetSide)
		{
			return GetOKSheetID(jobInfo, sheetSide.IsSheetFront());
		}
		
		public  int GetOKSheetID(SqlTransaction trans, IJobInfo jobInfo, bool bIsFront)
		{
			int iCurrentSheetSideID= ATSIIUtility.GetCurrentSheetSideID(jobInfo, bIsFront);
			SqlCommand cmdSelect= DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_SelectOKSheetID");
			cmdSelect.Transaction= trans;
			cmdSelect.Parameters.AddWithValue("@ssID", iCurrentSheetSideID);
			DBDataSourceHelper.AddRetValParamToCommand(cmdSelect);
			cmdSelect.ExecuteNonQuery();
			return (int) cmdSelect.Parameters["@RetVal"].Value;
		}

		public int GetOKSheetID(SqlTransaction trans, IJobInfo jobInfo, IJobSheetSide sheetSide)
		{
			return GetOKSheetID(trans, jobInfo, sheetSide.IsSheetFront());
		}

		/// <summary>
		/// Sets the side's OK sheet number and rewrites all sheet modes together, so both changes
		/// commit or roll back as one.
		/// </summary>
		public void SetOKSheetNumber(IJobInfo jobInfo, IJobSheetSide sheetSide, int iOKSheetNumber, ArrayList sheets)
		{
			SqlTransaction trans= m_connection.BeginTransaction();
			try
			{
				SetOKSheetNumber(trans, jobInfo, sheetSide, iOKSheetNumber, sheets);
				trans.Commit();
			}
			catch
			{
				trans.Rollback();
				throw;
			}
		}
		public void SetOKSheetNumber(SqlTransaction sqlTrans, IJobInfo jobInfo, IJobSheetSide sheetSide, int iOKSheetNumber, ArrayList sheets)
		{
			int iSheetSideID = ATSIIUtility.GetCurrentSheetSideID(jobInfo, sheetSide);
			// The OK number is stored first, then each sheet's mode is rewritten from the list,
			// numbered by list position from 1.
			SetOKSheetNumberInDB(sqlTrans, iSheetSideID, iOKSheetNumber);
			SetSheetModesInDB(sqlTrans, iSheetSideID, sheets);
		}

		/// <summary>
		/// Copies the reflectances of every patch of the OK sheet into spectral data rows keyed by
		/// the stored OK sheet's ID and patch number.
		/// </summary>
		public void StoreOKSheetRefls(SqlTransaction sqlTrans, IJobInfo jobInfo, IJobSheetSide sheetSide, int iOKSheetNumber, Sheet okSheet)
		{
			int iSheetID= GetOKSheetID(sqlTrans, jobInfo, sheetSide);
			// If the stored OK sheet already has any reflectances, nothing is written, so repeated
			// calls do not insert them twice.
			if (GetSheetHasStoredReflectances(sqlTrans, iSheetID) == true)
			{
				return;
			}

			// All zones are walked in array order and every patch in each segment is written, one
			// command per patch.
			MeasuredColorBarSegment[] zones = okSheet.GetAllZones();
			foreach (MeasuredColorBarSegment cbSeg in zones)
			{
				for (int i = 0; i < cbSeg.Count; i++)
				{
					PatchMeasured measPatch = cbSeg[i];
					int iPatchNumber= measPatch.PatchNumber;
					InsertColorSpectalData(sqlTrans, iSheetID, iPatchNumber, measPatch.MeasuredColorData.GetRefls());
				}
			}
		}
		#endregion OK sheet
		#region Set OK/make ready sheet
		/// <summary>
		/// Marks the given sheet ID as the OK sheet of the side; virtual so subclasses can change
		/// how it is stored.
		/// </summary>
		protected virtual void SetOKSheetInDB(SqlTransaction sqlTrans, int iSheetSideID, int iOkSheetID)
		{
			SqlCommand cmdSelect= DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_SetOKSheet");
			cmdSelect.Transaction= sqlTrans;
			cmdSelect.Parameters.AddWithValue("@ssID", iSheetSideID);
			cmdSelect.Parameters.AddWithValue("@shID", iOkSheetID);
			cmdSelect.ExecuteNonQuery();
		}

		/// <summary>
		/// Stores the OK sheet's number for the side; SetOKSheetNumber calls it before rewriting
		/// sheet modes.
		/// </summary>
		protected virtual void SetOKSheetNumberInDB(SqlTransaction sqlTrans, int iSheetSideID, int iOKSheetNumber)
		{
			SqlCommand cmdSelect= DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_SetOKSheetNumber");
			cmdSelect.Transaction= sqlTrans;
			cmdSelect.Parameters.AddWithValue("@ssID", iSheetSideID);
			cmdSelect.Parameters.AddWithValue("@snNumber", iOKSheetNumber);
			cmdSelect.ExecuteNonQuery();
		}
		#endregion Set OK/make ready sheet
		/// <summary>
		/// Builds and prepares the by-ID delete in the caller's transaction; DeleteSheet executes
		/// it once.
		/// </summary>
		private SqlCommand PrepareDeleteSheetByID(SqlTransaction trans, int iJobID, int iSheetID)
		{
			SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_SheetDeleteByID");
			cmd.Transaction = trans;

			cmd.Parameters.AddWithValue("@jbID", iJobID);
			cmd.Parameters.AddWithValue("@shID", iSheetID);
			cmd.Prepare();
			return cmd;
		}
        /// <summary>
        /// Reads the OK sheet number for a job and side with ExecuteScalar, which returns the first
        /// column of the first row.
        /// </summary>
        public int GetOKSheetNumber(int iJobId, bool bIsFront)
        {
            SqlCommand cmdSelect = DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_SelectOKSheetNumber");
            cmdSelect.Parameters.AddWithValue("@jbID", iJobId);
            // The side is passed as 1 for front and 0 for back.
            cmdSelect.Parameters.AddWithValue("@isFront", bIsFront? 1 : 0);
            // If the procedure returns no row, ExecuteScalar yields null and this unboxing cast
            // throws.
            int iOKSheetNumber = (int) cmdSelect.ExecuteScalar();
            return iOKSheetNumber;
        }

        private bool GetSheetHasStoredReflectances(SqlTransaction sqlTrans, int iSheetID)
		{
			SqlCommand cmdSelect= DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_SelectNumberOfReflsForSheet");
			cmdSelect.Transaction= sqlTrans;
			DBDataSourceHelper.AddRetValParamToCommand(cmdSelect);
			cmdSelect.Parameters.AddWithValue("@sheetID", iSheetID);
			cmdSelect.ExecuteNonQuery();
			int iReflectanceCount= (int) cmdSelect.Parameters["@RetVal"].Value;
			return iReflectanceCount > 0;
		}

		/// <summary>
		/// Writes one patch's reflectance values, keyed by sheet ID and patch number, in the
		/// caller's transaction.
		/// </summary>
		private void InsertColorSpectalData(SqlTransaction sqlTrans, int iSheetID, int iPatchNumber, double[] dRefls)
		{
			SqlCommand cmdInsert= DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_MeasuredPatchInsertColorSpectalData");
			cmdInsert.Transaction= sqlTrans;
			cmdInsert.Parameters.AddWithValue("@sheetID", iSheetID);
			cmdInsert.Parameters.AddWithValue("@patchNumber", iPatchNumber);
			// The reflectance parameters must be added by Init before Update can fill them from
			// the array.
			DBDataSourceHelper.InitReflsParamsToParams(cmdInsert.Parameters);
			DBDataSourceHelper.UpdateReflsParamToParams(cmdInsert.Parameters, dRefls);
			cmdInsert.ExecuteNonQuery();
		}

		/// <summary>
		/// Removes the spectral data of the resolved side's OK sheet within the caller's
		/// transaction, using the longer sheet timeout.
		/// </summary>
		public void DeleteColorSpectralDataForOKSheet(SqlTransaction sqlTrans, IJobInfo jobInfo, IJobSheetSide sheetSide)
		{
			int iCurrentSheetSideID= ATSIIUtility.GetCurrentSheetSideID(jobInfo, sheetSide);
			SqlCommand cmd= DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_ColorSpectralDataRemoveForOKSheet", SHEETS_COMMAND_TIMEOUT);
			cmd.Transaction = sqlTrans;
			cmd.Parameters.AddWithValue("@ssID", iCurrentSheetSideID);
			cmd.ExecuteNonQuery();
		}

        /// <summary>
        /// Stores a memo for the sheet identified by side ID and sheet number, in the caller's
        /// transaction.
        /// </summary>
        public void SetSheetMemoInDB(SqlTransaction sqlTransaction, int iSheetSideID, string sheetMemo, int sheetNumber)
        {
            SqlCommand command = DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_SetSheetMemo");
            command.Transaction = sqlTransaction;
            command.Parameters.AddWithValue("@ssID", iSheetSideID);
            command.Parameters.AddWithValue("@snNumber", sheetNumber);
            command.Parameters.AddWithValue("@shMemo", sheetMemo);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Stores a sheet's scores, already serialized as JSON by the caller, for the sheet
        /// identified by side ID and sheet number.
        /// </summary>
        public void SetSheetScoresInDB(SqlTransaction sqlTransaction, int iSheetSideID, int sheetNumber, string sheetScoresJson)
        {
            // The command runs inside a ThreadSafeSql scope that is disposed when the block exits.
            using (new AlraLio.Utility.DB.ThreadSafeSql())
            {
                SqlCommand command = DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_SheetScoreUpdate");
                command.Transaction = sqlTransaction;
                command.Parameters.AddWithValue("@ssID", iSheetSideID);
                command.Parameters.AddWithValue("@snNumber", sheetNumber);
                command.Parameters.AddWithValue("@sheetScoresJson", sheetScoresJson);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Stores the visual scores JSON for the sheet identified by side ID and sheet number, in
        /// the caller's transaction.
        /// </summary>
        public void SetSheetVisualScoresInDB(SqlTransaction sqlTransaction, int iSheetSideID, int sheetNumber, string sheetVisualScoresJson)
        {
            SqlCommand command = DBDataSourceHelper.CreateAndGetCommand(m_connection, "sp_SheetVisualScoreUpdate");
            command.Transaction = sqlTransaction;
            command.Parameters.AddWithValue("@ssID", iSheetSideID);
            command.Parameters.AddWithValue("@snNumber", sheetNumber);
            command.Parameters.AddWithValue("@shVisualScoresJson", sheetVisualScoresJson);
            command.ExecuteNonQuery();
        }
    }
}
