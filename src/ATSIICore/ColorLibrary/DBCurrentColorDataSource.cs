/*
 * Serves color lookups for one job. It reuses all the query logic in DBColorDataSource and only
 * narrows it to that job. The job ID given to the constructor is appended as @jbID to the
 * parameter lists the base builds for selecting, inserting and listing target colors, so each of
 * those stored-procedure calls is scoped to that job. Group management, ink loading and storage,
 * renames, deletes and delete checks are rejected with NotImplementedException.
 * GetTemplateColorGroups returns null and UpdateColorGroup does nothing, so callers must not treat
 * this source like the template library.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using AlraLio.ColorEnumerations;

namespace ATSIICore.ColorLibrary
{
	public class DBCurrentColorDataSource : DBColorDataSource
	{
		protected int JobID;

		#region Public Methods

		/// <summary>
		/// This constructor is internal, so instances are created from within this assembly. Every
		/// setting except the job ID is passed unchanged to the base, which keeps the connection
		/// and the library filters.
		/// </summary>
		internal DBCurrentColorDataSource(SqlConnection connection, EIllumObs illumObs, EDensityStatus densityStatus, bool filterPantone, bool filterIsoLibs, bool filterG7Libs, int iJobID, bool isCapricorn)
			: base(connection, illumObs, densityStatus, filterPantone, filterIsoLibs, filterG7Libs, isCapricorn)
		{
			JobID = iJobID;
		}

		#endregion Public Methods

		#region Protected Methods

		protected override string GetStoredProcedureType()
		{
			return "";
		}

		protected override void AddSelectColorParameters(SqlParameterCollection parameters, string strColorName, string strColorGroupName)
		{
			base.AddSelectColorParameters(parameters, strColorName, strColorGroupName);
			parameters.AddWithValue("@jbID", JobID);
		}

		/// <summary>
		/// Because this throws, code that enumerates groups has to know which data source it holds
		/// before calling.
		/// </summary>
		public override List<TemplateColorGroup> ListColorGroups(SqlTransaction trans)
		{
			throw new NotImplementedException("ListColorGroups is not implemented in the current database.");
		}

		public override TemplateColorGroup LoadTemplateColorGroup(string colorGroupName)
		{
			throw new NotImplementedException("LoadColorGroupNames is not implemented in the current database.");
		}

		public override System.Collections.ArrayList ListTargetColorNames(string strColorGroupName, ColorBar.EPatchType ePatchType, SqlTransaction trans)
		{
			throw new NotImplementedException("ListTargetColorNames is not implemented in the current database.");
		}

		public override int RenameTargetColor(string strColorGroupName, string strColorName, string strNewColorName, SqlTransaction trans)
		{
			throw new NotImplementedException("RenameTargetColor is not implemented in the current database.");
		}

		public override int RenameColorGroup(string strCurrentName, string strNewName)
		{
			throw new NotImplementedException("RenameColorGroup is not implemented in the current database.");
		}

		protected override void AddInsertColorParameters(SqlParameterCollection parameters, string strColorName, string strColorGroupName, ColorBar.EPatchType ePatchType, ATSIICore.Targets.EStandardType standardType, EDensityResponse eDensityResponse, string plPaletteOID, System.DateTime? plExpiration)
		{
			base.AddInsertColorParameters(parameters, strColorName, strColorGroupName, ePatchType, standardType, eDensityResponse, plPaletteOID, plExpiration);
			parameters.AddWithValue("@jbID", JobID);
		}

		protected override void AddListTargetColorNamesParams(SqlParameterCollection parameters, string strColorGroupName, ColorBar.EPatchType ePatchType)
		{
			base.AddListTargetColorNamesParams(parameters, strColorGroupName, ePatchType);
			parameters.AddWithValue("@jbID", JobID);
		}

		public override int AddColorGroup(string strColorGroupName, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus)
		{
			throw new NotImplementedException("This call is not implemented for the Current Database.");
		}

		public override void DeleteColor(string strColorGroupName, string strColorName)
		{
			throw new NotImplementedException("This call is not implemented for the Current Database.");
		}

		public override ATSIICore.Inks.Ink LoadInk(string strColorGroupName, string strColorName)
		{
			throw new NotImplementedException("This call is not implemented for the Current Database.");
		}

		public override ATSIICore.Inks.InkDefinition LoadInkDefinition(string name)
		{
			throw new NotImplementedException("This call is not implemented for the Current Database.");
		}

		public override int StoreInkDefinition(ATSIICore.Inks.InkDefinition inkDefn)
		{
			throw new NotImplementedException("This call is not implemented for the Current Database.");
		}

		public override void UpdateInk(string strColorGroupName, ATSIICore.Inks.Ink ink, string strInkOldName)
		{
			throw new NotImplementedException("This call is not implemented for the Current Database.");
		}

		public override void DeleteColorGroup(string strColorGroupName)
		{
			throw new NotImplementedException("This call is not implemented for the Current Database.");
		}

		public override void DeletePantoneLiveColorGroups()
		{
			throw new NotImplementedException("This call is not implemented for the Current Database.");
		}

		public override void InvalidatePantoneLiveColorGroups()
		{
			throw new System.NotImplementedException("This call is not implemented for the Current Database.");
		}

		public override bool CanDeleteColorGroup(string strColorGroupName)
		{
			throw new NotImplementedException("This call is not implemented for the Current Database.");
		}

		public override bool CanDeleteColor(string strColorGroupName, string strColorName)
		{
			throw new NotImplementedException("This call is not implemented for the Current Database.");
		}
		#endregion Protected Methods

		/// <summary>
		/// This returns null rather than an empty list, so callers must null-check the result
		/// before iterating it.
		/// </summary>
		public override IList<TemplateColorGroup> GetTemplateColorGroups()
		{
			return null; // Current has no group information
		}

		public override void UpdateColorGroup(int coGrId, string colorGroupName, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus)
		{
			// noop for current
		}

	} //Class DBCurrentColorDataSource
}
