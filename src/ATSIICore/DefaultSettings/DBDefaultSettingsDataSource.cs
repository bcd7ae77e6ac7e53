/*
 * Reads and writes default settings through stored procedures on a connection that must already be
 * open. The settings are tint percentages, gray-balance percentages per gray-balance type, targets
 * and tolerances per attribute and patch type, and the default deltaE calculation. Tint
 * percentages and target/tolerance rows are cached in fields after their first load. The store
 * methods for those two clear the cache after a successful commit, so the next load reads the
 * database again. Every write runs in its own transaction, which is rolled back and the exception
 * rethrown on any failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using ATSIICore.TargetTolerance;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using AlraLio.Utility.DB;
using ATSIICore.Targets;
using System.Linq;
using ColorBar;

namespace ATSIICore.DefaultSettings
{
    /// <summary>
    /// Holds three tint percentages for one gray-balance type; LoadDefaultGrayBalancePercents fills
    /// all three fields from a single database row.
    /// </summary>
    public struct GrayBalanceTintValues
    {
        public int ITintPercentage1;
        public int ITintPercentage2;
        public int ITintPercentage3;

        public GrayBalanceTintValues(int iTintPercentage1, int iTintPercentage2, int iTintPercentage3)
        {
            ITintPercentage1 = iTintPercentage1;
            ITintPercentage2 = iTintPercentage2;
            ITintPercentage3 = iTintPercentage3;
        }
    }
    public class DBDefaultSettingsDataSource : IDBDefaultSettingsDataSource
    {
        /// <summary>
        /// These are column names for the readers; the stored-procedure parameters are built by
        /// prefixing "@" to them.
        /// </summary>
        protected const string DEFAULTPERCENTS_PERCENTAGE = "dpPercentage";
        protected const string DEFAULTGRAYBALANCEPERCENTS_PERCENT1 = "dgbpPercent1";
        protected const string DEFAULTGRAYBALANCEPERCENTS_PERCENT2 = "dgbpPercent2";
        protected const string DEFAULTGRAYBALANCEPERCENTS_PERCENT3 = "dgbpPercent3";
        protected const string DEFAULTGRAYBALANCEPERCENTS_TYPE = "dgbpType";
        protected const string COLORTYPE_TYPE = "cotType";
        protected const string ATTRIBUTES_TYPE = "attType";
        protected const string DEFAULTTARTOL_TARGET = "dttTarget";
        protected const string DEFAULTTARTOL_ACTIONTOLERANCE = "dttActionTolerance";
        protected const string DEFAULTTARTOL_CONTROLTOLERANCE = "dttControlTolerance";
        protected const string DEFAULTDELTAE = "ddecDefault";

        private readonly SqlConnection _connection;
        /// <summary>
        /// Cache for LoadDefaultTintPercents: null means not yet loaded or cleared by
        /// StoreDefaultTintPercents, and an empty array counts as loaded.
        /// </summary>
        private int[] _defaultTintPercentages;
        /// <summary>
        /// Cache of every target/tolerance row, already expanded per measurement condition; null
        /// until LoadDefaultTargetTolerances runs, and reset to null by
        /// StoreDefaultTargetTolerance.
        /// </summary>
        private List<DefaultTarTol> _defaultTarTols;
        /// <summary>
        /// Each target/tolerance row read from the database is repeated once for each of these
        /// three conditions, with identical values.
        /// </summary>
        private readonly List<DeviceMeasurementCondition> _supportedMeasurementConditions = new List<DeviceMeasurementCondition>
                                                                                                {
                                                                                                    DeviceMeasurementCondition.MeasurementConditionA,
                                                                                                    DeviceMeasurementCondition.MeasurementConditionM1,
                                                                                                    DeviceMeasurementCondition.MeasurementConditionM2
                                                                                                };

        /// <summary>
        /// Fails at once on a null or unopened connection, so every later method can use
        /// _connection without checking its state.
        /// </summary>
        internal DBDefaultSettingsDataSource(SqlConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            _connection = connection;

            if (_connection.State != System.Data.ConnectionState.Open)
            {
                throw new ArgumentException("A connection must be opened first before using the database.");
            }
        }

        /// <summary>
        /// Rejects the two sentinel enum values and lets every other value through; it is virtual,
        /// so a derived class can replace the check.
        /// </summary>
        protected virtual void CheckValidAttributeType(EAttributeType eAttributeType)
        {
            if (eAttributeType == EAttributeType.ATTRIBUTE_INVALID ||
                eAttributeType == EAttributeType.ATTRIBUTE_MAX)
            {
                throw new InvalidAttributeTypeException(string.Format("Invalid AttributeType [{0}].",
                                                                       eAttributeType));
            }
        }

        # region Default Percents

        #region IDBDefaultSettingsDataSource Members

        /// <summary>
        /// Returns the cached array itself, not a copy, so a caller that changes its elements also
        /// changes what later calls return.
        /// </summary>
        public int[] LoadDefaultTintPercents()
        {
            using (new ThreadSafeSql())
            {
                // The cache check sits inside the ThreadSafeSql scope, so the test and the fill
                // happen under the same guard.
                if (_defaultTintPercentages != null)
                {
                    return _defaultTintPercentages;
                }
				ArrayList lstPercents = new ArrayList();

                SqlDataReader reader=DBDataSourceHelper.ExecuteCommandAndGetReader(_connection, "sp_DefaultPercentsSelect");

                try
                {
					while (reader.Read())
					{
						// Unboxing with (int) needs the column to come back as a 32-bit integer; a
						// NULL or any other type throws InvalidCastException.
						lstPercents.Add((int) reader.GetValue(reader.GetOrdinal(DEFAULTPERCENTS_PERCENTAGE)));
					}
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }

				// With no rows this yields an empty int[], which is cached; because it is not
				// null, the database is not queried again.
				_defaultTintPercentages = (int[]) lstPercents.ToArray(typeof(int));

        		return _defaultTintPercentages;
            }
        }

        /// <summary>
        /// Replaces the whole stored set: one delete, then one insert per element, in array order,
        /// all in one transaction. For example, {75, 80} leaves exactly those two values, and an
        /// empty array leaves none.
        /// </summary>
        public void StoreDefaultTintPercents(int[] arrPercents)
        {
            if (arrPercents == null)
            {
                throw new ArgumentNullException("arrPercents");
            }

            SqlTransaction sqltrans = null;
            try
            {
                sqltrans = _connection.BeginTransaction();

                SqlCommand deleteCommand = DBDataSourceHelper.CreateAndGetCommandInATransaction(_connection,
                                                                                            "sp_DefaultPercentsDelete",
                                                                                            sqltrans);
                // The delete must run before the inserts, otherwise the new values would be added
                // to the old ones instead of replacing them.
                deleteCommand.ExecuteNonQuery();

                foreach (int percent in arrPercents)
                {
                    SqlCommand insertCommand = DBDataSourceHelper.CreateAndGetCommandInATransaction(_connection,
                                                                                            "sp_DefaultPercentsInsert",
                                                                                            sqltrans);
                    insertCommand.Parameters.AddWithValue("@" + DEFAULTPERCENTS_PERCENTAGE, percent);
                    insertCommand.ExecuteNonQuery();
                }

                sqltrans.Commit();
            }
            catch (Exception)
            {
                if (sqltrans != null)
                {
                    sqltrans.Rollback();
                }
                throw;
            }
            // This is reached only after Commit succeeds; a failure rethrows before this line and
            // leaves the previous cache in place.
            _defaultTintPercentages = null;
        }


        #region applicationsetting replacements: DefaultGrayBalancePercents, DefaultGrayBalanceTarTol, DefaultTarTol Values

        /// <summary>
        /// Sends the enum's numeric value as a string (a type with value 2 is sent as "2") and
        /// reads only the first returned row. Results are not cached, so every call queries the
        /// database.
        /// </summary>
        public GrayBalanceTintValues LoadDefaultGrayBalancePercents(EGrayBalanceType eGrayBalanceType)
        {
            using (new ThreadSafeSql())
            {
                GrayBalanceTintValues tGrayBalanceTintValues = new GrayBalanceTintValues();
                SqlDataReader reader = DBDataSourceHelper.ExecuteCommandAndGetReader(_connection, 
                    "sp_DefaultGrayBalancePercentsSelect", new string[] { "@" + DEFAULTGRAYBALANCEPERCENTS_TYPE }, 
                    new string[]{"" + (int) eGrayBalanceType});
                try
                {
                    if (reader.Read())
                    {
                        tGrayBalanceTintValues.ITintPercentage1 = (int) reader.GetValue(reader.GetOrdinal(DEFAULTGRAYBALANCEPERCENTS_PERCENT1));
                        tGrayBalanceTintValues.ITintPercentage2 = (int) reader.GetValue(reader.GetOrdinal(DEFAULTGRAYBALANCEPERCENTS_PERCENT2));
						tGrayBalanceTintValues.ITintPercentage3 = (int) reader.GetValue(reader.GetOrdinal(DEFAULTGRAYBALANCEPERCENTS_PERCENT3));
                    }
                    else
                    {
						// A missing row is an error rather than a zero-filled result, so callers
						// never receive default struct values.
						throw new ApplicationException(string.Format("No Row found for GrayBalanceType [{0}].", eGrayBalanceType));
                    }
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }

            	return tGrayBalanceTintValues;
            }
        }

        /// <summary>
        /// Executes a single insert for the type, with no delete first and no cache to clear.
        /// Whether an earlier row for the same type is replaced depends on the stored procedure.
        /// </summary>
        public void StoreDefaultGrayBalancePercents(GrayBalanceTintValues tGrayBalanceTintValues, EGrayBalanceType eGrayBalanceType)
        {
            SqlTransaction sqltrans = null;
            try
            {
                sqltrans = _connection.BeginTransaction();
                SqlCommand insertCommand = DBDataSourceHelper.CreateAndGetCommandInATransaction(_connection,
                                                                                        "sp_DefaultGrayBalancePercentsInsert",
                                                                                        sqltrans);

				insertCommand.Parameters.AddWithValue("@" + DEFAULTGRAYBALANCEPERCENTS_TYPE, (int) eGrayBalanceType);
				insertCommand.Parameters.AddWithValue("@" + DEFAULTGRAYBALANCEPERCENTS_PERCENT1, tGrayBalanceTintValues.ITintPercentage1);
				insertCommand.Parameters.AddWithValue("@" + DEFAULTGRAYBALANCEPERCENTS_PERCENT2, tGrayBalanceTintValues.ITintPercentage2);
				insertCommand.Parameters.AddWithValue("@" + DEFAULTGRAYBALANCEPERCENTS_PERCENT3, tGrayBalanceTintValues.ITintPercentage3);

                insertCommand.ExecuteNonQuery();

                sqltrans.Commit();
            }
            catch (Exception)
            {
                if (sqltrans != null)
                {
                    sqltrans.Rollback();
                }
                throw;
            }
        }

        #endregion

        #endregion

        #endregion

        # region Default Target Tolerance

        /// <summary>
        /// Wraps the transaction overload in its own transaction, committed on success. Any
        /// exception, including the "no row" ApplicationException, rolls it back and rethrows it.
        /// </summary>
        public List<TarTolData> LoadDefaultTargetTolerance(EAttributeType eAttributeType, EPatchType ePatchType)
        {
            List<TarTolData> tarTolDatas;
            SqlTransaction sqltrans = _connection.BeginTransaction();
            try
            {
                tarTolDatas = LoadDefaultTargetTolerance(eAttributeType, ePatchType, sqltrans);

                sqltrans.Commit();
            }
            catch
            {
                sqltrans.Rollback();
                throw;
            }
            return tarTolDatas;
        }

        /// <summary>
        /// Returns the first entry whose measurement condition equals mc, or null if none matches.
        /// It still throws when the attribute/patch pair has no rows at all.
        /// </summary>
        public TarTolData LoadDefaultTargetTolerance(EAttributeType eAttributeType, EPatchType ePatchType, DeviceMeasurementCondition mc)
        {
            return LoadDefaultTargetTolerance(eAttributeType, ePatchType).FirstOrDefault(tt => tt.MeasurementCondition == mc);
        }

        /// <summary>
        /// Output follows the order of availableMeasConds. For example, {M1, A} gives the M1 entry
        /// followed by the A entry. A condition outside _supportedMeasurementConditions adds
        /// nothing, and a repeated condition adds its entries again. Each entry is a new
        /// TarTolData, so callers do not share the cached instances.
        /// </summary>
        public List<TarTolData> LoadDefaultTargetToleranceList(EAttributeType eAttributeType, EPatchType ePatchType, IList<DeviceMeasurementCondition> availableMeasConds)
        {
            var result = new List<TarTolData>();
            var ttdata = LoadDefaultTargetTolerance(eAttributeType, ePatchType);
            foreach (DeviceMeasurementCondition measCond in availableMeasConds)
            {
				result.AddRange(ttdata.Where(ttData => ttData.MeasurementCondition == measCond).Select(ttData => new TarTolData(ttData.ActionTolerance, ttData.ControlTolerance, ttData.Target, measCond)));
            }
            return result;
        }

        /// <summary>
        /// Validates both enums, fills the cache on first use, and filters it by attribute and
        /// patch type. The sqltrans argument is used only when the cache is empty. The returned
        /// entries are the cached TarTolData objects themselves.
        /// </summary>
        public List<TarTolData> LoadDefaultTargetTolerance(EAttributeType eAttributeType, EPatchType ePatchType, SqlTransaction sqltrans)
        {
            CheckValidAttributeType(eAttributeType);
            if (!TargetColor.IsValidColorType(ePatchType))
            {
                throw new InvalidColorTypeException(string.Format("Wrong Color Type [{0}].", ePatchType));
            }

            if(_defaultTarTols == null)
            {
                LoadDefaultTargetTolerances(sqltrans);
            }
            
            List<TarTolData> result = new List<TarTolData>();
            if(_defaultTarTols!=null)
            {
                foreach (DefaultTarTol defaultTarTol in _defaultTarTols)
                {
                    if(defaultTarTol.AttributeType==eAttributeType && defaultTarTol.PatchType==ePatchType)
                    {
                        result.Add(defaultTarTol.DefaultTarTolData);
                    }
                }
            }

            // An empty result throws, so this method never returns an empty list.
            if(result.Count==0)
            {
                throw new ApplicationException(string.Format("No Row found for AttributeType [{0}] and ColorType [{1}].", eAttributeType, ePatchType));
            }

            return result;
        }

        /// <summary>
        /// Builds the list in a local variable and assigns the field only after reading finishes,
        /// so an exception partway through leaves _defaultTarTols null instead of half-filled.
        /// </summary>
        private void LoadDefaultTargetTolerances(SqlTransaction sqltrans)
        {
            using (new ThreadSafeSql())
            {
                List<DefaultTarTol> defaultTarTols = new List<DefaultTarTol>();
                SqlDataReader reader = DBDataSourceHelper.CreateAndGetCommandInATransaction(_connection,
                                                                                        "sp_DefaultTarTolsSelectAll", sqltrans).
                    ExecuteReader();
                try
                {
                    while (reader.Read())
                    {
                        // Enum.Parse on the column's string form accepts a numeric string such as
                        // "3" and yields that value even if the enum does not define it.
                        EAttributeType eAttributeType =
                            (EAttributeType) Enum.Parse(typeof (EAttributeType),
                                                        reader.GetValue(reader.GetOrdinal(ATTRIBUTES_TYPE)).ToString());
                        // Each of these three unboxing casts needs the column to come back as a
                        // double (SQL float); a NULL or any other type throws.
                        double actionTolerance = (double) reader.GetValue(reader.GetOrdinal(DEFAULTTARTOL_ACTIONTOLERANCE));
                        double controlTolerance = (double) reader.GetValue(reader.GetOrdinal(DEFAULTTARTOL_CONTROLTOLERANCE));
                        double target = (double) reader.GetValue(reader.GetOrdinal(DEFAULTTARTOL_TARGET));

                        // Expands one row into one entry per supported condition. For example, 4
                        // rows produce 12 cache entries, each of which a caller can find by
                        // MeasurementCondition.
                        foreach (var mc in _supportedMeasurementConditions)
                        {
                            DefaultTarTol defaultTarTol = new DefaultTarTol()
                            {
                                AttributeType = eAttributeType,
                                PatchType = (EPatchType)Enum.Parse(typeof(EPatchType), reader.GetValue(reader.GetOrdinal(COLORTYPE_TYPE)).ToString()),
                                DefaultTarTolData = new TarTolData(actionTolerance, controlTolerance, target, mc)
                            };
                            defaultTarTols.Add(defaultTarTol);
                        }
                    }
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
                _defaultTarTols = defaultTarTols;
            }
        }

        /// <summary>
        /// Checks its inputs the same way the load does, then inserts one row. The measurement
        /// condition of tarTolData is not sent; only its tolerances and target are stored.
        /// </summary>
        public void StoreDefaultTargetTolerance(TarTolData tarTolData, EAttributeType eAttributeType, EPatchType ePatchType)
        {
            if (tarTolData == null)
            {
                throw new ArgumentNullException("tarTolData");
            }
            CheckValidAttributeType(eAttributeType);
            if (!TargetColor.IsValidColorType(ePatchType))
            {
                throw new InvalidColorTypeException(string.Format("Wrong Color Type [{0}].", ePatchType));
            }

            SqlTransaction sqltrans = null;
            try
            {
                sqltrans = _connection.BeginTransaction();
                SqlCommand insertCommand = DBDataSourceHelper.CreateAndGetCommandInATransaction(_connection,
                                                                                        "sp_DefaultTarTolsInsert", sqltrans);
                insertCommand.Parameters.AddWithValue("@" + ATTRIBUTES_TYPE, (int) eAttributeType);
                insertCommand.Parameters.AddWithValue("@" + COLORTYPE_TYPE, (int) ePatchType);
                insertCommand.Parameters.AddWithValue("@" + DEFAULTTARTOL_ACTIONTOLERANCE, tarTolData.ActionTolerance);
                insertCommand.Parameters.AddWithValue("@" + DEFAULTTARTOL_CONTROLTOLERANCE,
                                                      tarTolData.ControlTolerance);
                insertCommand.Parameters.AddWithValue("@" + DEFAULTTARTOL_TARGET, tarTolData.Target);

                insertCommand.ExecuteNonQuery();
                sqltrans.Commit();
            }
            catch (Exception)
            {
                if (sqltrans != null)
                {
                    sqltrans.Rollback();
                }
                throw;
            }
            // Clears the whole cache so the next load re-reads every row, including the one just
            // inserted.
            _defaultTarTols = null;
        }

        #endregion

        #region DefaultDeltaE

        /// <summary>
        /// Reading runs a select inside a transaction and commits it only after the value passes
        /// validation. Any exception rolls the transaction back and rethrows.
        /// </summary>
        public virtual EDeltaECalculation DefaultDeltaECalculation
        {
            get
            {
                SqlTransaction sqltrans = null;
                try
                {
                    sqltrans = _connection.BeginTransaction();

                    SqlCommand selectCommand = DBDataSourceHelper.CreateAndGetCommandInATransaction(_connection,
                                                                                            "sp_DefaultDeltaECalculationsSelect", sqltrans);
                    // ExecuteScalar returns the first column of the first row, and null when there
                    // are no rows; that case is handled next.
                    object obj = selectCommand.ExecuteScalar();

                    if (obj == null)
                    {
                        throw new ApplicationException("Could not retrieve a default deltaE calculation from the database.");
                    }

                    // A database NULL comes back as DBNull rather than null, and this unboxing
                    // cast throws for it.
                    int defaultDeltaE = (int) obj;

                    // Validity is decided by the EnumValidationAttribute declared on
                    // EDeltaECalculation, not by a list kept in this class.
                    EnumValidationAttribute attribute = (EnumValidationAttribute)Attribute.GetCustomAttribute(typeof(EDeltaECalculation), typeof(EnumValidationAttribute));
                    if (!attribute.IsValid(defaultDeltaE))
                    {
                        throw new ApplicationException(string.Format("Invalid DefaultDeltaE [{0}].", defaultDeltaE));
                    }

                    sqltrans.Commit();
                    return (EDeltaECalculation)defaultDeltaE;
                }
                catch
                {
                    if (sqltrans != null)
                    {
                        sqltrans.Rollback();
                    }
                    throw;
                }
            }
            // The setter converts the value to int and inserts it without checking it; checking
            // happens only when the getter reads the value back.
            set
            {
                SqlTransaction sqltrans = null;
                try
                {
                    sqltrans = _connection.BeginTransaction();
                    SqlCommand insertCommand = DBDataSourceHelper.CreateAndGetCommandInATransaction(_connection,
                                                                                              "sp_DefaultDeltaECalculationsInsert", sqltrans);
                    insertCommand.Parameters.AddWithValue("@" + DEFAULTDELTAE, (int)value);
                    insertCommand.ExecuteNonQuery();

                    sqltrans.Commit();
                }
                catch
                {
                    if (sqltrans != null)
                    {
                        sqltrans.Rollback();
                    }
                    throw;
                }
            }
        }

        #endregion

        /// <summary>
        /// Class to hold the default target and tolerance data, for internal use
        /// </summary>
        private class DefaultTarTol
        {
            /// <summary>
            /// One cache entry: an attribute/patch-type pair with its target and tolerances for one
            /// measurement condition.
            /// </summary>
            public EAttributeType AttributeType;
            public EPatchType PatchType;
            public TarTolData DefaultTarTolData;
        }
    }
}
