/*
 * Stores, lists and removes template projects in a SQL database through the DBProjectDataSource
 * base class, whose overridable steps are filled in here. Colors come from the factory's template
 * color data source, and the three profiling data sources are created fresh on the same
 * connection. Storing a project first deletes any template project of that name within the
 * caller's transaction. Extra parameters for press, ink-well colors, paper colors and color bars
 * are added to the base's store commands. The profiling target is not written here; the ID already
 * on the project is returned.
 */
using System;
using System.Collections;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Jobs;
using ATSIICore.Profiling;
using ATSIICore.Util;
using ColorBar;
using JobData;
using System.Data.SqlClient;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.Application;

namespace ProjectLibrary
{
    public class DBTemplateProjectDataSource : DBProjectDataSource, 
        ITemplateProjectDataSource
    {
        /// <summary>
        /// Set once at construction; used only to build template color data sources.
        /// </summary>
        private readonly ColorDataSourceFactory _colorDataSourceFactory;

        internal DBTemplateProjectDataSource(SqlConnection connection, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, ColorDataSourceFactory colorDataSourceFactory, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
            : base(connection, configurationSettings, pressToolIniFile, ats2INIFile, defaultSystemCalSpaceType)
        {
            _colorDataSourceFactory = colorDataSourceFactory;
        }

        protected override string GetTableTypeForSProc()
        {
            // Tells the base class that this source's table type is Template.
            return "Template";
        }

        protected override ColorDataSource CreateColorDataSource(EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
        {
            // Passes illumObs, densityStatus and applicationType straight to the factory's
            // template variant.
            return _colorDataSourceFactory.CreateDBTemplateColorDataSource(illumObs, densityStatus, applicationType);
        }

        public override void RemoveProject(string strProject)
        {
            // A null name is rejected before any database call; an empty name is sent on as is.
            if (strProject == null)
                throw new ArgumentNullException("strProject");
            DBDataSourceHelper.ExecuteCommand(Connection, "sp_TemplateProjectsDelete", new string[] { "@pjName" }, new string[] { strProject });
        }

        public override ArrayList ListProjectNames()
        {
            return DBDataSourceHelper.ListAllNames(Connection, "sp_ListTemplateProjects", "pjName");
        }

        /// <summary>
        /// Deletes the template named by project.StrName as part of the caller's transaction, so
        /// the delete commits or rolls back with the rest of the store.
        /// </summary>
        protected void DeleteExistingProject(SqlTransaction myTrans, Project project)
        {
            SqlCommand cmdDeleteProject = DBDataSourceHelper.CreateAndGetCommand(Connection, "sp_TemplateProjectsDelete");

            // The command must be enlisted: ADO.NET throws on ExecuteNonQuery if the connection
            // has a pending local transaction and the command has none.
            cmdDeleteProject.Transaction = myTrans;
            cmdDeleteProject.Parameters.Add(new SqlParameter("@pjName", project.StrName));

            cmdDeleteProject.ExecuteNonQuery();
        }

        protected override void StoreProjectDetailsImpl(Project project, SqlTransaction myTrans)
        {
            // Storing replaces the template: the old rows go first, in the same transaction as the
            // writes that follow.
            DeleteExistingProject(myTrans, project);
        }

        protected override void AddParamsForRemainingInfoInStoreProject(SqlCommand cmdRemainingInfo, Project project, int issIDFront, int issIDBack)
        {
            // The base parameters are added first; only the press name as @prName is added here.
            base.AddParamsForRemainingInfoInStoreProject(cmdRemainingInfo, project, issIDFront, issIDBack);

            cmdRemainingInfo.Parameters.Add(new SqlParameter("@prName", project.StrPress));
        }

        protected override void AddParamsForStoreInkWell(SqlCommand cmd, int issID, string strColorName, string strColorGroupName, int iInkWellNumber, bool bIwIsSelectedForMakeOK)
        {
            base.AddParamsForStoreInkWell(cmd, issID, strColorName, strColorGroupName, iInkWellNumber, bIwIsSelectedForMakeOK);
            // Color and color group names are added on top of the base ink-well parameters.
            cmd.Parameters.Add(new SqlParameter("@coName", strColorName));
            cmd.Parameters.Add(new SqlParameter("@cogrName", strColorGroupName));
        }

        protected override void AddParamsForStoreSheetSide(SqlCommand cmd, string strPaperColorGroup, string strPaperColorName, string strColorBarNameTop, string strColorBarNameBottom, EColorbarLocation colorBarLocation, EAlignment alignment, double dWideTolFactor, bool bIsFront)
        {
            // A null or empty top color bar name is sent as DBNull, so the column gets NULL; only
            // the top name is mapped this way.
            if (string.IsNullOrEmpty(strColorBarNameTop))
                cmd.Parameters.Add(new SqlParameter("@cbNameTop", System.DBNull.Value));
            else
                cmd.Parameters.Add(new SqlParameter("@cbNameTop", strColorBarNameTop));

            cmd.Parameters.Add(new SqlParameter("@cbNameBottom", strColorBarNameBottom));
            cmd.Parameters.Add(new SqlParameter("@cogrPaperName", strPaperColorGroup));
            cmd.Parameters.Add(new SqlParameter("@coPaperName", strPaperColorName));
            // The base parameters are appended after the four added here, on the same command.
            base.AddParamsForStoreSheetSide(cmd, strPaperColorGroup, strPaperColorName, strColorBarNameTop, strColorBarNameBottom, colorBarLocation, alignment, dWideTolFactor, bIsFront);
        }

        protected override IProfilingOptionsDataSource GetProfilingOptionsDataSource()
        {
            // Each call builds a new data source on this connection; none is cached.
            return new DBTemplateProfilingOptionsDataSource(Connection);
        }

        protected override IProfilingEnvironmentDataSource GetProfilingEnvironmentDataSource()
        {
            return new DBTemplateProfilingEnvironmentDataSource(Connection);
        }

        protected override IProfilingTargetDataSource GetProfilingTargetDataSource()
        {
            return new DBTemplateProfilingTargetDataSource(Connection);
        }

        protected override int StoreProfilingTarget(Project project, SqlTransaction myTrans)
        {
            // Nothing is written; the project's existing iProfilingTargetID is returned as the
            // stored ID.
            return project.iProfilingTargetID;
        }

        /// <summary>
        /// Does nothing for template reads; reader and selectedForMakeOKStatuses are left as they
        /// are.
        /// </summary>
        protected override void ExtractInksByTableType(SqlDataReader reader, int iOrdinalInkNumber, bool[] selectedForMakeOKStatuses)
        {
        }
    }
}
