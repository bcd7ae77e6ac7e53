/*
 * Loads and stores projects through stored procedures whose names are built from "sp_", the table
 * type returned by the derived class, and the operation. LoadProject reads the project row, the
 * sheet sides and then the ink wells from one reader into a new Project. Ink wells are assigned to
 * a side by comparing them with the sheet side IDs read just before, so the sheet side set has to
 * come first. StoreProject writes in dependency order inside one transaction: the derived-class
 * preparation, the profiling target, each sheet side with its ink wells, the project row that
 * references those IDs, and then the profiling settings keyed by the new project ID. Derived
 * classes fill in the hooks, and the reader helpers let missing or null columns fall back to
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Jobs;
using ATSIICore.Profiling;
using ATSIICore.Util;
using ColorBar;
using JobData;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.Application;
using AlraLio.Utility.DB;

namespace ProjectLibrary
{
    /// <summary>
    /// Manages projects (job templates, or the project of a current job) in the database. The stored procedures
    /// are named "sp_" + the table type of the derived class + the operation ("ProjectsSelect", "ProjectsInsert",
    /// "SheetSidesInsert", "InkWellsInsert", "ProjectRename").
    /// </summary>
    /// <remarks>
    /// The select procedure returns three result sets: the project (pjID, pjName, the press, pjSheetLength, the
    /// tags pjTag1..pjTag18 and the colour settings), its sheet sides (ssID, ssIsFront, cbNameTop, cbNameBottom,
    /// cogrPaperName, coPaperName, ssColorBarLocation, ssAlignment, ssWideTolFactor), and the ink wells of those
    /// sides (iwSsID, iwNumber, coName, cogrName and the columns of the table type).
    /// Note that one should not share instances of this class among threads.
    /// </remarks>
    public abstract class DBProjectDataSource : ProjectDataSource
    {
        /// <summary>
        /// Every command is created on this connection, so any transaction passed to the storing
        /// methods must have been begun on it.
        /// </summary>
        private readonly SqlConnection _connection;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="connection">Connection. <c>null</c> not allowed.  It must be opened already.</param>
        protected DBProjectDataSource(SqlConnection connection, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
            : base(configurationSettings, pressToolIniFile, ats2INIFile, defaultSystemCalSpaceType)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            // Only the state is checked: the connection is not opened here, and its state is not
            // checked again later.
            if (connection.State != ConnectionState.Open)
            {
                throw new ArgumentException("A connection must be opened first before using the database.");
            }
            _connection = connection;
        }

        /// <summary>
        /// The database connection, opened.
        /// </summary>
        protected SqlConnection Connection
        {
            get { return _connection; }
        }

        #region Hooks of the table types

        /// <summary>
        /// The part of the stored procedure names that tells the tables they manage ("Template" for the library,
        /// empty for the current jobs).
        /// </summary>
        protected abstract string GetTableTypeForSProc();

        /// <summary>
        /// The colour data source of the colours of the projects of this table type.
        /// </summary>
        protected abstract ColorDataSource CreateColorDataSource(EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType);

        /// <summary>
        /// Work done in the transaction before the project is stored (e.g. removing the project of the same name).
        /// </summary>
        protected abstract void StoreProjectDetailsImpl(Project project, SqlTransaction myTrans);

        /// <summary>
        /// Stores the profiling target of the project when needed.
        /// </summary>
        /// <returns>the ID of the project's profiling target, -1 when it has none</returns>
        protected abstract int StoreProfilingTarget(Project project, SqlTransaction myTrans);

        /// <summary>
        /// Reads the columns of the table type from the current ink well row (ink number at iOrdinalInkNumber).
        /// </summary>
        protected abstract void ExtractInksByTableType(SqlDataReader reader, int iOrdinalInkNumber, bool[] selectedForMakeOKStatuses);

        /// <summary>
        /// Forwards to the derived-class hook, so each table type decides which stored colours its
        /// projects use.
        /// </summary>
        protected override ColorDataSource GetColorDataSource(EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
        {
            return CreateColorDataSource(illumObs, densityStatus, applicationType);
        }

        /// <summary>
        /// Parameters of the project insert common to the table types.
        /// </summary>
        protected virtual void AddParamsForRemainingInfoInStoreProject(SqlCommand cmdRemainingInfo, Project project, int issIDFront, int issIDBack)
        {
            // Parameter names must match the insert procedure. Sheet side IDs below zero are sent
            // as NULL, for example an issIDBack of -1 when the project has no back side.
            SqlParameterCollection parameters = cmdRemainingInfo.Parameters;
            parameters.Add(new SqlParameter("@pjName", project.StrName));
            // Convert.ToDecimal throws OverflowException for doubles outside the decimal range,
            // and this aborts the whole store.
            parameters.Add(new SqlParameter("@pjSheetLength", Convert.ToDecimal(project.DSheetLength)));
            parameters.Add(new SqlParameter("@pjSheetAlignment", (int)project.eSheetAlignment));
            parameters.Add(new SqlParameter("@pjAlignmentOffset", Convert.ToDecimal(project.dAlignmentOffsetMM)));
            parameters.Add(new SqlParameter("@pjJobOriginType", (int)project.JobOriginType));
            parameters.Add(new SqlParameter("@issIDFront", IDOrNull(issIDFront)));
            parameters.Add(new SqlParameter("@issIDBack", IDOrNull(issIDBack)));
            // Tag index i becomes parameter @pjTag(i+1), so index 0 is @pjTag1. A null tag is sent
            // as DBNull, and ReadProjectRow reads it back as null.
            for (int i = 0; i < Project.MAX_TAGS; i++)
            {
                parameters.Add(new SqlParameter("@pjTag" + (i + 1), (object)project.ArrStrTags[i] ?? DBNull.Value));
            }
            parameters.Add(new SqlParameter("@pjIllumObs", (int)project.EIllObs));
            parameters.Add(new SqlParameter("@pjDensityStatus", (int)project.EDensityStatus));
            parameters.Add(new SqlParameter("@pjCalSpaceType", (int)project.CalSpaceType));
            parameters.Add(new SqlParameter("@pjDeltaECalculation", (int)project.EDeltaECalculation));
            parameters.Add(new SqlParameter("@pjVerbalColorType", (int)project.eVerbalColor));
            parameters.Add(new SqlParameter("@pjReStateAllSheetOnOK", project.BReStateAllSheetOnOk));
            parameters.Add(new SqlParameter("@pjUseDensityOnlyDuringMakeReady", project.BUseDensityOnlyDuringMakeReady));
            parameters.Add(new SqlParameter("@pjAssumePaperBeforeFirstPatch", project.bAssumePaperBeforeFirstPatch));
            parameters.Add(new SqlParameter("@pjMinusPaper", project.bMinusPaper));
            parameters.Add(new SqlParameter("@pjLDeltaECMC", Convert.ToDecimal(project.dLDeltaECMC)));
            parameters.Add(new SqlParameter("@pjCDeltaECMC", Convert.ToDecimal(project.dCDeltaECMC)));
            parameters.Add(new SqlParameter("@pjKLDeltaECIE94", Convert.ToDecimal(project.dKLDeltaECIE94)));
            parameters.Add(new SqlParameter("@pjKCDeltaECIE94", Convert.ToDecimal(project.dKCDeltaECIE94)));
            parameters.Add(new SqlParameter("@pjKLDeltaECIE2000", Convert.ToDecimal(project.dKLDeltaECIE2000)));
            parameters.Add(new SqlParameter("@pjKCDeltaECIE2000", Convert.ToDecimal(project.dKCDeltaECIE2000)));
            parameters.Add(new SqlParameter("@pjKHDeltaECIE2000", Convert.ToDecimal(project.dKHDeltaECIE2000)));
            parameters.Add(new SqlParameter("@pjCompensationFactorForDotGain", Convert.ToDecimal(project.dCompensationFactorForDotGain)));
            // A target ID of -1 from StoreProfilingTarget is stored as NULL, and GetInt reads that
            // back as -1, so a project without a target stays without one after a round trip.
            parameters.Add(new SqlParameter("@pjProfilingTargetID", IDOrNull(project.iProfilingTargetID)));
        }

        /// <summary>
        /// Parameters of an ink well insert common to the table types.
        /// </summary>
        protected virtual void AddParamsForStoreInkWell(SqlCommand cmd, int issID, string strColorName, string strColorGroupName, int iInkWellNumber, bool bIwIsSelectedForMakeOK)
        {
            // These are the base ink well columns; derived classes add the colour reference or
            // other columns of their table type after calling this.
            cmd.Parameters.Add(new SqlParameter("@iwSsID", issID));
            cmd.Parameters.Add(new SqlParameter("@iwNumber", iInkWellNumber));
            cmd.Parameters.Add(new SqlParameter("@iwSelectedForMakeOK", bIwIsSelectedForMakeOK));
        }

        /// <summary>
        /// Parameters of a sheet side insert common to the table types.
        /// </summary>
        protected virtual void AddParamsForStoreSheetSide(SqlCommand cmd, string strPaperColorGroup, string strPaperColorName, string strColorBarNameTop, string strColorBarNameBottom, EColorbarLocation colorBarLocation, EAlignment alignment, double dWideTolFactor, bool bIsFront)
        {
            // These are the base sheet side columns. The paper colour and colour bar names are not
            // sent here and are left to derived classes to resolve.
            cmd.Parameters.Add(new SqlParameter("@ssIsFront", bIsFront));
            cmd.Parameters.Add(new SqlParameter("@ssColorBarLocation", (int)colorBarLocation));
            cmd.Parameters.Add(new SqlParameter("@ssAlignment", (int)alignment));
            cmd.Parameters.Add(new SqlParameter("@ssWideTolFactor", Convert.ToDecimal(dWideTolFactor)));
        }

        #endregion

        #region Loading

        public override Project LoadProject(string strName)
        {
            if (strName == null)
            {
                throw new ArgumentNullException("strName");
            }
            // The new project's property values serve as the defaults that the Get helpers fall
            // back to when a column is missing or null.
            Project project = new Project(new PressToolGraphOptions(PressToolINIFile));
            int iProjectID;
            using (new ThreadSafeSql())
            {
                SqlDataReader reader = null;
                try
                {
                    // The procedure name is built from the table type, for example "sp_" + "" +
                    // "ProjectsSelect" for a table type that returns an empty string.
                    reader = DBDataSourceHelper.ExecuteCommandAndGetReader(Connection, "sp_" + GetTableTypeForSProc() + "ProjectsSelect",
                        new string[] { "@pjName" }, new string[] { strName });
                    // Moves to the project row; the formatted message is passed for the case where
                    // no project of that name is found.
                    SqlDataReaderHelper.AttemptToReadData(reader, string.Format(
                        ResourceBundleATSIICore.GetResourceBundle().GetString("Could not find project template for name [{0}]."), strName));
                    // The project's own ID is not stored on the Project, so it is kept here for
                    // the profiling lookups made after the reader is closed.
                    iProjectID = Convert.ToInt32(reader["pjID"]);
                    ReadProjectRow(reader, project);

                    // If there is no further result set, the sheet side fields keep their
                    // constructor values.
                    if (reader.NextResult())
                    {
                        while (reader.Read())
                        {
                            ReadSheetSideRow(reader, project);
                        }
                    }
                    if (reader.NextResult())
                    {
                        // The ordinal is looked up once for the ink well set and reused for every
                        // row and for the derived-class hook.
                        int iOrdinalInkNumber = reader.GetOrdinal("iwNumber");
                        while (reader.Read())
                        {
                            ReadInkWellRow(reader, iOrdinalInkNumber, project);
                        }
                    }
                }
                finally
                {
                    // close so the SqlConnection can continue to be used
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }
            // Profiling options and environment are read only when a target ID was stored. They
            // are fetched after the reader is closed, because the connection can run only one open
            // reader here.
            if (project.iProfilingTargetID >= 0)
            {
                project.rProfilingOptions = GetProfilingOptionsDataSource().GetProfilingOptionsByProjectFID(iProjectID);
                project.rProfilingEnvironment = GetProfilingEnvironmentDataSource().GetProfilingEnvironmentByProjectFID(iProjectID);
            }
            return project;
        }

        private static void ReadProjectRow(SqlDataReader reader, Project project)
        {
            // pjName is cast directly rather than read through the null-tolerant helpers, so the
            // project row must contain a non-null name.
            project.StrName = ((string)reader["pjName"]).Trim();
            project.StrPress = GetString(reader, "prName");
            project.DSheetLength = GetDouble(reader, "pjSheetLength", project.DSheetLength);
            project.eSheetAlignment = (ESheetAlignment)GetInt(reader, "pjSheetAlignment", (int)project.eSheetAlignment);
            project.dAlignmentOffsetMM = GetDouble(reader, "pjAlignmentOffset", project.dAlignmentOffsetMM);
            project.JobOriginType = (EJobOriginType)GetInt(reader, "pjJobOriginType", (int)project.JobOriginType);
            for (int i = 0; i < Project.MAX_TAGS; i++)
            {
                project.ArrStrTags[i] = GetString(reader, "pjTag" + (i + 1));
            }
            project.EIllObs = (EIllumObs)GetInt(reader, "pjIllumObs", (int)project.EIllObs);
            project.EDensityStatus = (EDensityStatus)GetInt(reader, "pjDensityStatus", (int)project.EDensityStatus);
            // If pjCalSpaceType is null or missing, the legacy calibration space is used, so older
            // rows still load. The default of 0 passed to GetInt is never reached, because null
            // has already been handled.
            project.CalSpaceType = IsNull(reader, "pjCalSpaceType") ? CalSpaceTypeUtility.GetLegacyCalSpace() : (ECalSpaceType)GetInt(reader, "pjCalSpaceType", 0);
            project.EDeltaECalculation = (EDeltaECalculation)GetInt(reader, "pjDeltaECalculation", (int)project.EDeltaECalculation);
            project.eVerbalColor = (EVerbalColorType)GetInt(reader, "pjVerbalColorType", (int)project.eVerbalColor);
            project.BReStateAllSheetOnOk = GetBool(reader, "pjReStateAllSheetOnOK", project.BReStateAllSheetOnOk);
            project.BUseDensityOnlyDuringMakeReady = GetBool(reader, "pjUseDensityOnlyDuringMakeReady", project.BUseDensityOnlyDuringMakeReady);
            project.bAssumePaperBeforeFirstPatch = GetBool(reader, "pjAssumePaperBeforeFirstPatch", project.bAssumePaperBeforeFirstPatch);
            project.bMinusPaper = GetBool(reader, "pjMinusPaper", project.bMinusPaper);
            project.dLDeltaECMC = GetDouble(reader, "pjLDeltaECMC", project.dLDeltaECMC);
            project.dCDeltaECMC = GetDouble(reader, "pjCDeltaECMC", project.dCDeltaECMC);
            project.dKLDeltaECIE94 = GetDouble(reader, "pjKLDeltaECIE94", project.dKLDeltaECIE94);
            project.dKCDeltaECIE94 = GetDouble(reader, "pjKCDeltaECIE94", project.dKCDeltaECIE94);
            project.dKLDeltaECIE2000 = GetDouble(reader, "pjKLDeltaECIE2000", project.dKLDeltaECIE2000);
            project.dKCDeltaECIE2000 = GetDouble(reader, "pjKCDeltaECIE2000", project.dKCDeltaECIE2000);
            project.dKHDeltaECIE2000 = GetDouble(reader, "pjKHDeltaECIE2000", project.dKHDeltaECIE2000);
            project.dCompensationFactorForDotGain = GetDouble(reader, "pjCompensationFactorForDotGain", project.dCompensationFactorForDotGain);
            // A null or missing target ID gives -1, which LoadProject and StoreProject take to
            // mean that there is no profiling target.
            project.iProfilingTargetID = GetInt(reader, "pjProfilingTargetID", -1);
        }

        private static void ReadSheetSideRow(SqlDataReader reader, Project project)
        {
            // The row's ID is recorded on the project as the front or back sheet side ID, and
            // ReadInkWellRow later uses it to sort the ink wells.
            int iSheetSideID = Convert.ToInt32(reader["ssID"]);
            // A missing or null location defaults to trailing, and a missing alignment defaults to
            // the enum value 0.
            EColorbarLocation colorBarLocation = (EColorbarLocation)GetInt(reader, "ssColorBarLocation", (int)EColorbarLocation.COLORBAR_TRAILING);
            EAlignment alignment = (EAlignment)GetInt(reader, "ssAlignment", 0);
            if (Convert.ToBoolean(reader["ssIsFront"]))
            {
                project.iSheetSideIDFront = iSheetSideID;
                project.StrColorBarFrontTop = GetString(reader, "cbNameTop");
                project.StrColorBarFrontBottom = GetString(reader, "cbNameBottom");
                project.StrPaperReflLibName = GetString(reader, "cogrPaperName");
                project.StrPaperReflColName = GetString(reader, "coPaperName");
                project.EColorBarLocationFront = colorBarLocation;
                project.EColorBarAlignmentFront = alignment;
                project.dWideToleranceFactorFront = GetDouble(reader, "ssWideTolFactor", project.dWideToleranceFactorFront);
            }
            else
            {
                project.iSheetSideIDBack = iSheetSideID;
                project.StrColorBarBackTop = GetString(reader, "cbNameTop");
                project.StrColorBarBackBottom = GetString(reader, "cbNameBottom");
                project.StrBackPaperReflLibName = GetString(reader, "cogrPaperName");
                project.StrBackPaperReflColName = GetString(reader, "coPaperName");
                project.EColorBarLocationBack = colorBarLocation;
                project.EColorBarAlignmentBack = alignment;
                project.dWideToleranceFactorBack = GetDouble(reader, "ssWideTolFactor", project.dWideToleranceFactorBack);
            }
        }

        private void ReadInkWellRow(SqlDataReader reader, int iOrdinalInkNumber, Project project)
        {
            // Ink well numbers are 1-based, as written by StoreInkWells, so number 1 goes to index
            // 0. Number 0, or any number above MAX_INKS_PER_SIDE, throws instead of writing
            // outside the arrays.
            int iIndex = Convert.ToInt32(reader.GetValue(iOrdinalInkNumber)) - 1;
            if (iIndex < 0 || iIndex >= Project.MAX_INKS_PER_SIDE)
            {
                throw new ApplicationException(string.Format("Invalid ink well number [{0}] in project [{1}].", iIndex + 1, project.StrName));
            }
            // Any row whose sheet side is not the back side counts as front, so the result depends
            // on iSheetSideIDBack having been set by ReadSheetSideRow first.
            bool bIsFront = Convert.ToInt32(reader["iwSsID"]) != project.iSheetSideIDBack;
            (bIsFront ? project.ArrStrFrontInkColorNames : project.ArrStrBackInkColorNames)[iIndex] = GetString(reader, "coName");
            (bIsFront ? project.ArrStrFrontColorLibraryNames : project.ArrStrBackColorLibraryNames)[iIndex] = GetString(reader, "cogrName");
            // The derived class receives the make-OK array of the side just chosen and fills the
            // slot for this ink well.
            ExtractInksByTableType(reader, iOrdinalInkNumber, bIsFront ? project.ArrSelectedForMakeOKStatusesFront : project.ArrSelectedForMakeOKStatusesBack);
        }

        #endregion

        #region Storing

        public override int RenameProject(string strCurrentName, string strNewName)
        {
            // Returns the value reported by the rename procedure through the helper.
            return DBDataSourceHelper.ExecuteCommandAndGetReturnValue(Connection, null, "sp_" + GetTableTypeForSProc() + "ProjectRename",
                new string[] { "@pjName", "@newPjName" }, new string[] { strCurrentName, strNewName });
        }

        /// <summary>
        /// Stores the project in a transaction of its own.
        /// </summary>
        public override void StoreProject(Project project)
        {
            SqlTransaction sqlTrans = null;
            try
            {
                // The whole project is written in one transaction, so a failure in any step leaves
                // none of its rows behind.
                sqlTrans = Connection.BeginTransaction();
                StoreProject(project, sqlTrans);
                sqlTrans.Commit();
            }
            catch (Exception)
            {
                if (sqlTrans != null)
                {
                    // The rollback happens before rethrowing, and the bare throw keeps the
                    // original exception and its stack trace for the caller.
                    sqlTrans.Rollback();
                }
                throw;
            }
        }

        /// <summary>
        /// Stores the project, its sheet sides and ink wells and its profiling settings in the given transaction;
        /// the IDs of the sheet sides are set on the project.
        /// </summary>
        public virtual void StoreProject(Project project, SqlTransaction myTrans)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            using (new ThreadSafeSql())
            {
                // The derived-class preparation runs first, so that anything it removes or checks
                // happens before new rows are inserted.
                StoreProjectDetailsImpl(project, myTrans);
                // The target is stored before the project row, because that row's insert takes the
                // target ID as a parameter.
                project.iProfilingTargetID = StoreProfilingTarget(project, myTrans);

                // The sheet sides are inserted before the project because the project row
                // references their IDs. The returned IDs are written back onto the project.
                project.iSheetSideIDFront = StoreSheetSide(myTrans, project.StrPaperReflLibName, project.StrPaperReflColName,
                    project.StrColorBarFrontTop, project.StrColorBarFrontBottom, project.EColorBarLocationFront, project.EColorBarAlignmentFront,
                    project.dWideToleranceFactorFront, true);
                StoreInkWells(myTrans, project.iSheetSideIDFront, project.ArrStrFrontInkColorNames, project.ArrStrFrontColorLibraryNames,
                    project.ArrSelectedForMakeOKStatusesFront);

                // The back side ID is reset to -1 so that a value from an earlier load or store is
                // not kept. If no back side is stored, -1 becomes NULL in the project insert.
                project.iSheetSideIDBack = -1;
                if (HasBackSide(project))
                {
                    project.iSheetSideIDBack = StoreSheetSide(myTrans, project.StrBackPaperReflLibName, project.StrBackPaperReflColName,
                        project.StrColorBarBackTop, project.StrColorBarBackBottom, project.EColorBarLocationBack, project.EColorBarAlignmentBack,
                        project.dWideToleranceFactorBack, false);
                    StoreInkWells(myTrans, project.iSheetSideIDBack, project.ArrStrBackInkColorNames, project.ArrStrBackColorLibraryNames,
                        project.ArrSelectedForMakeOKStatusesBack);
                }

                SqlCommand cmdRemainingInfo = DBDataSourceHelper.CreateAndGetCommandInATransaction(Connection,
                    "sp_" + GetTableTypeForSProc() + "ProjectsInsert", myTrans);
                AddParamsForRemainingInfoInStoreProject(cmdRemainingInfo, project, project.iSheetSideIDFront, project.iSheetSideIDBack);
                DBDataSourceHelper.AddRetValParamToCommand(cmdRemainingInfo);
                cmdRemainingInfo.ExecuteNonQuery();
                // @RetVal is added by the helper just above. Its value is the new project's ID,
                // which the profiling rows are keyed on.
                int iProjectID = (int)cmdRemainingInfo.Parameters["@RetVal"].Value;

                // Profiling options and environment are stored only when there is a target, which
                // mirrors the condition LoadProject uses to read them back.
                if (project.iProfilingTargetID >= 0)
                {
                    if (project.rProfilingOptions != null)
                    {
                        GetProfilingOptionsDataSource().AddProfilingOptionsItem(myTrans, iProjectID, project.rProfilingOptions);
                    }
                    if (project.rProfilingEnvironment != null)
                    {
                        GetProfilingEnvironmentDataSource().AddProfilingEnvironmentItem(myTrans, iProjectID, project.rProfilingEnvironment);
                    }
                }
            }
        }

        /// <summary>
        /// A project has a back side when it has a colour bar or an ink on the back.
        /// </summary>
        private static bool HasBackSide(Project project)
        {
            // A back side exists if either back colour bar name or any back ink name is non-empty.
            // Paper and alignment settings alone do not create one.
            if (!string.IsNullOrEmpty(project.StrColorBarBackBottom) || !string.IsNullOrEmpty(project.StrColorBarBackTop))
            {
                return true;
            }
            foreach (string strInk in project.ArrStrBackInkColorNames)
            {
                if (!string.IsNullOrEmpty(strInk))
                {
                    return true;
                }
            }
            return false;
        }

        private int StoreSheetSide(SqlTransaction myTrans, string strPaperColorGroup, string strPaperColorName, string strColorBarNameTop, string strColorBarNameBottom, EColorbarLocation colorBarLocation, EAlignment alignment, double dWideTolFactor, bool bIsFront)
        {
            SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(Connection, "sp_" + GetTableTypeForSProc() + "SheetSidesInsert", myTrans);
            AddParamsForStoreSheetSide(cmd, strPaperColorGroup, strPaperColorName, strColorBarNameTop, strColorBarNameBottom, colorBarLocation, alignment, dWideTolFactor, bIsFront);
            DBDataSourceHelper.AddRetValParamToCommand(cmd);
            cmd.ExecuteNonQuery();
            // The sheet side procedure reports the new row's ID through @RetVal, and this ID
            // becomes the ink wells' iwSsID.
            return (int)cmd.Parameters["@RetVal"].Value;
        }

        private void StoreInkWells(SqlTransaction myTrans, int issID, string[] arrStrColorNames, string[] arrStrColorGroupNames, bool[] arrSelectedForMakeOK)
        {
            // The three arrays are indexed in parallel, so the group and make-OK arrays must be at
            // least as long as the name array.
            for (int i = 0; i < arrStrColorNames.Length; i++)
            {
                // Empty slots are skipped, but the numbering still follows the slot, so the ink
                // well in slot 4 is stored as number 5 even if earlier slots are empty.
                if (string.IsNullOrEmpty(arrStrColorNames[i]))
                {
                    continue;
                }
                SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(Connection, "sp_" + GetTableTypeForSProc() + "InkWellsInsert", myTrans);
                AddParamsForStoreInkWell(cmd, issID, arrStrColorNames[i], arrStrColorGroupNames[i], i + 1, arrSelectedForMakeOK[i]);
                cmd.ExecuteNonQuery();
            }
        }

        #endregion

        #region Reader helpers

        private static object IDOrNull(int iID)
        {
            // Any negative ID means "none" and is sent as DBNull. Zero and positive IDs are passed
            // through unchanged.
            return iID < 0 ? (object)DBNull.Value : iID;
        }

        /// <summary>
        /// True when the column is missing from the result set or null in the current row.
        /// </summary>
        private static bool IsNull(SqlDataReader reader, string strColumn)
        {
            // Treating a missing column as null lets the same reader code work with result sets
            // that omit optional columns.
            int iOrdinal = GetOrdinalOrMinusOne(reader, strColumn);
            return iOrdinal < 0 || reader.IsDBNull(iOrdinal);
        }

        private static int GetOrdinalOrMinusOne(SqlDataReader reader, string strColumn)
        {
            // This is a linear, case-insensitive scan of the column names, repeated for every
            // value read; -1 means the column is absent.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (string.Equals(reader.GetName(i), strColumn, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static string GetString(SqlDataReader reader, string strColumn)
        {
            // Non-null values are converted to text and trimmed, so padded values lose their
            // trailing spaces.
            return IsNull(reader, strColumn) ? null : Convert.ToString(reader[strColumn]).Trim();
        }

        private static int GetInt(SqlDataReader reader, string strColumn, int iDefault)
        {
            return IsNull(reader, strColumn) ? iDefault : Convert.ToInt32(reader[strColumn]);
        }

        private static double GetDouble(SqlDataReader reader, string strColumn, double dDefault)
        {
            return IsNull(reader, strColumn) ? dDefault : Convert.ToDouble(reader[strColumn]);
        }

        private static bool GetBool(SqlDataReader reader, string strColumn, bool bDefault)
        {
            return IsNull(reader, strColumn) ? bDefault : Convert.ToBoolean(reader[strColumn]);
        }

        #endregion
    }
}
