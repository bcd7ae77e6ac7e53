namespace ATSIICore.ColorLibrary
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Linq;
    using AlraLio.ColorEnumerations;
    using AlraLio.ColorEnumerations.ColorStructs;
    using AlraLio.Utility.DB;
    using ColorBar;
    using Inks;
    using Targets;
    using Utility;

    /// <summary>
    /// <para>Class to handle the Database Color Data Source.</para>
    /// </summary>
    /// <remarks>
    /// <para>
    /// Use this class to interact with the database.
    /// </para>
    /// </remarks>
    public abstract class DBColorDataSource : ColorDataSource
    {
        #region Protected fields

        /// <summary>
        /// Connection to the database. Not readonly because we may want to reopen a connection or reset it with an existing connection.
        /// </summary>
        protected SqlConnection _connection;
        /// <summary>
        /// Illumination-observer setting for this session.
        /// </summary>
        protected EIllumObs _eIllumObs;
        /// <summary>
        /// Density filter setting for this session.
        /// </summary>
        protected EDensityStatus _eDensityStatus;
        /// <summary>
        /// TRUE, if the Pantone color libraries should be filtered out when returned to the application.
        /// FALSE, otherwise.
        /// </summary>
        private readonly bool _filterPantone;
        /// <summary>
        /// TRUE, if ISO ink libraries should be filtered out when returned to the application.
        /// FALSE, otherwise.
        /// </summary>
        private readonly bool _filterIsoLibs;
        /// <summary>
        /// TRUE, if G7 libraries should be filtered out when returned to the application.
        /// FALSE, otherwise.
        /// </summary>
        private readonly bool _filterG7Libs;
        /// <summary>
        /// TRUE, if this database should follow the Capricorn protocol.
        /// FALSE, otherwise.
        /// </summary>
        private readonly bool _isCapricorn;

        #endregion

        #region Methods

        /// <summary>
        /// Returns the Stored Procedure Type for the DBDataSource. This allows us to support Black-Integrated (CS, for Colors and ColorGroups) and
        /// Stand-Alone (CDS, for CDSColors and CDSColorGroups) implementations of the DB.  As the sproc names are Template*, our stored
        /// procedures (e.g. spTemplateTargetColorSelect) should use this string to build a valid stored procedure name that
        /// is indipendent of whether or not the client is Stand-alone or Black-Integrated.
        /// </summary>
        /// <returns>The stored procedure type algorithm</returns>
        protected abstract string GetStoredProcedureType();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for DBColorDataSource.
        /// </summary>
        /// <param name="connection">The definition of the connection to the database.</param>
        /// <param name="illumObs">Setting for Illumination-Observer combination. Some builds of the application don't use ColorData that was measured in the opposite Illumination-Observer because they haven't been migrated to support all of the setting combinations.</param>
        /// <param name="densityStatus">Setting for Density Status. The application keeps colors in a library even if they are not measured in the current density status. This filters colors based on this setting.</param>
        /// <param name="filterPantone">TRUE, if the Pantone color libraries should be filtered out when returned to the application.
        /// FALSE, otherwise.</param>
        /// <param name="filterIsoLibs">TRUE, if ISO ink libraries should be filtered out when returned to the application.
        /// FALSE, otherwise.</param>
        /// <param name="filterG7Libs">TRUE, if G7 libraries should be filtered out when returned to the application.
        /// FALSE, otherwise.</param>
        /// <param name="isCapricorn">TRUE, if the database should conform to Capricorn data.
        /// FALSE, otherwise. </param>
        /// <remarks><para>
        /// Protected because data sources should not be created without factory method therefore constructor cannot be called.
        /// </para></remarks>
        protected DBColorDataSource(SqlConnection connection, EIllumObs illumObs, EDensityStatus densityStatus, bool filterPantone, bool filterIsoLibs, bool filterG7Libs, bool isCapricorn)
        {
            // The connection must already be open. This class never opens or closes it and keeps
            // it for every command it builds.
            if (connection == null) { throw new ArgumentNullException("connection"); }
            if (connection.State != ConnectionState.Open) { throw new ArgumentException("A connection must be opened first before using the database."); }
            // Every later command and transaction is created on this connection, so it has to stay
            // open for the life of the data source.
            this._connection = connection;
            this._eIllumObs = illumObs;
            this._eDensityStatus = densityStatus;
            // The filter flags are fixed for the life of the instance and are only applied when
            // color groups are listed.
            this._filterPantone = filterPantone;
            this._filterIsoLibs = filterIsoLibs;
            this._filterG7Libs = filterG7Libs;
            // Selects the legacy calibration space used for rows that have no stored
            // codCalSpaceType.
            this._isCapricorn = isCapricorn;
        }

        /// <summary>
        /// Default Constructor for DBColorDataSource.
        /// </summary>
        /// <remarks><para>
        /// Protected because data sources should not be created without factory method
        /// therefore constructor cannot be called.
        /// </para>
        /// <para>
        /// This constructor should only be used by unit testing NUnit.
        /// </para>
        /// </remarks>
        protected DBColorDataSource()
        {
        }

        #endregion

        #region Public/Internal Methods
        
        /// <summary>
        /// Adds a ColorGroup to the Database, with the specified CGATS name and Pantone LIVE information of colors contained within it.
        /// </summary>
        /// <param name="strColorGroupName">CGATS name of the ColorGroup to add.</param>
        /// <param name="plPaletteOID">Pantone LIVE PaletteOID of this ColorGroup</param>
        /// <param name="plVersion">Pantone Version for all Colors in this ColorGroup</param>
        /// <param name="plExpiration">Pantone Expiration for all Colors in this ColorGroup</param>
        /// <param name="plStatus">Pantone Status for this ColorGroup</param>
        /// <returns>ColorGroup ID of the ColorGroup returned.</returns>
        public override int AddColorGroup(string strColorGroupName, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus)
        {
            if (strColorGroupName == null) { throw new ArgumentNullException("strColorGroupName"); }
            SqlTransaction trans = null;
            int iRetVal;
            try
            {
                // Both the insert and the @RetVal read happen inside the transaction. A failure in
                // either discards the new row.
                trans = _connection.BeginTransaction();
                iRetVal = AddColorGroup(strColorGroupName, plPaletteOID, plVersion, plExpiration, plStatus, trans);
                trans.Commit();
            }
            catch (Exception)
            {   // should whack the ColorGroup we just added
                if (trans != null) { trans.Rollback(); }
                throw;
            }
            return iRetVal;
        }

        /// <summary>
        /// Registers the specified ColorGroup with this Datasource object. Returns the ColorGroupID by which subsequent accesses will be made.
        /// </summary>
        /// <param name="strColorGroupName">Name of the ColorGroup to add.</param>
        /// <param name="plPaletteOID">Pantone LIVE PaletteOID of for ColorGroup</param>
        /// <param name="plVersion">Pantone Version for all Colors in this ColorGroup</param>
        /// <param name="plExpiration">Pantone Expiration for all Colors in this ColorGroup</param>
        /// <param name="plStatus">Pantone Status for ColorGroup</param>
        /// <param name="sqlTrans"></param>
        /// <returns>The unique id of the ColorGroup in the datasource.</returns>
        protected virtual int AddColorGroup(string strColorGroupName, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus, SqlTransaction sqlTrans)
        {
            // Example: if GetStoredProcedureType returns "Template", this calls
            // sp_TemplateColorGroupsInsert.
            SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                _connection,
                "sp_" + GetStoredProcedureType() + "ColorGroupsInsert",
                sqlTrans);
            AddInsertColorGroupParameters(cmd.Parameters, strColorGroupName, plPaletteOID, plVersion, plExpiration, plStatus);
            cmd.ExecuteNonQuery();
            // @RetVal is the procedure's return value, which is the new ColorGroup ID. It is only
            // set after execution.
            return (int)cmd.Parameters["@RetVal"].Value;
        }

        /// <summary>
        /// Updates the ColorGroup to the Database, with the specified CGATS name and Pantone LIVE information of colors contained within it.
        /// </summary>
        /// <param name="coGrId">CGATS ID of the ColorGroup to update.</param>
        /// <param name="colorGroupName">New name of the ColorGroup to update.</param>
        /// <param name="plPaletteOID">Pantone LIVE PaletteOID of this ColorGroup</param>
        /// <param name="plVersion">Pantone Version for all Colors in this ColorGroup</param>
        /// <param name="plExpiration">Pantone Expiration for all Colors in this ColorGroup</param>
        /// <param name="plStatus">Pantone Status for this ColorGroup</param>
        public override void UpdateColorGroup(int coGrId, string colorGroupName, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus)
        {
            SqlTransaction trans = null;
            try
            {
                trans = _connection.BeginTransaction();
                SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                    _connection,
                    "sp_" + GetStoredProcedureType() + "ColorGroupsUpdate",
                    trans);
                // Update and commit share one try, so a failure in either rolls back the rename
                // and the PL field changes together.
                UpdateColorGroupParameters(cmd.Parameters, coGrId, colorGroupName, plPaletteOID, plVersion, plExpiration, plStatus);
                cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch (Exception)
            {   // should whack the ColorGroup we just altered
                if (trans != null) { trans.Rollback(); }
                throw;
            }
        }

        /// <summary>
        /// Add the appropriate parameters to insert up a new ColorGroup given the specified parameters.
        /// </summary>
        /// <param name="parameters">The existing parameter collection to append the parameters to.</param>
        /// <param name="strColorGroupName">CGATS name of the ColorGroup to add.</param>
        /// <param name="plPaletteOID">Pantone LIVE PaletteOID of this ColorGroup</param>
        /// <param name="plVersion">Pantone Version for all Colors in this ColorGroup</param>
        /// <param name="plExpiration">Pantone Expiration for all Colors in this ColorGroup</param>
        /// <param name="plStatus">Pantone Status for this ColorGroup</param>
        protected virtual void AddInsertColorGroupParameters(SqlParameterCollection parameters, string strColorGroupName, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus)
        {
            parameters.AddWithValue("@cogrName", strColorGroupName);
            // A null OID is sent as DBNull so the parameter still exists with a NULL value.
            parameters.Add(plPaletteOID == null ? new SqlParameter("@cogrPLPaletteOID", DBNull.Value) : new SqlParameter("@cogrPLPaletteOID", plPaletteOID));
            if (plExpiration == null)
            {
                // The parameter is typed as DateTime so that a NULL expiration still carries a SQL
                // type.
                SqlParameter expirationParam =
                    parameters.Add("@cogrPLExpiration", SqlDbType.DateTime);
                expirationParam.Value = DBNull.Value;
            }
            else
            {
                SqlParameter expirationParam =
                    parameters.Add("@cogrPLExpiration", SqlDbType.DateTime);
                expirationParam.Value = plExpiration;
            }
            parameters.Add(new SqlParameter("@cogrPLVersion", plVersion));
            parameters.Add(new SqlParameter("@cogrPLStatus", plStatus));
            // The ReturnValue direction lets callers read the procedure's integer result from
            // @RetVal after execution.
            SqlParameter retVal = new SqlParameter("@RetVal", DBNull.Value)
            {Direction = ParameterDirection.ReturnValue};
            parameters.Add(retVal);
        }

        /// <summary>
        /// Add the appropriate parameters to update the ColorGroup based on the specified parameters.
        /// </summary>
        /// <param name="parameters">The existing parameter collection to append the parameters to.</param>
        /// <param name="coGrId">CGATS ID of the ColorGroup to update.</param>
        /// <param name="colorGroupName">Name of the ColorGroup to update.</param>
        /// <param name="plPaletteOID">Pantone LIVE PaletteOID of this ColorGroup</param>
        /// <param name="plVersion">Pantone Version for all Colors in this ColorGroup</param>
        /// <param name="plExpiration">Pantone Expiration for all Colors in this ColorGroup</param>
        /// <param name="plStatus">Pantone Status for this ColorGroup</param>
        protected virtual void UpdateColorGroupParameters(SqlParameterCollection parameters, int coGrId, string colorGroupName, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus)
        {
            parameters.AddWithValue("@cogrName", colorGroupName);
            parameters.AddWithValue("@cogrID", coGrId);
            if (plPaletteOID == null)
            {
                // A null OID is given an explicit NVarChar type, because DBNull alone carries no
                // type.
                parameters.Add("@cogrPLPaletteOID", SqlDbType.NVarChar).Value = DBNull.Value;
            }
            else
            {
                parameters.AddWithValue("@cogrPLPaletteOID", plPaletteOID);
            }
            if(plExpiration == null)
            {
                SqlParameter expirationParam = parameters.Add("@cogrPLExpiration", SqlDbType.DateTime);
                expirationParam.Value = DBNull.Value;
            }
            else
            {
                SqlParameter expirationParam = parameters.Add("@cogrPLExpiration", SqlDbType.DateTime);
                expirationParam.Value = plExpiration;
            }
            parameters.Add(new SqlParameter("@cogrPLVersion", plVersion));
            parameters.Add(new SqlParameter("@cogrPLSTatus", plStatus));
            SqlParameter retVal = new SqlParameter("@RetVal", DBNull.Value)
            { Direction = ParameterDirection.ReturnValue };
            parameters.Add(retVal);
        }

        /// <summary>
        /// Saves a color into the data source under the specified grouping. Infers the color type and stores the color properly.
        /// </summary>
        /// <param name="strGroupName">The color grouping to save the ink collection as.</param>
        /// <param name="ink">The ink to save.</param>
        /// <returns>The unique identifier in the datasource for this color.</returns>
        public override int AddColor(string strGroupName, Ink ink)
        {
            if (strGroupName == null) { throw new ArgumentNullException("strGroupName"); }
            if (ink == null) { throw new ArgumentNullException("ink"); }
            int iRetVal;
            // The transaction begins outside the try, so trans is never null when Rollback runs.
            SqlTransaction trans = _connection.BeginTransaction();
            try
            {
                iRetVal = AddColor(strGroupName, ink, trans);
                trans.Commit();
            }
            catch (Exception)
            {   // should whack the TargetColor we just added
                trans.Rollback();
                throw;
            }
            return iRetVal;
        }

        /// <summary>
        /// Saves a color into the ColorLibrary under the specified grouping. Infers the color type and stores the color properly.
        /// </summary>
        /// <param name="strGroupName">The color grouping to save the ink collection as.</param>
        /// <param name="ink">The ink to save.</param>
        /// <param name="sqlTrans"></param>
        /// <returns>The unique identifier for this color in color library.</returns>
        public virtual int AddColor(string strGroupName, Ink ink, SqlTransaction sqlTrans)
        {
            // The stored group name always comes from strGroupName. PaletteOID, expiration and
            // status are copied from the ink's own group.
            TemplateColorGroup group = ink.GetColorGroup();
            TemplateColorGroup exposedGroup = new TemplateColorGroup()
                                      {
                                          Name = strGroupName,
                                          PLPaletteOID = group.PLPaletteOID,
                                          PLExpiration = group.PLExpiration,
                                          PLStatus = group.PLStatus
                                      };
            // The ink is always stored as a SOLID target color.
            TargetColor tc = TargetColor.CreateSolid(
                                        ink.InkUniqueName,
                                        exposedGroup,
                                        ink.PLVersion,
                                        ink.PLGUID,
                                        ink.GetInkColorList(),
                                        ink.DensityResponse,
                                        ink.StandardType);
            return StoreTargetColor(tc, sqlTrans);
        }

        /// <summary>
        /// Adds the specified target color to the data source, overwriting an existing saved color with the same (solid) color type and name.
        /// </summary>
        /// <param name="tc"><see cref="TargetColor"/> to add to datasource.</param>
        /// <param name="sqlTrans">The transaction on the current connection.</param>
        /// <returns>The ID of the target color returned</returns>
        /// <exception cref="InvalidColorTypeException">Color type was not valid.</exception>
        public virtual int StoreTargetColor(TargetColor tc, SqlTransaction sqlTrans)
        {
            // The dispatch goes by ColorType. SOLID and PAPER share one path, GRAYSOLID maps to
            // the three-color overprint and GRAYTINT to gray balance.
            if(tc == null) {throw new ArgumentNullException("tc");}
            int iRetVal;
            switch (tc.ColorType)
            {
                case EPatchType.SOLID:
                case EPatchType.PAPER:
                    iRetVal = StoreSolidOrPaperTargetColor(tc, sqlTrans);
                    break;
                case EPatchType.TINT:
                    iRetVal = StoreTintTargetColor(tc, sqlTrans);
                    break;
                case EPatchType.OVERPRINT:
                    iRetVal = StoreOverprintTargetColor(tc, sqlTrans);
                    break;
                case EPatchType.GRAYSOLID:
                    iRetVal = Store3ColorOverprintTargetColor(tc, sqlTrans);
                    break;
                case EPatchType.GRAYTINT:
                    iRetVal = StoreGrayBalanceTargetColor(tc, sqlTrans);
                    break;
                default:
                    // Any other patch type throws before anything is written.
                    throw new InvalidColorTypeException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid Color type [{0}]."), tc.ColorType));
            }
            return iRetVal;
        }

        /// <summary>
        /// Changes the specified color group's name to a new name.
        /// </summary>
        /// <param name="strCurrentName">Color Library to rename.</param>
        /// <param name="strNewName">New name for the Color Library.</param>
        /// <returns>Color ID of the renamed Color Library</returns>
        /// <exception cref="System.ApplicationException">Specified ColorGroup does not exist</exception>
        public override int RenameColorGroup(string strCurrentName, string strNewName)
        {
            int iRetVal;
            SqlTransaction trans = null;
            try
            {
                trans = _connection.BeginTransaction();
                iRetVal = RenameColorGroup(strCurrentName, strNewName, trans);
                trans.Commit();
            }
            catch
            {
                if (trans != null) { trans.Rollback(); }
                throw;
            }
            return iRetVal;
        }

        /// <summary>
        /// Changes the specified color group's name to a new name.
        /// </summary>
        /// <param name="strCurrentName">Color Library to rename.</param>
        /// <param name="strNewName">New name for the Color Library.</param>
        /// <param name="trans">An working transaction for this operation.</param>
        /// <returns>Color ID of the renamed Color Library</returns>
        /// <exception cref="System.ApplicationException">Specified ColorGroup does not exist</exception>
        public virtual int RenameColorGroup(string strCurrentName, string strNewName, SqlTransaction trans)
        {
            // Both names are required. The return value is the ID reported by the rename
            // procedure.
            if (strCurrentName == null) { throw new ArgumentNullException("strCurrentName"); }
            if (strNewName == null) { throw new ArgumentNullException("strNewName"); }
            SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                _connection,
                "sp_" + GetStoredProcedureType() + "ColorGroupsRename",
                trans);
            cmd.Parameters.AddWithValue("@cogrName", strCurrentName);
            cmd.Parameters.AddWithValue("@cogrNewName", strNewName);
            DBDataSourceHelper.AddRetValParamToCommand(cmd);
            cmd.ExecuteNonQuery();
            return (int)cmd.Parameters["@RetVal"].Value;
        }

        /// <summary>
        /// Renames a specified target color.
        /// </summary>
        /// <param name="strColorGroupName">Name of the color group containing the target color to rename. Target color names are unique within a ColorGroupName.</param>
        /// <param name="strColorName">The current target color (aka ink) name.</param>
        /// <param name="strNewColorName">The new target color name to rename the target color with.</param>
        /// <returns>Returns the ColorID of the target color after renaming it.</returns>
        /// <exception cref="System.ApplicationException">The specified color does not exist.</exception>
        public override int RenameTargetColor(string strColorGroupName, string strColorName, string strNewColorName)
        {
            int iRetVal;
            SqlTransaction trans = null;
            try
            {
                trans = _connection.BeginTransaction();
                iRetVal = RenameTargetColor(strColorGroupName, strColorName, strNewColorName, trans);
                trans.Commit();
            }
            catch
            {
                if (trans != null) { trans.Rollback(); }
                throw;
            }
            return iRetVal;
        }

        /// <summary>
        /// Renames a specified target color.
        /// </summary>
        /// <param name="strColorGroupName">Name of the color group containing the target color to rename. Target color names are unique within a ColorGroupName.</param>
        /// <param name="strColorName">The current target color (aka ink) name.</param>
        /// <param name="strNewColorName">The new target color name to rename the target color with.</param>
        /// <param name="trans">Working transaction for this operation.</param>
        /// <returns>Returns the ColorID of the target color after renaming it.</returns>
        /// <exception cref="System.ApplicationException">The specified color does not exist</exception>
        public virtual int RenameTargetColor(string strColorGroupName, string strColorName, string strNewColorName, SqlTransaction trans)
        {
            if(strColorGroupName == null) { throw new ArgumentNullException("strColorGroupName"); }
            if(strColorName == null) { throw new ArgumentNullException("strColorName"); }
            if(strNewColorName == null) { throw new ArgumentNullException("strNewColorName"); }
            // Unlike the other procedures, the type string sits in the middle of the name.
            // Example: with "Template" this calls sp_RenameTemplateColors.
            SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                _connection,
                "sp_Rename" + GetStoredProcedureType() + "Colors",
                trans);
            cmd.Parameters.AddWithValue("@cogrName", strColorGroupName);
            cmd.Parameters.AddWithValue("@coName", strColorName);
            cmd.Parameters.AddWithValue("@newCoName", strNewColorName);
            DBDataSourceHelper.AddRetValParamToCommand(cmd);
            cmd.ExecuteNonQuery();
            return (int)cmd.Parameters["@RetVal"].Value;
        }

        /// <summary>
        /// Gets a list of color groups available in this data source. Color groups
        /// include permanent color groups as well as any solid colors. Filtered based
        /// on the filtering settings in this data source.
        /// </summary>
        /// <returns>A list of the color groups.</returns>
        public override List<TemplateColorGroup> ListColorGroups()
        {
            List<TemplateColorGroup> colorGroupNames;
            SqlTransaction trans = null;
            try
            {
                // Reads also run inside a transaction so that they go through the same command
                // path as writes. The transaction is committed even though nothing is written.
                trans = _connection.BeginTransaction();
                colorGroupNames = ListColorGroups(trans);
                trans.Commit();
            }
            catch
            {
                if (trans != null) { trans.Rollback(); }
                throw;
            }
            return colorGroupNames;
        }

        /// <summary>
        /// Gets a list of target colors in the given group, of the specified type. If the group doesn't exist, an exception is thrown. Filtered based on the filtering settings in this data source.
        /// </summary>
        /// <param name="plPaletteOID">Pantone LIVE PaletteOID of ColorGroups to list for info</param>
        /// <returns>A <see cref="PLColorInfo"/> object with the info from these color groups.</returns>
        /// <exception cref="System.ApplicationException">If iColorGroupID or colorGroupName doesn't exist in this DataSource.</exception>
        public List<PLColorInfo> ListPLInfo(Guid plPaletteOID)
        {
            List<PLColorInfo> colorInfos;
            SqlTransaction trans = null;
            try
            {
                // The work is wrapped in a transaction in the same way as ListColorGroups, and it
                // is rolled back if reading fails.
                trans = _connection.BeginTransaction();
                colorInfos = ListPLColorInfo(plPaletteOID, trans);
                trans.Commit();
            }
            catch
            {
                if (trans != null) { trans.Rollback(); }
                throw;
            }
            return colorInfos;
        }

        /// <summary>
        /// Adds the appropriate parameters to list a number of ColorGroup names. This should
        /// halt the parameter array
        /// </summary>
        /// <param name="parameters">The collection of parameters to attach the parameters to.</param>
        protected virtual void AddListColorGroupNamesParams(SqlParameterCollection parameters)
        {
            // empty because right now we've got them all
        }

        /// <summary>
        /// Gets a list of color groups available in this data source. Color groups
        /// include permanent color groups as well as any solid colors. Filtered based
        /// on the filtering settings in this data source.
        /// </summary>
        /// <param name="trans">The working transaction for this operation.</param>
        /// <returns>A list of the color groups.</returns>
        public virtual List<TemplateColorGroup> ListColorGroups(SqlTransaction trans)
        {
            using (new ThreadSafeSql())
            {
                // No matching groups, or all groups filtered, gives an empty list rather than
                // null.
                List<TemplateColorGroup> namesList = new List<TemplateColorGroup>();
                SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(_connection, "sp_List" + GetStoredProcedureType() + "ColorGroups", trans);
                AddListColorGroupNamesParams(cmd.Parameters);
                // The reader is closed in finally before returning, so callers can run further
                // commands on the connection.
                SqlDataReader reader = cmd.ExecuteReader();
                try
                {
                    while (reader.Read())
                    {
                        // The filters run in a fixed order: G7, ISO, then name. A group is skipped
                        // as soon as any enabled filter matches, and skipped groups are never
                        // returned.
                        int g7Count = reader.GetInt32(reader.GetOrdinal("g7TargetCount"));
                        if (_filterG7Libs && g7Count > 0)
                            continue;

                        int isoLibCount = reader.GetInt32(reader.GetOrdinal("isoTargetCount"));
                        if (_filterIsoLibs && isoLibCount > 0)
                            continue;

                        string colorGroupName = reader.GetString(reader.GetOrdinal("cogrName"));
                        // The marker literal is all uppercase, so the group name is uppercased
                        // before Contains. A mixed-case literal would never match.
                        if (_filterPantone && colorGroupName.ToUpper().Contains("PANTONE®"))
                            continue;

                        TemplateColorGroup exposedColorGroup = new TemplateColorGroup()
                                                               {
                                                                   Name = colorGroupName
                                                               };


                        // The PL columns are optional. A NULL leaves the matching property at its
                        // default.
                        int plPaletteColumn = reader.GetOrdinal("cogrPLPaletteOID");
                        if (!reader.IsDBNull(plPaletteColumn))
                            exposedColorGroup.PLPaletteOID = reader.GetString(plPaletteColumn);
                        plPaletteColumn = reader.GetOrdinal("cogrPLVersion");
                        if (!reader.IsDBNull(plPaletteColumn))
                            exposedColorGroup.PLVersion = reader.GetInt32(plPaletteColumn);
                        plPaletteColumn = reader.GetOrdinal("cogrPLExpiration");
                        if (!reader.IsDBNull(plPaletteColumn))
                            exposedColorGroup.PLExpiration = reader.GetDateTime(reader.GetOrdinal("cogrPLExpiration"));
                        plPaletteColumn = reader.GetOrdinal("cogrPLStatus");
                        if (!reader.IsDBNull(plPaletteColumn))
                            exposedColorGroup.PLStatus = reader.GetInt32(plPaletteColumn);

                        namesList.Add(exposedColorGroup);
                    }
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                }
                
                return namesList;
            }
        }

        /// <summary>
        /// Gets a list of target colors in the given group, of the specified type. If the group doesn't exist, an exception is thrown. Filtered based on the filtering settings in this data source.
        /// </summary>
        /// <param name="plPaletteOID">Pantone LIVE PaletteOID of ColorGroups to list for info</param>
        /// <param name="trans">Working transaction for this operation</param>
        /// <returns>A <see cref="PLColorInfo"/> object with the info from these colors.</returns>
        private List<PLColorInfo> ListPLColorInfo(Guid plPaletteOID, SqlTransaction trans)
        {
            using (new ThreadSafeSql())
            {
                List<PLColorInfo> info = new List<PLColorInfo>();
                SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(_connection, "sp_List" + GetStoredProcedureType() + "ColorsByPLPaletteOID", trans);
                // The same hook as ListColorGroups is called, so parameters added by a subclass
                // are also sent here.
                AddListColorGroupNamesParams(cmd.Parameters);
                // The palette OID is sent as its string form, matching the string type used when
                // it is stored.
                cmd.Parameters.AddWithValue("@coPLPaletteOID", plPaletteOID.ToString());
                SqlDataReader reader = cmd.ExecuteReader();
                try
                {
                    bool firstRow = true;
                    int plGuidOrdinal = -1;
                    int mConditionOrdinal = -1;
                    int plVersionOrdinal = -1;
                    while (reader.Read())
                    {
                        // The column ordinals are looked up once, on the first row, and reused for
                        // every later row. An empty result returns an empty list.
                        if (firstRow)
                        {
                            plGuidOrdinal = reader.GetOrdinal("codPLGUID");
                            mConditionOrdinal = reader.GetOrdinal("cocsdType");
                            plVersionOrdinal = reader.GetOrdinal("codPLVersion");
                            firstRow = false;
                        }
                        // codPLGUID must hold text that Guid can parse, or the constructor throws.
                        // cocsdType is read as a single byte.
                        PLColorInfo colorInfo = new PLColorInfo()
                        {
                            PLGUID = new Guid(reader.GetString(plGuidOrdinal)),
                            MeasurementCondition = (DeviceMeasurementCondition)reader.GetByte(mConditionOrdinal),
                            PLVersion = reader.GetInt32(plVersionOrdinal)
                        };
                        info.Add(colorInfo);
                    }
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                }

                return info;
            }
        }

        /// <summary>
        /// Adds the appropriate parameters to instantiate a target color based on the specified information.
        /// </summary>
        /// <param name="parameters">The parameters collection to add these paramters to.</param>
        /// <param name="strColorGroupName">ColorGroup that this target color belongs to</param>
        /// <param name="patchType">Patch type of this target color.</param>
        protected virtual void AddListTargetColorNamesParams(SqlParameterCollection parameters, string strColorGroupName, EPatchType patchType)
        {
            parameters.AddWithValue("@cogrName", strColorGroupName);
            parameters.AddWithValue("@cotType", (int)patchType);
        }

        /// <summary>
        /// Gets a list of target colors in the given group, of the specified type. If the group doesn't exist, an exception is thrown. Filtered based on the filtering settings in this data source.
        /// </summary>
        /// <param name="strColorGroupName">Name of ColorGroup to list colors for</param>
        /// <param name="patchType">Type of colors to list</param>
        /// <param name="trans">Transaction for this operation</param>
        /// <returns>An ArrayList of strings with the colors.</returns>
        /// <exception cref="System.ApplicationException">If iColorGroupID or colorGroupName doesn't exist in this DataSource.</exception>
        public virtual ArrayList ListTargetColorNames(string strColorGroupName, EPatchType patchType, SqlTransaction trans)
        {
            using (new ThreadSafeSql())
            {
                if (strColorGroupName == null) { throw new ArgumentNullException("strColorGroupName"); }
                // The existence check goes through ListColorGroups, which applies the filter
                // flags. A group hidden by a filter is reported as not existing. The name
                // comparison is case-sensitive.
                if (ListColorGroups(trans).All(m => m.Name != strColorGroupName))
                { throw new System.ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Color Library [{0}] does not exist."), strColorGroupName)); }
                // This relies on EPatchType carrying EnumValidationAttribute. GetCustomAttribute
                // returns null when the attribute is absent.
                if (!((EnumValidationAttribute)Attribute.GetCustomAttribute(patchType.GetType(), typeof(EnumValidationAttribute))).IsValid(patchType))
                {
                    throw new ArgumentException(string.Format("Invalid attribute to request: {0}.", patchType));
                }

                ArrayList namesList = new ArrayList();
                SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(_connection, "sp_List" + GetStoredProcedureType() + "ColorsForGroupAndType", trans);
                // The patch type is sent as its int value in @cotType.
                AddListTargetColorNamesParams(cmd.Parameters, strColorGroupName, patchType);
                SqlDataReader reader = cmd.ExecuteReader();
                try
                {
                    while (reader.Read())
                    {
                        namesList.Add(reader.GetString(reader.GetOrdinal("coName")));
                    }
                }
                finally
                {
                    reader.Close();
                }

                return namesList;
            }
        }

        /// <summary>
        /// Gets a list of target colors in the given group, of the specified type. If the group doesn't exist, an exception is thrown. Filtered based on the filtering settings in this data source.
        /// </summary>
        /// <param name="strColorGroupName">Name of ColorGroup to list colors for</param>
        /// <param name="patchType">Type of colors to list</param>
        /// <returns>An ArrayList of strings with the colors.</returns>
        /// <exception cref="System.ApplicationException">If iColorGroupID or colorGroupName doesn't exist in this DataSource.</exception>
        public override ArrayList ListTargetColorNames(string strColorGroupName, EPatchType patchType)
        {
            ArrayList retVal;
            SqlTransaction trans = null;
            try
            {
                trans = _connection.BeginTransaction();
                retVal = ListTargetColorNames(strColorGroupName, patchType, trans);
                trans.Commit();
            }
            catch
            {
                if (trans != null) { trans.Rollback(); }
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Lists all the ink names (EpatchType.SOLID) in the color group. If the group doesn't
        /// exist, an exception is thrown. Filter based on filtering settings in this data source.
        /// </summary>
        /// <param name="strColorGroupName">Name of color group to get ink names for.</param>
        /// <returns>An ArryaList of ink names.</returns>
        /// <exception cref="System.ApplicationException">If iColorGroupID or colorGroupName doesn't exist in this DataSource.</exception>
        public override ArrayList ListInkNames(string strColorGroupName)
        {
            // Only SOLID entries are listed. PAPER and the derived types are left out.
            return ListTargetColorNames(strColorGroupName, EPatchType.SOLID);
        }

        /// <summary>
        /// Loads the target color from the datasource and returns it.
        /// </summary>
        /// <param name="strColorName">Name of the color in the ColorGroupName to load.</param>
        /// <param name="strColorGroupName">Name of the color group that contains the target color.</param>
        /// <returns>The specified target color.</returns>
        public override TargetColor LoadTargetColor(string strColorName, string strColorGroupName)
        {
            // The transaction begins outside the try, so Rollback always has a transaction to act
            // on.
            SqlTransaction trans = _connection.BeginTransaction();
            TargetColor targetColor;
            try
            {
                targetColor = LoadTargetColor(strColorName, strColorGroupName, trans);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            return targetColor;
        }

        /// <summary>
        /// Loads the target color from the datasource and returns it.
        /// </summary>
        /// <param name="plGuid">PantoneLIVE GUID of the TargetColor to be loaded</param>
        /// <returns>The specified target color.</returns>
        public override TargetColor LoadTargetColor(Guid plGuid)
        {
            SqlTransaction trans = _connection.BeginTransaction();
            TargetColor targetColor;
            try
            {
                targetColor = LoadTargetColor(plGuid, trans);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            return targetColor;
        }

        /// <summary>
        /// Checks to see if the datasource has the target color.
        /// </summary>
        /// <param name="strColorName">Name of the color in the ColorGroupName to load.</param>
        /// <param name="strColorGroupName">Name of the color group that contains the target color.</param>
        /// <returns>True if database has color and false otherwise.</returns>
        public override bool HasTargetColor(string strColorName, string strColorGroupName)
        {
            SqlTransaction trans = _connection.BeginTransaction();
            try
            {
                // -1 tells HasTargetColor to match by name and group instead of by ID.
                bool bRV = HasTargetColor(-1, strColorName, strColorGroupName, trans);
                trans.Commit();
                return bRV;
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Loads the target color from the datasource and returns it.
        /// </summary>
        /// <param name="plGuid">The PantoneLIVE Guid.</param>
        /// <param name="sqlTrans">The query for the database.</param>
        /// <returns>The specified target color.</returns>
        public virtual TargetColor LoadTargetColor(Guid plGuid, SqlTransaction sqlTrans)
        {
            // The full load with referenced colors is used, and bSolidOnly is false.
            return LoadTargetColor(plGuid, false, sqlTrans);
        }

        /// <summary>
        /// Loads the target color from the datasource and returns it.
        /// </summary>
        /// <param name="strColorName">The name of the color.</param>
        /// <param name="strColorGroup">The group of the color.</param>
        /// <param name="sqlTrans">The query for the database.</param>
        /// <returns>The specified target color.</returns>
        public virtual TargetColor LoadTargetColor(string strColorName, string strColorGroup, SqlTransaction sqlTrans)
        {
            // -1 selects the name and group lookup, and referenced colors are loaded as well.
            return LoadTargetColor(-1, strColorName, strColorGroup, false, sqlTrans);
        }

        /// <summary>
        /// Checks to see if the datasource has the target color.
        /// </summary>
        /// <param name="iColorID">The index of the color in the database. Set to -1 if using colorname and colorgroupname.</param>
        /// <param name="strColorName">Name of the color in the ColorGroupName to load.</param>
        /// <param name="strColorGroup">The name of the color group.</param>
        /// <param name="sqlTrans">The query for the database.</param>
        /// <returns>True if database has color and false otherwise.</returns>
        public virtual bool HasTargetColor(int iColorID, string strColorName, string strColorGroup, SqlTransaction sqlTrans)
        {
            using (new ThreadSafeSql())
            {
                // With iColorID set to -1, both the name and the group must be given.
                if (strColorName == null && iColorID == -1) { throw new ArgumentNullException("strColorName"); }
                if (strColorGroup == null && iColorID == -1) { throw new ArgumentNullException("strColorGroup"); }
                if (iColorID == -1 && strColorName == null && strColorGroup == null) { throw new ArgumentNullException("iColorID"); }

                SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                    _connection,
                    "sp_" + GetStoredProcedureType() + "TargetColorSelect",
                    sqlTrans);
                SqlParameterCollection parameters = cmd.Parameters;

                AddSelectColorParameters(parameters, iColorID, strColorName, strColorGroup);

                // Only HasRows is checked, and no row is read. Any row matching the ID or the name
                // and group counts.
                SqlDataReader reader = cmd.ExecuteReader();
                try
                {
                    bool bHasRows = reader.HasRows;
                    reader.Close();
                    return bHasRows;
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                }
            }
        }

        /// <summary>
        /// Loads the target color from the datasource and returns it.
        /// </summary>
        /// <param name="plGuid">PantoneLIVE GUID of the TargetColor to be loaded</param>
        /// <param name="bSolidOnly">True, if tintPercent values should not be included in the returned target color. False, otherwise.</param>
        /// <param name="sqlTrans">The transaction of the database.</param>
        /// <returns>The specified target color.</returns>
        protected virtual TargetColor LoadTargetColor(Guid plGuid, bool bSolidOnly, SqlTransaction sqlTrans)
        {
            using (new ThreadSafeSql())
            {
                TargetColor targetColor;
                // This should be set to EStandardType.NONE, but we return the type of the standard if the tintPercent is a reference to a patch with a different type
                EStandardType standart = EStandardType.NONE;
                // OK, we're pulling this color's complexity out from the DB. First, we do a body select to figure out what color type we're loading, then we do it for real.  Ugly, but necessary -_-;>
                SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                    _connection,
                    "sp_" + GetStoredProcedureType() + "TargetColorSelectByPLGuid",
                    sqlTrans);
                SqlParameterCollection parameters = cmd.Parameters;
                AddSelectColorParameters(parameters, plGuid);
                SqlDataReader reader = cmd.ExecuteReader();
                try
                {
                    // Same two-pass scheme as the ID-based overload, but the lookup is by PL GUID.
                    // A GUID with no row throws instead of returning null.
                    if (!reader.Read()) { throw new ApplicationException("Could not read database row for PantoneLIVE GUID [" + plGuid + "]"); }
                    EPatchType patchType = (EPatchType)reader.GetInt32(reader.GetOrdinal("cotType"));
                    List<ColorData> colorDataList = null;
                    if (patchType.Equals(EPatchType.SOLID) ||
                        patchType.Equals(EPatchType.PAPER))
                    {
                        // standart is still NONE here. The ColorData keeps the calibration space
                        // stored with the row, or the legacy space when that column is NULL.
                        colorDataList = LoadColorDataList(reader, standart);
                    }

                    // Closed before the second command executes on the same connection, because
                    // only one reader may be open at a time.
                    reader.Close();
                    reader = null;
                    cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                        _connection,
                        "sp_" + GetStoredProcedureType() + "TargetColorSelectByPLGuid",
                        sqlTrans);
                    parameters = cmd.Parameters;
                    AddSelectColorParameters(parameters, plGuid);

                    reader = cmd.ExecuteReader();
                    if (!reader.Read()) { throw new ApplicationException("Could not read database row for PantoneLIVE GUID [" + plGuid + "]"); }
                    string colorName = reader.GetString(reader.GetOrdinal("coName"));
                    string colorGroupName = reader.GetString(reader.GetOrdinal("cogrName"));
                    string plPaletteOID = null;
                    string plGUID = null;
                    int plVersion = 0;
                    int plStatus = 0;
                    DateTime? plExpiration = null;
                    int plOrdinal = reader.GetOrdinal("coPLPaletteOID");
                    if (!reader.IsDBNull(plOrdinal))
                        plPaletteOID = reader.GetString(plOrdinal);
                    plOrdinal = reader.GetOrdinal("codPLVersion");
                    if (!reader.IsDBNull(plOrdinal))
                        plVersion = reader.GetInt32(reader.GetOrdinal("codPLVersion"));
                    plOrdinal = reader.GetOrdinal("codPLGUID");
                    if (!reader.IsDBNull(plOrdinal))
                        plGUID = reader.GetString(plOrdinal);
                    plOrdinal = reader.GetOrdinal("cogrPLExpiration");
                    if (!reader.IsDBNull(plOrdinal))
                        plExpiration = reader.GetDateTime(reader.GetOrdinal("cogrPLExpiration"));
                    plOrdinal = reader.GetOrdinal("cogrPLStatus");
                    if (!reader.IsDBNull(plOrdinal))
                        plStatus = reader.GetInt32(reader.GetOrdinal("cogrPLStatus"));
                    int stype = reader.GetOrdinal("coStandardType");
                    if (!reader.IsDBNull(stype))
                        standart = (EStandardType)reader.GetByte(stype);

                    if (bSolidOnly && patchType != EPatchType.SOLID)
                    {
                        throw new ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("TargetColor for PantoneLIVE Guid [{0}] is not solid, but bSolidOnly is true so we expected only solid colors. Your database probably has a solid color with references to other colors."), plGuid));
                    }

                    EDensityResponse filter = (EDensityResponse)reader.GetInt32(reader.GetOrdinal("coDensityFilter"));

                    int colorPercent1 = -1;
                    int colorPercent2 = -1;
                    int colorPercent3 = -1;
                    TargetColor tilC1 = null;
                    TargetColor tilC2 = null;
                    TargetColor tilC3 = null;

                    if (!bSolidOnly)
                    {
                        if (!reader.IsDBNull(reader.GetOrdinal("coPercent1"))) colorPercent1 = reader.GetInt32(reader.GetOrdinal("coPercent1"));
                        if (!reader.IsDBNull(reader.GetOrdinal("coPercent2"))) colorPercent2 = reader.GetInt32(reader.GetOrdinal("coPercent2"));
                        if (!reader.IsDBNull(reader.GetOrdinal("coPercent3"))) colorPercent3 = reader.GetInt32(reader.GetOrdinal("coPercent3"));

                        int colorID1 = -1;
                        int colorID2 = -1;
                        int colorID3 = -1;

                        if (!reader.IsDBNull(reader.GetOrdinal("coID1"))) colorID1 = reader.GetInt32(reader.GetOrdinal("coID1"));
                        if (!reader.IsDBNull(reader.GetOrdinal("coID2"))) colorID2 = reader.GetInt32(reader.GetOrdinal("coID2"));
                        if (!reader.IsDBNull(reader.GetOrdinal("coID3"))) colorID3 = reader.GetInt32(reader.GetOrdinal("coID3"));

                        // The referenced solids are loaded by integer ID through the other
                        // overload. They are not loaded by PL GUID, so each referenced row must
                        // carry a valid coID.
                        reader.Close();
                        reader = null;

                        if (colorID1 != -1)
                        {
                            tilC1 = LoadTargetColor(colorID1, null, null, true, sqlTrans);
                        }
                        if (colorID2 != -1)
                        {
                            tilC2 = LoadTargetColor(colorID2, null, null, true, sqlTrans);
                        }
                        if (colorID3 != -1)
                        {
                            tilC3 = LoadTargetColor(colorID3, null, null, true, sqlTrans);
                        }
                    }
                    else
                    {
                        reader.Close();
                        reader = null;
                    }

                    TemplateColorGroup targetGroup = new TemplateColorGroup()
                                                       {
                                                           Name = colorGroupName,
                                                           PLPaletteOID = plPaletteOID,
                                                           PLExpiration = plExpiration,
                                                           PLStatus = plStatus
                                                       };
                    switch (patchType)
                    {
                        case EPatchType.SOLID:
                            if (colorDataList == null)
                            { throw new ApplicationException(string.Format("Error color. Did not load ColorData. PantoneLIVE Guid [{0}].", plGuid)); }
                            targetColor = TargetColor.CreateSolid(colorName, targetGroup, plVersion, plGUID, colorDataList, filter, standart);
                            break;
                        case EPatchType.PAPER:
                            if (colorDataList == null)
                            { throw new ApplicationException(string.Format("Error color. Did not load ColorData. PantoneLIVE Guid [{0}].", plGuid)); }
                            targetColor = TargetColor.CreatePaper(colorName, targetGroup, plVersion, plGUID, colorDataList, filter, standart);
                            break;
                        case EPatchType.TINT:
                            if (tilC1 == null || colorPercent1 == -1)
                            { throw new ApplicationException(string.Format("Error color. Did not load Solid Color 1 or Percent. PantoneLIVE Guid [{0}].", plGuid)); }
                            targetColor = TargetColor.CreateTint(tilC1.ColorName, tilC1.ColorGroup, tilC1.PLVersion, tilC1.PLGUID, tilC1.ColorDataList, colorPercent1, tilC1.DensityResponse, standart);
                            break;
                        case EPatchType.OVERPRINT:
                            if (tilC1 == null || tilC2 == null)
                            { throw new ApplicationException(string.Format("Error color. Did not load Solid Color 1 or Solid Color 2. PantoneLIVE Guid [{0}].", plGuid)); }
                            targetColor = TargetColor.CreateOverprint(
                                targetGroup, filter,
                                tilC1.ColorName, tilC1.ColorGroup, tilC1.PLVersion, tilC1.PLGUID, tilC1.ColorDataList, tilC1.DensityResponse,
                                tilC2.ColorName, tilC2.ColorGroup, tilC2.PLVersion, tilC2.PLGUID, tilC2.ColorDataList, tilC2.DensityResponse);
                            break;
                        case EPatchType.GRAYSOLID:
                            if (tilC1 == null || tilC2 == null || tilC3 == null)
                            {
                                throw new ApplicationException(string.Format("Error color. Did not load Solid Color 1 or Solid Color 2 or Solid Color 3. PantoneLIVE Guid [{0}].", plGuid));
                            }
                            targetColor = TargetColor.Create3ColorOverprint(
                                targetGroup, filter,
                                tilC1.ColorName, tilC1.ColorGroup, tilC1.PLVersion, tilC1.PLGUID, tilC1.ColorDataList, tilC1.DensityResponse,
                                tilC2.ColorName, tilC2.ColorGroup, tilC2.PLVersion, tilC2.PLGUID, tilC2.ColorDataList, tilC2.DensityResponse,
                                tilC3.ColorName, tilC3.ColorGroup, tilC3.PLVersion, tilC3.PLGUID, tilC3.ColorDataList, tilC3.DensityResponse);
                            break;
                        case EPatchType.GRAYTINT:
                            // A GRAYTINT needs all three referenced solids and all three percents.
                            // Any NULL column, which reads as -1, fails the whole load.
                            if (tilC1 == null || colorPercent1 == -1 || tilC2 == null || colorPercent2 == -1 || tilC3 == null || colorPercent3 == -1)
                            {
                                throw new ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Error color. Did not load Solid Color or Percent. ColorID [{0}] ColorName [{1}] ColorGroup [{2}]."), plGuid, string.Empty, string.Empty));
                            }
                            targetColor = TargetColor.CreateGrayBalance(
                                targetGroup, filter,
                                tilC1.ColorName, tilC1.ColorGroup, tilC1.PLVersion, tilC1.PLGUID, tilC1.ColorDataList, colorPercent1, tilC1.DensityResponse, tilC1.StandardType,
                                tilC2.ColorName, tilC2.ColorGroup, tilC2.PLVersion, tilC2.PLGUID, tilC2.ColorDataList, colorPercent2, tilC2.DensityResponse, tilC2.StandardType,
                                tilC3.ColorName, tilC3.ColorGroup, tilC3.PLVersion, tilC3.PLGUID, tilC3.ColorDataList, colorPercent3, tilC3.DensityResponse, tilC3.StandardType);
                            break;
                        default:
                            throw new InvalidColorTypeException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid Color type [{0}]."), patchType));
                    }
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                }

                // The standard type read from this row replaces whatever the factory method
                // assigned.
                targetColor.StandardType = standart;
                return targetColor;
            }
        }

        /// <summary>
        /// Loads the target color from the datasource and returns it.
        /// </summary>
        /// <param name="iColorID">The index of the color in the database. Set to -1 if using colorname and colorgroupname.</param>
        /// <param name="strColorName">The name of the color.</param>
        /// <param name="strColorGroup">The color group you want this color to be in.</param>
        /// <param name="bSolidOnly">True, if tintPercent values should not be included in the returned target color. False, otherwise.</param>
        /// <param name="sqlTrans">The transaction of the database.</param>
        /// <returns>The specified target color.</returns>
        protected virtual TargetColor LoadTargetColor(int iColorID, string strColorName, string strColorGroup, bool bSolidOnly, SqlTransaction sqlTrans)
        {
            using (new ThreadSafeSql())
            {
                // When iColorID is -1, both the name and the group are required. When an ID is
                // given, either may be null, and AddSelectColorParameters sends the missing ones
                // as NULL.
                if (strColorName == null && iColorID == -1) { throw new ArgumentNullException("strColorName"); }
                if (strColorGroup == null && iColorID == -1) { throw new ArgumentNullException("strColorGroup"); }
                if (iColorID == -1 && strColorName == null && strColorGroup == null) { throw new ArgumentNullException("iColorID"); }
                TargetColor targetColor;
                // This should be set to EStandardType.NONE, but we return the type of the standard if the tintPercent is a reference to a patch with a different type
                EStandardType standart = EStandardType.NONE;
                // OK, we're pulling this color's complexity out from the DB. First, we do a body select to figure out what color type we're loading, then we do it for real.  Ugly, but necessary -_-;>
                SqlDataReader reader = null;
                try
                {
                    SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                        _connection,
                        "sp_" + GetStoredProcedureType() + "TargetColorSelect",
                        sqlTrans);
                    SqlParameterCollection parameters = cmd.Parameters;
                    AddSelectColorParameters(parameters, iColorID, strColorName, strColorGroup);
                    // Two passes over the same stored procedure are needed. The first pass reads
                    // cotType and, for SOLID or PAPER, walks up to three ColorData rows with
                    // LoadColorDataList, which moves the reader past the first row. The second
                    // pass re-executes the query so the scalar columns come from the first row
                    // again.
                    reader = cmd.ExecuteReader();
                    if (!reader.Read()) { throw new ApplicationException("Could not read database row for ColorGroupName [" + strColorGroup + "] Color [" + strColorName + "]"); }
                    EPatchType patchType = (EPatchType)reader.GetInt32(reader.GetOrdinal("cotType"));
                    List<ColorData> colorDataList = null;
                    if (patchType.Equals(EPatchType.SOLID) ||
                        patchType.Equals(EPatchType.PAPER))
                    {
                        // standart is still NONE at this point, because coStandardType is only
                        // read in the second pass. So the solid or paper rows keep their stored
                        // calibration space here and are not switched to the mixed-up space.
                        colorDataList = LoadColorDataList(reader, standart);
                    }

                    // The reader must be closed before the next command runs on this connection.
                    // SqlClient allows only one open reader per connection unless multiple active
                    // result sets are enabled. Setting it to null keeps the finally block from
                    // closing it a second time.
                    reader.Close();
                    reader = null;

                    // Retrieve full information about the Color by joining the Colors, ColorData, and ColorGroups tables
                    cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                        _connection,
                        "sp_" + GetStoredProcedureType() + "TargetColorSelect",
                        sqlTrans);
                    parameters = cmd.Parameters;
                    AddSelectColorParameters(parameters, iColorID, strColorName, strColorGroup);

                    reader = cmd.ExecuteReader();
                    if (!reader.Read()) { throw new ApplicationException("Could not read database row for ColorGroupName [" + strColorGroup + "] Color [" + strColorName + "]"); }
                    string colorName = reader.GetString(reader.GetOrdinal("coName"));
                    string colorGroupName = reader.GetString(reader.GetOrdinal("cogrName"));
                    string plPaletteOID = null;
                    string plGUID = null;
                    int plVersion = 0;
                    int plStatus = 0;
                    DateTime? plExpiration = null;
                    int plOrdinal = reader.GetOrdinal("coPLPaletteOID");
                    if (!reader.IsDBNull(plOrdinal))
                        plPaletteOID = reader.GetString(plOrdinal);
                    plOrdinal = reader.GetOrdinal("codPLVersion");
                    if (!reader.IsDBNull(plOrdinal))
                        plVersion = reader.GetInt32(reader.GetOrdinal("codPLVersion"));
                    plOrdinal = reader.GetOrdinal("codPLGUID");
                    if (!reader.IsDBNull(plOrdinal))
                        plGUID = reader.GetString(plOrdinal);
                    plOrdinal = reader.GetOrdinal("cogrPLExpiration");
                    if (!reader.IsDBNull(plOrdinal))
                        plExpiration = reader.GetDateTime(reader.GetOrdinal("cogrPLExpiration"));
                    plOrdinal = reader.GetOrdinal("cogrPLStatus");
                    if (!reader.IsDBNull(plOrdinal))
                        plStatus = reader.GetInt32(reader.GetOrdinal("cogrPLStatus"));
                    int stype = reader.GetOrdinal("coStandardType");
                    if (!reader.IsDBNull(stype))
                        standart = (EStandardType)reader.GetByte(stype);

                    // The check runs after standart is read but before the referenced colors are
                    // loaded. A non-solid reference therefore fails without recursing further.
                    if (bSolidOnly && patchType != EPatchType.SOLID)
                    {
                        throw new ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("TargetColor for ColorID [{0}] ColorName [{1}] ColorGroup [{2}] is not solid, but bSolidOnly is true so we expected only solid colors. Your database probably has a solid color with references to other colors."),
                            iColorID, strColorName, strColorGroup));
                    }

                    EDensityResponse filter = (EDensityResponse)reader.GetInt32(reader.GetOrdinal("coDensityFilter"));

                    int colorPercent1 = -1;
                    int colorPercent2 = -1;
                    int colorPercent3 = -1;
                    TargetColor tilC1 = null;
                    TargetColor tilC2 = null;
                    TargetColor tilC3 = null;

                    if (!bSolidOnly)
                    {
                        // -1 stands for a NULL column. The switch below treats -1 as "not loaded",
                        // so a stored percent of -1 is indistinguishable from a missing one.
                        if (!reader.IsDBNull(reader.GetOrdinal("coPercent1"))) colorPercent1 = reader.GetInt32(reader.GetOrdinal("coPercent1"));
                        if (!reader.IsDBNull(reader.GetOrdinal("coPercent2"))) colorPercent2 = reader.GetInt32(reader.GetOrdinal("coPercent2"));
                        if (!reader.IsDBNull(reader.GetOrdinal("coPercent3"))) colorPercent3 = reader.GetInt32(reader.GetOrdinal("coPercent3"));

                        int colorID1 = -1;
                        int colorID2 = -1;
                        int colorID3 = -1;

                        if (!reader.IsDBNull(reader.GetOrdinal("coID1"))) colorID1 = reader.GetInt32(reader.GetOrdinal("coID1"));
                        if (!reader.IsDBNull(reader.GetOrdinal("coID2"))) colorID2 = reader.GetInt32(reader.GetOrdinal("coID2"));
                        if (!reader.IsDBNull(reader.GetOrdinal("coID3"))) colorID3 = reader.GetInt32(reader.GetOrdinal("coID3"));

                        // The reader is closed before the referenced solids are loaded, because
                        // each recursive LoadTargetColor opens its own reader on the same
                        // connection.
                        reader.Close();
                        reader = null;

                        // Referenced colors are loaded by ID with bSolidOnly set to true. A
                        // referenced color that is not SOLID throws, so the recursion never goes
                        // deeper than one level. Example: a GRAYTINT row loads three solids, and
                        // each of those loads no further colors.
                        if (colorID1 != -1)
                        {
                            tilC1 = LoadTargetColor(colorID1, null, null, true, sqlTrans);
                        }
                        if (colorID2 != -1)
                        {
                            tilC2 = LoadTargetColor(colorID2, null, null, true, sqlTrans);
                        }
                        if (colorID3 != -1)
                        {
                            tilC3 = LoadTargetColor(colorID3, null, null, true, sqlTrans);
                        }
                    }
                    else
                    {
                        reader.Close();
                        reader = null;
                    }

                    TemplateColorGroup targetGroup = new TemplateColorGroup()
                                                       {
                                                           Name = colorGroupName,
                                                           PLPaletteOID = plPaletteOID,
                                                           PLExpiration = plExpiration,
                                                           PLStatus = plStatus
                                                       };
                    switch (patchType)
                    {
                        case EPatchType.SOLID:
                            if (colorDataList == null)
                            { throw new ApplicationException(string.Format("Error color. Did not load ColorData. ColorID [{0}] ColorName [{1}] ColorGroup [{2}].", iColorID, strColorName, strColorGroup)); }
                            targetColor = TargetColor.CreateSolid(colorName, targetGroup, plVersion, plGUID, colorDataList, filter, standart);
                            break;
                        case EPatchType.PAPER:
                            if (colorDataList == null)
                            { throw new ApplicationException(string.Format("Error color. Did not load ColorData. ColorID [{0}] ColorName [{1}] ColorGroup [{2}].", iColorID, strColorName, strColorGroup)); }
                            targetColor = TargetColor.CreatePaper(colorName, targetGroup, plVersion, plGUID, colorDataList, filter, standart);
                            break;
                        // A TINT takes its name, group, PL version, PL GUID, ColorData and density
                        // response from the referenced solid, not from this row. Only the percent
                        // and standart come from the tint row itself.
                        case EPatchType.TINT:
                            if (tilC1 == null || colorPercent1 == -1)
                            { throw new ApplicationException(string.Format("Error color. Did not load Solid Color 1 or Percent. ColorID [{0}] ColorName [{1}] ColorGroup [{2}].", iColorID, strColorName, strColorGroup)); }
                            targetColor = TargetColor.CreateTint(tilC1.ColorName, tilC1.ColorGroup, tilC1.PLVersion, tilC1.PLGUID, tilC1.ColorDataList, colorPercent1, tilC1.DensityResponse, standart);
                            break;
                        case EPatchType.OVERPRINT:
                            if (tilC1 == null || tilC2 == null)
                            { throw new ApplicationException(string.Format("Error color. Did not load Solid Color 1 or Solid Color 2. ColorID [{0}] ColorName [{1}] ColorGroup [{2}].", iColorID, strColorName, strColorGroup)); }
                            targetColor = TargetColor.CreateOverprint(
                                targetGroup, filter,
                                tilC1.ColorName, tilC1.ColorGroup, tilC1.PLVersion, tilC1.PLGUID, tilC1.ColorDataList, tilC1.DensityResponse,
                                tilC2.ColorName, tilC2.ColorGroup, tilC2.PLVersion, tilC2.PLGUID, tilC2.ColorDataList, tilC2.DensityResponse);
                            break;
                        case EPatchType.GRAYSOLID:
                            if (tilC1 == null || tilC2 == null || tilC3 == null)
                            {
                                throw new ApplicationException(string.Format("Error color. Did not load Solid Color 1 or Solid Color 2 or Solid Color 3. ColorID [{0}] ColorName [{1}] ColorGroup [{2}].", iColorID, strColorName, strColorGroup));
                            }
                            targetColor = TargetColor.Create3ColorOverprint(
                                targetGroup, filter,
                                tilC1.ColorName, tilC1.ColorGroup, tilC1.PLVersion, tilC1.PLGUID, tilC1.ColorDataList, tilC1.DensityResponse,
                                tilC2.ColorName, tilC2.ColorGroup, tilC2.PLVersion, tilC2.PLGUID, tilC2.ColorDataList, tilC2.DensityResponse,
                                tilC3.ColorName, tilC3.ColorGroup, tilC3.PLVersion, tilC3.PLGUID, tilC3.ColorDataList, tilC3.DensityResponse);
                            break;
                        case EPatchType.GRAYTINT:
                            if (tilC1 == null || colorPercent1 == -1 || tilC2 == null || colorPercent2 == -1 || tilC3 == null || colorPercent3 == -1)
                            {
                                throw new ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Error color. Did not load Solid Color or Percent. ColorID [{0}] ColorName [{1}] ColorGroup [{2}]."), iColorID, strColorName, strColorGroup));
                            }
                            targetColor = TargetColor.CreateGrayBalance(
                                targetGroup, filter,
                                tilC1.ColorName, tilC1.ColorGroup, tilC1.PLVersion, tilC1.PLGUID, tilC1.ColorDataList, colorPercent1, tilC1.DensityResponse, tilC1.StandardType,
                                tilC2.ColorName, tilC2.ColorGroup, tilC2.PLVersion, tilC2.PLGUID, tilC2.ColorDataList, colorPercent2, tilC2.DensityResponse, tilC2.StandardType,
                                tilC3.ColorName, tilC3.ColorGroup, tilC3.PLVersion, tilC3.PLGUID, tilC3.ColorDataList, colorPercent3, tilC3.DensityResponse, tilC3.StandardType);
                            break;
                        default:
                            throw new InvalidColorTypeException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid Color type [{0}]."), patchType));
                    }
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                }

                // StandardType is overwritten after construction, so the type read from this row
                // wins over anything the factory set. For a TINT it is the tint's own type, not
                // the solid's.
                targetColor.StandardType = standart;
                return targetColor;
            }
        }

        /// <summary>
        /// Adds the parameters to the sql statement to perform a Color Select operation.
        /// </summary>
        /// <param name="parameters">The existing parameter collection to add these to.</param>
        /// <param name="iColorID">The unique identifier for the color. Set to -1 if using colorname and colorgroupname.</param>
        /// <param name="strColorName">The name of the color.</param>
        /// <param name="strColorGroupName">The name of the color grouping.</param>
        protected virtual void AddSelectColorParameters(SqlParameterCollection parameters, int iColorID, string strColorName, string strColorGroupName)
        {
            this.AddSelectColorParameters(parameters, strColorName, strColorGroupName);

            // -1 is the "no ID" marker and is sent as NULL, so the procedure has to match by name
            // and group.
            if (iColorID != -1)
            {
                parameters.AddWithValue("@coID", iColorID);
            }
            else
            {
                parameters.AddWithValue("@coID", DBNull.Value);
            }
        }

        /// <summary>
        /// Adds the parameters to the sql statement to perform a Color Select operation.
        /// </summary>
        /// <param name="parameters">The existing parameter collection to add these to.</param>
        /// <param name="strColorName">The name of the color.</param>
        /// <param name="strColorGroupName">The name of the color grouping.</param>
        protected virtual void AddSelectColorParameters(SqlParameterCollection parameters, string strColorName, string strColorGroupName)
        {
            // A null group name is sent as DBNull. AddWithValue with a plain null would leave the
            // parameter without a value.
            if (strColorGroupName != null)
            {
                parameters.AddWithValue("@cogrName", strColorGroupName);
            }
            else
            {
                parameters.AddWithValue("@cogrName", DBNull.Value);
            }
            // Wrapping the name in SqlString sends a null name as SQL NULL instead of as a
            // parameter with no value.
            parameters.AddWithValue("@coName", new SqlString(strColorName));
        }

        /// <summary>
        /// Adds the parameters to the sql statement to perform a Color Select operation.
        /// </summary>
        /// <param name="parameters">The existing parameter collection to add these to.</param>
        /// <param name="plGuid">The unique identifier for the color in PantoneLIVE</param>
        protected virtual void AddSelectColorParameters(SqlParameterCollection parameters, Guid plGuid)
        {
            parameters.AddWithValue("@coplGuid", plGuid);
        }

        /// <summary>
        /// Adds the specified target color to the data source, overwriting an existing saved color with the same (solid) color type and name. This
        /// function ought not be called externally. Instead, use the DBDataSource.
        /// </summary>
        /// <param name="tc">TargetColor to save/overwrite</param>
        /// <param name="sqlTrans">The transaction on the current connection.</param>
        /// <returns>The ID of the TargetColor returned, >= 0</returns>
        protected virtual int StoreSolidOrPaperTargetColor(TargetColor tc, SqlTransaction sqlTrans)
        {
            using (new ThreadSafeSql())
            {
                int iRetVal = -1;
                // One insert runs for each ColorData entry, and the returned ID is the one from
                // the last insert. An empty ColorDataList runs no insert and returns -1.
                foreach (ColorData cd in tc.ColorDataList)
                {
                    // The lookup only runs when the color has a PL GUID but this ColorData carries
                    // no PL payload. It calls a fixed procedure name that is not built from
                    // GetStoredProcedureType.
                    ColorData plColorData = null;
                    // if we have a pantone GUID, and not a colorData entry for it, use the sproc to fetch it
                    if (tc.PLGUID != null && cd.PantoneLiveColorData == null)
                    {
                        SqlCommand plCmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                            _connection,
                            "sp_TemplateTargetColorSelectByPLGuid",
                            sqlTrans);
                        plCmd.Parameters.Add(new SqlParameter("@coPLGuid", tc.PLGUID));
                        SqlDataReader plReader = plCmd.ExecuteReader();
                        try
                        {
                            // Only the first returned row is used. If no row comes back,
                            // plColorData stays null and the ColorData passed in is stored as it
                            // is.
                            if (plReader.Read())
                            {
                                // EStandardType.NONE keeps the stored calibration space for the
                                // fetched data.
                                plColorData = ExtractColorData(plReader, EStandardType.NONE);
                            }
                        }
                        finally
                        {
                            // The lookup reader must be closed before the insert command below
                            // executes on the same connection.
                            if (plReader != null)
                            {
                                plReader.Close();
                            }
                        }
                    }
                    SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                        _connection,
                        "sp_" + GetStoredProcedureType() + "ColorsInsert",
                        sqlTrans);
                    // The stored data comes from the fetched PL data when it was found, and from
                    // cd otherwise.
                    SqlParameterCollection parameters = cmd.Parameters;

                    // Insert the color information
                    AddInsertColorParameters(parameters, tc.ColorName, tc.ColorGroupName, tc.ColorType, tc.StandardType, tc.DensityResponse, tc.PLPaletteOID, tc.PLExpiration);

                    // Insert the color data information
                    AddInsertColorDataParameters(parameters, plColorData ?? cd, tc.PLVersion, tc.PLGUID);

                    cmd.ExecuteNonQuery();
                    // @RetVal is the ReturnValue parameter added by AddInsertColorParameters. It
                    // is only populated after ExecuteNonQuery.
                    iRetVal = (int)cmd.Parameters["@RetVal"].Value;
                }
                return iRetVal;
            }
            
        }

        /// <summary>
        /// Add appropriate parameters to SqlCommand to insert a SOLID ColorData object into database.
        /// </summary>
        /// <param name="parameters">SqlCommand on which to make this operation.</param>
        /// <param name="cd">ColorData from which to pull values for insert.</param>
        /// <param name="plVersion">The Pantone Version.</param>
        /// <param name="plGUID">The Pantone GUID.</param>
        protected virtual void AddInsertColorDataParameters(SqlParameterCollection parameters, ColorData cd, int plVersion, string plGUID)
        {
            // Reflectances take precedence over LAB when both are available. A ColorData with
            // neither cannot be stored.
            if (cd.IsReflsAvailable())
            {
                AddInsertColorDataReflParameters(parameters, cd, plVersion, plGUID);
            }
            else if (cd.IsLabAvailable())
            {
                AddInsertColorDataLABParameters(parameters, cd, plVersion, plGUID);
            }
            else
            {
                throw new ApplicationException("Color Type not supported.");
            }
        }

        /// <summary>
        /// Add appropriate parameters to SqlCommand to insert a ColorData insert based on spectral (Refls) data
        /// </summary>
        /// <param name="parameters">SqlCommand on which to make this operation.</param>
        /// <param name="cd">ColorData from which to pull values for insert.</param>
        /// <param name="plVersion">PantoneLIVE version of colors</param>
        /// <param name="plGUID">PantoneLIVE GUID of this color.</param>
        protected static void AddInsertColorDataReflParameters(SqlParameterCollection parameters, ColorData cd, int plVersion, string plGUID)
        {
            // Both the reflectance insert and the LAB insert send the full parameter set, with
            // unused columns as NULL, so one insert procedure serves both kinds.
            AddMeasurementCondition(parameters, cd);
            parameters.Add(new SqlParameter("@codPLVersion", plVersion));
            parameters.Add(plGUID == null ? new SqlParameter("@codPLGUID", DBNull.Value) : new SqlParameter("@codPLGUID", plGUID));
            // When PL data is present, the reflectance columns are sent as NULL and the PL payload
            // goes into csdPLColorData instead.
            if (cd.PantoneLiveColorData == null)
            {
                double[] refls = cd.GetRefls();
                DBDataSourceHelper.AddReflsParamToParams(parameters, refls);
                parameters.Add("@csdPLColorData", SqlDbType.VarBinary, 384).Value = DBNull.Value;
            }
            else
            {   // PLColorData and MeasurementCondition must have the same value
                DBDataSourceHelper.AddNullReflsParamToParams(parameters);
                parameters.Add("@csdPLColorData", SqlDbType.VarBinary, 384).Value = cd.PantoneLiveColorData.Encrypted;
            }
            parameters.Add(new SqlParameter("@codL", DBNull.Value));
            parameters.Add(new SqlParameter("@codA", DBNull.Value));
            parameters.Add(new SqlParameter("@codB", DBNull.Value));
            parameters.Add(new SqlParameter("@codDensityV", DBNull.Value));
            parameters.Add(new SqlParameter("@codDensityC", DBNull.Value));
            parameters.Add(new SqlParameter("@codDensityM", DBNull.Value));
            parameters.Add(new SqlParameter("@codDensityY", DBNull.Value));
            parameters.Add(new SqlParameter("@codDensityMax", DBNull.Value));
            parameters.Add(new SqlParameter("@codIllumObs", DBNull.Value));
            parameters.Add(new SqlParameter("@codDensityStatus", DBNull.Value));
            // The calibration space is stored in both branches. Reading it back avoids falling
            // into the legacy default in ExtractCalSpaceTypeFromColorData.
            parameters.Add(new SqlParameter("@codCalSpaceType", cd.GetCalibrationSpaceType()));
        }

        /// <summary>
        /// If the specified ColorData contains a valid defined M1Parts mesurement condition, then set the @csdType parameter to that M1PartsMeasurementCondition.
        /// Otherwise, the ColorData does not contain a legacy measurement condition.  It will be loaded with its colorimetricMeasurementCondition
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="cd"></param>
        private static void AddMeasurementCondition(SqlParameterCollection parameters, ColorData cd)
        {
            // The M1Parts condition wins whenever it has been set. Only an unset value falls back
            // to the colorimetric condition.
            if (cd.M1PartsMeasurementCondition == DeviceMeasurementCondition.ColorimetricUseDefault_NotSet)
            {
                parameters.Add(new SqlParameter("@csdType", (int)cd.ColorimetricMeasurementCondition));
            }
            else
            {
                parameters.Add(new SqlParameter("@csdType", (int)cd.M1PartsMeasurementCondition));
            }
        }

        /// <summary>
        /// Add appropriate parameters to SqlCommand to insert a ColorData insert based on LAB data
        /// </summary>
        /// <param name="parameters">SqlCommand on which to make this operation.</param>
        /// <param name="cd">ColorData from which to pull values for insert.</param>
        /// <param name="plVersion">PantoneLIVE version of colors</param>
        /// <param name="plGUID">PantoneLIVE GUID of this color.</param>
        protected static void AddInsertColorDataLABParameters(SqlParameterCollection parameters, ColorData cd, int plVersion, string plGUID)
        {
            parameters.Add(new SqlParameter("@codPLVersion", plVersion));
            parameters.Add(plGUID == null ? new SqlParameter("@codPLGUID", DBNull.Value) : new SqlParameter("@codPLGUID", plGUID));
            AddMeasurementCondition(parameters, cd);
            // Passing null adds the reflectance columns with no spectral values for a LAB-only
            // row.
            DBDataSourceHelper.AddReflsParamToParams(parameters, null);
            parameters.Add("@csdPLColorData", SqlDbType.VarBinary, 384).Value = DBNull.Value;
            parameters.Add(new SqlParameter("@codL", cd.GetLab().L));
            parameters.Add(new SqlParameter("@codA", cd.GetLab().a));
            parameters.Add(new SqlParameter("@codB", cd.GetLab().b));
            // The density columns are read back in the order V, C, M, Y, Max in ExtractColorData.
            // Here V is filled from the Red response.
            parameters.Add(new SqlParameter("@codDensityV", cd.GetDensity(EDensityResponse.Red)));
            parameters.Add(new SqlParameter("@codDensityC", cd.GetDensity(EDensityResponse.Cyan)));
            parameters.Add(new SqlParameter("@codDensityM", cd.GetDensity(EDensityResponse.Magenta)));
            parameters.Add(new SqlParameter("@codDensityY", cd.GetDensity(EDensityResponse.Yellow)));
            parameters.Add(new SqlParameter("@codDensityMax", cd.GetDensity(EDensityResponse.MAX)));
            parameters.Add(new SqlParameter("@codIllumObs", cd.GetIllumObs()));
            parameters.Add(new SqlParameter("@codDensityStatus", cd.GetDensityStatus()));
            parameters.Add(new SqlParameter("@codCalSpaceType", cd.GetCalibrationSpaceType()));
        }

        /// <summary>
        /// Gets the ID of the specified Color. If colorID is isn't found or there are duplicate (solid) colors with the same name and colorgroup, throw an Exception.
        /// </summary>
        /// <param name="strColorName">Name of color to find ID for</param>
        /// <param name="strColorGroupName">Name of ColorGroup the color to find ID for belongs to</param>
        /// <param name="sqlTrans">SqlTransaction for this operation</param>
        /// <returns>The SQL ColorID for this (solid) color</returns>
        /// <exception cref="System.ApplicationException">If colorID isn't found or there are duplicate (solid) colors with the same name and colorgroup</exception>
        protected virtual int GetColorID(string strColorName, string strColorGroupName, SqlTransaction sqlTrans)
        {
            // Only the first column, coID, of the first row is used. The select parameters are
            // built from the name and group alone.
            using (new ThreadSafeSql())
            {
                int iRetVal;
                SqlCommand selectColorsCmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                    _connection,
                    "sp_" + GetStoredProcedureType() + "ColorsSelect",
                    sqlTrans);
                this.AddSelectColorParameters(selectColorsCmd.Parameters, strColorName, strColorGroupName);
                SqlDataReader reader = selectColorsCmd.ExecuteReader();
                try
                {
                    // No row means the name and group do not identify a stored color.
                    if (!reader.Read()) { throw new ApplicationException(string.Format("The Ink [{0}] could not be found in the Target Library [{1}].", strColorName, strColorGroupName)); }

                    // A second row means the name is ambiguous within the group, and that throws
                    // instead of picking one.
                    iRetVal = reader.GetInt32(reader.GetOrdinal("coID"));
                    // make sure there are no duplicates
                    if (reader.Read()) { throw new ApplicationException(string.Format("The Ink [{0}] has duplicate colors in the Target Library [{1}].", strColorName, strColorGroupName)); }
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                }

                return iRetVal;
            }
        }    

        /// <summary>
        /// Extract the Calibration Space information out of the specified ColorData.
        /// </summary>
        /// <param name="reader">IDataReader connected to the database.</param>
        /// <param name="isCapricorn"></param>
        /// <returns>The Calibration Space or the legacy space if not contained in the database.</returns>
        private static ECalSpaceType ExtractCalSpaceTypeFromColorData(IDataRecord reader, bool isCapricorn)
        {
            // A NULL codCalSpaceType marks a row written before calibration spaces were stored.
            // Such rows get the legacy space, chosen by the _isCapricorn flag.
            int typeOrdinal = reader.GetOrdinal("codCalSpaceType");
            if (reader.IsDBNull(typeOrdinal))
            {
                return CalSpaceTypeUtility.GetLegacyCalSpace(isCapricorn);
            }
            return (ECalSpaceType)reader.GetByte(typeOrdinal);
        }

        /// <summary>
        /// Reads ColorData listing of a SOLID color from database, used by LoadTargetColor to load TLC's with ColorData.
        /// </summary>
        /// <param name="reader">SqlReader connected to the database.</param>
        /// <param name="standardType">The AlternativeStandard to which the measurement refers. Set to NONE, if there is no alternative standard</param>
        /// <returns>ColorData list from this listing.</returns>
        public virtual List<ColorData> LoadColorDataList(SqlDataReader reader, EStandardType standardType)
        {
            List<ColorData> colorDataList = new List<ColorData>();
            // Get Color Data first
            colorDataList.Add(ExtractColorData(reader, standardType));
            // At most three ColorData rows are taken, and any further rows are left unread.
            // Example: a color stored with two rows gives a list of two, and the third Read simply
            // returns false.
            if (reader.Read())
            {
                colorDataList.Add(ExtractColorData(reader, standardType));
            }
            if (reader.Read())
            {
                colorDataList.Add(ExtractColorData(reader, standardType));
            }
            return colorDataList;
        }

        /// <summary>
        /// Reads ColorData out of the reader.
        /// </summary>
        /// <param name="reader">SqlReader connected to the database.</param>
        /// <param name="standardType">The AlternativeStandard to which the measurement refers. Set to NONE, if there is no alternative standard</param>
        /// <returns>A ColorData object holding the current row.</returns>
        public virtual ColorData ExtractColorData(SqlDataReader reader, EStandardType standardType)
        {
            ECalSpaceType calType = ExtractCalSpaceTypeFromColorData(reader, _isCapricorn);
            // Any alternative standard forces the mixed-up-colors calibration space, whatever the
            // row or the legacy default says.
            if (standardType != EStandardType.NONE)
            {   //It's mixing up Colors
                calType = ECalSpaceType.eCalibrationSpaceMixedUpColors;
            }
            // A row counts as spectral when it has either a codRefls400 value or PL color data.
            // Only when both are NULL is it read as LAB plus densities.
            if (!reader.IsDBNull(reader.GetOrdinal("codRefls400")) || !reader.IsDBNull(reader.GetOrdinal("csdPLColorData")))
            {
                DeviceMeasurementCondition measurementCondition = GetColorDataSpectralMeasurementCondition(reader);

                string plPaletteOID = null;
                int plVersion = 0;
                string plGUID = null;
                System.Nullable<DateTime> plExpiration = null;
                PLColorData plColorData = null;
                int colOrdinal = reader.GetOrdinal("coPLPaletteOID");
                if (!reader.IsDBNull(colOrdinal))
                    plPaletteOID = reader.GetString(colOrdinal);
                colOrdinal = reader.GetOrdinal("codPLVersion");
                if (!reader.IsDBNull(colOrdinal))
                    plVersion = reader.GetInt32(colOrdinal);
                colOrdinal = reader.GetOrdinal("codPLGUID");
                if (!reader.IsDBNull(colOrdinal))
                    plGUID = reader.GetString(colOrdinal);
                // the cogrPLExpiration is LEFT JOINed in sometimes, so in this case check for it (there will be no code).
                if (Enumerable.Range(0, reader.FieldCount).Any(i => reader.GetName(i) == "cogrPLExpiration"))
                {
                    colOrdinal = reader.GetOrdinal("cogrPLExpiration");
                    if (!reader.IsDBNull(colOrdinal))
                        plExpiration = reader.GetDateTime(colOrdinal);
                }
                colOrdinal = reader.GetOrdinal("csdPLColorData");
                if (!reader.IsDBNull(colOrdinal))
                {
                    // The buffer length matches the 384-byte VarBinary used when this column is
                    // written in AddInsertColorDataReflParameters.
                    byte[] csdPLColorData = new byte[384];
                    reader.GetBytes(colOrdinal, 0, csdPLColorData, 0, 384);
                    plColorData = new PLColorData(csdPLColorData, plExpiration);
                }

                double[] refls = GetReflsFromReader(reader, measurementCondition, plColorData);
                // The spectral ColorData takes the session's _eIllumObs and _eDensityStatus, not
                // values from the row. The LAB branch below uses the illum-obs and density status
                // stored in the row.
                return new ColorData(refls, _eIllumObs, _eDensityStatus, calType, measurementCondition, plPaletteOID, plVersion, plGUID, plExpiration, plColorData);
            }
            else
            {
                // The LAB branch reads its measurement condition from cocsdType, while the
                // spectral branch reads csdType.
                DeviceMeasurementCondition measurementCondition = (DeviceMeasurementCondition)reader.GetByte(reader.GetOrdinal("cocsdType"));

                // Ansi_A and Ansi_T are folded to None here, in the same way as in
                // GetColorDataSpectralMeasurementCondition.
                if (measurementCondition.In(DeviceMeasurementCondition.Ansi_A, DeviceMeasurementCondition.Ansi_T))
                {
                    measurementCondition = DeviceMeasurementCondition.None;
                }
                // There is no need to read the PLData measurement conditions because they are real measurement conditions. 
                CIELABCOORD lab = new CIELABCOORD((double)reader.GetDecimal(reader.GetOrdinal("codL")),
                                                  (double)reader.GetDecimal(reader.GetOrdinal("codA")),
                                                  (double)reader.GetDecimal(reader.GetOrdinal("codB")));
                // GetDecimal throws on a NULL column. Every LAB and density column must therefore
                // be filled for rows that have neither reflectances nor PL data.
                double density1 = (double)reader.GetDecimal(reader.GetOrdinal("codDensityV"));
                double density2 = (double)reader.GetDecimal(reader.GetOrdinal("codDensityC"));
                double density3 = (double)reader.GetDecimal(reader.GetOrdinal("codDensityM"));
                double density4 = (double)reader.GetDecimal(reader.GetOrdinal("codDensityY"));
                double densityMax = (double)reader.GetDecimal(reader.GetOrdinal("codDensityMax"));
                EIllumObs illumObs = (EIllumObs)reader.GetByte(reader.GetOrdinal("codIllumObs"));
                EDensityStatus densityStatus = (EDensityStatus)reader.GetByte(reader.GetOrdinal("codDensityStatus"));
                // The same measurement condition is passed for both condition arguments of the LAB
                // constructor.
                return new ColorData(lab, density1, density2, density3, density4, densityMax, illumObs, densityStatus, calType, measurementCondition, measurementCondition);
            }
        }

        /// <summary>
        /// Reads csdType for spectral rows. NULL gives None, and Ansi_A and Ansi_T are also stored
        /// as None.
        /// </summary>
        private static DeviceMeasurementCondition GetColorDataSpectralMeasurementCondition(SqlDataReader reader)
        {
            DeviceMeasurementCondition measurementCondition = DeviceMeasurementCondition.None;
            int measCondOrdinal = reader.GetOrdinal("csdType");
            if (!reader.IsDBNull(measCondOrdinal))
            {
                measurementCondition = (DeviceMeasurementCondition)reader.GetByte(measCondOrdinal);
                if (measurementCondition.In(DeviceMeasurementCondition.Ansi_A, DeviceMeasurementCondition.Ansi_T))
                {   // Measurement Conditions which are the same for both devices and colors we'll just store a None.
                    measurementCondition = DeviceMeasurementCondition.None;
                }
            }
            return measurementCondition;
        }

        /// <summary>
        /// Adds specified Tint TargetColor to database. This function ought not be called externally. Instead use the DBDataSource.
        /// </summary>
        /// <param name="tc">TargetColor to save/overwite</param>
        /// <param name="sqlTrans">The transaction on the current connection.</param>
        /// <returns>The index of the added ColorID of Color (TintPercent reference to first color).</returns>
        protected virtual int StoreTintTargetColor(TargetColor tc, SqlTransaction sqlTrans)
        {
            // Referenced solids are resolved by name and group before the insert. Each must
            // already exist within this transaction, exactly once, or GetColorID throws. Store the
            // solids before any tint that refers to them.
            int colorID1 = GetColorID(tc.Color1.ColorName, tc.Color1.ColorGroupName, sqlTrans);
            SqlCommand insertCTintCmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                _connection,
                "sp_" + GetStoredProcedureType() + "ColorsInsertTint",
                sqlTrans);
            SqlParameterCollection parameters = insertCTintCmd.Parameters;
            AddInsertColorParameters(parameters, tc.ColorName, tc.ColorGroupName, tc.ColorType, tc.StandardType, tc.DensityResponse, tc.PLPaletteOID, tc.PLExpiration);

            // TintPercent1 is stored against coID1, and LoadTargetColor pairs coPercent1 with
            // coID1 again when reading back.
            parameters.AddWithValue("@coPercent1", tc.TintPercent1);
            parameters.AddWithValue("@coID1", colorID1);
            insertCTintCmd.ExecuteNonQuery();

            return (int)insertCTintCmd.Parameters["@RetVal"].Value;
        }

        /// <summary>
        /// Adds specified Overprint TargetColor to database. This function ought not be called externally. Instead use the DBDataSource.
        /// </summary>
        /// <param name="tc">TargetColor to save/overwite</param>
        /// <param name="sqlTrans">The transaction on the current connection.</param>
        /// <returns>The index of the added ColorID of Color.</returns>
        protected virtual int StoreOverprintTargetColor(TargetColor tc, SqlTransaction sqlTrans)
        {
            // Both referenced solids must already be stored, and each must be unique by name and
            // group.
            int colorID1 = GetColorID(tc.Color1.ColorName, tc.Color1.ColorGroupName, sqlTrans);
            int colorID2 = GetColorID(tc.Color2.ColorName, tc.Color2.ColorGroupName, sqlTrans);

            SqlCommand insertCTintCmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                _connection,
                "sp_" + GetStoredProcedureType() + "ColorsInsertOverprint",
                sqlTrans);
            SqlParameterCollection parameters = insertCTintCmd.Parameters;
            AddInsertColorParameters(parameters, tc.ColorName, tc.ColorGroupName, tc.ColorType, tc.StandardType, tc.DensityResponse, tc.PLPaletteOID, tc.PLExpiration);

            parameters.AddWithValue("@coID1", colorID1);
            parameters.AddWithValue("@coID2", colorID2);
            insertCTintCmd.ExecuteNonQuery();

            return (int)insertCTintCmd.Parameters["@RetVal"].Value;
        }

        /// <summary>
        /// Adds specified Gray Solid TargetColor to database. This function ought not be called externally. Instead use the DBDataSource.
        /// </summary>
        /// <param name="tc">TargetColor to save/overwite</param>
        /// <param name="sqlTrans">The transaction on the current connection.</param>
        /// <returns>The index of the added ColorID of Color.</returns>
        protected virtual int Store3ColorOverprintTargetColor(TargetColor tc, SqlTransaction sqlTrans)
        {
            // All three referenced solids must already be stored and unique. Their order is kept
            // as coID1 to coID3.
            int colorID1 = GetColorID(tc.Color1.ColorName, tc.Color1.ColorGroupName, sqlTrans);
            int colorID2 = GetColorID(tc.Color2.ColorName, tc.Color2.ColorGroupName, sqlTrans);
            int colorID3 = GetColorID(tc.Color3.ColorName, tc.Color3.ColorGroupName, sqlTrans);

            SqlCommand insert3ColorOptCmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                _connection,
                "sp_" + GetStoredProcedureType() + "ColorsInsert3ColorOverprint",
                sqlTrans);
            SqlParameterCollection parameters = insert3ColorOptCmd.Parameters;
            AddInsertColorParameters(parameters, tc.ColorName, tc.ColorGroupName, tc.ColorType, tc.StandardType, tc.DensityResponse, tc.PLPaletteOID, tc.PLExpiration);

            parameters.AddWithValue("@coID1", colorID1);
            parameters.AddWithValue("@coID2", colorID2);
            parameters.AddWithValue("@coID3", colorID3);
            insert3ColorOptCmd.ExecuteNonQuery();

            return (int)insert3ColorOptCmd.Parameters["@RetVal"].Value;
        }

        /// <summary>
        /// Adds specified Gray Balance TargetColor to database. This function ought not be called externally. Instead use the DBDataSource.
        /// </summary>
        /// <param name="tc">TargetColor to save/overwite</param>
        /// <param name="sqlTrans">The transaction on the current connection.</param>
        /// <returns>The index of the added ColorID of Color (TintPercents reference first 3 colors).</returns>
        protected virtual int StoreGrayBalanceTargetColor(TargetColor tc, SqlTransaction sqlTrans)
        {
            // The IDs and percents are stored in matching positions, so Percent1 belongs to ID1,
            // Percent2 to ID2 and Percent3 to ID3. The loader relies on this pairing.
            int colorID1 = GetColorID(tc.Color1.ColorName, tc.Color1.ColorGroupName, sqlTrans);
            int colorID2 = GetColorID(tc.Color2.ColorName, tc.Color2.ColorGroupName, sqlTrans);
            int colorID3 = GetColorID(tc.Color3.ColorName, tc.Color3.ColorGroupName, sqlTrans);

            SqlCommand insertGrayBalanceCmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
                _connection,
                "sp_" + GetStoredProcedureType() + "ColorsInsertGrayBalance",
                sqlTrans);
            SqlParameterCollection parameters = insertGrayBalanceCmd.Parameters;
            AddInsertColorParameters(parameters, tc.ColorName, tc.ColorGroupName, tc.ColorType, tc.StandardType, tc.DensityResponse, tc.PLPaletteOID, tc.PLExpiration);

            parameters.AddWithValue("@coPercent1", tc.TintPercent1);
            parameters.AddWithValue("@coPercent2", tc.TintPercent2);
            parameters.AddWithValue("@coPercent3", tc.TintPercent3);
            parameters.AddWithValue("@coID1", colorID1);
            parameters.AddWithValue("@coID2", colorID2);
            parameters.AddWithValue("@coID3", colorID3);
            insertGrayBalanceCmd.ExecuteNonQuery();

            return (int)insertGrayBalanceCmd.Parameters["@RetVal"].Value;
        }

        /// <summary>
        /// Adds the parameters to the sql statement to perform a Color Insert operation.
        /// </summary>
        /// <param name="parameters">The existing parameter collection to add these to.</param>
        /// <param name="strColorName">The name of the color.</param>
        /// <param name="strColorGroupName">The name of the color grouping.</param>
        /// <param name="ePatchType">The colortype.</param>
        /// <param name="standardType">The standard type</param>
        /// <param name="eDensityResponse">The density filter.</param>
        /// <param name="plPaletteOID">Pantone LIVE GUID for this color's PaletteOID</param>
        /// <param name="plExpiration">Pantone LIVE GUID for this color's Expiration</param>
        protected virtual void AddInsertColorParameters(SqlParameterCollection parameters, string strColorName, string strColorGroupName, EPatchType ePatchType, EStandardType standardType, EDensityResponse eDensityResponse, string plPaletteOID, System.Nullable<System.DateTime> plExpiration)
        {
            parameters.Add(new SqlParameter("@cogrName", strColorGroupName));
            parameters.Add(new SqlParameter("@coName", strColorName));
            parameters.AddWithValue("@coType", (int)ePatchType);
            // The standard type is sent as a byte, and it is read back with GetByte from
            // coStandardType.
            parameters.AddWithValue("@coStandardType", (byte)standardType);
            parameters.Add(new SqlParameter("@coDensityFilter", (int)eDensityResponse));
            parameters.Add(plPaletteOID == null ? new SqlParameter("@coPLPaletteOID", DBNull.Value) : new SqlParameter("@coPLPaletteOID", plPaletteOID));
            // The expiration is typed as DateTime in both branches, so a NULL still has a known
            // SQL type.
            if (plExpiration == null)
            {
                parameters.Add("@cogrPLExpiration", SqlDbType.DateTime).Value = DBNull.Value;
            }
            else
            {
                parameters.Add("@cogrPLExpiration", SqlDbType.DateTime).Value = plExpiration;
            }
            // Every insert that uses these parameters reads @RetVal after execution to get the new
            // color ID.
            DBDataSourceHelper.AddRetValParamToParams(parameters);
        }

        /// <summary>
        /// This method returns the reflectance data of a SpectralMeasurement. 
        /// The values come from the PantoneLIVE data if it exists, otherwise from the
        /// reflectance columns (400nm to 700nm in 10nm steps) of the current row.
        /// </summary>
        /// <param name="reader">The reader wrapped on all the reflectance data.</param>
        /// <param name="deviceMeasurementCondition">The measurement condition used in this SpectralMeasurment.</param>
        /// <param name="plcd">ColorData from PantoneLIVE, if it exists</param>
        /// <returns>The spectral values.</returns>
        protected static double[] GetReflsFromReader(SqlDataReader reader, DeviceMeasurementCondition deviceMeasurementCondition, PLColorData plcd)
        {
            // 31 bands, from 400 nm to 700 nm in 10 nm steps. Band 0 reads codRefls400, band 15
            // reads codRefls550 and band 30 reads codRefls700.
            double[] refls = new double[31];
            if (plcd != null)
            {
                // When PL color data is present, its bands are returned as they are and the
                // reflectance columns are not read.
                return plcd.ItxBands;
            }
            // Return the current spectral data
            for (int currBand = 0; currBand < refls.Length; currBand++)
            {
                string strColumnName = String.Format("codRefls{0}", 400 + 10 * currBand);
                refls[currBand] = Convert.ToDouble(reader.GetValue(reader.GetOrdinal(strColumnName)));
            }
            return refls;
        }

        #endregion
    }
}
