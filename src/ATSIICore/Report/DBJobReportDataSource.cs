/*
 * Builds per-color, per-attribute report results for one side of a job from the rows of the
 * sp_JobReport stored procedure. GetJobColorData passes the job id and the select and where
 * fragments from ReportHelper, requires a first row, and hands the positioned reader to
 * ReadColorsSide. ReadColorsSide maps the requested attributes to column ordinals and ignores rows
 * from the other side. For each remaining row it either computes a Delta E from the L, a and b
 * actuals and targets, or reads a plain actual value. Every value is recorded with its tolerances
 * through AddValuesToColor. Targets come from ReportDBHelper, built from the RetargetContext, and
 * the control-tolerance status comes from ToleranceStatusEvaluator.
 */
using ATSIICore.TargetTolerance;
using ATSIICore.Util;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.Utility.Calculators;
using AlraLio.Utility.Collections;
using AlraLio.Utility.DB;

namespace ATSIICore.Report
{
    /// <summary>
    /// Class that provides methods to get data representing a entire job and organize that data
    /// into a data structure that can easily be consumed by the report writer.
    /// </summary>
    public class DBJobReportDataSource : IDBJobReportDataSource
    {
        #region Constants

        /// <summary>
        /// This is the command timeout in seconds for sp_JobReport, which is 10 minutes, replacing
        /// SqlCommand's 30-second default.
        /// </summary>
        private const int
            GENERATE_COLOR_ELEMENT_SQLTIMEOUT_SEC = 600;

        #endregion

        #region Fields

        /// <summary>
        /// The constructor does not check whether this connection is null or open. GetJobColorData
        /// runs its command on it as given.
        /// </summary>
        private readonly SqlConnection connection;
        /// <summary>
        /// This helper is built once from the retarget context and decides each row's target value
        /// in GetTargetForAttribute.
        /// </summary>
        private readonly ReportDBHelper reportDBHelper;
        private readonly ToleranceStatusEvaluator toleranceStatusEvaluator;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for initializing the object.
        /// </summary>
        /// <param name="connection">SQL connection instance used by the class.</param>
        /// <param name="retargetContext">Context which controls how targets are figured out for
        /// the report.</param>
        public DBJobReportDataSource(SqlConnection connection,
                                     RetargetContext retargetContext)
        {
            // No argument is validated here, so a null connection only fails once GetJobColorData
            // executes the command.
            this.connection = connection;
            reportDBHelper = new ReportDBHelper(retargetContext);
            toleranceStatusEvaluator = new ToleranceStatusEvaluator();
        }

        /// <summary>
        /// Protected constructor to prevent the class from being instantiated without proper
        /// construction.
        /// </summary>
        protected DBJobReportDataSource()
        {
        }

        #endregion

        #region IDBJobReportDataSource

        #region Public Members

        /// <summary>
        /// Method used to return data on Jobs based on the jobID and an array of attributes which
        /// exist within the given job
        /// </summary>
        public JobColorResults GetJobColorData(int jobID,
                                               Set attributeTypesSet,
                                               IDeltaEParameters deltaEParameters,
                                               bool isFront)
        {
            // Running the stored procedure and reading every row both happen inside the
            // ThreadSafeSql scope, which is disposed on return or exception.
            using (new ThreadSafeSql())
            {
                // A single mapper is shared by ReportHelper, which builds the query fragments, and
                // by ReadColorsSide, which resolves column ordinals. This keeps the field names in
                // the query and the names looked up later from the same mapping.
                AttributeToFieldMapper attrToFieldMapper = new AttributeToFieldMapper();
                ReportHelper reportHelper = new ReportHelper(attrToFieldMapper);
                SqlCommand cmd = new SqlCommand("sp_JobReport", connection);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = GENERATE_COLOR_ELEMENT_SQLTIMEOUT_SEC;
                cmd.Parameters.Add("@jbID", SqlDbType.Int).Value = jobID;
                // The select and where fragments are both built from attributeTypesSet and passed
                // to the procedure as NVarChar parameters.
                string selectQuery = reportHelper.GetSelectQueryByAttributeType(attributeTypesSet);
                cmd.Parameters.Add("@strSelectAttributes", SqlDbType.NVarChar).Value = selectQuery;
                string whereQuery = reportHelper.GetWhereQueryByAttributeType(attributeTypesSet);
                cmd.Parameters.Add("@strWhereAttributes", SqlDbType.NVarChar).Value = whereQuery;
                SqlDataReader reader = cmd.ExecuteReader();
                try
                {
                    // ReadColorsSide reads column values before its first Read call. It therefore
                    // relies on this call having left the reader on a row; the resource string is
                    // the message for a job with no such row.
                    SqlDataReaderHelper.AttemptToReadData(
                         reader,
                         ResourceBundleATSIICore.GetResourceBundle().GetString(
                             "Cannot generate report because " +
                             "the selected job does not have an OK sheet or production sheets."));
                    // Which Delta E attribute gets computed is decided once, from the default
                    // calculation in deltaEParameters. Any other Delta E attribute in the set is
                    // skipped in ReadColorsSide.
                    EAttributeType eAttrDE =
                        AttributeTracker.GetAttributeTypeForDeltaECalculation(
                            deltaEParameters.GetDefaultDeltaECalculation());
                    return ReadColorsSide(reader, eAttrDE, new ColorCalculator(),
                                          deltaEParameters, isFront, attrToFieldMapper,
                                          attributeTypesSet);
                }
                finally
                {
                    // The reader is closed even if ReadColorsSide throws; the SqlCommand is not
                    // disposed.
                    reader.Close();
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Walks every remaining row of the reader, starting from the current one. Rows whose
        /// pssIsFront differs from bSideToRead are read past without adding anything. The returned
        /// results hold one entry per attribute per qualifying row, as long as an actual value
        /// exists for it.
        /// </summary>
        private JobColorResults ReadColorsSide(SqlDataReader reader,
                                               EAttributeType eAttrDE,
                                               ColorCalculator calculator,
                                               IDeltaEParameters deltaEParameters,
                                               bool bSideToRead,
                                               AttributeToFieldMapper attrToFieldMapper,
                                               Set setEAttrs)
        {
            // The ordinals of the fixed columns are resolved once, before the loop. GetOrdinal
            // throws if the procedure's result lacks any of them.
            int groupNameOrdinal = reader.GetOrdinal("cogrName");
            int colorNameOrdinal = reader.GetOrdinal("coName");
            int isFrontSideOrdinal =
                reader.GetOrdinal("pssIsFront");
            int cotTypeOrdinal = reader.GetOrdinal("cotType");
            int isSelectedForMakeOKOrdinal =
                reader.GetOrdinal("iwIsSelectedForMakeOK");
            int sheetNumber =
                reader.GetOrdinal("snNumber");

            // Get the field name to ordinal hash based upon the attributes passed in
            Hashtable attributeFieldToOrdinalMap = attrToFieldMapper.CreateFieldOrdinalHash(
                setEAttrs, reader);

            JobColorResults jobResults = new JobColorResults();

            // Sorting orders the enum values by their numeric value, which fixes the order in
            // which each row's attributes are processed and handed to AddColorResult.
            ArrayList attrList = new ArrayList(setEAttrs);
            attrList.Sort();

            // The first row's side is read before the loop, so the reader must already be on a row
            // at this point.
            bool isFrontSide = (bool)reader.GetValue(isFrontSideOrdinal);
            bool bHasMoreRows = true;

            while (bHasMoreRows)
            {
                if (isFrontSide == bSideToRead)
                {
                    string colorGroupName = reader.GetString(groupNameOrdinal);
                    string colorName = reader.GetString(colorNameOrdinal);
                    ColorBar.EPatchType cotType =
                        (ColorBar.EPatchType)reader.GetValue(cotTypeOrdinal);
                    // GetInt32 requires snNumber to be a non-null int column.
                    int lSheetNumber = reader.GetInt32(sheetNumber);

                    foreach (EAttributeType attrType in attrList)
                    {
                        // L, a and b are never reported on their own here, even when they are in
                        // the set. They are only read as inputs to the Delta E calculation.
                        if (attrType != EAttributeType.ATTRIBUTE_L &&
                             attrType != EAttributeType.ATTRIBUTE_A &&
                             attrType != EAttributeType.ATTRIBUTE_B)
                        {
                            // For Delta E types, only the one equal to eAttrDE is computed, and
                            // only when the row's actual L is not NULL. With two Delta E types in
                            // the set, the second adds nothing.
                            if (AttributeTracker.IsDeltaEAttributeType(attrType))
                            {
                                if (attrType == eAttrDE && HasActualAttributeValue(
                                         attributeFieldToOrdinalMap,
                                         attrToFieldMapper,
                                         EAttributeType.ATTRIBUTE_L,
                                         reader))
                                {
                                    // Compare the actual values against the target to find the
                                    // Delta E
                                    CIELABCOORD actualLAB =
                                        new CIELABCOORD(GetDoubleActualAttributeValue(
                                            attributeFieldToOrdinalMap,
                                            attrToFieldMapper,
                                            EAttributeType.ATTRIBUTE_L,
                                            reader),
                                            GetDoubleActualAttributeValue(
                                            attributeFieldToOrdinalMap,
                                            attrToFieldMapper,
                                            EAttributeType.ATTRIBUTE_A,
                                            reader),
                                            GetDoubleActualAttributeValue(
                                            attributeFieldToOrdinalMap,
                                            attrToFieldMapper,
                                            EAttributeType.ATTRIBUTE_B,
                                            reader));
                                    // The targets for L, a and b are each resolved separately
                                    // through ReportDBHelper, using this row's patch type and
                                    // make-OK selection columns.
                                    double dTargetL = GetTargetForAttribute(
                                        EAttributeType.ATTRIBUTE_L,
                                        reader, attributeFieldToOrdinalMap,
                                        attrToFieldMapper,
                                        cotTypeOrdinal,
                                        isSelectedForMakeOKOrdinal);
                                    double dTargetA = GetTargetForAttribute(
                                        EAttributeType.ATTRIBUTE_A,
                                        reader, attributeFieldToOrdinalMap,
                                        attrToFieldMapper,
                                        cotTypeOrdinal,
                                        isSelectedForMakeOKOrdinal);
                                    double dTargetB = GetTargetForAttribute(
                                        EAttributeType.ATTRIBUTE_B,
                                        reader, attributeFieldToOrdinalMap,
                                        attrToFieldMapper,
                                        cotTypeOrdinal,
                                        isSelectedForMakeOKOrdinal);

                                    CIELABCOORD targetLAB =
                                        new CIELABCOORD(dTargetL, dTargetA, dTargetB);
                                    // The Delta E is computed between the actual and target Lab
                                    // coordinates, using the formula and weighting factors carried
                                    // by deltaEParameters.
                                    double deltaE =
                                        calculator.GetDeltaE(actualLAB, targetLAB, deltaEParameters);

                                    // Both tolerances are read from the columns of eAttrDE itself,
                                    // not from those of L, a or b.
                                    double actionTol =
                                        GetDoubleActionToleranceAttributeValue(
                                        attributeFieldToOrdinalMap,
                                        attrToFieldMapper,
                                        eAttrDE,
                                        reader);
                                    double controlTol =
                                        GetDoubleControlToleranceAttributeValue(
                                        attributeFieldToOrdinalMap,
                                        attrToFieldMapper,
                                        eAttrDE,
                                        reader);
                                    // The target is passed as 0.0, so the deviation
                                    // AddValuesToColor checks is the Delta E itself. For example,
                                    // a Delta E of 2.346 rounds to 2.35 before it is compared with
                                    // controlTol.
                                    AddValuesToColor(lSheetNumber, deltaE, actionTol, controlTol,
                                                     0.0, colorGroupName, colorName, attrType,
                                                     jobResults);
                                }
                            }
                            else if (HasActualAttributeValue(
                                     attributeFieldToOrdinalMap, attrToFieldMapper,
                                     attrType, reader))
                            {
                                // Attributes other than L, a, b and Delta E are reported only when
                                // their actual column is non-NULL; the target is resolved the same
                                // way as for Lab.
                                double actualValue = GetDoubleActualAttributeValue(
                                    attributeFieldToOrdinalMap, attrToFieldMapper,
                                    attrType, reader);
                                double actionTol = GetDoubleActionToleranceAttributeValue(
                                    attributeFieldToOrdinalMap, attrToFieldMapper,
                                    attrType, reader);
                                double controlTol = GetDoubleControlToleranceAttributeValue(
                                    attributeFieldToOrdinalMap, attrToFieldMapper,
                                    attrType, reader);
                                double targetValue = GetTargetForAttribute(attrType, reader,
                                                                           attributeFieldToOrdinalMap,
                                                                           attrToFieldMapper,
                                                                           cotTypeOrdinal,
                                                                           isSelectedForMakeOKOrdinal);
                                AddValuesToColor(lSheetNumber, actualValue, actionTol,
                                                 controlTol, targetValue, colorGroupName,
                                                 colorName, attrType, jobResults);
                            }
                        }
                    }
                }
                // The side is re-read only after a successful Read, because reading a column once
                // Read has returned false throws. If no row matched the side, the method returns
                // an empty JobColorResults.
                bHasMoreRows = reader.Read();
                if (bHasMoreRows)
                {
                    isFrontSide = (bool)reader.GetValue(isFrontSideOrdinal);
                }
            }
            return jobResults;
        }

        /// <summary>
        /// The attribute is turned into its actual field name and then into an ordinal through the
        /// hash. If that name is missing from the hash, the indexer returns null and the int
        /// unboxing throws NullReferenceException.
        /// </summary>
        private static bool HasActualAttributeValue(IDictionary attrFieldToOrdinalMap,
                                                       AttributeToFieldMapper attrToFieldMapper,
                                                       EAttributeType attr,
                                                       IDataRecord reader)
        {
            int actualAttrOrdinal = (int)attrFieldToOrdinalMap[attrToFieldMapper.GetActualFieldName(attr)];
            return (!reader.IsDBNull(actualAttrOrdinal));
        }
        private static double GetDoubleActualAttributeValue(IDictionary attrFieldToOrdinalMap,
                                                            AttributeToFieldMapper attrToFieldMapper,
                                                            EAttributeType attr,
                                                            IDataRecord reader)
        {
            int actualAttrOrdinal = (int)attrFieldToOrdinalMap[attrToFieldMapper.GetActualFieldName(attr)];
            return Convert.ToDouble(reader.GetValue(actualAttrOrdinal));
        }

        /// <summary>
        /// Get the target value for a given attribute.
        /// </summary>
        private double GetTargetForAttribute(EAttributeType attr,
                                                     SqlDataReader reader,
                                                     Hashtable attrFieldToOrdinalMap,
                                                     AttributeToFieldMapper attrToFieldMapper,
                                                     int iCotType,
                                                     int iIsSelectedForMakeOK) =>
            reportDBHelper.GetTarget(reader,
                GetOkTargetFieldOrdinal(attrFieldToOrdinalMap, attrToFieldMapper, attr),
                GetTargetFieldOrdinal(attrFieldToOrdinalMap, attrToFieldMapper, attr),
                iCotType, iIsSelectedForMakeOK);

        /// <summary>
        /// This helper returns the ordinal of the attribute's OK-target column, and
        /// GetTargetFieldOrdinal below does the same for its target column. A name missing from the
        /// hash throws, as in HasActualAttributeValue.
        /// </summary>
        public int GetOkTargetFieldOrdinal(Hashtable attrFieldToOrdinalMap, AttributeToFieldMapper attrToFieldMapper, EAttributeType attr)
        {
            return(int)attrFieldToOrdinalMap[attrToFieldMapper.GetOkTargetFieldName(attr)];
        }

        public int GetTargetFieldOrdinal(Hashtable attrFieldToOrdinalMap, AttributeToFieldMapper attrToFieldMapper, EAttributeType attr)
        {
            return (int)attrFieldToOrdinalMap[attrToFieldMapper.GetTargetFieldName(attr)];
        }
        /// <summary>
        /// A NULL action tolerance becomes 0.0 instead of throwing. That 0.0 is what the report
        /// stores for the action tolerance.
        /// </summary>
        private static double GetDoubleActionToleranceAttributeValue(IDictionary attrFieldToOrdinalMap,
                                                                    AttributeToFieldMapper attrToFieldMapper,
                                                                    EAttributeType attr,
                                                                    IDataRecord reader)
        {
            int actToleranceAttrOrdinal = (int)attrFieldToOrdinalMap[attrToFieldMapper.GetActionToleranceFieldName(attr)];
            if (reader.GetValue(actToleranceAttrOrdinal) is DBNull)
            {
                return 0.0;
            }
            return Convert.ToDouble(reader.GetValue(actToleranceAttrOrdinal));
        }
        /// <summary>
        /// A NULL control tolerance also becomes 0.0, and that 0.0 is the limit passed to
        /// IsStatusControlExceeded in AddValuesToColor.
        /// </summary>
        private static double GetDoubleControlToleranceAttributeValue(IDictionary attrFieldToOrdinalMap,
                                                                    AttributeToFieldMapper attrToFieldMapper,
                                                                    EAttributeType attr,
                                                                    IDataRecord reader)
        {
            int conToleranceAttrOrdinal = (int)attrFieldToOrdinalMap[attrToFieldMapper.GetControlToleranceFieldName(attr)];
            if (reader.GetValue(conToleranceAttrOrdinal) is DBNull)
            {
                return 0.0;
            }
            return Convert.ToDouble(reader.GetValue(conToleranceAttrOrdinal));
        }

        /// <summary>
        /// Only the deviation, actualValue minus targetValue rounded to two decimals, is checked
        /// against the control tolerance. For example, actual 52.347 and target 50.0 give 2.35. The
        /// actual and target values are stored unrounded, and the action tolerance is stored
        /// without being evaluated here.
        /// </summary>
        private void AddValuesToColor(int sheetNumber,
                                      double actualValue,
                                      double actionTolerance,
                                      double controlTolerance,
                                      double targetValue,
                                      string colorGroupName,
                                      string colorName,
                                      EAttributeType attrType,
                                      JobColorResults jobResults)
        {
            double rval = MathEx.Round((actualValue - targetValue), 2);

            jobResults.AddColorResult(sheetNumber, colorGroupName, colorName, attrType, actualValue,
                                      toleranceStatusEvaluator.IsStatusControlExceeded(rval, controlTolerance),
                                      actionTolerance, controlTolerance, targetValue);
        }
    }
}
