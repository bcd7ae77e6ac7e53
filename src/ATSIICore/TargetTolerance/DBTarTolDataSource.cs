using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using System.Data;
using AlraLio.Utility.DB;

namespace ATSIICore.TargetTolerance
{
    /// <summary>
    /// Abstract DBTarTolDataSource implementing ITarTolDataSource.  
    /// Loads/Stores DBTarTolDataSource data from/to templates and current job databases.
    /// </summary>
    public abstract class DBTarTolDataSource : ITarTolDataSource
    {
        /// <summary>
        /// Shared by every command built here. The constructor requires it to be open already, and
        /// nothing in this class opens, closes or disposes it.
        /// </summary>
        protected SqlConnection m_Connection;

                
        /// <summary>
        /// Gets the Stored procedure type.
        /// </summary>
        /// <returns>Stored procedure type.</returns>
        protected abstract String GetStoredProcedureType();


        /// <summary>
        /// Initializes a new instance of the <see cref="DBTarTolDataSource"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <exception cref="System.ArgumentNullException">connection</exception>
        /// <exception cref="System.ArgumentException">A connection must be opened first before using the database.</exception>
        protected DBTarTolDataSource(SqlConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            m_Connection = connection;

            // The field is assigned before this check, but a closed connection still throws, so
            // the half-built object is never returned.
            if (m_Connection.State != ConnectionState.Open)
            {
                throw new ArgumentException("A connection must be opened first before using the database.");
            }
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="DBTarTolDataSource"/> class from being created.
        /// </summary>
        protected DBTarTolDataSource()
        {
            // Needed by mock
        }
        
        /// <summary>
        /// Stores the tar tol data in the template database.
        /// </summary>
        /// <param name="ttd">The Tar Tol data.</param>
        /// <param name="iColorID">ColorID that tolerance control limits are stored for.</param>
        /// <param name="eAttributeType">Attribute the tolerance control limits pertains to.</param>
        public virtual void StoreTarTolData(List<TarTolData> ttd, int iColorID, EAttributeType eAttributeType)
        {
            // The public overloads own the transaction: begin, delegate to the overload that takes
            // a transaction, then commit. Any exception, including the argument checks, rolls back
            // and is rethrown unchanged. An empty list commits with no rows written.
            SqlTransaction trans = m_Connection.BeginTransaction("StoreTarTolData");
            try
            {
                StoreTarTolData(ttd, iColorID, eAttributeType, trans);
                trans.Commit();
            }
            catch
            {
                if (trans != null)
                    trans.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Stores the tar tol data in the currrent job database.
        /// </summary>
        /// <param name="ttd">The Tar Tol data.</param>
        /// <param name="strColorName">Name of the color that tolerance control limits are stored for.</param>
        /// <param name="strColorGroup">Group of color that tolerance control limits are stored for.</param>
        /// <param name="eAttributeType">Attribute the tolerance control limits pertains to.</param>
        public virtual void StoreTarTolData(List<TarTolData> ttd, string strColorName, string strColorGroup, EAttributeType eAttributeType)
        {
            // This uses the same begin, commit and rollback pattern as the colour-ID overload
            // above.
            SqlTransaction trans = m_Connection.BeginTransaction("StoreTarTolData");
            try
            {
                StoreTarTolData(ttd, strColorName, strColorGroup, eAttributeType, trans);
                trans.Commit();
            }
            catch
            {
                if (trans != null)
                    trans.Rollback();
                throw;
            }

        }

        /// <summary>
        /// Stores the tar tol data in the currrent job database.
        /// </summary>
        /// <param name="ttd">The Tar Tol data.</param>
        /// <param name="strColorName">Name of the color that tolerance control limits are stored for.</param>
        /// <param name="strColorGroup">Group of the color that tolerance control limits are stored for.</param>
        /// <param name="eAttributeType">Attribute the tolerance control limits pertains to.</param>
        /// <param name="sqlTrans">SQL Transaction.</param>
        /// <exception cref="System.ArgumentNullException">
        /// ttd
        /// or
        /// strColorName
        /// or
        /// strColorGroup
        /// or
        /// sqlTrans
        /// </exception>
        /// <exception cref="System.ArgumentException">ttd</exception>
        public virtual void StoreTarTolData(List<TarTolData> ttd, string strColorName, string strColorGroup, EAttributeType eAttributeType, SqlTransaction sqlTrans)
        {
            if (ttd == null)
            {
                throw new ArgumentNullException("ttd");
            }

            if (strColorName == null)
            {
                throw new ArgumentNullException("strColorName");
            }

            if (strColorGroup == null)
            {
                throw new ArgumentNullException("strColorGroup");
            }

            if (sqlTrans == null)
            {
                throw new ArgumentNullException("sqlTrans");
            }
            // GetCustomAttribute returns null when the enum type lacks EnumValidationAttribute, so
            // EAttributeType must carry that attribute or the next line throws
            // NullReferenceException. The same check is repeated in every loader and storer below.
            var attribute =
                (EnumValidationAttribute)Attribute.GetCustomAttribute(eAttributeType.GetType(),
                                                                         typeof(EnumValidationAttribute));
            if (!attribute.IsValid(eAttributeType))
            {
                throw new ArgumentException("eAttributeType");
            }

            // The procedure name comes from the subclass. For example, "Template" gives
            // sp_TemplateTarTolsInsert.
            string strStoredProcedure = string.Format("sp_{0}TarTolsInsert", GetStoredProcedureType());

            // Each list entry gets its own command and insert, all inside sqlTrans. If one fails
            // partway, the earlier rows are left to the caller's commit or rollback.
            foreach (TarTolData tData in ttd)
            {
                SqlCommand command = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, strStoredProcedure, sqlTrans);

                AddInsertParams(command.Parameters, tData, eAttributeType);
                // This overload identifies the colour by name and group, so @coID is sent as
                // DBNull. The colour-ID overload does the reverse.
                command.Parameters.AddWithValue("@coID", DBNull.Value);
                command.Parameters.AddWithValue("@coName", strColorName);
                command.Parameters.AddWithValue("@coGroup", strColorGroup);

                command.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Stores the tar tol data in the currrent job database.
        /// </summary>
        /// <param name="ttd">The Tar Tol data.</param>
        /// <param name="iColorID">ColorID of the color that tolerance control limits are stored for.</param>
        /// <param name="eAttributeType">Attribute the tolerance control limits pertains to.</param>
        /// <param name="sqlTrans">SQL Transaction.</param>
        /// <exception cref="System.ArgumentNullException">ttd</exception>
        /// <exception cref="System.ArgumentException">ttd</exception>
        public virtual void StoreTarTolData(List<TarTolData> ttd, int iColorID, EAttributeType eAttributeType, SqlTransaction sqlTrans)
        {
            if (ttd == null)
            {
                throw new ArgumentNullException("ttd");
            }

            var attribute =
                (EnumValidationAttribute)Attribute.GetCustomAttribute(eAttributeType.GetType(),
                                                                         typeof(EnumValidationAttribute));
            if (!attribute.IsValid(eAttributeType))
            {
                throw new ArgumentException("eAttributeType");
            }

            string strStoredProcedure = string.Format("sp_{0}TarTolsInsert", GetStoredProcedureType());

            foreach (TarTolData tData in ttd)
            {
                SqlCommand command = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, strStoredProcedure, sqlTrans);

                AddInsertParams(command.Parameters, tData, eAttributeType);
                // This mirrors the name overload: only @coID carries a value, and name and group
                // are sent as DBNull.
                command.Parameters.AddWithValue("@coID", iColorID);
                command.Parameters.AddWithValue("@coName", DBNull.Value);
                command.Parameters.AddWithValue("@coGroup", DBNull.Value);

                command.ExecuteNonQuery();
            }

        }

        protected virtual void AddInsertParams(SqlParameterCollection parameters, TarTolData ttd, EAttributeType eAttributeType)
        {
            // AddWithValue infers the SQL type from the enum's underlying type, while the
            // measurement condition is cast to int explicitly. Overrides must keep these parameter
            // names.
            parameters.AddWithValue("@attrType", eAttributeType);
            parameters.AddWithValue("@ttActionTolerance", ttd.ActionTolerance);
            parameters.AddWithValue("@ttControlTolerance", ttd.ControlTolerance);
            parameters.AddWithValue("@ttTarget", ttd.Target);
            parameters.AddWithValue("@csdType", (int)ttd.MeasurementCondition);
        }


        /// <summary>
        /// Loads the tar tol data from the current job database.
        /// </summary>
        /// <param name="iColorID">ColorID of the color that tolerance control limits are stored for.</param>
        /// <param name="eAttributeType">Attribute the tolerance control limits pertains to.</param>
        /// <param name="sqlTrans">SQL Transaction.</param>
        /// <returns>Tolerance control limits loaded from the database.</returns>
        /// <exception cref="System.ArgumentException">eAttributeType</exception>
        /// <exception cref="System.ApplicationException">Stored procedure to load TarTolData for Color ID [{0}], EAttributeType [{1}] did not raise an error but it didn't return anything either.</exception>
        public virtual List<TarTolData> LoadTarTolData(int iColorID, EAttributeType eAttributeType, SqlTransaction sqlTrans)
        {
            // Validation and the query both run inside the ThreadSafeSql scope, which is disposed
            // on every exit, including the throws below.
            using (new ThreadSafeSql())
            {
                var attribute =
                    (EnumValidationAttribute)Attribute.GetCustomAttribute(eAttributeType.GetType(),
                                                                             typeof(EnumValidationAttribute));
                if (!attribute.IsValid(eAttributeType))
                {
                    throw new ArgumentException("eAttributeType");
                }

                string strStoredProcedure = string.Format("sp_{0}TarTolsSelectByColorID", GetStoredProcedureType());

                SqlCommand command = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, strStoredProcedure, sqlTrans);

                AddLoadParams(command.Parameters, iColorID, eAttributeType);

                // The reader is opened outside the try, so if ExecuteReader throws there is
                // nothing to close.
                SqlDataReader reader = command.ExecuteReader();
                try
                {
                    // Read advances to the first row here, and ReadTarTolDataList relies on that.
                    // No rows is treated as an error, so this overload never returns an empty
                    // list.
                    if (!reader.Read())
                    {
                        throw new ApplicationException(String.Format(
                            "Stored procedure to load TarTolData for Color ID [{0}], EAttributeType [{1}] did not raise an error but it didn't return anything either.",
                                                        iColorID, eAttributeType));
                    }

                    return ReadTarTolDataList(reader);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether TarTolData exists in the database for the color.
        /// </summary>
        /// <param name="strColorName">Name of the color that tolerance control limits are stored for.</param>
        /// <param name="strColorGroup">Group of the color that tolerance contol limits are stored for.</param>
        /// <param name="eAttributeType">Tolerance control limits attribute type.</param>
        /// <param name="sqlTrans">SQL Transaction.</param>
        /// <returns>
        /// <c>true</c> if [the TarTolData exists in the database for the color otherwise] <c>false</c>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// strColorName
        /// or
        /// strColorGroup
        /// </exception>
        /// <exception cref="System.ArgumentException">eAttributeType</exception>
        public virtual bool DoesTarTolDataExist(string strColorName, string strColorGroup, EAttributeType eAttributeType, SqlTransaction sqlTrans)
        {
            // The argument checks below still throw. Any exception from executing the query,
            // however, is caught and reported as false, so a failed lookup reads the same as no
            // rows.
            using (new ThreadSafeSql())
            {
                if (strColorName == null)
                {
                    throw new ArgumentNullException("strColorName");
                }

                if (strColorGroup == null)
                {
                    throw new ArgumentNullException("strColorGroup");
                }

                var attribute =
                    (EnumValidationAttribute)Attribute.GetCustomAttribute(eAttributeType.GetType(),
                                                                         typeof(EnumValidationAttribute));
                if (!attribute.IsValid(eAttributeType))
                {
                    throw new ArgumentException("eAttributeType");
                }

                string strStoredProcedure = string.Format("sp_{0}TarTolsSelect", GetStoredProcedureType());

                SqlCommand command = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, strStoredProcedure, sqlTrans);

                AddLoadParams(command.Parameters, strColorName, strColorGroup, eAttributeType);
                SqlDataReader reader = null;
                try
                {
                    reader = command.ExecuteReader();
                    // Only the presence of rows matters; no row is read.
                    return reader.HasRows;
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }

        }

        /// <summary>
        /// Loads the tar tol data from the template database.
        /// </summary>
        /// <param name="strColorName">Name of the color that tolerance control limits are stored for.</param>
        /// <param name="strColorGroup">Group of the color that tolerance control limits are stored for.</param>
        /// <param name="eAttributeType">Attribute the tolerance control limits pertains to.</param>
        /// <param name="sqlTrans">SQL Transaction.</param>
        /// <returns>Tolerance control limits loaded from the database.</returns>
        /// <exception cref="System.ArgumentNullException">strColorName</exception>
        public virtual List<TarTolData> LoadTarTolData(string strColorName, string strColorGroup, EAttributeType eAttributeType, SqlTransaction sqlTrans)
        {
            // This passes false, so missing data throws ApplicationException instead of returning
            // null.
            return LoadTarTolData(strColorName, strColorGroup, eAttributeType, sqlTrans, false);
        }

        /// <summary>
        /// Loads the tar tol data from the template database.
        /// </summary>
        /// <param name="strColorName">Name of the color that tolerance control limits are stored for.</param>
        /// <param name="strColorGroup">Group of the color that tolerance control limits are stored for.</param>
        /// <param name="eAttributeType">Attribute the tolerance control limits pertains to.</param>
        /// <param name="sqlTrans">SQL Transaction.</param>
        /// <param name="allowMissingTarTolData">Wether or not a null TarTolData is allowed to return.</param>
        /// <returns>Tolerance control limits loaded from the database.</returns>
        /// <exception cref="System.ArgumentNullException">strColorName</exception>
        public virtual List<TarTolData> LoadTarTolData(string strColorName, string strColorGroup, EAttributeType eAttributeType, SqlTransaction sqlTrans, bool allowMissingTarTolData)
        {
            using (new ThreadSafeSql())
            {
                if (strColorName == null)
                {
                    throw new ArgumentNullException("strColorName");
                }

                if (strColorGroup == null)
                {
                    throw new ArgumentNullException("strColorGroup");
                }

                var attribute =
                    (EnumValidationAttribute)Attribute.GetCustomAttribute(eAttributeType.GetType(),
                                                                         typeof(EnumValidationAttribute));
                if (!attribute.IsValid(eAttributeType))
                {
                    throw new ArgumentException("eAttributeType");
                }

                string strStoredProcedure = string.Format("sp_{0}TarTolsSelect", GetStoredProcedureType());

                SqlCommand command = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, strStoredProcedure, sqlTrans);

                AddLoadParams(command.Parameters, strColorName, strColorGroup, eAttributeType);

                SqlDataReader reader = command.ExecuteReader();
                try
                {
                    if (!reader.Read())
                    {
                        // With allowMissingTarTolData set, the result is null, never an empty
                        // list, so callers must test for null.
                        if (!allowMissingTarTolData)
                        {
                            throw new ApplicationException(String.Format(
                                "Stored procedure to load TarTolData for ColorName [{0}], ColorGroup [{1}], EAttributeType [{2}] did not raise an error but it didn't return anything either.",
                                                            strColorName, strColorGroup, eAttributeType));
                        }

                        return null;
                    }

                    return ReadTarTolDataList(reader);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }

        }

        /// <summary>
        /// This opens and commits its own unnamed transaction around the four-argument load. A
        /// failure still rolls back before rethrowing.
        /// </summary>
        public virtual List<TarTolData> LoadTarTolData(string strColorName, string strColorGroup, EAttributeType eAttributeType)
        {
            SqlTransaction trans = null;
            List<TarTolData> retValue;
            try
            {
                trans = m_Connection.BeginTransaction();
                retValue = LoadTarTolData(strColorName, strColorGroup, eAttributeType, trans);
                trans.Commit();
            }
            catch
            {
                if (trans != null)
                    trans.Rollback();
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Precondition: the caller has already called Read and the reader sits on a row, hence
        /// do/while rather than while. Column ordinals are looked up again for each row.
        /// </summary>
        private static List<TarTolData> ReadTarTolDataList(SqlDataReader reader)
        {
            var data = new List<TarTolData>();

            do
            {
                int measCondOrdinal = reader.GetOrdinal("ttcsdType");
                int measCondition;
                // A NULL ttcsdType becomes 0 cast to DeviceMeasurementCondition. GetByte needs a
                // one-byte integer column; a wider type throws InvalidCastException.
                if (reader.IsDBNull(measCondOrdinal))
                    measCondition = 0;
                else
                    measCondition = reader.GetByte(measCondOrdinal);

                // The three tolerance columns must be non-null floats, because GetDouble throws on
                // NULL.
                var ttd = new TarTolData(reader.GetDouble(reader.GetOrdinal("ttActionTolerance")),
                                        reader.GetDouble(reader.GetOrdinal("ttControlTolerance")),
                                        reader.GetDouble(reader.GetOrdinal("ttTarget")),
                                        (DeviceMeasurementCondition)measCondition);
                data.Add(ttd);
            }
            while (reader.Read());

            return data;
        }

        protected virtual void AddLoadParams(SqlParameterCollection parameters, String strColorName, string strColorGroup, EAttributeType eAttributeType)
        {
            parameters.AddWithValue("@attrType", eAttributeType);
            parameters.AddWithValue("@coName", strColorName);
            parameters.AddWithValue("@coGroup", strColorGroup);
        }

        protected virtual void AddLoadParams(SqlParameterCollection parameters, int iColorID, EAttributeType eAttributeType)
        {
            parameters.AddWithValue("@attrType", eAttributeType);
            parameters.AddWithValue("@ttcoID", iColorID);
        }
        /// <summary>
        /// Removes the tar tol data.
        /// </summary>
        /// <param name="strColorName">Name of the color.</param>
        /// <param name="strColorGroup">Group of the color.</param>
        public virtual void RemoveTarTolData(string strColorName, string strColorGroup)
        {
            // Unlike the store wrappers, this transaction is unnamed. The three deletes below
            // commit or roll back together.
            SqlTransaction trans = m_Connection.BeginTransaction();
            try
            {
                RemoveTarTolData(strColorName, strColorGroup, trans);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }

        }

        /// <summary>
        /// Removes the tar tol data.
        /// </summary>
        /// <param name="strColorName">Name of the color.</param>
        /// <param name="strColorGroup">Group of the color.</param>
        /// <param name="sqlTrans">The SQL trans.</param>
        /// <exception cref="System.ArgumentNullException">
        /// strColorName
        /// or
        /// strColorGroup
        /// </exception>
        public virtual void RemoveTarTolData(string strColorName, string strColorGroup, SqlTransaction sqlTrans)
        {
            if (strColorName == null)
            {
                throw new ArgumentNullException("strColorName");
            }

            if (strColorGroup == null)
            {
                throw new ArgumentNullException("strColorGroup");
            }

            // There is one remove call per measurement condition, in the order D50_2, M2, M0, each
            // as a separate command on the same transaction. Conditions outside these three are
            // never removed here.
            string strStoredProcedure = string.Format("sp_{0}TarTolsRemove", GetStoredProcedureType());
            SqlCommand command = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, strStoredProcedure, sqlTrans);
            AddRemoveParams(command.Parameters, strColorName, strColorGroup, DeviceMeasurementCondition.D50_2);
            command.ExecuteNonQuery();

            command = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, strStoredProcedure, sqlTrans);
            AddRemoveParams(command.Parameters, strColorName, strColorGroup, DeviceMeasurementCondition.M2);
            command.ExecuteNonQuery();

            command = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, strStoredProcedure, sqlTrans);
            AddRemoveParams(command.Parameters, strColorName, strColorGroup, DeviceMeasurementCondition.M0);
            command.ExecuteNonQuery();
        }

        protected virtual void AddRemoveParams(SqlParameterCollection parameters, string strColorName, string strColorGroup, DeviceMeasurementCondition measCond)
        {
            parameters.AddWithValue("@coName", strColorName);
            parameters.AddWithValue("@coGroup", strColorGroup);
            // The condition is sent as int, matching the @csdType written by AddInsertParams.
            parameters.AddWithValue("@csdType", (int)measCond);
        }
    }
}
