/*
 * Builds color-quality statistics for one sheet side of a print job. Calculate reads the job's
 * delta-E settings and runs a stored procedure for the sheet's scan data. It turns each row and
 * requested attribute into a ColorAttributeData holding a measured value, target, tolerance and a
 * target/measured Lab pair, and buckets these by attribute type. SortAndAverage then orders the
 * buckets into named display groups and folds consecutive runs into ColorAttributeStatistics
 * entries with means, extremes and fail counts. _deParams must be set before any delta-E work, and
 * _statistics is replaced on every run, so Calculate drives both steps in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.Utility;
using AlraLio.Utility.DB;

namespace ATSIICore.Report
{
    public class DBSheetStatistics
    {
        /// <summary>
        /// One connection from ATSIIAppsHelper, shared by the job-information reads and the
        /// sheet-report command in GetSheetData.
        /// </summary>
        private readonly SqlConnection _connection;
        /// <summary>
        /// Passed to ReportDBHelper at construction, so the helper's target lookups use this
        /// context.
        /// </summary>
        protected TargetTolerance.RetargetContext _retargetContext;
        private readonly ReportDBHelper _reportDBHelper;
        private readonly DBJobInformationDataSource _dbJobInformationDataSource;
        /// <summary>
        /// Set from the job row at the start of each Calculate call. It picks the default delta-E
        /// attribute and feeds GetDeltaE, so it is only valid during and after Calculate.
        /// </summary>
        private IDeltaEParameters _deParams;
        private readonly Util.ColorCalculator _colorCalculator;
        private readonly TargetTolerance.ToleranceStatusEvaluator _toleranceStatusEvaluator;
        /// <summary>
        /// Result of the most recent SortAndAverage call. It is replaced with a fresh list each
        /// time, so a caller keeps the list it was given even after a later Calculate.
        /// </summary>
        private List<ColorAttributeStatistics> _statistics;

        public DBSheetStatistics()
        {
            _connection = ATSIIAppsHelper.GetSqlConnection();

            _retargetContext = new TargetTolerance.RetargetContext();
            _dbJobInformationDataSource = new DBJobInformationDataSource(_connection);
            _colorCalculator = new Util.ColorCalculator();
            _toleranceStatusEvaluator = new TargetTolerance.ToleranceStatusEvaluator();

            _reportDBHelper = new ReportDBHelper(_retargetContext);
            _statistics = new List<ColorAttributeStatistics>();
        }

        /// <summary>
        /// setAttTypes decides both which columns the query returns and which attributes are turned
        /// into data. It must include L, a and b, whose actual, target and OK-target ordinals are
        /// looked up below.
        /// </summary>
        public List<ColorAttributeStatistics> Calculate(

            int iJobID, 
            bool bIsFront, 
            int iSheetNumber, 
            AlraLio.Utility.Collections.Set setAttTypes)
        {
            IJobInformationRow jobInfoRow = _dbJobInformationDataSource.ReadJobInformationRow(iJobID, bIsFront);
            _deParams = jobInfoRow.IDEParams;

            // Running patch counters. Solids and overprints each keep their own counter, and each
            // advances only when the color name differs from the last one seen for that patch
            // type.
            int prevPatchIndex = 0;
            string prevColorName = "";

            int iPrevOverprintIndex = 0;
            string strPrevOverPrintColorName = "";
            SqlDataReader instrDataReader = null;

            // L = -1 marks a missing Lab. Later checks test only for a negative L to detect it.
            CIELABCOORD targetLab = new CIELABCOORD(-1, -1, -1);
            CIELABCOORD actualLab = new CIELABCOORD(-1, -1, -1);

            try
            {
                AttributeToFieldMapper attributeToFieldMapper = new AttributeToFieldMapper();
                instrDataReader = GetSheetData(iJobID, bIsFront, iSheetNumber, setAttTypes, attributeToFieldMapper);

                int colNameOrdinal = instrDataReader.GetOrdinal("coName");
                int colGroupNameOrdinal = instrDataReader.GetOrdinal("cogrName");
                int colNumberOrdinal = instrDataReader.GetOrdinal("zoNumber");
                int colTypeOrdinal = instrDataReader.GetOrdinal("cotType");            
                int colDensityOrdinal = instrDataReader.GetOrdinal("zaDensity");
                int iwIsSelectedForMakeOKOrdinal = instrDataReader.GetOrdinal("iwIsSelectedForMakeOK");

                // Maps every field name the mapper produces for the requested attributes to its
                // reader ordinal. Each lookup below unboxes an entry with (int), so a missing key
                // throws rather than yielding a default.
                Hashtable hashFieldOrdinals = attributeToFieldMapper.CreateFieldOrdinalHash(setAttTypes, instrDataReader);
                // Attribute type to an ArrayList of ColorAttributeData, filled in row order. This
                // is the input to SortAndAverage.
                var hashEAttributeToZoneData = new Hashtable();

                int actualLOrdinal = (int)hashFieldOrdinals[attributeToFieldMapper.GetActualFieldName(EAttributeType.ATTRIBUTE_L)];
                int actualAOrdinal = (int)hashFieldOrdinals[attributeToFieldMapper.GetActualFieldName(EAttributeType.ATTRIBUTE_A)];
                int actualBOrdinal = (int)hashFieldOrdinals[attributeToFieldMapper.GetActualFieldName(EAttributeType.ATTRIBUTE_B)];

                int targetLOrdinal = (int)hashFieldOrdinals[attributeToFieldMapper.GetTargetFieldName(EAttributeType.ATTRIBUTE_L)];
                int targetAOrdinal = (int)hashFieldOrdinals[attributeToFieldMapper.GetTargetFieldName(EAttributeType.ATTRIBUTE_A)];
                int targetBOrdinal = (int)hashFieldOrdinals[attributeToFieldMapper.GetTargetFieldName(EAttributeType.ATTRIBUTE_B)];

                int okTargetLOrdinal = (int)hashFieldOrdinals[attributeToFieldMapper.GetOkTargetFieldName(EAttributeType.ATTRIBUTE_L)];
                int okTargetAOrdinal = (int)hashFieldOrdinals[attributeToFieldMapper.GetOkTargetFieldName(EAttributeType.ATTRIBUTE_A)];
                int okTargetBOrdinal = (int)hashFieldOrdinals[attributeToFieldMapper.GetOkTargetFieldName(EAttributeType.ATTRIBUTE_B)];

                // Only this delta-E variant, chosen from the job's default calculation, is kept.
                // Other delta-E attributes in the set are skipped in the loop.
                EAttributeType defaultLABEAttribute = AttributeTracker.GetAttributeTypeForDeltaECalculation(_deParams.GetDefaultDeltaECalculation());
                // G7 delta-E ab gets its own branch. It can use a stored value or fall back to a
                // computed Lab delta-E.
                EAttributeType dePlusComparison = EAttributeType.ATTRIBUTE_G7_DELTAE_AB;

                // Called once before the loop, so the do-while handles the current row first and
                // each Read only advances to the next. The message covers a sheet that has no scan
                // data.
                SqlDataReaderHelper.AttemptToReadData(instrDataReader, ResourceBundleATSIICore.GetResourceBundle().GetString("Cannot generate report because the selected sheet does not exist or has no scan data."));

                do
                {
                    instrDataReader.GetString(colGroupNameOrdinal);
                    string colName = instrDataReader.GetString(colNameOrdinal);
                    ColorBar.EPatchType colType = (ColorBar.EPatchType)instrDataReader.GetInt32(colTypeOrdinal);

                    // Each row yields at most one ColorAttributeData per requested attribute,
                    // after the skips below.
                    foreach (EAttributeType attributeType in setAttTypes)
                    {
                        EAttributeType updatedAttributeType = attributeType;
                        // L, a and b are read only to build the Lab pair. They never become
                        // entries of their own.
                        if (attributeType == EAttributeType.ATTRIBUTE_L ||
                            attributeType == EAttributeType.ATTRIBUTE_A ||
                            attributeType == EAttributeType.ATTRIBUTE_B)
                            continue;

                        if (AttributeTracker.IsDeltaEAttributeType(attributeType) && attributeType != defaultLABEAttribute)
                            continue;

                        string actualFieldName = attributeToFieldMapper.GetActualFieldName(updatedAttributeType);
                        // An attribute with no actual column in the mapper produces no data.
                        if (actualFieldName == null) 
                            continue;

                        object actual = instrDataReader.GetValue((int)hashFieldOrdinals[actualFieldName]);

                        // A missing stored value drops the attribute. The exceptions are the
                        // default delta-E and G7 delta-E ab, which can be computed from Lab
                        // instead.
                        if (attributeType != defaultLABEAttribute && attributeType != dePlusComparison && actual == DBNull.Value)
                            continue;

                        int controlToleranceOrdinal = (int)hashFieldOrdinals[attributeToFieldMapper.GetControlToleranceFieldName(updatedAttributeType)];
  
                        // The whole Lab pair depends on the actual L column. If it is null, both
                        // coordinates become the -1 sentinel, even when targets exist.
                        object actualL = instrDataReader.GetValue(actualLOrdinal);
                        double target;
                        if (actualL != DBNull.Value)
                        {
                            double actualLDouble = Convert.ToDouble(actualL);
                            double actualADouble = Convert.ToDouble(instrDataReader.GetValue(actualAOrdinal));
                            double actualBDouble = Convert.ToDouble(instrDataReader.GetValue(actualBOrdinal));
                            actualLab = new CIELABCOORD(actualLDouble, actualADouble, actualBDouble);
                            
                            // GetTarget gets the OK-target and plain target ordinals plus the
                            // patch type and make-OK selection flag, and it returns one value per
                            // channel.
                            double targetLDouble = _reportDBHelper.GetTarget(instrDataReader, okTargetLOrdinal, targetLOrdinal, colTypeOrdinal, iwIsSelectedForMakeOKOrdinal);
                            double targetADouble = _reportDBHelper.GetTarget(instrDataReader, okTargetAOrdinal, targetAOrdinal, colTypeOrdinal, iwIsSelectedForMakeOKOrdinal);
                            double targetBDouble = _reportDBHelper.GetTarget(instrDataReader, okTargetBOrdinal, targetBOrdinal, colTypeOrdinal, iwIsSelectedForMakeOKOrdinal);

                            targetLab = new CIELABCOORD(targetLDouble, targetADouble, targetBDouble);
                        }
                        else
                        {
                            actualLab = new CIELABCOORD(-1, -1, -1);
                            targetLab = new CIELABCOORD(-1, -1, -1);
                        }
                        if (attributeType == defaultLABEAttribute)
                        {
                            // A negative L means the Lab pair was not available, so no delta-E can
                            // be computed and the attribute is dropped for this row.
                            if (targetLab.L < 0 || actualLab.L < 0)
                                continue;
                            // Delta-E is measured against zero. The computed distance becomes the
                            // actual value, and the target stays 0.
                            target = 0;
                            actual = _colorCalculator.GetDeltaE(actualLab, targetLab, _deParams);
                        }
                        else if (attributeType == dePlusComparison)
                        {
                            target = 0;
                            // A stored G7 delta-E ab value is used as is. Only when it is null
                            // does the branch compute one from Lab.
                            if (actual != DBNull.Value)
                            {
                                actual = Convert.ToDouble(actual);
                            }
                            else
                            {
                                if (targetLab.L < 0 || actualLab.L < 0)
                                    continue;
                                // The computed fallback is filed under DELTAE_LAB with that
                                // attribute's tolerance column. It therefore lands in the delta-E
                                // buckets, not the G7 delta-E ab bucket.
                                updatedAttributeType = EAttributeType.ATTRIBUTE_DELTAE_LAB;
                                controlToleranceOrdinal = (int)hashFieldOrdinals[attributeToFieldMapper.GetControlToleranceFieldName(updatedAttributeType)];
                                actual = _colorCalculator.GetLabToDELab(ref actualLab, ref targetLab);
                            }
                        }
                        else
                        {
                            // Ordinary attributes take their stored value and a target that
                            // GetTarget resolves from the attribute's own OK-target and target
                            // columns.
                            actual = Convert.ToDouble(actual);
                            // get the target, adjusting for deltaE calcs as needed
                            target = _reportDBHelper.GetTarget(instrDataReader, (int)hashFieldOrdinals[attributeToFieldMapper.GetOkTargetFieldName(updatedAttributeType)], (int)hashFieldOrdinals[attributeToFieldMapper.GetTargetFieldName(updatedAttributeType)], colTypeOrdinal, iwIsSelectedForMakeOKOrdinal);
                        }
                        
                        object controlTolerance = instrDataReader.GetValue(controlToleranceOrdinal);
                        double dTolerance;
                        // A null tolerance becomes 0.0. Statistics still count it, with whatever
                        // IsStatusControlExceeded decides for a zero tolerance.
                        if (controlTolerance == DBNull.Value)
                        {
                            dTolerance = 0.0;
                        }
                        else
                        {
                            dTolerance = Convert.ToDouble(controlTolerance);
                        }

                        // This runs inside the attribute loop. The first attribute processed for a
                        // new solid color advances the counter and later ones reuse it. Example:
                        // solid rows Cyan, Cyan, Magenta get 1, 1, 2, while Cyan, Magenta, Cyan
                        // get 1, 2, 3. A row whose attributes are all skipped advances nothing.
                        if ((int)colType == (int)ColorBar.EPatchType.SOLID && colName != prevColorName)
                        {
                            prevPatchIndex++;
                            prevColorName = colName;
                        }

                        if (colType == ColorBar.EPatchType.OVERPRINT && colName != strPrevOverPrintColorName)
                        {
                            iPrevOverprintIndex++;
                            strPrevOverPrintColorName = colName;
                        }

                        // Overprints use their own counter. Every other patch type, tints and
                        // paper included, takes the current solid counter.
                        int currentPatchIndex = prevPatchIndex;
                        if (colType == ColorBar.EPatchType.OVERPRINT)
                        {
                            currentPatchIndex = iPrevOverprintIndex;
                        }

                        ColorAttributeData attributeData = new ColorAttributeData(updatedAttributeType, colName, currentPatchIndex, colType, Convert.ToDouble(actual), target, dTolerance, targetLab, actualLab);

                        // Enum keys box by value, so Contains finds an existing bucket for the
                        // same attribute type.
                        if (!hashEAttributeToZoneData.Contains(updatedAttributeType))
                        {
                            hashEAttributeToZoneData.Add(updatedAttributeType, new ArrayList());
                        }

                        ((ArrayList)hashEAttributeToZoneData[updatedAttributeType]).Add(attributeData);
                    }
                } while (instrDataReader.Read());

                // Groups, orders and averages the buckets. This replaces _statistics, which is
                // returned below.
                SortAndAverage(hashEAttributeToZoneData);

                hashEAttributeToZoneData.Clear();
            }
            finally
            {
                // Closes the reader on success and when the loop throws.
                instrDataReader.Close();
            }

            // Holds one statistics entry per consecutive run built by SortAndAverage, or an empty
            // list if no item matched any display group.
            return _statistics;
        }

        /// <summary>
        /// Fills displayList in a fixed group order, sets each item's GroupName, then averages
        /// consecutive items that share group, color name and attribute type. The keys are taken by
        /// patch type, so an item whose patch type matches no group is left out.
        /// </summary>
        private void SortAndAverage(IDictionary hashEAttributeToZoneData)
        {
            // The sorted key list is not used for ordering. The display order comes entirely from
            // the explicit sections below.
            ArrayList keyList = new ArrayList(hashEAttributeToZoneData.Keys);
            keyList.Sort();

            ArrayList zoneList;       
            ArrayList displayList = new ArrayList();

            //LAB Zone Data Array
            EAttributeType[] deltaLAB = new EAttributeType[]
                    {
                        EAttributeType.ATTRIBUTE_DELTAE_CIE2000,
                        EAttributeType.ATTRIBUTE_DELTAE_CIE94,
                        EAttributeType.ATTRIBUTE_DELTAE_CMC,
                        EAttributeType.ATTRIBUTE_DELTAE_LAB
                    };

            //Dac Solids Spot Color name and value
            foreach (EAttributeType attributeType in deltaLAB)
            {
                // The LAB group takes delta-E solids first and overprints in the next pass, so
                // solids always come before overprints. Each pass follows the CIE2000, CIE94, CMC,
                // LAB order, and items keep their row order inside each bucket.
                zoneList = (ArrayList)hashEAttributeToZoneData[attributeType];
                if (zoneList != null)
                {
                    foreach (ColorAttributeData attribute in zoneList)
                    {
                        if (attribute.PatchType == ColorBar.EPatchType.SOLID)
                        {
                            attribute.GroupName = "LAB";
                            displayList.Add(attribute);
                        }
                    }
                }
            }

            //COMBO Zone Data Array
            foreach (EAttributeType attributeType in deltaLAB)
            {
                zoneList = (ArrayList)hashEAttributeToZoneData[attributeType];
                if (zoneList != null)
                {
                    foreach (ColorAttributeData attribute in zoneList)
                    {
                        if (attribute.PatchType == ColorBar.EPatchType.OVERPRINT)
                        {
                            attribute.GroupName = "LAB";
                            displayList.Add(attribute);
                        }
                    }
                }
            }

            //Density
            zoneList = (ArrayList)hashEAttributeToZoneData[EAttributeType.ATTRIBUTE_DENSITY];
            if (zoneList != null)
            {
                foreach (ColorAttributeData attribute in zoneList)
                {
                    if (attribute.PatchType == ColorBar.EPatchType.SOLID)
                    {
                        attribute.GroupName = "DENSITY";
                        displayList.Add(attribute);
                    }
                }
            }


            //CTV Display
            zoneList = (ArrayList)hashEAttributeToZoneData[EAttributeType.ATTRIBUTE_CTV];
            if (zoneList != null)
            {
                foreach (ColorAttributeData attribute in zoneList)
                {
                    if (attribute.PatchType == ColorBar.EPatchType.TINT)
                    {
                        attribute.GroupName = "CTV";
                        displayList.Add(attribute);
                    }
                }
            }

            //Trapping Display
            zoneList = (ArrayList)hashEAttributeToZoneData[EAttributeType.ATTRIBUTE_TRAPPING];
            if (zoneList != null)
            {
                foreach (ColorAttributeData attribute in zoneList)
                {
                    if (attribute.PatchType == ColorBar.EPatchType.OVERPRINT)
                    {
                        attribute.GroupName = "TRAPPING";
                        displayList.Add(attribute);
                    }
                }
            }

            //Graybalance Display
            foreach (EAttributeType attributeType in deltaLAB)
            {
                zoneList = (ArrayList)hashEAttributeToZoneData[attributeType];
                if (zoneList != null)
                {
                    foreach (ColorAttributeData attribute in zoneList)
                    {
                        if (attribute.PatchType == ColorBar.EPatchType.GRAYTINT)
                        {
                            attribute.GroupName = "GRAYBALANCE";
                            displayList.Add(attribute);
                        }
                    }
                }
            }

            //Paper Attributes
            foreach (EAttributeType attributeType in new EAttributeType[]
                    {
                        EAttributeType.ATTRIBUTE_DELTAE_CIE2000,
                        EAttributeType.ATTRIBUTE_DELTAE_CIE94,
                        EAttributeType.ATTRIBUTE_DELTAE_CMC,
                        EAttributeType.ATTRIBUTE_DELTAE_LAB,
                        EAttributeType.ATTRIBUTE_DENSITY,
                        EAttributeType.ATTRIBUTE_BRIGHTNESS
                    })
            {
                zoneList = (ArrayList)hashEAttributeToZoneData[attributeType];

                if (zoneList != null)
                {
                    foreach (ColorAttributeData attribute in zoneList)
                    {
                        if (attribute.PatchType == ColorBar.EPatchType.PAPER)
                        {
                            attribute.GroupName = "PAPER";
                            displayList.Add(attribute);
                        }
                    }
                }
            }
            
            //G7 CMY
            zoneList = (ArrayList)hashEAttributeToZoneData[EAttributeType.ATTRIBUTE_DENSITY];
            if (zoneList != null)
            {
                foreach (ColorAttributeData attribute in zoneList)
                {
                    if (attribute.PatchType == ColorBar.EPatchType.GRAYSOLID)
                    {
                        attribute.GroupName = "G7CMY";
                        displayList.Add(attribute);
                    }
                }
            }

            zoneList = (ArrayList)hashEAttributeToZoneData[EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY];
            if (zoneList != null)
            {
                foreach (ColorAttributeData attribute in zoneList)
                {
                    if (attribute.PatchType == ColorBar.EPatchType.GRAYTINT)
                    {
                        attribute.GroupName = "G7CMY";
                        displayList.Add(attribute);
                    }
                }
            }

            //G7 K
            zoneList = (ArrayList)hashEAttributeToZoneData[EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY];
            if (zoneList != null)
            {
                foreach (ColorAttributeData attribute in zoneList)
                {
                    if (attribute.PatchType == ColorBar.EPatchType.TINT)
                    {
                        attribute.GroupName = "G7K";
                        displayList.Add(attribute);
                    }
                }
            }

            //G7 de
            zoneList = (ArrayList)hashEAttributeToZoneData[EAttributeType.ATTRIBUTE_G7_DELTAE_AB];
            if (zoneList != null)
            {
                foreach (ColorAttributeData attribute in zoneList)
                {
                    if (attribute.PatchType == ColorBar.EPatchType.GRAYTINT)
                    {
                        attribute.GroupName = "G7AB";
                        displayList.Add(attribute);
                    }
                }
            }

            // Reset before the empty check, so a sheet with no displayable items returns an empty
            // list instead of the previous call's results.
            _statistics = new List<ColorAttributeStatistics>();

            // Then calculate the Mean, Minimum, and Maximum Measured;
            if (displayList.Count == 0)
                return;
            // The first item of each run fixes the run's key, color number and tolerance. Later
            // items in the run only add to the sums.
            ColorAttributeData firstItem = (ColorAttributeData)displayList[0];
            ColorAttributeStatistics statistics = new ColorAttributeStatistics();
            statistics.groupName = firstItem.GroupName;
            statistics.attributeType = firstItem.AttributeType;
            statistics.colorName = firstItem.ColorName;
            statistics.colorNumber = firstItem.ColorNumber;
            statistics.tolerance = firstItem.Tolerance;
            
            // A run breaks whenever group, color name or attribute type changes. A color whose
            // rows are not adjacent in the scan therefore gives more than one statistics entry.
            foreach (ColorAttributeData attribute in displayList)
            {
                if (attribute.GroupName != firstItem.GroupName ||
                    attribute.ColorName != firstItem.ColorName ||
                    attribute.AttributeType != firstItem.AttributeType)
                {
                    // Closes the previous run by turning sums into means. totalCount is at least 1
                    // here because every run adds its first item before any break.
                    statistics.meanTarget /= statistics.totalCount;
                    statistics.meanMeasured /= statistics.totalCount;
                    statistics.meanDelta /= statistics.totalCount;

                    // Rows with a missing Lab add their -1 sentinel coordinates to these Lab sums.
                    statistics.meanMeasuredLab.L /= statistics.totalCount;
                    statistics.meanMeasuredLab.a /= statistics.totalCount;
                    statistics.meanMeasuredLab.b /= statistics.totalCount;

                    statistics.meanTargetLab.L /= statistics.totalCount;
                    statistics.meanTargetLab.a /= statistics.totalCount;
                    statistics.meanTargetLab.b /= statistics.totalCount;

                    _statistics.Add(statistics);
                    
                    firstItem = attribute;
                    statistics = new ColorAttributeStatistics();
                    statistics.groupName = firstItem.GroupName;
                    statistics.attributeType = firstItem.AttributeType;
                    statistics.colorName = firstItem.ColorName;
                    statistics.colorNumber = firstItem.ColorNumber;
                    statistics.tolerance = firstItem.Tolerance;
                }

                // Example for a Cyan density run with actuals 1.40 and 1.44 and target 1.42:
                // meanMeasured 1.42, deltas -0.02 and +0.02, meanDelta 0, maxDelta 0.02.
                statistics.meanTarget += attribute.Target;
                statistics.meanMeasured += attribute.Actual;

                statistics.meanTargetLab.L += attribute.TargetLab.L;
                statistics.meanTargetLab.a += attribute.TargetLab.a;
                statistics.meanTargetLab.b += attribute.TargetLab.b;

                statistics.meanMeasuredLab.L += attribute.MeasuredLab.L;
                statistics.meanMeasuredLab.a += attribute.MeasuredLab.a;
                statistics.meanMeasuredLab.b += attribute.MeasuredLab.b;

                double dDeltaMinusTarget;

                // IT8's dePlus is the mean value of the delta_E_AB of all the measured colorbars less the 
                // mean value of the delta_E_AB of all the unique reference colorbars. 
                if (attribute.AttributeType == EAttributeType.ATTRIBUTE_G7_DELTAE_AB)
                {
                    // For G7 delta-E ab the delta is the ab distance between measured and target
                    // Lab, not actual minus its zero target. With -1 sentinels on both sides it is
                    // 0.
                    dDeltaMinusTarget = _colorCalculator.GetLabToDEab(attribute.MeasuredLab, attribute.TargetLab);
                }
                else
                {
                    dDeltaMinusTarget = attribute.Actual - attribute.Target;
                }

                statistics.meanDelta += dDeltaMinusTarget;

                // Min and max start from the values a new ColorAttributeStatistics holds, and each
                // item's actual is folded in.
                statistics.minMeasured = Math.Min(statistics.minMeasured, attribute.Actual);
                statistics.maxMeasured = Math.Max(statistics.maxMeasured, attribute.Actual);
                statistics.maxDelta = Math.Max(statistics.maxDelta, dDeltaMinusTarget);

                // Each item outside its own tolerance adds one to the fail count, judged on its
                // signed delta.
                if (_toleranceStatusEvaluator.IsStatusControlExceeded(dDeltaMinusTarget, attribute.Tolerance)) 
                    statistics.failCount++;

                // Set when any item's target or target Lab differs from the run's first item,
                // meaning the run does not share one fixed target.
                if (attribute.Target != firstItem.Target ||
                    attribute.TargetLab.L != firstItem.TargetLab.L ||
                    attribute.TargetLab.a != firstItem.TargetLab.a ||
                    attribute.TargetLab.b != firstItem.TargetLab.b)
                {
                    statistics.usesOKSheet = true;
                }

                statistics.totalCount++;
            }

            // The last run never meets a key change inside the loop, so it is closed and added
            // here.
            statistics.meanTarget /= statistics.totalCount;
            statistics.meanMeasured /= statistics.totalCount;
            statistics.meanDelta /= statistics.totalCount;

            statistics.meanMeasuredLab.L /= statistics.totalCount;
            statistics.meanMeasuredLab.a /= statistics.totalCount;
            statistics.meanMeasuredLab.b /= statistics.totalCount;

            statistics.meanTargetLab.L /= statistics.totalCount;
            statistics.meanTargetLab.a /= statistics.totalCount;
            statistics.meanTargetLab.b /= statistics.totalCount;

            _statistics.Add(statistics);
        }
        /// <summary>
        /// Runs sp_SheetReport with select and where fragments built from the attribute set. The
        /// same mapper is later used to look up ordinals by field name, so the returned columns
        /// match those names. The reader is returned open for the caller to read and close.
        /// </summary>
        private SqlDataReader GetSheetData(
            int ijbID,
            bool bIsFront,
            int iSheetNumber,            
            AlraLio.Utility.Collections.Set setAttTypes,
            AttributeToFieldMapper attributeToFieldMapper)
        {
            // The ThreadSafeSql scope covers building and executing the command. Reading the
            // returned reader happens after the scope has been disposed.
            using (new ThreadSafeSql())
            {
                SqlCommand cmd = new SqlCommand("sp_SheetReport", _connection);
                cmd.CommandType = CommandType.StoredProcedure;

                // Timeout is in seconds, so this allows up to ten minutes for the report query.
                cmd.CommandTimeout = 600;
                cmd.Parameters.Add("@jbID", SqlDbType.Int).Value = ijbID;
                // The side is sent as a bit: 1 for front, 0 for back.
                cmd.Parameters.Add("@pssISFront", SqlDbType.Bit).Value = (bIsFront ? 1 : 0);
                cmd.Parameters.Add("@snNumber", SqlDbType.Int).Value = iSheetNumber;

                var reportHelper = new ReportHelper(attributeToFieldMapper);

                string strSelectQueryByAttributeType = reportHelper.GetSelectQueryByAttributeType(setAttTypes);
                cmd.Parameters.Add("@strSelectAttributes", SqlDbType.NVarChar).Value = strSelectQueryByAttributeType;

                string strWhereQueryByAttributeType = reportHelper.GetWhereQueryByAttributeType(setAttTypes);
                cmd.Parameters.Add("@strWhereAttributes", SqlDbType.NVarChar).Value = strWhereQueryByAttributeType;

                return cmd.ExecuteReader();
            }
        }
        /// <summary>
        /// One measurement for one attribute of one patch in one row. All values are fixed at
        /// construction except GroupName, which SortAndAverage sets when it places the item in a
        /// display group.
        /// </summary>
        public class ColorAttributeData
        {
            private string _groupName;
            private readonly EAttributeType _attributeType;
            private readonly string _colorName;
            /// <summary>
            /// Holds the solid or overprint counter value from Calculate, not a value read from a
            /// number column.
            /// </summary>
            private readonly int _colorNumber;
            private readonly ColorBar.EPatchType _patchType;
            private readonly double _actual;
            private readonly double _target;
            private readonly double _tolerance;
            /// <summary>
            /// -1 in every coordinate when the row had no measured L.
            /// </summary>
            private readonly CIELABCOORD _targetLab;
            private readonly CIELABCOORD _measuredLab;

            public string GroupName
            {
                get { return _groupName; }
                set { _groupName = value; }
            }

            public EAttributeType AttributeType
            {
                get { return _attributeType; }
            }

            public string ColorName
            {
                get { return _colorName; }
            }

            public int ColorNumber
            {
                get { return _colorNumber; }
            }

            public ColorBar.EPatchType PatchType
            {
                get { return _patchType; }
            }

            public double Actual
            {
                get { return _actual; }
            }

            public double Target
            {
                get { return _target; }
            }

            public double Tolerance
            {
                get { return _tolerance; }
            }

            public CIELABCOORD TargetLab
            {
                get { return _targetLab; }
            }

            public CIELABCOORD MeasuredLab
            {
                get { return _measuredLab; }
            }

            /// <summary>
            /// GroupName starts empty. Items that SortAndAverage never places keep the empty name.
            /// </summary>
            public ColorAttributeData(EAttributeType AttributeType, string ColorName, int ColorNumber, ColorBar.EPatchType PatchType, double dActual, double dTarget, double dTolerance, CIELABCOORD targetLab, CIELABCOORD measuredLab)
            {
                _groupName = "";
                _attributeType = AttributeType;
                _colorName = ColorName;
                _colorNumber = ColorNumber;
                _patchType = PatchType;
                _actual = dActual;
                _target = dTarget;
                _tolerance = dTolerance;
                _targetLab = targetLab;
                _measuredLab = measuredLab;
            }
        }
    }
}
