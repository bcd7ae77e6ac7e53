using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ColorBar;
using AlraLio.Utility.DB;
using ATSIICore.ColorLibrary;
using ATSIICore.DefaultSettings;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ATSIICore.Sheets;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;
using ColorBarEditor;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;

namespace ATSIICore.JobUpdater
{
    /// <summary>
    /// Writes job edits to the database through stored procedures. Each public update runs in one
    /// transaction that is committed at the end, or rolled back and rethrown on any exception.
    /// </summary>
    public class JobUpdaterToDB : IJobUpdater
    {
        private readonly SqlConnection m_Connection;
        private readonly ColorBarDataSourceFactory m_colorBarFactory;
        private readonly ColorDataSourceFactory m_colorFactory;
        private readonly TarTolDataSourceFactory m_tarTolFactory;
        private readonly DefaultSettingsDataSourceFactory m_defaultSettingsFactory;
        private readonly ComparerTInkWellChangeInstruction m_comparerInkWellChangeInstruction;
        private readonly TargetDataSourceFactory m_targetFactory;
        private readonly JobDataSourceFactory m_dbJobDataSourceFactory;

        /// <summary>
        /// The connection must already be open and stays owned by the caller; no method here closes
        /// or disposes it. Every public method begins and finishes its own transaction on it.
        /// </summary>
        internal JobUpdaterToDB(SqlConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            if (connection.State != ConnectionState.Open)
            {
                throw new ArgumentException("A connection must be opened first before using the database.");
            }

            m_Connection = connection;
            m_colorBarFactory = new ColorBarDataSourceFactory();
            m_colorFactory = new ColorDataSourceFactory();
            m_tarTolFactory = new TarTolDataSourceFactory();
            m_defaultSettingsFactory = new DefaultSettingsDataSourceFactory();
            m_targetFactory = new TargetDataSourceFactory();
            m_comparerInkWellChangeInstruction = new ComparerTInkWellChangeInstruction();
            m_dbJobDataSourceFactory = new JobDataSourceFactory();
        }

        #region IJobUpdater メンバ

        /// <summary>
        /// Updates the sheet length.
        /// </summary>
        /// <param name="jobInfo">The JobInfo object  parameter.</param>
        /// <param name="dSheetLength">The sheet length.</param>
        /// <exception cref="ArgumentNullException">The parameter is null.</exception>
        public void UpdateSheetLength(IJobInfo jobInfo, double dSheetLength)
        {
            // The whole update, including the argument check, runs inside the ThreadSafeSql scope,
            // which is disposed when the block ends.
            using (new ThreadSafeSql())
            {
                if (jobInfo == null)
                {
                    throw new ArgumentNullException("jobInfo");
                }

                // SqlConnection allows only one local transaction at a time. This cannot be called
                // while another method of this class holds an open transaction on the same
                // connection.
                SqlTransaction trans = m_Connection.BeginTransaction();
                try
                {
                    SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(m_Connection, "sp_UpdateSheetLength");
                    // While a local transaction is pending, a command on this connection must have
                    // that transaction assigned, or ExecuteNonQuery throws
                    // InvalidOperationException.
                    cmd.Transaction = trans;
                    cmd.Parameters.AddWithValue("@jbID", jobInfo.GetJobID());
                    cmd.Parameters.AddWithValue("@jbSheetLength", dSheetLength);
                    cmd.ExecuteNonQuery();

                    // Commit
                    trans.Commit();
                }
                catch
                {
                    // throw; rethrows the original exception with its stack trace after the
                    // rollback.
                    trans.Rollback();
                    throw;
                }                
            }
        }

        /// <summary>
        /// Updates the is actual mode.
        /// </summary>
        /// <param name="jobInfo">The JobInfo object.</param>
        /// <param name="bIsActualMode">if set to <c>true</c> [b is actual mode].</param>
        /// <exception cref="ArgumentNullException">The parameter is null.</exception>
        public void UpdateIsActualMode(IJobInfo jobInfo, bool bIsActualMode)
        {
            if (jobInfo == null)
            {
                throw new ArgumentNullException("jobInfo");
            }

            SqlTransaction trans = m_Connection.BeginTransaction();
            try
            {
                SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(m_Connection, "sp_UpdateIsActualMode");
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@jbID", jobInfo.GetJobID());
                cmd.Parameters.AddWithValue("@jbIsActualMode", bIsActualMode);
                cmd.ExecuteNonQuery();

                // Commit
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Updates the lock patch.
        /// </summary>
        /// <param name="jobInfo">The JobInfo object.</param>
        /// <param name="jobSheetSide">The job sheet side.</param>
        /// <param name="iLockPatchIndex">Index of the lock patch.</param>
        /// <param name="dLockPatchXPos">The d lock patch X pos.</param>
        /// <param name="dLockPatchYPos">The d lock patch Y pos.</param>
        /// <param name="bIsBottomBar">if set to <c>true</c> [b is bottom bar].</param>
        /// <exception cref="ArgumentNullException">The parameter is null.</exception>
        public void UpdateLockPatch(IJobInfo jobInfo, IJobSheetSide jobSheetSide, int iLockPatchIndex, double dLockPatchXPos, double dLockPatchYPos, bool bIsBottomBar)
        {
            if (jobInfo == null)
            {
                throw new ArgumentNullException("jobInfo");
            }
            if (jobSheetSide == null)
            {
                throw new ArgumentNullException("jobSheetSide");
            }

            int iCurrentSideID = ATSIIUtility.GetCurrentSheetSideID(jobInfo,
                                                                               jobSheetSide);

            SqlTransaction trans = m_Connection.BeginTransaction();
            try
            {
                SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(m_Connection, "sp_UpdateColorBarWithNewLockPatch");
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@ssID", iCurrentSideID);
                cmd.Parameters.AddWithValue("@cbLockPatchIndex", iLockPatchIndex);
                cmd.Parameters.AddWithValue("@cbLockPatchXPos", dLockPatchXPos);
                cmd.Parameters.AddWithValue("@cbLockPatchYPos", dLockPatchYPos);
                cmd.Parameters.AddWithValue("@IsBottom", bIsBottomBar);
                cmd.ExecuteNonQuery();

                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Updates the ink key on off status.
        /// </summary>
        /// <param name="jobInfo">The JobInfo object param.</param>
        /// <param name="jobSheetSide">The job sheet side param.</param>
        /// <param name="arrInkKeyOnOffStatus">Status of the arr ink key off.</param>
        /// <exception cref="ArgumentNullException">The parameter is null.</exception>
        public void UpdateInkKeyOnOffStatus(IJobInfo jobInfo, IJobSheetSide jobSheetSide, EPatchManagedStatus[][] arrInkKeyOnOffStatus)
        {
            if (jobInfo == null)
            {
                throw new ArgumentNullException("jobInfo");
            }
            if (jobSheetSide == null)
            {
                throw new ArgumentNullException("jobSheetSide");
            }
            if (arrInkKeyOnOffStatus == null)
            {
                throw new ArgumentNullException("arrInkKeyOnOffStatus");
            }

            int iSheetSideID;
            // Index 0 of GetSheetSideIDs is the front side and index 1 the back side. The back
            // branch therefore needs at least two IDs.
            if (jobSheetSide.IsSheetFront())
            {
                iSheetSideID = jobInfo.GetSheetSideIDs()[0];
            }
            else
            {
                iSheetSideID = jobInfo.GetSheetSideIDs()[1];
            }

            SqlTransaction trans = m_Connection.BeginTransaction();

            try
            {
                // One prepared command serves every cell of the array. All of its executions share
                // the transaction, so a failure on any cell rolls back every earlier cell.
                SqlCommand cmdKeysOff = PrepareKeysOnOff(trans);

                // Each row of the jagged array must be non-null, and rows may differ in length.
                // Only EPatchManagedStatus.Enabled is written as on; every other status is written
                // as off.
                for (int iCntZone = 0; iCntZone < arrInkKeyOnOffStatus.Length; iCntZone++)
                {
                    for (int iCntInk = 0; iCntInk < arrInkKeyOnOffStatus[iCntZone].Length; iCntInk++)
                    {
                        UpdateInkKeyOnOffStatusPerSheetSide(cmdKeysOff, iSheetSideID, iCntInk, iCntZone, arrInkKeyOnOffStatus[iCntZone][iCntInk] == EPatchManagedStatus.Enabled);
                    }
                }

                trans.Commit();
            }
            catch (Exception)
            {
                trans.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Updates the  tolerance factor.
        /// </summary>
        /// <param name="job">The job.</param>
        public void UpdateWideToleranceFactor(Job job)
        {
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }
            SqlTransaction trans = m_Connection.BeginTransaction();
            try
            {
                // A perfecting job writes a wide tolerance factor per side, true for front and
                // false for back. Any other job writes only the front side ID.
                var perfectingJob = job as JobPerfecting;
                if (perfectingJob != null)
                {
                    UpdateWideToleranceFactor(perfectingJob.GetSheetSideIDs()[0], perfectingJob.GetWideToleranceFactor(true).GetWideTolerance(), trans);
                    UpdateWideToleranceFactor(perfectingJob.GetSheetSideIDs()[1], perfectingJob.GetWideToleranceFactor(false).GetWideTolerance(), trans);
                } else {
                    UpdateWideToleranceFactor(job.GetSheetSideIDs()[0], job.GetWideToleranceFactor().GetWideTolerance(), trans);
                }
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Updates the ink wells for make OK.
        /// </summary>
        /// <param name="jobInfo">The JobInfo parameter.</param>
        /// <param name="inkWellsInterface">The editable ink wells parameter.</param>
        /// <param name="bIsFront">if set to <c>true</c> [b is front].</param>
        public void UpdateInkWellsForMakeOK(IJobInfo jobInfo,
                                                       InkWellsInterface inkWellsInterface,
                                                       bool bIsFront)
        {
            SqlTransaction trans = m_Connection.BeginTransaction();
            try
            {
                int iJobID = jobInfo.GetJobID();
                int iSheetSideID;
                // bIsFront picks side ID index 0; false picks index 1.
                if(bIsFront)
                {
                    iSheetSideID = jobInfo.GetSheetSideIDs()[0];
                }
                else
                {
                    iSheetSideID = jobInfo.GetSheetSideIDs()[1];
                }
                UpdateInkWellsForMakeOK(iJobID, iSheetSideID, inkWellsInterface, trans);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Updates the ink wells for make OK.
        /// </summary>
        /// <param name="iJobID">The pJobID parameter.</param>
        /// <param name="iSheetSideID">The iSheetSideID parameter.</param>
        /// <param name="inkWellsInterface">The editableInkWellsInterface parameter.</param>
        /// <param name="trans">The database transaction parameter.</param>
        private void UpdateInkWellsForMakeOK(int iJobID, int iSheetSideID, InkWellsInterface inkWellsInterface, SqlTransaction trans)
        {
            // inks must be at least as long as the selection array, since both are indexed by i. A
            // null ink leaves its well unchanged. The well number written is i + 1, with no start
            // location offset, so index 0 updates well 1.
            Ink[] inks = inkWellsInterface.GetAllUsedInksUpToNumberOfInkWells();
            bool[] bIsSelectedForMakeOK = inkWellsInterface.GetSelectedMakeOKInkStatuses();

            // Update those 'SelectedForMakeOK' column in all ink wells
            for (int i = 0; i < bIsSelectedForMakeOK.Length; i++ )
            {
                if (inks[i] != null)
                {
                    // The lookup runs inside the transaction, so colors stored or renamed earlier
                    // in the same transaction are found.
                    int iColorID = DBDataSourceHelper.ExecuteCommandAndGetReturnValue(m_Connection, trans, "sp_GetColorID", new string[] { "@jbID", "@coName", "@cogrName" },
                                                                                                                      new string[] { iJobID.ToString(), inks[i].GetColorName(), inks[i].GetColorGroupName() });
                    UpdateInkWellsInDB(iSheetSideID, iColorID, i + 1, bIsSelectedForMakeOK[i], trans);
                }
            }
        }

        /// <summary>
        /// Updates  tolerance factor.
        /// </summary>
        /// <param name="iSheetSideID">The iSheetSideID.</param>
        /// <param name="dWideFactor">The dWideFactor.</param>
        /// <param name="trans">The database transaction parameter.</param>
        private void UpdateWideToleranceFactor(int iSheetSideID, double dWideFactor, SqlTransaction trans)
        {
            DBDataSourceHelper.ExecuteCommand(m_Connection, trans, "sp_UpdateWideToleranceInSheetSide",
                                              new string[] { "@ssID", "@ssWideTolFactor" },
                                              new string[] { iSheetSideID.ToString(), dWideFactor.ToString() });
        }

        /// <summary>
        /// Updates the ink key on off status per sheet side.
        /// </summary>
        /// <param name="cmdKeysOff">The SqlCommand pupdateInkWellsCommand param.</param>
        /// <param name="iSheetSideID">The iSheetSideID param.</param>
        /// <param name="iZoneIndex">The iZoneIndex param.</param>
        /// <param name="iInkIndex">The iInkIndex param.</param>
        /// <param name="bIsInkOnInZone">if set to <c>true</c> [b is ink on in zone].</param>
        /// <exception cref="ArgumentNullException">The cmdKeysOff parameter is null.</exception>
        private void UpdateInkKeyOnOffStatusPerSheetSide(SqlCommand cmdKeysOff, int iSheetSideID, int iZoneIndex, int iInkIndex, bool bIsInkOnInZone)
        {
            //validate input parameter
            if (cmdKeysOff == null)
                throw new ArgumentNullException("cmdKeysOff");

            cmdKeysOff.Parameters["@iwksiwssID"].Value = iSheetSideID;
            // Indexes are written as 1-based numbers, so index 0 is stored as 1.
            cmdKeysOff.Parameters["@iwkszoNumber"].Value = iZoneIndex + 1;
            cmdKeysOff.Parameters["@iwksiwNumber"].Value = iInkIndex + 1;
            cmdKeysOff.Parameters["@iwksIsOn"].Value = bIsInkOnInZone;

            cmdKeysOff.ExecuteNonQuery();
        }

        /// <summary>
        /// Prepares the keys on off.
        /// </summary>
        /// <param name="sqlTrans">The SQL trans.</param>
        /// <returns></returns>
        protected SqlCommand PrepareKeysOnOff(SqlTransaction sqlTrans)
        {
            if (sqlTrans == null)
                throw new ArgumentNullException("sqlTrans");

            // The command is created on the transaction. SqlConnection refuses to execute a
            // command without the pending local transaction assigned.
            SqlCommand cmdKeysOnOffUpdate = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, "sp_InkWellKeysOffStatusPerSheetSideUpdate", sqlTrans);

            // The parameters are typed but left without values, so the command can be prepared
            // once and reused for every zone and ink. UpdateInkKeyOnOffStatusPerSheetSide only
            // sets their values.
            cmdKeysOnOffUpdate.Parameters.Add("@iwksiwssID", System.Data.SqlDbType.Int);
            cmdKeysOnOffUpdate.Parameters.Add("@iwkszoNumber", System.Data.SqlDbType.Int);
            cmdKeysOnOffUpdate.Parameters.Add("@iwksiwNumber", System.Data.SqlDbType.Int);
            cmdKeysOnOffUpdate.Parameters.Add("@iwksIsOn", System.Data.SqlDbType.Bit);

            cmdKeysOnOffUpdate.Prepare();

            return cmdKeysOnOffUpdate;
        }

        /// <summary>
        /// Updates the press and inks.
        /// </summary>
        /// <param name="job">The job parameter.</param>
        /// <param name="alInkWellChangeInstructionsFront">The al ink well change instructions front param.</param>
        /// <param name="alInkWellChangeInstructionsBack">The al ink well change instructions back param.</param>
        /// <param name="coHandheldTargetColors">The handheld target colors param.</param>
        public void UpdatePressAndInks(Job job,
                                                  ArrayList alInkWellChangeInstructionsFront,
                                                  ArrayList alInkWellChangeInstructionsBack,
                                                  ICollection coHandheldTargetColors)
        {
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }
            if (coHandheldTargetColors == null)
            {
                throw new ArgumentNullException("coHandheldTargetColors");
            }
            if (alInkWellChangeInstructionsFront == null)
            {
                throw new ArgumentNullException("alInkWellChangeInstructionsFront");
            }

            // The caller's lists are sorted in place before the transaction starts, so they stay
            // reordered even when the update rolls back. ProcessInkWellActions applies the
            // instructions in this comparer order.
            alInkWellChangeInstructionsFront.Sort(m_comparerInkWellChangeInstruction);

            if (alInkWellChangeInstructionsBack != null)
                alInkWellChangeInstructionsBack.Sort(m_comparerInkWellChangeInstruction);

            SqlTransaction trans = m_Connection.BeginTransaction();

            // A non-null perfectingJob means both sheet sides are processed; otherwise only side
            // index 0 is.
            var perfectingJob = job as JobPerfecting;

            try
            {
                // The stored sheets of each side are deleted inside the transaction. If any later
                // step throws, the rollback restores them, so this must stay inside the try block.
                RemoveAllSheetsFromSide(job.GetJobID(), job.GetSheetSideIDs()[0], trans);

                if(perfectingJob != null)
                {
                    RemoveAllSheetsFromSide(perfectingJob.GetJobID(), perfectingJob.GetSheetSideIDs()[1], trans);
                }

                DBColorDataSource colorDS =
                    m_colorFactory.CreateCurrentColorDataSource
                        (job.JobID, job.GetIllumOBS(), job.GetDensityStatus(), ApplicationOptions.ApplicationType);
                DBTarTolDataSource tardTolDS = m_tarTolFactory.CreateCurrentTarTolDataSource(job.JobID);

                DBTemplateTargetDataSource templateDataSource = null;
                // templateDataSource2 stays null for a non-perfecting job and is used only for the
                // back side.
                DBTemplateTargetDataSource templateDataSource2 = null;
                if(perfectingJob != null)
                {
                    templateDataSource = m_targetFactory.CreateDBTemplateTargetDataSource(job.GetDefaultDeltaECalculation(), job.GetIllumOBS(), job.GetDensityStatus(), perfectingJob.GetValidPrintContrast(true), ApplicationOptions.ApplicationType);
                    templateDataSource2 = m_targetFactory.CreateDBTemplateTargetDataSource(job.GetDefaultDeltaECalculation(), job.GetIllumOBS(), job.GetDensityStatus(), perfectingJob.GetValidPrintContrast(false), ApplicationOptions.ApplicationType);
                } else {
                    templateDataSource = m_targetFactory.CreateDBTemplateTargetDataSource(job.GetDefaultDeltaECalculation(), job.GetIllumOBS(), job.GetDensityStatus(), job.GetValidPrintContrast(), ApplicationOptions.ApplicationType);
                }

                IDBDefaultSettingsDataSource defaultSettingsDS =
                    m_defaultSettingsFactory.CreateDefaultSettingsDataSource();
                TarTolTargetCalculator tarTolTargetCalculator = new TarTolTargetCalculator(job.GetCompensationFactorForDotGain());
                DBTarTolGeneratorUtility tarTolGeneratorUtility =
                    new DBTarTolGeneratorUtility(defaultSettingsDS, tarTolTargetCalculator);

                // The factory result must be a DBCurrentColorBarDataSource. Otherwise
                // InvalidCastException is thrown and the transaction rolls back.
                DBCurrentColorBarDataSource currentCB = (DBCurrentColorBarDataSource)m_colorBarFactory.CreateCurrentColorBarDataSource(job.JobID);

                if (perfectingJob == null)
                {
                    // Color bars are stored before the ink well actions and before the tartol
                    // upload that reads them.
                    UpdateColorBars(job.GetSheetSideIDs()[0], currentCB, job.GetColorBarDefinitions(), trans);
                } else {
                    UpdateColorBars(perfectingJob.GetSheetSideIDs()[0], currentCB, perfectingJob.GetColorBarDefinitions(true), trans);
                    UpdateColorBars(perfectingJob.GetSheetSideIDs()[1], currentCB, perfectingJob.GetColorBarDefinitions(false), trans);
                }

                //Update ink well with ink well actions
                bool bAddedNewColorsFront;

                if (perfectingJob == null)
                {
                        bAddedNewColorsFront = ProcessInkWellActions(job.JobID,
                                                                     job.GetSheetSideIDs()[0],
                                                                     job.GetInkWellsInterface().StartLocation,
                                                                     alInkWellChangeInstructionsFront,
                                                                     true,
                                                                     coHandheldTargetColors,
                                                                     templateDataSource,
                                                                     colorDS,
                                                                     tardTolDS,
                                                                     tarTolGeneratorUtility,
                                                                     job.GetPaper(),
                                                                     job.GetIllumOBS(),
                                                                     job.GetDensityStatus(),
                                                                     job.GetValidPrintContrast(),
                                                                     job.CurrentSideStandardType,
                                                                     job.GetInkWellsInterface(),
                                                                     trans);
                } else {
                    bAddedNewColorsFront = ProcessInkWellActions(perfectingJob.JobID,
                                                                 perfectingJob.GetSheetSideIDs()[0],
                                                                 perfectingJob.GetInkWellsInterface(true).StartLocation,
                                                                 alInkWellChangeInstructionsFront,
                                                                 true,
                                                                 coHandheldTargetColors,
                                                                 templateDataSource,
                                                                 colorDS,
                                                                 tardTolDS,
                                                                 tarTolGeneratorUtility,
                                                                 perfectingJob.GetPaper(true),
                                                                 job.GetIllumOBS(),
                                                                 job.GetDensityStatus(),
                                                                 perfectingJob.GetValidPrintContrast(true),
                                                                 perfectingJob.GetSideStandardType(true),
                                                                 perfectingJob.GetInkWellsInterface(true),
                                                                 trans);
                    // The back side is processed even when the front already added a new color.
                    // The two flags are merged afterwards.
                    bool bAddedNewColorsBack = ProcessInkWellActions(perfectingJob.JobID,
                                                                 perfectingJob.GetSheetSideIDs()[1],
                                                                 perfectingJob.GetInkWellsInterface(false).StartLocation,
                                                                 alInkWellChangeInstructionsBack,
                                                                 false,
                                                                 coHandheldTargetColors,
                                                                 templateDataSource2,
                                                                 colorDS,
                                                                 tardTolDS,
                                                                 tarTolGeneratorUtility,
                                                                 perfectingJob.GetPaper(false),
                                                                 job.GetIllumOBS(),
                                                                 job.GetDensityStatus(),
                                                                 perfectingJob.GetValidPrintContrast(false),
                                                                 perfectingJob.GetSideStandardType(false),
                                                                 perfectingJob.GetInkWellsInterface(false),
                                                                 trans);
                    // Combine the new colors status
                    bAddedNewColorsFront = bAddedNewColorsFront || bAddedNewColorsBack;
                }

                ITarTolGenerator ttGenerator;
                // Any UPDATE instruction, or an INSERT that took its color from a template, sets
                // this flag. Tartols are then generated template-to-current; otherwise they are
                // generated current-to-current.
                if (bAddedNewColorsFront)
                {
                    ttGenerator = new DBTarTolGeneratorTemplateToCurrent(job.JobID,
                                                                         job.GetDensityStatus(),
                                                                         job.GetIllumOBS(),
                                                                         job.GetCompensationFactorForDotGain(),
                                                                         false,
                                                                         job.GetCalibrationSpaceType());
                }
                else
                {
                    ttGenerator = new DBTarTolGeneratorCurrentToCurrent(job.JobID,
                                                                        job.GetDensityStatus(),
                                                                        job.GetIllumOBS(),
                                                                        job.GetCompensationFactorForDotGain(),
                                                                        job.GetCalibrationSpaceType());
                }
                DBTarTolsUploader tarTolsUploader = new DBTarTolsUploader(job.JobID, ttGenerator, job.ColorimetricMeasurementCondition);

                if (perfectingJob == null)
                {
                    // Tartols are uploaded for a side only when that side had at least one ink
                    // well instruction. The back list may be null, which skips the back upload;
                    // the front list was checked for null above.
                    if (alInkWellChangeInstructionsFront.Count > 0)
                    {
                        tarTolsUploader.UploadTarTols(job.GetColorBarDefinitions(),
                                                      job.GetInkWellsInterface(),
                                                      job.GetPaper(),
                                                      job.GetDefaultDeltaECalculation(),
                                                      job.GetValidPrintContrast(),
                                                      job.CurrentSideStandardType,
                                                      true,
                                                      trans,
                                                      alInkWellChangeInstructionsFront);
                    }
                }
                else
                {
                    if (alInkWellChangeInstructionsFront.Count > 0)
                    {
                        // Upload front side tartol
                        tarTolsUploader.UploadTarTols(perfectingJob.GetColorBarDefinitions(true),
                                                      perfectingJob.GetInkWellsInterface(true),
                                                      perfectingJob.GetPaper(true),
                                                      perfectingJob.GetDefaultDeltaECalculation(),
                                                      perfectingJob.GetValidPrintContrast(true),
                                                      perfectingJob.GetSideStandardType(true),
                                                      true,
                                                      trans,
                                                      alInkWellChangeInstructionsFront);
                    }

                    if (alInkWellChangeInstructionsBack != null && alInkWellChangeInstructionsBack.Count > 0)
                    {
                        // Upload back side tartol
                        tarTolsUploader.UploadTarTols(perfectingJob.GetColorBarDefinitions(false),
                                                      perfectingJob.GetInkWellsInterface(false),
                                                      perfectingJob.GetPaper(false),
                                                      perfectingJob.GetDefaultDeltaECalculation(),
                                                      perfectingJob.GetValidPrintContrast(false),
                                                      perfectingJob.GetSideStandardType(false),
                                                      false,
                                                      trans,
                                                      alInkWellChangeInstructionsBack);
                    }
                }


                // Standard types are written last, in the same transaction, so they commit or roll
                // back together with the rest.
                StoreJobSheetSideStandardTypes(job, trans);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Updates the sheets: paper, press sheet alignment and the tartols of a changed paper.
        /// </summary>
        /// <param name="job">The job parameter.</param>
        public void UpdateSheets(Job job)
        {
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }

            SqlTransaction trans = m_Connection.BeginTransaction();

            var perfectingJob = job as JobPerfecting;

            try
            {
                RemoveAllSheetsFromSide(job.GetJobID(), job.GetSheetSideIDs()[0], trans);

                if (perfectingJob != null)
                {
                    RemoveAllSheetsFromSide(perfectingJob.GetJobID(), perfectingJob.GetSheetSideIDs()[1], trans);
                }

                DBColorDataSource colorDS =
                    m_colorFactory.CreateCurrentColorDataSource
                        (job.GetJobID(), job.GetIllumOBS(), job.GetDensityStatus(), ApplicationOptions.ApplicationType);

                // This generator is used only when a paper was newly stored, for either side.
                ITarTolGenerator ttGenerator = new DBTarTolGeneratorTemplateToCurrent(job.JobID,
                                                                                      job.GetDensityStatus(),
                                                                                      job.GetIllumOBS(),
                                                                                      job.GetCompensationFactorForDotGain(),
                                                                                      false,
                                                                                      job.GetCalibrationSpaceType());

                JobSideValidPrintContrast validPrintContrastFront;
                EStandardType standardTypeFront;
                if (perfectingJob != null)
                {
                    validPrintContrastFront = perfectingJob.GetValidPrintContrast(true);
                    standardTypeFront = perfectingJob.GetSideStandardType(true);
                } else {
                    validPrintContrastFront = job.GetValidPrintContrast();
                    standardTypeFront = job.CurrentSideStandardType;
                }

                bool bPaperChanged = UpdatePaper(job.GetSheetSideIDs()[0], ttGenerator, job.GetPaperFront(), colorDS, validPrintContrastFront, standardTypeFront, trans);

                // The back paper gets its own UpdatePaper call joined with &&, not folded into
                // bPaperChanged with ||. That way it still runs when the front paper already
                // changed, and only its result is merged into the flag.
                if (perfectingJob != null &&
                    UpdatePaper(perfectingJob.GetSheetSideIDs()[1], ttGenerator, perfectingJob.GetPaperBack(), colorDS,
                                perfectingJob.GetValidPrintContrast(false), perfectingJob.GetSideStandardType(false), trans))
                {
                    bPaperChanged = true;
                }

                // The sheet alignment is written on every call, whether or not a paper changed.
                UpdatePressSheetAlignment(job.GetJobID(), job.GetPressSheet(), trans);

                if (bPaperChanged)
                {
                    DBTarTolsUploader tarTolsUploader = new DBTarTolsUploader(job.JobID, ttGenerator, job.ColorimetricMeasurementCondition);
                    if (perfectingJob == null)
                    {
                        tarTolsUploader.UploadTarTols(job.GetColorBarDefinitions(),
                                                      job.GetInkWellsInterface(),
                                                      job.GetPaper(),
                                                      job.GetDefaultDeltaECalculation(),
                                                      job.GetValidPrintContrast(),
                                                      job.CurrentSideStandardType,
                                                      true,
                                                      trans,
                                                      null);
                    }
                    else
                    {
                        tarTolsUploader.UploadTarTols(perfectingJob.GetColorBarDefinitions(true),
                                                      perfectingJob.GetInkWellsInterface(true),
                                                      perfectingJob.GetPaper(true),
                                                      perfectingJob.GetDefaultDeltaECalculation(),
                                                      perfectingJob.GetValidPrintContrast(true),
                                                      perfectingJob.GetSideStandardType(true),
                                                      true,
                                                      trans,
                                                      null);
                        tarTolsUploader.UploadTarTols(perfectingJob.GetColorBarDefinitions(false),
                                                      perfectingJob.GetInkWellsInterface(false),
                                                      perfectingJob.GetPaper(false),
                                                      perfectingJob.GetDefaultDeltaECalculation(),
                                                      perfectingJob.GetValidPrintContrast(false),
                                                      perfectingJob.GetSideStandardType(false),
                                                      false,
                                                      trans,
                                                      null);
                    }
                }

                StoreJobSheetSideStandardTypes(job, trans);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Updates the color bars of all sides of the job.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <param name="sqlTrans">The SQL trans.</param>
        private void UpdateColorBars(Job job, SqlTransaction sqlTrans)
        {
            var perfectingJob = job as JobPerfecting;
            // Unlike the public overload, this one starts no transaction and writes through the
            // caller's.
            DBColorBarDataSource currentCB = m_colorBarFactory.CreateCurrentColorBarDataSource(job.JobID);
            if (perfectingJob == null)
            {
                UpdateColorBars(job.GetSheetSideIDs()[0], currentCB, job.GetColorBarDefinitions(), sqlTrans);
                return;
            }
            UpdateColorBars(perfectingJob.GetSheetSideIDs()[0], currentCB, perfectingJob.GetColorBarDefinitions(true), sqlTrans);
            UpdateColorBars(perfectingJob.GetSheetSideIDs()[1], currentCB, perfectingJob.GetColorBarDefinitions(false), sqlTrans);
        }

        /// <summary>
        /// Updates the color bars and their locations, then uploads the tartols.
        /// </summary>
        /// <param name="job">The job parameter.</param>
        public void UpdateColorBars(Job job)
        {
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }

            SqlTransaction trans = m_Connection.BeginTransaction();

            var perfectingJob = job as JobPerfecting;

            try
            {
                RemoveAllSheetsFromSide(job.GetJobID(), job.GetSheetSideIDs()[0], trans);

                if (perfectingJob != null)
                {
                    RemoveAllSheetsFromSide(perfectingJob.GetJobID(), perfectingJob.GetSheetSideIDs()[1], trans);
                }

                // The color bar locations are written before the bars themselves, the back
                // location only for perfecting jobs.
                UpdateColorBarLocation(job.GetSheetSideIDs()[0], job.GetFrontSideColorBarLocation(), trans);

                if (perfectingJob != null)
                {
                    UpdateColorBarLocation(perfectingJob.GetSheetSideIDs()[1], perfectingJob.GetBackSideColorBarLocation(), trans);
                }

                UpdateColorBars(job, trans);

                // This always uses the current-to-current generator and uploads tartols for every
                // side with no instruction list.
                ITarTolGenerator ttGenerator = new DBTarTolGeneratorCurrentToCurrent(job.JobID,
                                                                                     job.GetDensityStatus(),
                                                                                     job.GetIllumOBS(),
                                                                                     job.GetCompensationFactorForDotGain(),
                                                                                     job.GetCalibrationSpaceType());
                DBTarTolsUploader tarTolsUploader = new DBTarTolsUploader(job.JobID, ttGenerator, job.ColorimetricMeasurementCondition);

                if (perfectingJob == null)
                {
                    tarTolsUploader.UploadTarTols(job.GetColorBarDefinitions(),
                                                  job.GetInkWellsInterface(),
                                                  job.GetPaper(),
                                                  job.GetDefaultDeltaECalculation(),
                                                  job.GetValidPrintContrast(),
                                                  job.CurrentSideStandardType,
                                                  true,
                                                  trans,
                                                  null);
                }
                else
                {
                    tarTolsUploader.UploadTarTols(perfectingJob.GetColorBarDefinitions(true),
                                                  perfectingJob.GetInkWellsInterface(true),
                                                  perfectingJob.GetPaper(true),
                                                  perfectingJob.GetDefaultDeltaECalculation(),
                                                  perfectingJob.GetValidPrintContrast(true),
                                                  perfectingJob.GetSideStandardType(true),
                                                  true,
                                                  trans,
                                                  null);
                    tarTolsUploader.UploadTarTols(perfectingJob.GetColorBarDefinitions(false),
                                                  perfectingJob.GetInkWellsInterface(false),
                                                  perfectingJob.GetPaper(false),
                                                  perfectingJob.GetDefaultDeltaECalculation(),
                                                  perfectingJob.GetValidPrintContrast(false),
                                                  perfectingJob.GetSideStandardType(false),
                                                  false,
                                                  trans,
                                                  null);
                }

                StoreJobSheetSideStandardTypes(job, trans);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Stores the handheld target color.
        /// </summary>
        /// <param name="targetColor">The target color.</param>
        /// <param name="currentColorDS">The current color ds.</param>
        /// <param name="currentTarTolDS">The current tar Tol ds.</param>
        /// <param name="ttGenUtility">The tt gen utility.</param>
        /// <param name="paper">The paper color.</param>
        /// <param name="validPrintContrast">The validPrintContrast</param>
        /// <param name="jobStandardType">Type of the job standard.</param>
        /// <param name="trans">Sql transaction parameter.</param>
        private void StoreHandheldTargetColor(TargetColor targetColor,
                                                         DBColorDataSource currentColorDS,
                                                         DBTarTolDataSource currentTarTolDS,
                                                         DBTarTolGeneratorUtility ttGenUtility,
                                                         TargetColor paper,
                                                         IValidPrintContrast validPrintContrast,
                                                         EStandardType jobStandardType,
                                                         SqlTransaction trans)
        {
            // The color is stored first because its new ID keys every tartol row. The attributes
            // come from GetValidAttributeTypes for this side's print contrast and standard type.
            int iColorID = currentColorDS.StoreTargetColor(targetColor, trans);
            foreach (EAttributeType attributeType in targetColor.GetValidAttributeTypes(validPrintContrast, jobStandardType))
            {
                var tarTolDataList = ttGenUtility.GenerateDefaultTarTol(targetColor, attributeType, paper, trans);
                currentTarTolDS.StoreTarTolData(tarTolDataList, iColorID, attributeType, trans);
            }
        }

        /// <summary>
        /// Updates the colorbar location for a sheet side.
        /// </summary>
        /// <param name="iSheetSideID">The iSheetSideID param.</param>
        /// <param name="eColorBarlocation">The e color barlocation param.</param>
        /// <param name="trans">The SqlTransaction parameter.</param>
        private void UpdateColorBarLocation(int iSheetSideID, EColorbarLocation eColorBarlocation, SqlTransaction trans)
        {
            // Only COLORBAR_GRIPPER is written as 1; every other location is written as 0.
            bool bIsColorBarInGripper = eColorBarlocation == EColorbarLocation.COLORBAR_GRIPPER;

            DBDataSourceHelper.ExecuteCommand(m_Connection, trans, "sp_UpdateColorBarLocationInSheetSide",
                                              new string[] { "@ssIsGripper", "@ssID" },
                                              new string[] { bIsColorBarInGripper ? "1" : "0", iSheetSideID.ToString() });
        }
        
        /// <summary>
        /// Updates the color bars.
        /// </summary>
        /// <param name="iSheetSideID">The sheet side ID.</param>
        /// <param name="dataSource">The data source.</param>
        /// <param name="colorbars">The colorbars.</param>
        /// <param name="trans">The transaction.</param>
        private void UpdateColorBars(int iSheetSideID, DBColorBarDataSource dataSource, ColorBarDefinition[] colorbars, SqlTransaction trans)
        {
            if (colorbars == null)
            {
                throw new ArgumentNullException("colorbars");
            }            
            // The first definition is stored with IsBottomCB 1 and the second with 0. Null entries
            // are skipped inside UpdateColorBar.
            if (colorbars.Length >= 1)
            {
                UpdateColorBar(colorbars[0], iSheetSideID, 1, dataSource, trans);
            }
            if (colorbars.Length >= 2)
            {
                UpdateColorBar(colorbars[1], iSheetSideID, 0, dataSource, trans);
            }
            // A third definition throws only after the first two have been written. The caller's
            // rollback discards them.
            if (colorbars.Length >= 3)
            {
                throw new ArgumentException("colorbarsFront");
            }
        }

        /// <summary>
        /// Removes all sheets from the side.
        /// </summary>
        /// <param name="iJobID">The job ID.</param>
        /// <param name="iSheetSideID">The sheet side ID.</param>
        /// <param name="trans">The trans.</param>
        private void RemoveAllSheetsFromSide(int iJobID, int iSheetSideID, SqlTransaction trans)
        {
            DBDataSourceHelper.ExecuteCommand(m_Connection, trans, "sp_ColorSpectralDataRemoveForOKSheet",
                                             new string[] { "@ssID" }, new string[] { iSheetSideID.ToString() }, 60);

            DBDataSourceHelper.ExecuteCommand(m_Connection, trans, "sp_SheetsFromASideDelete",
                                                 new string[] { "@jbID", "@ssID" },
                                                 new string[] { iJobID.ToString(), iSheetSideID.ToString() }, 60);
        }

        /// <summary>
        /// Updates the press sheet alignment.
        /// </summary>
        /// <param name="iJobID">The job ID.</param>
        /// <param name="pressSheetAlignment">The press sheet alignment.</param>
        /// <param name="trans">The trans.</param>
        private void UpdatePressSheetAlignment(int iJobID, IPressSheetAlignment pressSheetAlignment, SqlTransaction trans)
        {
            SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, "sp_UpdateSheetAlignment", trans);
            cmd.Parameters.AddWithValue("@pjPaperAlignmentOnPress", (int)pressSheetAlignment.GetPressSheetAlignment());
            cmd.Parameters.AddWithValue("@pjPaperAlignmentOffset", pressSheetAlignment.GetAlignmentOffsetMM());
            cmd.Parameters.AddWithValue("@pjjbID", iJobID);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates the paper.
        /// </summary>
        /// <param name="iSheetSideID">The sheet side ID.</param>
        /// <param name="ttGenerator">The tt gen utility.</param>
        /// <param name="paper">The paper.</param>
        /// <param name="colorDS">The color DS.</param>
        /// <param name="validPrintContrast">The valid print contrast.</param>
        /// <param name="jobStandardType">The job standard type.</param>
        /// <param name="trans">The trans.</param>
        /// <returns></returns>
        private bool UpdatePaper(int iSheetSideID, ITarTolGenerator ttGenerator, TargetColor paper, DBColorDataSource colorDS,
            IValidPrintContrast validPrintContrast, EStandardType jobStandardType, SqlTransaction trans)
        {
            // The paper is stored and linked to the side only when no color with its name and
            // group can be loaded. The return value tells the caller whether tartols must be
            // uploaded again.
            if (IsStoreNeeded(colorDS, paper.GetColorName(), paper.GetColorGroupName(), trans))
            {
                int iColorID = colorDS.StoreTargetColor(paper, trans);

                SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection,
                                                                                   "sp_UpdatePaperSheetSideLinks",
                                                                                   trans);
                cmd.Parameters.AddWithValue("@ssID", iSheetSideID);
                cmd.Parameters.AddWithValue("@sscoPaperID", iColorID);
                cmd.ExecuteNonQuery();

                // The template name given to the generator is the paper name with its sheet side
                // part removed.
                String templateColorName = TargetColorNamer.RemoveSheetSideFromPaperName(paper.GetColorName());

                UploadTarTols(ttGenerator,
                              iColorID,
                              paper,
                              templateColorName,
                              paper.GetValidAttributeTypes(validPrintContrast, jobStandardType),
                              paper,
                              trans);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uploads the tar tols.
        /// </summary>
        /// <param name="tarTolGenerator">The tt gen.</param>
        /// <param name="iColorID">The  color ID.</param>
        /// <param name="tc">The TargetColor object.</param>
        /// <param name="templateColorName">Name of the template color.</param>
        /// <param name="eAttrs">The set of e attrs.</param>
        /// <param name="paperColor">The paper color.</param>
        /// <param name="trans">The trans.</param>
        private void UploadTarTols(ITarTolGenerator tarTolGenerator,
            int iColorID,
            TargetColor tc,
            string templateColorName,
            IEnumerable<EAttributeType> eAttrs,
            TargetColor paperColor,
            SqlTransaction trans)
        {
            // Upload attribute tartols
            foreach (EAttributeType attribute in eAttrs)
            {
                tarTolGenerator.UpdateTarTol(tc, iColorID, templateColorName, attribute, paperColor, trans);
            }
        }

        /// <summary>
        /// Updates the color bar.
        /// </summary>
        /// <param name="cbd">The cbd.</param>
        /// <param name="iSheetID">The  sheet ID.</param>
        /// <param name="iIsBottomCb">The  is bottom cb.</param>
        /// <param name="colorBarDS">The color bar DS.</param>
        /// <param name="trans">The trans.</param>
        private void UpdateColorBar(ColorBarDefinition cbd, int iSheetID, int iIsBottomCb, DBColorBarDataSource colorBarDS, SqlTransaction trans)
        {
            // The Colorbars could be null if the user does not change Colorbars or if no Colorbars exist. I.e. scanlaunch, me2launch.
            if (cbd == null)
            {
                return;
            }

            if (trans == null)
            {
                throw new ArgumentNullException("trans");
            }

            // The definition is stored first to obtain its new ID, which sp_UpdateColorBar then
            // links to the side with the IsBottomCB flag.
            int iCbId = colorBarDS.StoreColorBarDefinition(cbd, trans);

            DBDataSourceHelper.ExecuteCommand(m_Connection, trans, "sp_UpdateColorBar",
                                                 new string[] { "@iSheetSideID",
                                                 "@IsBottomCB",
                                                 "@iNewCBID" },
                                                 new string[] { iSheetID.ToString(),
                                                 iIsBottomCb.ToString(),
                                                 iCbId.ToString() });
        }

        /// <summary>
        /// Determines whether [is store needed] [the specified cs DS].
        /// </summary>
        /// <param name="colorDS">The cs DS.</param>
        /// <param name="strName">Name of the str.</param>
        /// <param name="strGroupName">Name of the group.</param>
        /// <param name="trans">The trans.</param>
        /// <returns>
        ///   <c>true</c> if [is store needed] [the specified cs DS]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsStoreNeeded(DBColorDataSource colorDS,
                                          string strName,
                                          string strGroupName,
                                          SqlTransaction trans)
        {
            // A successful load means a color with this name and group already exists in colorDS,
            // so nothing is stored and false is returned.
            try
            {
                colorDS.LoadTargetColor(strName, strGroupName, trans);
                return false;
            }
            catch
            {
                // Any exception from the load counts as needing a store, not only a missing color.
                return true;
            }
        }

        /// <summary>
        /// Processes the ink well actions.
        /// </summary>
        /// <param name="iJobID">The job ID.</param>
        /// <param name="iSheetSideID">The sheet side ID. Not the Ink well side ID.</param>
        /// <param name="iInkWellStartLocation">The ink well start location.</param>
        /// <param name="alInkWellChangeInstructions">The inkWellChangeInstructions.</param>
        /// <param name="bIsFront">if set to <c>true</c> if the editing side is Front.</param>
        /// <param name="coHandheldColors">The handheld colors.</param>
        /// <param name="templateTargetDS">The templateTargetDataSource.</param>
        /// <param name="currentColorDS">The currentColorDataSource.</param>
        /// <param name="currentTarTolDS">The currentTarTolDS.</param>
        /// <param name="ttGenUtility">The ttGenUtility.</param>
        /// <param name="tcPaper">The TargetColor of Paper.</param>
        /// <param name="eIllumObs">The EIllumObs of the Job.</param>
        /// <param name="eDensityStatus">The EDensityStatus of the Job.</param>
        /// <param name="validPrintContrast">The validPrintContrast</param>
        /// <param name="jobStandardType">The standard type for the job's side.</param>
        /// <param name="inkWells">The editable ink wells object of the job side.</param>
        /// <param name="trans">The database transaction parameter.</param>
        /// <returns>True if the color is a new custom color; False if the color is already in the custom library.</returns>
        private bool ProcessInkWellActions(int iJobID,
                                                    int iSheetSideID,
                                                    int iInkWellStartLocation,
                                                    IList alInkWellChangeInstructions,
                                                    bool bIsFront,
                                                    IEnumerable coHandheldColors,
                                                    DBTemplateTargetDataSource templateTargetDS,
                                                    DBColorDataSource currentColorDS,
                                                    DBTarTolDataSource currentTarTolDS,
                                                    DBTarTolGeneratorUtility ttGenUtility,
                                                    TargetColor tcPaper,
                                                    EIllumObs eIllumObs,
                                                    EDensityStatus eDensityStatus,
                                                    IValidPrintContrast validPrintContrast,
                                                    EStandardType jobStandardType,
            InkWellsInterface inkWells,
                                                    SqlTransaction trans)
        {
            bool bNewCustomColorAdded = false; //Indicates whether a new custom color is added and its tartol uploaded

            // Instructions are applied in list order, which is the comparer order set in
            // UpdatePressAndInks.
            for (int i = 0; i < alInkWellChangeInstructions.Count; i++)
            {
                TInkWellChangeInstruction currInkWellChangeInstruction =
                    (TInkWellChangeInstruction)alInkWellChangeInstructions[i];
                // Actions other than DELETE, UPDATE and INSERT are ignored.
                switch (currInkWellChangeInstruction.InkWellAction)
                {
                    case EInkWellAction.DELETE:
                        DeleteColorAndUpdateInkWell(iSheetSideID,
                                                    iInkWellStartLocation,
                                                    currInkWellChangeInstruction.OriginalInkWellNumber,
                                                    trans);
                        break;
                    case EInkWellAction.UPDATE:
                        UpdateColorAndUpdateInkWell(iJobID,
                                                    iSheetSideID,
                                                    iInkWellStartLocation,
                                                    currInkWellChangeInstruction.FinalInkWellNumber,
                                                    currInkWellChangeInstruction.OriginalColorKey,
                                                    bIsFront,
                                                    trans);
                        //Ensure that the tarTol of the ink wells are always uploaded.
                        bNewCustomColorAdded = true;
                        break;
                    case EInkWellAction.INSERT:
                        // |= keeps the flag true once any earlier instruction has set it.
                        bNewCustomColorAdded |= InsertColorAndUpdateInkWell(iJobID,
                                                                                                   iSheetSideID,
                                                                                                   iInkWellStartLocation,
                                                                                                   currInkWellChangeInstruction
                                                                                                       .
                                                                                                       FinalInkWellNumber,
                                                                                                   currInkWellChangeInstruction
                                                                                                       .
                                                                                                       OriginalColorKey,
                                                                                                   bIsFront,
                                                                                                   coHandheldColors,
                                                                                                   templateTargetDS,
                                                                                                   currentColorDS,
                                                                                                   currentTarTolDS,
                                                                                                   ttGenUtility,
                                                                                                   tcPaper,
                                                                                                   eIllumObs,
                                                                                                   eDensityStatus,
                                                                                                   validPrintContrast,
                                                                                                   jobStandardType,
                                                                                                   trans);
                        break;
                }
            }

            // This runs only after every instruction has been applied. UpdateColorAndUpdateInkWell
            // always writes SelectedForMakeOK as false, and this pass then writes the real
            // selection flags from the ink wells object. Moved earlier, it would leave every
            // updated or inserted well deselected.
            UpdateInkWellsForMakeOK(iJobID, iSheetSideID, inkWells, trans);
            //This info is used to determine whether ITarTolGeneartor used by DBTarTolsUploader is DBTarTolGeneratorCurrentToCurrent or 
            //DBTarTolGeneratorTemplateToCurrent
            return bNewCustomColorAdded;
        }

        /// <summary>
        /// Inserts the color and updates the ink well.
        /// </summary>
        /// <param name="iJobID">The job ID.</param>
        /// <param name="iSheetSideID">The sheet side ID.</param>
        /// <param name="iInkWellStartLocation">The ink well start location.</param>
        /// <param name="iInkWellNumber">The ink well number.</param>
        /// <param name="ckUpdateColor">The ck update color.</param>
        /// <param name="bIsFront">if set to <c>true</c> [b is front].</param>
        /// <param name="coHandheldColors">The co handheld colors.</param>
        /// <param name="templateTargetDS">The template target DS.</param>
        /// <param name="currentColorDS">The current color DS.</param>
        /// <param name="currentTarTolDS">The current tar Tol DS.</param>
        /// <param name="ttGenUtility">The tt gen utility.</param>
        /// <param name="tcPaper">The tc paper.</param>
        /// <param name="eIllumObs">The e illum obs.</param>
        /// <param name="eDensityStatus">The e density status.</param>
        /// <param name="validPrintContrast">The validPrintContrast</param>
        /// <param name="jobStandardType">Type of the job standard.</param>
        /// <param name="trans">The trans.</param>
        /// <returns>True if the color is a new custom color; False if the color is already in the custom library.</returns>
        private bool InsertColorAndUpdateInkWell(int iJobID,
                                                    int iSheetSideID,
                                                    int iInkWellStartLocation,
                                                    int iInkWellNumber,
                                                    ColorKey ckUpdateColor,
            bool bIsFront,
                                                    IEnumerable coHandheldColors,
                                                    DBTemplateTargetDataSource templateTargetDS,
                                                    DBColorDataSource currentColorDS,
                                                    DBTarTolDataSource currentTarTolDS,
                                                    DBTarTolGeneratorUtility ttGenUtility,
                                                    TargetColor tcPaper,
                                                    EIllumObs eIllumObs,
                                                    EDensityStatus eDensityStatus,
                                                    IValidPrintContrast validPrintContrast,
                                                    EStandardType jobStandardType,

                                                    SqlTransaction trans)
        {
            // Ink well numbers become 1-based positions relative to the start location. With a
            // start location of 5, ink well 7 becomes position 3.
            string strSheetSideColorName =
                TargetColorNamer.CreateSheetSideInkWellSolidColorName(ckUpdateColor.ColorName,
                                                                      bIsFront,
                                                                      iInkWellNumber - iInkWellStartLocation + 1);

            //If a new solid color is present in the TarTol spec for a manual ink well adjustment, then the adjustment was done manually
            //using the process color picker/current target popup => store the spec color under the given ink well and do not upload 
            //another TarTol.
            IEnumerator enumerator = coHandheldColors.GetEnumerator();
            TargetColor tc;
            while (enumerator.MoveNext())
            {
                tc = (TargetColor)enumerator.Current;
                // Only the first handheld color is used whose name, with the side and ink well
                // part removed, equals the instruction's color name. The method returns at that
                // point.
                if (ckUpdateColor.ColorName.Equals(
                    TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(tc.ColorName)))
                {
                    // This renames the handheld TargetColor object in place, so the collection
                    // passed to UpdatePressAndInks holds the ink well name afterwards.
                    tc.ColorName = strSheetSideColorName;
                    StoreHandheldTargetColor(tc, currentColorDS, currentTarTolDS, ttGenUtility, tcPaper, validPrintContrast, jobStandardType, trans);
                    UpdateColorAndUpdateInkWell(iJobID, iSheetSideID, iInkWellStartLocation, iInkWellNumber,
                                                 new ColorKey(strSheetSideColorName, ckUpdateColor.GroupName), bIsFront,
                                                 trans);
                    // false means the color and its default tartols came from the handheld spec
                    // rather than from a template.
                    return false;
                }
            }

            //If the new solid color is not present in the Handheld TarTol spec (color picker, current target popup or spectral processing can add new color and tartol).
            //Notice that the TarTol spec from the handheld will not match the TarTol spec from the press.
            Target target = templateTargetDS.LoadTarget(ckUpdateColor.ColorName,
                                                        ckUpdateColor.GroupName,
                                                        trans);
            // ColorDataList must hold at least one entry, since First() throws
            // InvalidOperationException on an empty list. Only that first entry receives the job's
            // illuminant/observer and density status.
            TargetColor targetColor = target.TargetColor;

            //Set the color data of the illum type of the current job.
            targetColor.ColorDataList.First().SetIllumObs(eIllumObs);

            //Set the color data of the density status of the current job.
            targetColor.ColorDataList.First().SetDensityStatus(eDensityStatus);

            //Get the set of attributes
            EAttributeType[] attributeTypes = target.GetAttributeTypes(targetColor);

            //Store the target color into an attribute/tarTol (AttributeData) hash
            Hashtable tarTolData = new Hashtable();
            // The tartol data is read per attribute while the color still carries its template
            // name. The ink well name is assigned only after this loop.
            foreach (EAttributeType attributeType in attributeTypes)
            {
                tarTolData[attributeType] = target.GetTarTolData(targetColor, attributeType);
            }

            //Finally, Assign the ink well solid name.
            targetColor.ColorName = strSheetSideColorName;

            //Now, store the color with the tarTol under the ink well number.
            int iColorID = currentColorDS.StoreTargetColor(targetColor, trans);

            //Another tarTols for the current job
            IEnumerator enumAttribute = tarTolData.Keys.GetEnumerator();
            while (enumAttribute.MoveNext())
            {
                // Every value in the hashtable must be a List<TarTolData>; any other type throws
                // InvalidCastException here and the transaction rolls back.
                currentTarTolDS.StoreTarTolData((System.Collections.Generic.List<TarTolData>)(tarTolData[enumAttribute.Current]),
                                                iColorID,
                                                (EAttributeType)enumAttribute.Current,
                                                trans);
            }

            //Update the ink wells with new color ID.
            UpdateColorAndUpdateInkWell(iJobID, iSheetSideID, iInkWellStartLocation, iInkWellNumber,
                                         new ColorKey(strSheetSideColorName, ckUpdateColor.GroupName), bIsFront, trans);

            //Notifies that this new color has no tarTols (DBTarTolGenernatorDBCurrentToCurrent has notthing to upload => no match for TarTol and color pair)
            return true;
        }

        /// <summary>
        /// Deletes the color amd update ink well.
        /// </summary>
        /// <param name="iSheetSideID">The sheet side ID param.</param>
        /// <param name="iInkWellStartLocation">The ink well start location param.</param>
        /// <param name="iInkWellNumber">The ink well number param.</param>
        /// <param name="trans">The SqlTransaction param.</param> 
        private void DeleteColorAndUpdateInkWell(int iSheetSideID, int iInkWellStartLocation, int iInkWellNumber, SqlTransaction trans)
        {
            // An emptied well is written with IsOn 1 and SelectedForMakeOK 0 at the converted
            // position, e.g. ink well 7 with start location 5 clears well 3.
            DBDataSourceHelper.ExecuteCommand(m_Connection, trans, "sp_UpdateInkWellsWithEmptyInkWell",
                                             new string[] { "@iwssID", "@iwNumber", "@iwIsOn", "@iwIsSelectedForMakeOK" },
                                             new string[] { iSheetSideID.ToString(), (iInkWellNumber - iInkWellStartLocation + 1).ToString(), "1", "0" });
        }

        /// <summary>
        /// Updates the color and update ink well.
        /// </summary>
        /// <param name="iJobID">The job ID param.</param>
        /// <param name="iSheetSideID">The edited ink well side ID (i.e., front/back). Please notice that this parameter isn't the sheet side ID.</param>
        /// <param name="iInkWellStartLocation">The ink well start location param.</param>
        /// <param name="iInkWellNumber">The ink well number param.</param>
        /// <param name="ckUpdateColor">The ColorKey param.</param>
        /// <param name="bIsFront">if set to <c>true</c> [is front edit side] param.</param> 
        /// <param name="trans">The SqlTransaction param.</param> 
        private void UpdateColorAndUpdateInkWell(int iJobID, int iSheetSideID, int iInkWellStartLocation, int iInkWellNumber, ColorKey ckUpdateColor, bool bIsFront, SqlTransaction trans)
        {
            // This overload always writes SelectedForMakeOK as false. The actual selection is
            // written afterwards by UpdateInkWellsForMakeOK at the end of ProcessInkWellActions.
            UpdateColorAndUpdateInkWell(
                iJobID,
                iSheetSideID,
                iInkWellStartLocation,
                iInkWellNumber,
                ckUpdateColor,
                bIsFront,
                false,                    //When NOT set in main UI, all selected colors are set as 0.
                trans);
        }

        /// <summary>
        /// Updates the color and update ink well.
        /// </summary>
        /// <param name="iJobID">The job ID param.</param>
        /// <param name="iSheetSideID">The edited ink well side ID (i.e., front/back). Please notice that this parameter isn't the sheet side ID.</param>
        /// <param name="iInkWellStartLocation">The ink well start location param.</param>
        /// <param name="iInkWellNumber">The ink well number param.</param>
        /// <param name="ckUpdateColor">The ColorKey param.</param>
        /// <param name="bIsFront">if set to <c>true</c> [is front edit side] param.</param>
        /// <param name="bIsSelectedForMakeOK">if set to <c>true</c> when the selected ink is chosen for using makeOK.</param>
        /// <param name="trans">The SqlTransaction param.</param>
        private void UpdateColorAndUpdateInkWell(int iJobID, int iSheetSideID, int iInkWellStartLocation, int iInkWellNumber, ColorKey ckUpdateColor, bool bIsFront, bool bIsSelectedForMakeOK, SqlTransaction trans)
        {
            // This uses the same conversion as the other ink well writes: ink well 7 with start
            // location 5 gives 3. That value is both the stored well number and the number in the
            // color name.
            int iConvertedInkWellNumber = iInkWellNumber - iInkWellStartLocation + 1;

            //first get color ID based on jobID, name and group name
            int iColorID = DBDataSourceHelper.ExecuteCommandAndGetReturnValue(m_Connection, trans, "sp_GetColorID", new string[] { "@jbID", "@coName", "@cogrName" },
                                                                                                              new string[] { iJobID.ToString(), ckUpdateColor.ColorName, ckUpdateColor.GroupName });

            //then update color ID column in inkwell table
            UpdateInkWellsInDB(iSheetSideID, iColorID, iConvertedInkWellNumber, bIsSelectedForMakeOK, trans);

            // The existing side and ink well part is removed and then rebuilt from bIsFront and
            // the converted number. The color ID above was looked up under the name before this
            // rename.
            string strColorName = TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(ckUpdateColor.ColorName);
            strColorName = TargetColorNamer.CreateSheetSideInkWellSolidColorName(strColorName, bIsFront, iConvertedInkWellNumber);

            //then update name in targetcolor table
            DBDataSourceHelper.ExecuteCommand(m_Connection, trans, "sp_RenameColor", new string[] { "@coID", "@coName", "@cogrName" },
                                                // new ColorKey's strName contains the original name but not the updated name.
                                                 new string[] { iColorID.ToString(), strColorName, ckUpdateColor.GroupName });
        }

        /// <summary>
        /// Updates the ink wells in DB.
        /// </summary>
        /// <param name="iSheetSideID">The sheet side ID param.</param>
        /// <param name="iColorID">The color ID param.</param>
        /// <param name="iConvertedInkWellNumber">The converted ink well number.</param>
        /// <param name="bIsSelectedForMakeOK">if set to <c>true</c> [is selected for make OK] param.</param>
        /// <param name="trans">The SqlTransaction param.</param>
        private void UpdateInkWellsInDB(int iSheetSideID, int iColorID, int iConvertedInkWellNumber, bool bIsSelectedForMakeOK, SqlTransaction trans)
        {
            // IsOn is always written as 1 here; only SelectedForMakeOK varies.
            DBDataSourceHelper.ExecuteCommand(m_Connection, trans, "sp_UpdateInkWells",
                                              new string[] { "@iwssID", "@iwNumber", "@coID", "@iwIsOn", "@iwIsSelectedForMakeOK" },
                                                 new string[] { iSheetSideID.ToString(), iConvertedInkWellNumber.ToString(), iColorID.ToString(),
                               "1", bIsSelectedForMakeOK?"1":"0" }); 
        }

        /// <summary>
        /// Stores the job sheet side standard types.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <param name="sqlTrans">The SQL trans.</param>
        private void StoreJobSheetSideStandardTypes(Job job, SqlTransaction sqlTrans)
        {
            var dbJobDS = m_dbJobDataSourceFactory.CreateDBJobDataSource();
            var ssIds = job.GetSheetSideIDs();
            // Perfecting jobs store a standard type per side. Other jobs store only side index 0,
            // using CurrentSideStandardType.
            if (job as JobPerfecting != null)
            {
                var jobPerfecting = job as JobPerfecting;
                dbJobDS.SetStandardType(ssIds[0], jobPerfecting.GetSideStandardType(true), sqlTrans);
                dbJobDS.SetStandardType(ssIds[1], jobPerfecting.GetSideStandardType(false), sqlTrans);
            } else {
                dbJobDS.SetStandardType(ssIds[0], job.CurrentSideStandardType, sqlTrans);
            }
        }
        #endregion
    }
}
