/*
 * Builds the project data sources the application reads from. Three are backed by the database and
 * one by an XML file. Each database creator calls GetConnection once and passes that connection to
 * the new source's constructor, together with the settings and ini-file objects the caller
 * supplies. All creators are virtual, so a subclass can replace any single source type. A subclass
 * can also override GetConnection alone to point all three database sources at a different
 * connection.
 */
using System.Collections;
using System.Data.SqlClient;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Profiling;
using ATSIICore.Util;
using ProjectLibrary;
using AlraLio.Utility.DB;

namespace JobData
{
	public class ProjectDataSourceFactory
	{
		#region Methods

		/// <summary>
		/// By default the connection comes from DataBaseConnectionSingleton. Whether repeated calls
		/// share one connection is decided there, not here.
		/// </summary>
		protected virtual SqlConnection GetConnection()
		{
			return DataBaseConnectionSingleton.GetSqlConnection();
		}

		public virtual ProjectDataSource CreateTemplateProjectDataSource(IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, ColorDataSourceFactory colorDataSourceFactory, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
		{
			return new DBTemplateProjectDataSource(GetConnection(), configurationSettings, pressToolIniFile, ats2INIFile, colorDataSourceFactory, defaultSystemCalSpaceType);
		}

		/// <summary>
		/// Same inputs as the template source, plus a ColorKeyLABMapper and a flag about
		/// lookup-colour illuminant and observer, both passed on unchanged.
		/// </summary>
		public virtual ProjectDataSource CreateTemplateProjectDataSourceColorCorrection(ColorKeyLABMapper mapper, bool bUseLookupColorsIllumObs, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, ColorDataSourceFactory colorDataSourceFactory, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
		{
			return new DBTemplateProjectDataSourceColorCorrection(GetConnection(), mapper, bUseLookupColorsIllumObs, configurationSettings, pressToolIniFile, ats2INIFile, colorDataSourceFactory, defaultSystemCalSpaceType);
		}

		/// <summary>
		/// The job name, job id and press id select the current job. The two Hashtables are passed
		/// through as given.
		/// </summary>
		public virtual DBProjectDataSource CreateCurrentProjectDataSource(string strJobName, int iJobID, int iPressID, Hashtable htCoIDs, Hashtable htCbIDs, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, ColorDataSourceFactory colorDataSourceFactory, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
		{
			return new DBCurrentProjectDataSource(GetConnection(), strJobName, iJobID, iPressID, htCoIDs, htCbIDs, configurationSettings, pressToolIniFile, ats2INIFile, colorDataSourceFactory, defaultSystemCalSpaceType);
		}

		/// <summary>
		/// Takes a file name instead of a database connection, so GetConnection is not used here.
		/// The return type is the XML base class, not ProjectDataSource.
		/// </summary>
		public virtual XMLProjectDataSource CreateXMLProjectDataSource(string strFileName, IProfilingTargetDataSource profilingTargetDataSource, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
		{
			return new XMLTemplateProjectDataSource(strFileName, profilingTargetDataSource, configurationSettings, pressToolIniFile, ats2INIFile, defaultSystemCalSpaceType);
		}

		#endregion

		#region Nested types

		/// <summary>
		/// Adds nothing to its base class; its constructor passes every argument through unchanged.
		/// </summary>
		private class XMLTemplateProjectDataSource : XMLProjectDataSource
		{
			public XMLTemplateProjectDataSource(string str, IProfilingTargetDataSource profilingTargetDataSource, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
				: base(str, profilingTargetDataSource, configurationSettings, pressToolIniFile, ats2INIFile, defaultSystemCalSpaceType)
			{
			}
		}

		#endregion
	}
}
