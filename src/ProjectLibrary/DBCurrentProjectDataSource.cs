using System;
using System.Collections;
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

namespace ProjectLibrary
{
    /// <summary>
    /// The project of a current job in the database (the tables of the current jobs). Its colours and colour bars
    /// are those stored for the job: the ink wells and sheet sides refer to them by the IDs the job upload got.
    /// </summary>
    public class DBCurrentProjectDataSource : DBProjectDataSource
    {
        private readonly int _iJobID;
        private readonly int _iPressID;
        private readonly Hashtable _htCoIDs;
        private readonly Hashtable _htCbIDs;
        private readonly ColorDataSourceFactory _colorDataSourceFactory;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="connection">Connection, opened.</param>
        /// <param name="strJobName">Name of the job.</param>
        /// <param name="iJobID">ID of the job.</param>
        /// <param name="iPressID">ID of the press of the job, -1 when only loading.</param>
        /// <param name="htCoIDs">IDs of the colours stored for the job by <see cref="ColorKey"/>.</param>
        /// <param name="htCbIDs">IDs of the colour bars stored for the job by <see cref="TColorBarIdentifier"/>.</param>
        internal DBCurrentProjectDataSource(SqlConnection connection, string strJobName, int iJobID, int iPressID, Hashtable htCoIDs, Hashtable htCbIDs, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, ColorDataSourceFactory colorDataSourceFactory, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
            : base(connection, configurationSettings, pressToolIniFile, ats2INIFile, defaultSystemCalSpaceType)
        {
            if (htCoIDs == null)
            {
                throw new ArgumentNullException("htCoIDs");
            }
            if (htCbIDs == null)
            {
                throw new ArgumentNullException("htCbIDs");
            }
            _iJobID = iJobID;
            _iPressID = iPressID;
            _htCoIDs = htCoIDs;
            _htCbIDs = htCbIDs;
            _colorDataSourceFactory = colorDataSourceFactory;
        }

        protected override string GetTableTypeForSProc()
        {
            return string.Empty;
        }

        protected override ColorDataSource CreateColorDataSource(EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
        {
            return _colorDataSourceFactory.CreateCurrentColorDataSource(_iJobID, illumObs, densityStatus, applicationType);
        }

        /// <summary>
        /// The colour bars of the job.
        /// </summary>
        protected override ColorBarDataSource GetColorBarDataSource()
        {
            return GetColorBarDataSourceFactory().CreateCurrentColorBarDataSource(_iJobID);
        }

        public override void RemoveProject(string strProject)
        {
            if (strProject == null)
            {
                throw new ArgumentNullException("strProject");
            }
            DBDataSourceHelper.ExecuteCommand(Connection, "sp_ProjectsDelete", new string[] { "@pjName" }, new string[] { strProject });
        }

        public override ArrayList ListProjectNames()
        {
            return DBDataSourceHelper.ListAllNames(Connection, "sp_ListProjects", "pjName");
        }

        /// <summary>
        /// The project of a current job is stored once, with the job: there is no earlier project to replace.
        /// </summary>
        protected override void StoreProjectDetailsImpl(Project project, SqlTransaction myTrans)
        {
        }

        /// <summary>
        /// Copies the project's profiling target (of the library) to the profiling targets of the current jobs.
        /// </summary>
        /// <returns>the ID of the copy, -1 when the project has no profiling target</returns>
        protected override int StoreProfilingTarget(Project project, SqlTransaction myTrans)
        {
            if (project.iProfilingTargetID < 0)
            {
                return -1;
            }
            ProfilingTargetItem item = new DBTemplateProfilingTargetDataSource(Connection).GetProfilingTargetByID(myTrans, project.iProfilingTargetID);
            if (item == null)
            {
                throw new ApplicationException(string.Format("Could not find profiling target [{0}] of project [{1}].", project.iProfilingTargetID, project.StrName));
            }
            return GetProfilingTargetDataSource().AddProfilingTargetItem(myTrans, item);
        }

        protected override void AddParamsForRemainingInfoInStoreProject(SqlCommand cmdRemainingInfo, Project project, int issIDFront, int issIDBack)
        {
            base.AddParamsForRemainingInfoInStoreProject(cmdRemainingInfo, project, issIDFront, issIDBack);

            cmdRemainingInfo.Parameters.Add(new SqlParameter("@jbID", _iJobID));
            cmdRemainingInfo.Parameters.Add(new SqlParameter("@prID", _iPressID));
        }

        protected override void AddParamsForStoreInkWell(SqlCommand cmd, int issID, string strColorName, string strColorGroupName, int iInkWellNumber, bool bIwIsSelectedForMakeOK)
        {
            base.AddParamsForStoreInkWell(cmd, issID, strColorName, strColorGroupName, iInkWellNumber, bIwIsSelectedForMakeOK);
            cmd.Parameters.Add(new SqlParameter("@coID", GetColorID(strColorName, strColorGroupName)));
        }

        protected override void AddParamsForStoreSheetSide(SqlCommand cmd, string strPaperColorGroup, string strPaperColorName, string strColorBarNameTop, string strColorBarNameBottom, EColorbarLocation colorBarLocation, EAlignment alignment, double dWideTolFactor, bool bIsFront)
        {
            cmd.Parameters.Add(new SqlParameter("@jbID", _iJobID));
            cmd.Parameters.Add(new SqlParameter("@cbIDTop", GetColorBarIDOrNull(strColorBarNameTop, EColorBarTier.TOP, bIsFront)));
            cmd.Parameters.Add(new SqlParameter("@cbIDBottom", GetColorBarIDOrNull(strColorBarNameBottom, EColorBarTier.BOTTOM, bIsFront)));
            cmd.Parameters.Add(new SqlParameter("@coPaperID", GetColorID(strPaperColorName, strPaperColorGroup)));
            base.AddParamsForStoreSheetSide(cmd, strPaperColorGroup, strPaperColorName, strColorBarNameTop, strColorBarNameBottom, colorBarLocation, alignment, dWideTolFactor, bIsFront);
        }

        protected override IProfilingOptionsDataSource GetProfilingOptionsDataSource()
        {
            return new DBCurrentProfilingOptionsDataSource(Connection);
        }

        protected override IProfilingEnvironmentDataSource GetProfilingEnvironmentDataSource()
        {
            return new DBCurrentProfilingEnvironmentDataSource(Connection);
        }

        protected override IProfilingTargetDataSource GetProfilingTargetDataSource()
        {
            return new DBCurrentProfilingTargetDataSource(Connection);
        }

        /// <summary>
        /// Reads whether the ink well is selected for the make OK.
        /// </summary>
        protected override void ExtractInksByTableType(SqlDataReader reader, int iOrdinalInkNumber, bool[] selectedForMakeOKStatuses)
        {
            int iIndex = Convert.ToInt32(reader.GetValue(iOrdinalInkNumber)) - 1;
            int iOrdinalSelected = reader.GetOrdinal("iwSelectedForMakeOK");
            if (!reader.IsDBNull(iOrdinalSelected))
            {
                selectedForMakeOKStatuses[iIndex] = Convert.ToBoolean(reader.GetValue(iOrdinalSelected));
            }
        }

        private int GetColorID(string strColorName, string strColorGroupName)
        {
            ColorKey colorKey = new ColorKey(strColorName, strColorGroupName);
            if (!_htCoIDs.Contains(colorKey))
            {
                throw new ApplicationException(string.Format("Colour [{0}] of group [{1}] was not stored for job [{2}].", strColorName, strColorGroupName, _iJobID));
            }
            return (int)_htCoIDs[colorKey];
        }

        private object GetColorBarIDOrNull(string strColorBarName, EColorBarTier eTier, bool bIsFront)
        {
            if (string.IsNullOrEmpty(strColorBarName))
            {
                return DBNull.Value;
            }
            TColorBarIdentifier cbIdentifier = new TColorBarIdentifier(strColorBarName, eTier, bIsFront);
            if (!_htCbIDs.Contains(cbIdentifier))
            {
                throw new ApplicationException(string.Format("Colour bar [{0}] was not stored for job [{1}].", strColorBarName, _iJobID));
            }
            return _htCbIDs[cbIdentifier];
        }
    }
}
