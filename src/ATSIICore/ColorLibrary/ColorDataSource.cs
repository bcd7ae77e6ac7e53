using ATSIICore.Inks;
using ATSIICore.Targets;
using System;
using System.Collections;
using System.Collections.Generic;

namespace ATSIICore.ColorLibrary
{
	/// <summary>
	/// Base for every color library backend. Callers get one from ColorDataSourceFactory and use
	/// only this contract, so every subclass must implement all the abstract members below.
	/// </summary>
	public abstract class ColorDataSource : ITargetColorLoader
	{
		public abstract Inks.InkDefinition LoadInkDefinition(string name);

		/// <summary>
		/// Returns a list of all template color groups supported by this
		/// particular color data source.
		/// </summary>
		/// <returns></returns>
		public abstract List<TemplateColorGroup> ListColorGroups();

		/// <summary>
		/// Stores an ink definition.
		/// </summary>
		/// <param name="inkDefn">The ink definition.</param>
		/// <returns>The database id for the ink definition.</returns>
		public abstract int StoreInkDefinition(Inks.InkDefinition inkDefn);

		/// <summary>
		/// Adds a new color group to the data source.
		/// </summary>
		/// <param name="strColorGroupName">The name of the color group to be added.</param>
		/// <param name="plPaletteOID">PaletteLive's palette GUID.</param>
		/// <param name="plVersion">PaletteLive's palette version.</param>
		/// <param name="plExpiration">PaletteLive's palette expiration date, or null if it has no expiration.</param>
		/// <param name="plStatus">PaletteLive's palette status.</param>
		/// <returns>The ID of the newly added color group.</returns>
		public abstract int AddColorGroup(string strColorGroupName,
			string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus);

		/// <summary>
		/// Takes the same palette fields as AddColorGroup, but finds the group by its numeric id
		/// instead of its name.
		/// </summary>
		public abstract void UpdateColorGroup(int coGrId, string colorGroupName,
			string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus);

		/// <summary>
		/// Removes a template color group from the data source.
		/// </summary>
		/// <param name="strColorGroupName">The color group to be removed</param>
		public abstract void DeleteColorGroup(string strColorGroupName);

		public abstract void DeletePantoneLiveColorGroups();

		public abstract void InvalidatePantoneLiveColorGroups();

		/// <summary>
		/// Returns true if the color group can be deleted (if not all target
		/// colors are not run, it cannot be removed).
		/// </summary>
		/// <param name="strColorGroupName">The color group to remove.</param>
		/// <returns>True if the color group can be removed, false otherwise.</returns>
		public abstract bool CanDeleteColorGroup(string strColorGroupName);

		/// <summary>
		/// Returns a list of all the ink names in the given color library.
		/// </summary>
		/// <param name="strColorGroupName">The color library to search for inks from.</param>
		/// <returns>A list of all the ink names in the given color library.</returns>
		public abstract ArrayList ListInkNames(string strColorGroupName);

		/// <summary>
		/// List all of the target colors in the specified color group that have
		/// the specified target color types.
		/// </summary>
		/// <param name="strColorGroupName">The color set to search for in.</param>
		/// <param name="ePatchType">The target color type to search for.</param>
		/// <returns>An array list of all of the target colors in the color set.</returns>
		public abstract ArrayList ListTargetColorNames(string strColorGroupName, ColorBar.EPatchType ePatchType);

		/// <summary>
		/// Loads the Ink indicated by the provided name and is from the indicated group.
		/// </summary>
		/// <param name="strColorGroupName">The group to load the ink from.</param>
		/// <param name="strColorName">The name of the ink.</param>
		/// <returns>The interface to talk to the underlying color library.</returns>
		public abstract Ink LoadInk(string strColorGroupName, string strColorName);

		/// <summary>
		/// Loads a color set from the color library, and returns it as a ColorSet object.
		/// </summary>
		/// <param name="colorGroupName">The name of the color set to return.</param>
		/// <returns>The loaded TemplateColorGroup object, based on the data loaded from the database.</returns>
		public abstract TemplateColorGroup LoadTemplateColorGroup(string colorGroupName);

		/// <summary>
		/// Loads the target color indicated by the provided color name and group name.
		/// </summary>
		/// <param name="strColorName">The name of the target color to load.</param>
		/// <param name="strColorGroupName">The group that the target color belongs to.</param>
		/// <returns>The target color indicated by the provided color name and group name.</returns>
		public abstract TargetColor LoadTargetColor(string strColorName, string strColorGroupName);

		/// <summary>
		/// Loads the target color indicated by the provided color guid
		/// </summary>
		/// <param name="plGuid">Used to find the color from the PL Guid stored in the DB</param>
		/// <returns>The target color indicated by the provided plguid</returns>
		/// <remarks>
		/// The target colors in the databse are unique by name within a color group; however, PL colors are only unique by guid.
		/// </remarks>
		public abstract TargetColor LoadTargetColor(Guid plGuid);

		/// <summary>
		/// Determines whether the database contains a target color with the given
		/// name and color group.
		/// </summary>
		/// <param name="strColorName">The name of the target color.</param>
		/// <param name="strColorGroupName">The color group for the target color.</param>
		/// <returns>True if the database contains a target color with that name and group, false otherwise.</returns>
		public abstract bool HasTargetColor(string strColorName, string strColorGroupName);

		/// <summary>
		/// Renames a template color group.
		/// </summary>
		/// <param name="strCurrentName">The current name of the color group to rename.</param>
		/// <param name="strNewName">The color group's new name.</param>
		/// <returns>1 on success, 0 if the color group is not found, -1 if there is already a color group with the new name.</returns>
		public abstract int RenameColorGroup(string strCurrentName, string strNewName);

		/// <summary>
		/// Renames a target color.
		/// </summary>
		/// <param name="strColorGroupName">The color group to look in.</param>
		/// <param name="strColorName">The name of the target color you want to rename.</param>
		/// <param name="strNewColorName">The new name for the target color.</param>
		/// <returns>1 on success, 0 if the target color is not found, -1 if there is already a target color with the new name.</returns>
		public abstract int RenameTargetColor(string strColorGroupName, string strColorName, string strNewColorName);

		/// <summary>
		/// Adds a new target color to the color group.
		/// </summary>
		/// <param name="strGroupName">The color group to add the target color.</param>
		/// <param name="ink">The ink to add as a target color.</param>
		/// <returns>The new color's database id.</returns>
		public abstract int AddColor(string strGroupName, Ink ink);

		/// <summary>
		/// Removes a target color from a color group.
		/// </summary>
		/// <param name="strColorGroupName">The color group to look for the target color in.</param>
		/// <param name="strColorName">The name of the target color to remove.</param>
		public abstract void DeleteColor(string strColorGroupName, string strColorName);

		/// <summary>
		/// Counterpart of CanDeleteColorGroup for a single target color. Callers are expected to
		/// check it before calling DeleteColor.
		/// </summary>
		public abstract bool CanDeleteColor(string strColorGroupName, string strColorName);

		/// <summary>
		/// Get list of the template color groups from the datasource
		/// </summary>
		/// <returns></returns>
		public abstract IList<TemplateColorGroup> GetTemplateColorGroups();

		/// <summary> Updates the ink details in database.
		/// </summary>
		public virtual void UpdateInk(string strColorGroupName, Ink ink, string strInkOldName)
		{
			// The update is a delete followed by an add, not an in-place edit. If AddColor throws,
			// the old color has already been removed and is not restored. The new row's id from
			// AddColor is discarded, so any caller holding the old id must reload.
			DeleteColor(strColorGroupName, strInkOldName);
			AddColor(strColorGroupName, ink);
		}
	}

	#region Class ColorDataSourceFactory
	/// <summary>
	/// Instantiates the appropriate ColorDataSource depending on the value of @theConfigurationSettings.
	/// </summary>
	public class ColorDataSourceFactory
	{
		/// <summary> Returns a connection to use in talking to the database. </summary>
		protected virtual System.Data.SqlClient.SqlConnection GetConnection()
		{
			return AlraLio.Utility.DB.DataBaseConnectionSingleton.GetSqlConnection();
		}

		/// <summary>
		/// Pantone libraries are filtered out exactly when MIF is disabled.
		/// </summary>
		protected virtual bool GetFilterPantone(AlraLio.Utility.Application.EApplicationType applicationType)
		{
			bool mifEnabled = ConfigurationSettingsFactory.GetConfigurationSettings(applicationType).IsMIFEnabled();
			return !mifEnabled;
		}

		protected virtual bool ShouldFilterIsoLibraries(AlraLio.Utility.Application.EApplicationType applicationType)
		{
			IConfigurationSettings theConfigurationSettings =
				ConfigurationSettingsFactory.GetConfigurationSettings(applicationType);
			// && binds tighter than ||, so filtering happens either in a Belrero density-only
			// setup or whenever ISO is disabled. With ISO disabled, the Belrero checks do not
			// matter.
			return (theConfigurationSettings.IsBelreroApplication()
					&& theConfigurationSettings.IsDensityOnly()) ||
				!theConfigurationSettings.IsISOEnabled();
		}

		/// <summary>
		/// G7 libraries are filtered out exactly when G7 is disabled.
		/// </summary>
		protected virtual bool ShouldFilterG7Libraries(AlraLio.Utility.Application.EApplicationType applicationType)
		{
			bool g7Enabled = ConfigurationSettingsFactory.GetConfigurationSettings(applicationType).IsG7Enabled();
			return !g7Enabled;
		}

		/// <summary>
		/// Creates the template color data source that can be used to load the template colors associated with
		/// a job.
		/// </summary>
		/// <returns>The template color source</returns>
		/// <remarks>When Belrero is enabled the density status, illum and observer values will be ignored.</remarks>
		public virtual ColorDataSource CreateTemplateColorDataSource(
			AlraLio.ColorEnumerations.EIllumObs illumObs,
			AlraLio.ColorEnumerations.EDensityStatus densityStatus,
			AlraLio.Utility.Application.EApplicationType applicationType)
		{
			// Always builds the database-backed template source. It is returned as the base type
			// so callers stay independent of the backend.
			return CreateDBTemplateColorDataSource(illumObs, densityStatus, applicationType);
		}

		/// <summary>
		/// Creates the template color data source that can be used to load the template colors associated with
		/// a job.
		/// </summary>
		/// <returns>The template color source</returns>
		/// <remarks>When Belrero is enabled the density status, illum and observer values will be ignored.</remarks>
		public virtual DBColorDataSource CreateDBTemplateColorDataSource(
			AlraLio.ColorEnumerations.EIllumObs illumObs,
			AlraLio.ColorEnumerations.EDensityStatus densityStatus,
			AlraLio.Utility.Application.EApplicationType applicationType)
		{
			// Each filter helper fetches the configuration settings again for the same application
			// type. The last argument is true only for the batch application type.
			return new DBTemplateColorDataSource(
				GetConnection(),
				illumObs,
				densityStatus,
				GetFilterPantone(applicationType),
				ShouldFilterIsoLibraries(applicationType),
				ShouldFilterG7Libraries(applicationType),
				applicationType == AlraLio.Utility.Application.EApplicationType.kApplicationTypeBatch);
		}

		/// <summary>
		/// Creates the current color data source that can be used to load the template colors currently in the system
		/// for the machine configuration when the user is calibrating.
		/// </summary>
		/// <returns>The current color source</returns>
		/// <remarks>When Belrero is enabled the density status, illum and observer values will be ignored.</remarks>
		public virtual DBColorDataSource CreateCurrentColorDataSource(int iJobID, AlraLio.ColorEnumerations.EIllumObs illumObs,
			AlraLio.ColorEnumerations.EDensityStatus densityStatus,
			AlraLio.Utility.Application.EApplicationType applicationType)
		{
			// Same arguments as the template source, with the job id inserted before the batch
			// flag. The constructor takes them by position, so keep this order.
			return new DBCurrentColorDataSource(
				GetConnection(),
				illumObs,
				densityStatus,
				GetFilterPantone(applicationType),
				ShouldFilterIsoLibraries(applicationType),
				ShouldFilterG7Libraries(applicationType),
				iJobID,
				applicationType == AlraLio.Utility.Application.EApplicationType.kApplicationTypeBatch);
		}
	}

	/// <summary>
	/// Utility class
	/// </summary>
	public class ColorDataSourceUtility
	{
		/// <summary>
		/// Creates a ColorData object that matches the current row in the reader.
		/// </summary>
		/// <returns>A ColorData object that matches the current row in the reader</returns>
		/// <remarks>isCapricorn is necessary for legacy colors because we had no way of storing cal space information
		/// in the database. So if the database Legacy refls and lab values for a color. Since it is always a spectro or 45/0 instrument
		/// it will always be either CIELABC or CIELABD50 so we need to know if the machine is capricorn or not to determine
		/// which cal space it was.</remarks>
		public static ColorData ExtractColorData(
			System.Data.SqlClient.SqlDataReader reader,
			AlraLio.ColorEnumerations.EIllumObs eIllumObs,
			AlraLio.ColorEnumerations.EDensityStatus eDensityStatus, 
			bool isCapricorn)
		{
			ColorData cd;
			// CxF3
			AlraLio.ColorEnumerations.ECalSpaceType calSpace = GetCalSpaceForColorData(reader, isCapricorn);

			// Columns are read by name, so the query behind the reader must return every column
			// used here. A non-null codRefls400 marks the row as spectral. Only this first column
			// is null-checked; the other 30 are expected to be filled as well.
			if (!reader.IsDBNull(reader.GetOrdinal("codRefls400")))
			{
				// 31 samples from 400 nm to 700 nm in 10 nm steps. For example, iData 30 reads
				// column "codRefls" + (400 + 30 * 10) = "codRefls700".
				double[] dataSpectral = new double[31];

				for (int iData = 0; iData < dataSpectral.Length; ++iData)
				{
					dataSpectral[iData] = System.Convert.ToDouble(reader.GetValue(reader.GetOrdinal("codRefls" + (400 + iData * 10).ToString())));
				}

				// The spectral branch keeps the caller's illuminant/observer and density status,
				// because reflectance can be evaluated under any of them.
				cd = new ColorData(dataSpectral, eIllumObs, eDensityStatus, calSpace, null, 0, null, null, null);
			}
			else
			{
				// GetDecimal requires the Lab columns to be stored as SQL decimal; another column
				// type makes the read throw.
				double ciel = (double)reader.GetDecimal(reader.GetOrdinal("codL"));
				double ciea = (double)reader.GetDecimal(reader.GetOrdinal("codA"));
				double cieb = (double)reader.GetDecimal(reader.GetOrdinal("codB"));
				// Stored Lab values hold only for the illuminant/observer and density status they
				// were saved with. So the row's stored values replace the caller's arguments, and
				// the caller's choices are ignored for Lab-only rows.
				eIllumObs = (AlraLio.ColorEnumerations.EIllumObs)reader.GetByte(reader.GetOrdinal("codIllumObs"));
				eDensityStatus =
					(AlraLio.ColorEnumerations.EDensityStatus)reader.GetByte(reader.GetOrdinal("codDensityStatus"));

				cd = new ColorData(new AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD(ciel, ciea, cieb),
								   eIllumObs, eDensityStatus, calSpace);
			}

			return cd;
		}

		/// <summary>
		/// Extracts the cal space from the current row in the reader.
		/// </summary>
		/// <param name="reader">The reader.</param>
		/// <param name="isCapricorn">isCapricorn is used in the case where the value is undefined and then the legacy famework is used to determine the cal space value</param>
		/// <returns>The cal space for the reader.</returns>
		private static AlraLio.ColorEnumerations.ECalSpaceType GetCalSpaceForColorData(
			System.Data.IDataRecord reader, bool isCapricorn)
		{
			// A null codCalSpaceType marks a row saved before the cal space was stored. It falls
			// back to the legacy rule chosen by isCapricorn.
			var codCalSpaceTypeOrdinal = reader.GetOrdinal("codCalSpaceType");

			if (reader.IsDBNull(codCalSpaceTypeOrdinal))
			{
				return AlraLio.ColorEnumerations.CalSpaceTypeUtility.GetLegacyCalSpace(isCapricorn);
			}
			else
			{
				// GetByte requires a tinyint column. The byte is cast straight to the enum without
				// a range check.
				return (AlraLio.ColorEnumerations.ECalSpaceType) reader.GetByte(codCalSpaceTypeOrdinal);
			}
		}
	}
	#endregion
}
