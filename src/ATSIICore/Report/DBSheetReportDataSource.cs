/*
 * Builds an XML sheet report for one job, side and sheet number from SQL Server stored-procedure
 * results. Generate drives the flow. It checks the ink wells for PantoneLive IDs, reads the job
 * row and the sheet's min/max printed zones, then streams the sheet report rows. It groups
 * consecutive rows by display color name into per-attribute lists of ZoneData and hands each
 * finished group to CreateColorElement, which writes one Zone element per printed zone. The
 * XmlDocument, its root, the ink counter, the delta E parameters and the six failure flags are
 * instance fields. Generate resets them, the helper methods read and set them while the rows
 * stream, and Generate finally writes the flags into the Sheet element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Xml;
using ColorBar;
using ATSIICore.OutputGenerator;
using ATSIICore.Report;
using ATSIICore.Sheets;
using ATSIICore.TargetTolerance;
using ATSIICore.Util;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorSpaces;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.Localization;
using AlraLio.Utility.Collections;
using AlraLio.Utility.DB;

namespace ATSIICore.Report
{
    /// <summary>
    /// Instances built with the public constructor need an already open connection. The protected
    /// constructor leaves every readonly field null, so Generate can only work on such an instance
    /// if a subclass supplies its own path.
    /// </summary>
    public class DBSheetReportDataSource
    {
        /// <summary>
        /// Used for the sheet report, the min/max zone query and the job information lookup.
        /// HasPantoneLiveColors opens its commands on a connection from ATSIIAppsHelper instead.
        /// </summary>
        private readonly SqlConnection _connection;
        /// <summary>
        /// Passed into ReportDBHelper, whose GetTarget decides which target value a row reports.
        /// </summary>
        protected RetargetContext RetargetContext;
        private readonly ReportDBHelper _reportDBHelper;

        private readonly DBJobInformationDataSource
            _dbJobInformationDataSource;

        /// <summary>
        /// Replaced on each Generate from the job row. It supplies the default delta E calculation
        /// that selects which delta E attribute is reported, and the parameters for
        /// ColorCalculator.GetDeltaE.
        /// </summary>
        private IDeltaEParameters _deParams;
        private readonly ColorCalculator _colorCalculator;
        private readonly ToleranceStatusEvaluator _toleranceStatusEvaluator;
        private readonly IResourceBundle _resources;
        /// <summary>
        /// Recreated by each Generate. MakeTextElement and CreateValueElement create their nodes in
        /// this document, so they can only run after Generate has assigned it.
        /// </summary>
        private XmlDocument _xmlDocument;
        private XmlElement _xmlRoot;

        //report element nodes in the xml
        private bool _isPL;
        /// <summary>
        /// Copied from the job row's IsNetProfilerJob and written as the Sheet's IsNP element.
        /// </summary>
        private bool _isNP;
        /// <summary>
        /// These six flags are cleared at the start of Generate. CreateColorElement sets one when a
        /// zone is out of tolerance for a matching attribute and patch type. Generate writes them
        /// as True/False elements under Sheet once all colors are done.
        /// </summary>
        private bool _solidInkDensityFailure;
        private bool _trappingFailure;
        private bool _dotGainFailure;
        private bool _ctvFailure;
        private bool _grayBalanceFailure;
        private bool _paperFailure;

        // Count inks as we encounter them
        private int _inkNumber;

        /// <summary>
        /// One zone's measurement for one attribute of one color. It holds the printer zone number,
        /// the plotted actual (a measured value or a computed delta E), the target and the
        /// tolerance band. It is immutable once constructed.
        /// </summary>
        private class ZoneData
        {
            private readonly int _zoneRow;
            /// <summary>
            /// NaN when the database actual was null. For delta E attributes it holds the computed
            /// delta E rather than a stored column value.
            /// </summary>
            private readonly double _actualRow;
            private readonly double _target;
            /// <summary>
            /// Zero for delta E attributes and the negated upper tolerance for other attributes, as
            /// set in Generate.
            /// </summary>
            private readonly double _lowerTolerance;
            private readonly double _upperTolerance;

            public int ZoneRow
            {
                get { return _zoneRow; }
            }

            public double ActualRow
            {
                get { return _actualRow; }
            }

            public double Target
            {
                get { return _target; }
            }

            public double UpperTolerance
            {
                get { return _upperTolerance; }
            }

            public double LowerTolerance
            {
                get { return _lowerTolerance; }
            }

            public ZoneData(int iZoneRow, double dActualRow, double dTarget, double dLowerTolerance,
                            double dUpperTolerance)
            {
                _zoneRow = iZoneRow;
                _actualRow = dActualRow;
                _target = dTarget;
                _lowerTolerance = dLowerTolerance;
                _upperTolerance = dUpperTolerance;
            }
        }

        /// <summary>
        /// Constructor with a connection handle
        /// </summary>
        /// <param name="connection"> open connection with database</param>
        /// <param name="retargetContext"> retarget context used for target lookup </param>
        /// <param name="resources"> resource bundle to provide strings </param>
        public DBSheetReportDataSource(SqlConnection connection, RetargetContext retargetContext,
                                       IResourceBundle resources)
        {
            // The arguments are checked in order: a null connection, then a null context, then a
            // connection that is not open. The first failure is the one reported.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (retargetContext == null)
            {
                throw new ArgumentNullException("retargetContext");
            }

            // Readers are executed directly on this connection without ever opening it, so it must
            // be open already.
            if (connection.State != ConnectionState.Open)
            {
                throw new ArgumentException("A connection must be opened first before using the database.");
            }
            _connection = connection;
            RetargetContext = retargetContext;
            // The bundle supplies the translated labels in CreateLocalizedElement and the DataMode
            // text in CreateSheetElement.
            _resources = resources;
            _dbJobInformationDataSource = new DBJobInformationDataSource(_connection);
            _colorCalculator = new ColorCalculator();
            _toleranceStatusEvaluator = new ToleranceStatusEvaluator();
            // The helper is built from the same retarget context stored above.
            _reportDBHelper = new ReportDBHelper(RetargetContext);
        }

        /// <summary>
        /// For subclasses only; no connection, helper or calculator is created.
        /// </summary>
        protected DBSheetReportDataSource()
        {
        }


        /// <summary>
        /// Paper name might contains index number, i.e. Paper Name (1).
        /// This method remove the index number.
        /// </summary>
        /// <param name="fullName"> Full name of the paper </param>
        /// <returns> paper name without the index number </returns>
        private string PaperDisplayName(string fullName)
        {
            string displayName = fullName;
            // Matches a single digit in parentheses. Only the first match is removed, and the
            // space before it is kept. For example, "Paper Name (1)" becomes "Paper Name ".
            Regex regExp = new Regex(@"\(\d\)");
            Match match = regExp.Match(displayName);
            if (match.Success)
            {
                displayName = displayName.Remove(match.Index, match.Length);
            }
            return displayName;
        }

        /// <summary>
        /// ColorName might contains tint value index number, i.e. Color Name (1.5).
        /// This method remove the index number, (...).
        /// </summary>
        /// <param name="fullName"> Full name of the color </param>
        /// <returns> color name without the index numbers </returns>
        private string ColorDisplayName(string fullName)
        {
            string displayName = fullName;
            // Matches one digit, a dot and one digit in parentheses, such as "(1.5)". Every
            // occurrence is removed, so "Cyan (1.5)" becomes "Cyan " with its trailing space.
            Regex displayNameReg = new Regex(@"\(\d\.\d\)");

            Match match = displayNameReg.Match(displayName);
            while (match.Success)
            {
                displayName = displayName.Remove(match.Index, match.Length);
                // Matching restarts on the shortened string because Remove shifts the positions
                // that follow. Once nothing matches, the loop ends.
                match = displayNameReg.Match(displayName);
            }
            return displayName;
        }

        private string GrayBalanceDisplayName(string fullName)
        {
            int index = 0;
            // The result starts with the localized gray balance attribute name plus a space. If
            // the pattern below never matches, that label and its space are the whole result.
            string displayName = ResourceBundleEAttributeType.GetResourceBundle().GetString(EAttributeType.ATTRIBUTE_GRAY_BALANCE) + " ";
            // Captures the digits that follow one or more underscores and precede a percent sign.
            // For example, "GB_50%_40%_40%" gives the label followed by "50/40/40".
            Regex re = new Regex(@"_+(\d+)\%");
            Match m = re.Match(fullName);
            while (m.Success)
            {
                index++;
                if (index > 1)
                {
                    // A slash separates the second and later values, so a single match adds no
                    // slash.
                    displayName += "/";
                }
                displayName += m.Groups[1];
                m = m.NextMatch();
            }
            return displayName;        
        }

        /// <summary>
        /// Reports the attributes in setAttTypes for one sheet and returns the built document.
        /// bActualMode chooses between plotting raw measured values and plotting differences from
        /// target, and it also changes the tolerance band and labels in CreateColorElement.
        /// </summary>
        public virtual XmlDocument Generate(int iJobID, bool bIsFront, int iSheetNumber, Set setAttTypes, bool bActualMode)
        {
            // This is computed before the document exists because CreateSheetElement writes IsPL
            // from it on the first row.
            _isPL = HasPantoneLiveColors(iJobID, bIsFront);
            // The flags are cleared so that failures from a previous Generate on the same instance
            // do not carry into this report.
            _solidInkDensityFailure = _trappingFailure = _dotGainFailure = _ctvFailure = _grayBalanceFailure = _paperFailure = false;
            _xmlDocument = new XmlDocument();
            _xmlDocument.AppendChild(_xmlDocument.CreateXmlDeclaration("1.0", "UTF-16", null));

            _xmlRoot = _xmlDocument.CreateElement("Report");
            _xmlDocument.AppendChild(_xmlRoot);

            // The job row supplies the project, job, press and paper names, the measurement
            // conditions, the net-profiler flag and the delta E parameters.
            IJobInformationRow job = _dbJobInformationDataSource.ReadJobInformationRow(iJobID, bIsFront);
            _isNP = job.IsNetProfilerJob;
            _deParams = job.IDEParams;


            // Min and max printed zone needs to be evaluated for the sheet, doing a query
            // for the zones will not provide this information since the query is based
            // on the color type hence this is handled separately.
            int iMinPrintedZone;
            int iMaxPrintedZone;
            // This reader is opened and closed inside GetMinMaxPrintedZones, before the sheet
            // report reader is opened on the same connection.
            GetMinMaxPrintedZones(iJobID, bIsFront, iSheetNumber, out iMinPrintedZone, out iMaxPrintedZone);

            // Extract
            SqlDataReader dataReader = null;
            XmlNode xmlSheet = null;
            try
            {
                AttributeToFieldMapper attributeToFieldMapper = new AttributeToFieldMapper();
                // The same mapper builds the query's column list in GetDataFromDatabase and
                // resolves ordinals here, so the names on both sides agree.
                dataReader = GetDataFromDatabase(iJobID, bIsFront, iSheetNumber, setAttTypes, attributeToFieldMapper);

                // Ink numbers restart at 1 for each report and increase in the order solid colors
                // first appear.
                _inkNumber = 0;
                // The display name of the color whose rows are currently being accumulated in
                // htColorAttributes.
                string currentLabColorName = "";

                // True until the first row has produced the Text and Sheet elements.
                bool bReadAttributes = true;
                int iName = dataReader.GetOrdinal("coName");
                int iGroupName = dataReader.GetOrdinal("cogrName");

                // ZONE's PrinterRow value
                int iZoneRow = dataReader.GetOrdinal("zoNumber");

                // The patch type column decides the name cleanup, the ink detection and the
                // failure flags, and its ordinal is passed to GetTarget.
                int iColorType = dataReader.GetOrdinal("cotType");
                int iIsSelectedForMakeOK = dataReader.GetOrdinal("iwIsSelectedForMakeOK");

                // Use a hash to contain the column ordinal values, this is done
                // once to avoid the slow GetOrdinal calls during reading.
                Hashtable htFieldOrdinals = attributeToFieldMapper.CreateFieldOrdinalHash(setAttTypes, dataReader);

                // List of colors and key attributes.
                Hashtable htColorAttributes = new Hashtable();

                // Only the delta E type matching the job's default calculation is reported. For
                // example, with a CIE2000 default, a DELTAE_CMC entry in setAttTypes is skipped on
                // every row.
                EAttributeType deltaECalculatioType =
                    AttributeTracker.GetAttributeTypeForDeltaECalculation(_deParams.GetDefaultDeltaECalculation());

                // False until the first color has been adopted. It separates the first name
                // change, which has nothing to flush, from later ones.
                bool sheetWithData = false;

                // The do/while below reads the current row before it calls Read, so this call has
                // to leave the reader on the first row. Its message covers a sheet with no scan
                // rows.
                AlraLio.Utility.DB.SqlDataReaderHelper.AttemptToReadData(dataReader,
                 ResourceBundleATSIICore.GetResourceBundle().GetString(
                     "Cannot generate report because the selected sheet does not exist or has no scan data."));

                // Last ink name, current library name and patch type
                string colorName = "";
                string libraryName = "";

                // The patch type of the color being accumulated. It is passed to
                // CreateColorElement when that color is flushed.
                ColorBar.EPatchType patchType = ColorBar.EPatchType.NOT_USED;

                // The rows must arrive with each color's rows next to each other. A name change
                // flushes the accumulated color, so a color that reappears later would produce a
                // second block of Zone elements.
                do
                {
                    // Create sheet XML element.
                    if (bReadAttributes)
                    {

                        // The Text and Sheet elements are created once, from the first row, which
                        // provides the sheet state, barcode, memo, scan time and calibration
                        // columns.
                        CreateLocalizedElement(_xmlRoot);

                        xmlSheet = CreateSheetElement(_xmlRoot, dataReader, job, bIsFront, iSheetNumber,
                                                      bActualMode,
                                                      iMinPrintedZone, iMaxPrintedZone);

                        bReadAttributes = false;
                    }

                    string examineLibraryName = dataReader.GetString(iGroupName);
                    string examineColorName = dataReader.GetString(iName);
                    // The patch type is read per row, so the name cleanup and the solid-ink check
                    // follow each row's own type.
                    EPatchType currentPatchType = (EPatchType) dataReader.GetInt32(iColorType);

                    //alter colorname for paper, tint colors only full colors have info in the db.
                    if (currentPatchType == EPatchType.PAPER)
                    {
                        // Paper names lose a "(n)" index, gray tints are rebuilt from their
                        // percentage parts, and every other name loses "(n.n)" tint indexes.
                        examineColorName = PaperDisplayName(examineColorName);
                    }
                    else if (currentPatchType == EPatchType.GRAYTINT)
                    {
                        examineColorName = GrayBalanceDisplayName(examineColorName);
                    }
                    else
                    {
                        examineColorName = ColorDisplayName(examineColorName);
                    }

                    // The comparison uses the cleaned name. Rows for "Cyan (1.5)" and "Cyan (2.5)"
                    // both become "Cyan " and are therefore accumulated as one color.
                    if (currentLabColorName != examineColorName)
                    {
                        // For the first color there is nothing accumulated yet, so it is only
                        // adopted and not written.
                        if (!sheetWithData)
                        {
                            sheetWithData = true;
                            currentLabColorName = examineColorName;
                            libraryName = examineLibraryName;
                            patchType = currentPatchType;
                        }
                        else
                        {
                            // A new name means the previous color's rows are complete. They are
                            // written using the library and patch type saved with that color, not
                            // those of the current row.
                            CreateColorElement(currentLabColorName, libraryName, patchType,
                                               _xmlRoot,
                                               htColorAttributes, iMinPrintedZone, iMaxPrintedZone, bActualMode);
                            // The table is cleared so the next color starts with no attribute
                            // lists.
                            htColorAttributes.Clear();

                            currentLabColorName = examineColorName;
                            libraryName = examineLibraryName;
                            patchType = currentPatchType;
                        }
                    }

                    // Process each attribute for the color.
                    foreach (EAttributeType attType in setAttTypes)
                    {
                        // Each row is checked against every requested attribute. L, a and b are
                        // never reported on their own, and other delta E types are dropped. A
                        // non-default attribute whose actual column is null in this row is
                        // skipped, so that zone gets no ZoneData and later appears as an empty
                        // Zone.
                        switch (attType)
                        {
                            case EAttributeType.ATTRIBUTE_L:
                            case EAttributeType.ATTRIBUTE_A:
                            case EAttributeType.ATTRIBUTE_B:
                                continue;

                            default:
                                // Only show "Delta E <model>" you set in prefs.
                                if (AttributeTracker.IsDeltaEAttributeType(attType) &&
                                    attType != deltaECalculatioType)
                                {
                                    // Applies to any delta E attribute that is not the job's
                                    // default type.
                                    continue;
                                }

                                // Deltas
                                // Check for non-null values.
                                if (attType != deltaECalculatioType &&
                                    dataReader.GetValue(
                                        (int)
                                        htFieldOrdinals[
                                         attributeToFieldMapper.
                                                           GetActualFieldName(
                                                               attType)]) ==
                                    System.DBNull.Value)
                                {
                                    // Report doesn't like DBNulls
                                    continue;
                                }

                                // Extract InkColorName from the majo process black
                                if (attType == EAttributeType.ATTRIBUTE_DENSITY &&
                                    currentPatchType == EPatchType.SOLID)
                                {
                                    // Only a solid patch's density row can add an Ink element, and
                                    // only when the name differs from the last ink. For example,
                                    // twenty consecutive Cyan density rows add Ink 1 once, and
                                    // Magenta then adds Ink 2.
                                    if (colorName != examineColorName)
                                    {
                                        _inkNumber++;
                                        colorName = examineColorName;

                                        // Ink elements go directly under the Report root, between
                                        // the Zone elements of the colors.
                                        CreateInkElement(_xmlRoot, _inkNumber, colorName, examineLibraryName);
                                    }
                                }

                                // These values receive either the stored attribute or the computed
                                // delta E, depending on the branch below, and then go into one
                                // ZoneData.
                                double actualRow5;
                                double target;
                                double upperTol;
                                double lowerTol;
                                ZoneData myZoneData;
                                // Delta E is computed from the actual and target L, a, b columns
                                // rather than read from a stored column. G7 DE*ab takes this path
                                // even when it is not the default type.
                                if (attType == deltaECalculatioType ||
                                    attType == EAttributeType.ATTRIBUTE_G7_DELTAE_AB)
                                {
                                    // When DBNull, there should not be an entry in the hash. Skip
                                    // the attribute.
                                    if (dataReader.GetValue(
                                        (int)
                                        htFieldOrdinals[
                                         attributeToFieldMapper.GetActualFieldName(EAttributeType.ATTRIBUTE_L)]) ==
                                        DBNull.Value)
                                    {
                                        // A null L means the Lab actual is missing for this zone,
                                        // so no ZoneData is made and the zone is rendered empty.
                                        continue;
                                    }

                                    // Get the actual CIELAB values
                                    CIELABCOORD actualColor =
                                        new CIELABCOORD(
                                            Convert.ToDouble(
                                                dataReader.GetValue(
                                                    (int)
                                                    htFieldOrdinals[
                                                     attributeToFieldMapper.
                                                                       GetActualFieldName(
                                                                           EAttributeType.ATTRIBUTE_L)])),
                                            Convert.ToDouble(
                                                dataReader.GetValue(
                                                    (int)
                                                    htFieldOrdinals[
                                                     attributeToFieldMapper.
                                                                       GetActualFieldName(
                                                                           EAttributeType.ATTRIBUTE_A)])),
                                            Convert.ToDouble(
                                                dataReader.GetValue(
                                                    (int)
                                                    htFieldOrdinals[
                                                     attributeToFieldMapper.
                                                                       GetActualFieldName(
                                                                           EAttributeType.ATTRIBUTE_B)])));

                                    // Get the target CIELAB values
                                    CIELABCOORD targetColor =
                                        new CIELABCOORD(
                                            _reportDBHelper.GetTarget(dataReader,
                                                                      (int)
                                                                      htFieldOrdinals[
                                                                       attributeToFieldMapper
                                                                                .GetOkTargetFieldName
                                                                            (EAttributeType.ATTRIBUTE_L)],
                                                                      (int)
                                                                      htFieldOrdinals[
                                                                       attributeToFieldMapper
                                                                                .GetTargetFieldName(
                                                                                    EAttributeType.ATTRIBUTE_L)],
                                                                      iColorType,
                                                                      iIsSelectedForMakeOK),
                                            _reportDBHelper.GetTarget(dataReader,
                                                                      (int)
                                                                      htFieldOrdinals[
                                                                       attributeToFieldMapper
                                                                                .GetOkTargetFieldName
                                                                            (EAttributeType.ATTRIBUTE_A)],
                                                                      (int)
                                                                      htFieldOrdinals[
                                                                       attributeToFieldMapper
                                                                                .GetTargetFieldName(
                                                                                    EAttributeType.ATTRIBUTE_A)],
                                                                      iColorType,
                                                                      iIsSelectedForMakeOK),
                                            _reportDBHelper.GetTarget(dataReader,
                                                                      (int)
                                                                      htFieldOrdinals[
                                                                       attributeToFieldMapper
                                                                                .GetOkTargetFieldName
                                                                            (EAttributeType.ATTRIBUTE_B)],
                                                                      (int)
                                                                      htFieldOrdinals[
                                                                       attributeToFieldMapper
                                                                                .GetTargetFieldName(
                                                                                    EAttributeType.ATTRIBUTE_B)],
                                                                      iColorType,
                                                                      iIsSelectedForMakeOK));

                                    // Delta E is already a distance from target, so the target is
                                    // 0 and the band runs from 0 up to the control tolerance.
                                    target = 0.0;
                                    // explicitly delta not colorimetric value.
                                    object toleranceValue =
                                        dataReader.GetValue(
                                            (int)
                                            htFieldOrdinals[
                                             attributeToFieldMapper.GetControlToleranceFieldName(attType)]);
                                    if (toleranceValue is DBNull)
                                    {
                                        // A null control tolerance falls back to 10.0.
                                        upperTol = 10.0;
                                    }
                                    else
                                    {
                                        upperTol = Convert.ToDouble(toleranceValue);
                                    }
                                    lowerTol = 0.0;

                                    // Get the actual DE*ab value
                                    if (attType == EAttributeType.ATTRIBUTE_G7_DELTAE_AB)
                                    {
                                        // G7 uses the plain CIELAB DE*ab. The default type uses
                                        // the job's delta E parameters.
                                        actualRow5 = _colorCalculator.GetLabToDEab(actualColor, targetColor);
                                    }
                                    else
                                    {
                                        actualRow5 = _colorCalculator.GetDeltaE(actualColor, targetColor,
                                                                                _deParams);
                                    }
                                }
                                else
                                {
                                    object actualRow =
                                        dataReader.GetValue(
                                            (int)
                                            htFieldOrdinals[
                                             attributeToFieldMapper.GetActualFieldName(attType)]);

                                    // NaN stands for a null actual in this branch.
                                    actualRow5 = Double.NaN;
                                    if (!(actualRow is DBNull))
                                    {
                                        actualRow5 = Convert.ToDouble(actualRow);
                                    }

                                    // GetTarget receives both the OK-target and target ordinals
                                    // together with the patch type and make-OK ordinals, and it
                                    // returns the target that applies to this row.
                                    target = _reportDBHelper.GetTarget(dataReader,
                                                                       (int)
                                                                       htFieldOrdinals[
                                                                        attributeToFieldMapper.
                                                                                     GetOkTargetFieldName(
                                                                                         attType)],
                                                                       // Handles okTarget or null
                                                                       (int)
                                                                       htFieldOrdinals[
                                                                        attributeToFieldMapper.
                                                                                     GetTargetFieldName(attType)
                                                                           ],
                                                                       // Handles target
                                                                       iColorType,
                                                                       iIsSelectedForMakeOK);

                                    object myTolerance =
                                        dataReader.GetValue(
                                            (int)
                                            htFieldOrdinals[
                                             attributeToFieldMapper.GetControlToleranceFieldName(
                                                 attType)]);
                                    if (myTolerance == DBNull.Value)
                                    {
                                        // A null control tolerance falls back to 10.0, as in the
                                        // delta E branch.
                                        upperTol = 10.0;
                                    }
                                    else
                                    {
                                        upperTol = Convert.ToDouble(myTolerance);
                                    }

                                    // The band is symmetric. For example, a tolerance of 0.15
                                    // gives -0.15 to +0.15.
                                    lowerTol = -upperTol;
                                }

                                // Set the row, target and actual into the zone data class.
                                myZoneData = new ZoneData(dataReader.GetInt32(iZoneRow), actualRow5, target, lowerTol,
                                                          upperTol);

                                // Transfer to htColorAttributes 
                                if (!htColorAttributes.Contains(attType))
                                {
                                    // A list is created the first time an attribute appears for
                                    // the current color. Zones are then appended in row order,
                                    // which CreateColorElement's gap filling treats as ascending
                                    // zone numbers.
                                    IList list = new ArrayList();
                                    htColorAttributes.Add(attType, list);
                                }

                                // Add zone to this attribute's list.
                                ((IList)htColorAttributes[attType]).Add(myZoneData);
                                // Leaves the switch; the loop then goes on to the next attribute
                                // for this row.
                                break;
                        }
                    }
                } while (dataReader.Read());
                // The last color never sees a following name change, so it is flushed here after
                // the rows run out.
                CreateColorElement(currentLabColorName, libraryName, patchType,
                                             _xmlRoot,
                                             htColorAttributes, iMinPrintedZone, iMaxPrintedZone,
                                             bActualMode);
                htColorAttributes.Clear();
            }
            finally
            {
                // The reader is closed even when reading or XML building throws.
                dataReader.Close();
            }

            //set sheet fail overview attributes
            xmlSheet.AppendChild(
                MakeTextElement("SolidInkDensityFailure", _solidInkDensityFailure.ToString()));

            // The failure flags, together with SolidInkDensityFailure just above, are written only
            // now because CreateColorElement sets them while the colors are flushed. Boolean
            // ToString writes them as "True" or "False".
            xmlSheet.AppendChild(MakeTextElement("TrappingFailure", _trappingFailure.ToString()));

            xmlSheet.AppendChild(MakeTextElement("DotGainFailure", _dotGainFailure.ToString()));

            xmlSheet.AppendChild(MakeTextElement("CTVFailure", _ctvFailure.ToString()));

            xmlSheet.AppendChild(MakeTextElement("GrayBalanceFailure", _grayBalanceFailure.ToString()));

            xmlSheet.AppendChild(MakeTextElement("PaperFailure", _paperFailure.ToString()));

            return _xmlDocument;
        }

        /// <summary>
        /// Both outputs stay -1 when the procedure returns no row. If it returns several rows, the
        /// last row's values are kept.
        /// </summary>
        private void GetMinMaxPrintedZones(int iJobId, bool bIsFront, int iSheetNumber, out int iMinPrintedZone,
                                           out int iMaxPrintedZone)
        {
            iMinPrintedZone = -1;
            iMaxPrintedZone = -1;

            SqlDataReader dataReader = null;
            try
            {
                dataReader = GetMinMaxPrintedZonesReader(iJobId, bIsFront, iSheetNumber);
                while (dataReader.Read())
                {
                    // The ordinals are looked up by column name on every row read.
                    iMinPrintedZone = dataReader.GetInt32(dataReader.GetOrdinal("MinZoneNumber"));
                    iMaxPrintedZone = dataReader.GetInt32(dataReader.GetOrdinal("MaxZoneNumber"));
                }
            }
            finally
            {
                dataReader.Close();
            }
        }

        private SqlDataReader GetMinMaxPrintedZonesReader(int iJobId, bool bIsFront, int iSheetNumber)
        {
            // The using scope ends when the reader is returned, so the caller reads rows after the
            // ThreadSafeSql object has been disposed.
            using (new ThreadSafeSql())
            {
                SqlCommand cmd = new SqlCommand("sp_ZoneSelectMinMax", _connection)
                                     {
                                         CommandType = CommandType.StoredProcedure
                                     };

                cmd.Parameters.AddWithValue("@jbID", iJobId);
                // The side is sent as the integer 0 or 1.
                cmd.Parameters.AddWithValue("@pssIsFront", Convert.ToInt32(bIsFront));
                cmd.Parameters.AddWithValue("@snNumber", iSheetNumber);

                // The caller owns the reader and closes it.
                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Writes one run of Zone elements per attribute of one color, covering every zone from
        /// iMinPrintedZone to iMaxPrintedZone. Zones without data become Zone elements holding only
        /// a Number. The dictionary values are cast to ArrayList because Generate stores ArrayList
        /// instances.
        /// </summary>
        private void CreateColorElement(string strColor, string strLibrary, ColorBar.EPatchType patchType,
                                        XmlElement xmlRoot, IDictionary hashEAttributeToZoneData,
                                        int iMinPrintedZone, int iMaxPrintedZone, bool bActualMode)
        {
            ArrayList attributes = new ArrayList(hashEAttributeToZoneData.Keys);
            // The keys are EAttributeType values, so Sort orders the attribute blocks by their
            // numeric enum value, not by the order of the rows.
            attributes.Sort();

            // Get the zone data for each attribute data type;
            foreach (EAttributeType attType in attributes)
            {
                // Starting one below the first printed zone makes the gap fill begin exactly at
                // iMinPrintedZone.
                int iLastZoneRow = iMinPrintedZone - 1;

                ArrayList arrMyColor = (ArrayList)hashEAttributeToZoneData[attType];
                // The tolerance band of the first zone is used for the whole attribute, including
                // its header and every out-of-tolerance test.
                ZoneData myZoneData = (ZoneData)arrMyColor[0];
                bool bOutOfTolerance = false;
                // The minimum and maximum start at 0, so the plotted range always includes zero.
                double maxValue = 0;
                double minValue = 0;
                double actualRow = 0;
                double target = 0;
                double myDifference = 0;
                double plotValue = 0;

                double upperTol = myZoneData.UpperTolerance;
                double lowerTol = myZoneData.LowerTolerance;

                // In actual mode the band runs from 0 to the upper tolerance.
                if (bActualMode)
                {
                    lowerTol = 0.0;
                }

                // The label is the localized attribute name.
                string strLabel = ResourceBundleEAttributeType.GetResourceBundle().GetString(attType);
                // if not actual mode, all attribute type label should be composed as Delta attribute except for Delta xx
                if (!bActualMode && strLabel[0] != '\u0394')
                    strLabel = strLabel.Insert(0, "\u0394");

                // Get min/max values.
                for (int i = 0; i < arrMyColor.Count; i++)
                {
                    // This pass only finds the minimum and maximum plotted values, which size the
                    // scale before any Zone is written.
                    myZoneData = (ZoneData)arrMyColor[i];
                    actualRow = myZoneData.ActualRow;
                    target = myZoneData.Target;
                    myDifference = actualRow - target;
                    plotValue = bActualMode ? actualRow : myDifference;
                    minValue = Math.Min(minValue, plotValue);
                    maxValue = Math.Max(maxValue, plotValue);
                }

                // Adjust min and max to tolerances.
                double lowerScale = lowerTol;
                // The scale grows outward from the tolerance in whole steps until it covers the
                // data. For example, with a lower tolerance of -0.15 and a minimum of -0.4, the
                // step is Math.Min(-0.15, -1) = -1, so the scale goes from -0.15 to -1.15 and
                // stops.
                while (minValue < lowerScale)
                {
                    // The step is at least 1 in size. In actual mode, and for delta E, lowerTol is
                    // 0, and without this floor a zero step would never end the loop.
                    lowerScale += Math.Min(lowerTol, -1);
                }

                double upperScale = upperTol;
                while (maxValue > upperScale)
                {
                    // With an upper tolerance of 2 and a maximum of 5, the step is 2, so the scale
                    // goes 2, 4, 6. With a tolerance of 0.15, the step is 1.
                    upperScale += Math.Max(upperTol, 1);
                }
                // doubleEnded plots should have equal long sides. Adjust min to max.
                if (lowerTol < 0)
                {
                    // Applies only to a two-sided band. For example, a lower scale of -1.15 and an
                    // upper scale of 3.15 become -3.15 and 3.15, so zero sits in the middle.
                    lowerScale = Math.Min(lowerScale, -upperScale);
                    upperScale = Math.Max(upperScale, -lowerScale);
                }

                for (int i = 0; i < arrMyColor.Count; i++)
                {
                    // The second pass writes the Zone elements in list order.
                    myZoneData = (ZoneData)arrMyColor[i];

                    // Use the zone row to track gaps so that a blank element will be generated
                    int iCurrentZoneRow = myZoneData.ZoneRow;

                    XmlElement emptyZone;
                    // Fill in the gap.
                    for (int j = iLastZoneRow + 1; j < iCurrentZoneRow; j++)
                    {
                        // Every zone number between the last written zone and this one gets an
                        // empty Zone. For example, a last zone of 3 and a current zone of 6
                        // produce empty zones 4 and 5.
                        emptyZone = _xmlDocument.CreateElement("Zone");

                        // Header values go on the first printed zone.
                        if (j == iMinPrintedZone)
                        {
                            // The header fields go on whichever Zone has the first printed zone
                            // number, whether empty or filled. At this point, target still holds
                            // the value left from the previous loop.
                            emptyZone.AppendChild(MakeTextElement("Name", strColor));
                            emptyZone.AppendChild(MakeTextElement("LibraryName", strLibrary));
                            emptyZone.AppendChild(MakeTextElement("Attribute", strLabel));
                            emptyZone.AppendChild(MakeTextElement("Target", target.ToString()));
                            emptyZone.AppendChild(MakeTextElement("UpperTolerance", upperTol.ToString()));
                            emptyZone.AppendChild(MakeTextElement("LowerTolerance", lowerTol.ToString()));
                            emptyZone.AppendChild(MakeTextElement("LowerScale", lowerScale.ToString()));
                            emptyZone.AppendChild(MakeTextElement("UpperScale", upperScale.ToString()));
                        }

                        emptyZone.AppendChild(MakeTextElement("Number", j.ToString()));

                        // Tack on the empty zone to the xml.
                        xmlRoot.AppendChild(emptyZone);
                    }

                    XmlElement myZone = _xmlDocument.CreateElement("Zone");

                    // The header is written before target is reassigned below, so it carries the
                    // value left from the previous pass or iteration.
                    if (iCurrentZoneRow == iMinPrintedZone)
                    {
                        myZone.AppendChild(MakeTextElement("Name", strColor));
                        myZone.AppendChild(MakeTextElement("LibraryName", strLibrary));
                        myZone.AppendChild(MakeTextElement("Attribute", strLabel));

                        myZone.AppendChild(MakeTextElement("Target", target.ToString()));
                        myZone.AppendChild(MakeTextElement("UpperTolerance", upperTol.ToString()));
                        myZone.AppendChild(MakeTextElement("LowerTolerance", lowerTol.ToString()));
                        myZone.AppendChild(MakeTextElement("LowerScale", lowerScale.ToString()));
                        myZone.AppendChild(MakeTextElement("UpperScale", upperScale.ToString()));
                    }

                    // Now load this zone's own values; the difference is what the tolerance test
                    // and difference mode use.
                    target = myZoneData.Target;
                    actualRow = myZoneData.ActualRow;
                    myDifference = actualRow - target; // Calculate difference from actual and target

                    // In both modes the status uses the actual-minus-target difference and the
                    // attribute's upper tolerance.
                    bOutOfTolerance = _toleranceStatusEvaluator.IsStatusControlExceeded(myDifference, upperTol);

                    // DE00 (< 0.001) should show up as 0.001
                    plotValue = bActualMode ? actualRow : myDifference;
                    // Values within 0.001 of zero are plotted as 0.001, so a delta E of 0.0004 and
                    // a difference of -0.0004 both show as 0.001.
                    if (plotValue > -0.001 && plotValue < 0.001)
                    {
                        plotValue = 0.001;
                    }

                    // Target, Actual and Difference below use two decimals, formatted with the
                    // current culture.
                    myZone.AppendChild(MakeTextElement("Number", iCurrentZoneRow.ToString()));

                    // Note: All intermediate values are rounded to UI values in the DB stored procedures; Use 2 digits.
                    myZone.AppendChild(MakeTextElement("Target", String.Format("{0:f2}", target)));

                    myZone.AppendChild(MakeTextElement("Actual", String.Format("{0:f2}", actualRow)));

                    myZone.AppendChild(MakeTextElement("Difference", String.Format("{0:f2}", myDifference)));

                    myZone.AppendChild(MakeTextElement("IsOutOfTolerance",
                                                       bOutOfTolerance.ToString()));
                    string formatToPlotAs = "";
                    // The decimals depend on magnitude: below 1, including every negative value,
                    // uses NUM_SIG_DIGITS places; below 10 uses two; 10 and above uses one. For
                    // example, 12.345 becomes "12.3".
                    if(plotValue < 1)
                    {
                        formatToPlotAs = String.Format("{0:f" + ATSIIConstants.NUM_SIG_DIGITS +"}", plotValue);
                    }
                    else if (plotValue < 10)
                    {
                        formatToPlotAs = String.Format("{0:f2}", plotValue);                        
                    }
                    else
                        {
                        formatToPlotAs = String.Format("{0:f1}", plotValue);
                    }

                    myZone.AppendChild(MakeTextElement("Plot", formatToPlotAs));


                    // For each fail case, update the helper flags
                    if (bOutOfTolerance)
                    {
                        // A flag is set only when the attribute matches the patch type it belongs
                        // to. For example, an out-of-tolerance density on a tint patch sets
                        // nothing. Print contrast, hue error and grayness never set a flag.
                        switch (attType)
                        {
                            case EAttributeType.ATTRIBUTE_PRINT_CONTRAST:
                            case EAttributeType.ATTRIBUTE_HUE_ERROR:
                            case EAttributeType.ATTRIBUTE_GRAYNESS:
                                break;
                            case EAttributeType.ATTRIBUTE_DELTAE_LAB:
                            case EAttributeType.ATTRIBUTE_DELTAE_CMC:
                            case EAttributeType.ATTRIBUTE_DELTAE_CIE94:
                            case EAttributeType.ATTRIBUTE_DELTAE_CIE2000:
                            case EAttributeType.ATTRIBUTE_BRIGHTNESS:
                                // Delta E and brightness failures count only for paper patches.
                                if (patchType == EPatchType.PAPER)
                                {
                                    _paperFailure = true;
                                }
                                break;
                            case EAttributeType.ATTRIBUTE_DENSITY:
                                if (patchType == EPatchType.SOLID)
                                {
                                    _solidInkDensityFailure = true;
                                }
                                break;
                            case EAttributeType.ATTRIBUTE_DOT_GAIN:
                                if (patchType == EPatchType.TINT)
                                {
                                    _dotGainFailure = true;
                                }
                                break;
                            case EAttributeType.ATTRIBUTE_CTV:
                                if (patchType == EPatchType.TINT)
                                {
                                    _ctvFailure = true;
                                }
                                break;
                            case EAttributeType.ATTRIBUTE_TRAPPING:
                                if (patchType == EPatchType.OVERPRINT)
                                {
                                    _trappingFailure = true;
                                }
                                break;
                            case EAttributeType.ATTRIBUTE_GRAY_BALANCE:
                                if (patchType == EPatchType.GRAYTINT)
                                {
                                    _grayBalanceFailure = true;
                                }
                                break;
                            default:
                                break;
                        }
                    }

                    // The zone is appended and remembered, so the next gap fill starts right after
                    // it.
                    xmlRoot.AppendChild(myZone);
                    iLastZoneRow = iCurrentZoneRow;
                }//for zoneData array

                // Fill in remainder of cells once all zone data has been processed for current attribute
                for (int j = iLastZoneRow + 1; j <= iMaxPrintedZone; j++)
                {
                    // Zones after the last data zone, up to and including iMaxPrintedZone, are
                    // filled. For example, a last zone of 18 and a maximum of 20 give empty zones
                    // 19 and 20.
                    XmlElement emptyZone = _xmlDocument.CreateElement("Zone");
                    emptyZone.AppendChild(MakeTextElement("Number", j.ToString()));
                    xmlRoot.AppendChild(emptyZone);
                }
            } //for list of zone
        }

        /// <summary>
        /// The shState integer is cast to ESheetState, and the enum's name is used as the resource
        /// key for the displayed text.
        /// </summary>
        private static string GetSheetTypeString(IDataRecord dataReader)
        {
            return
                ResourceBundleATSIICore.GetResourceBundle().GetString(
                    ((ESheetState)dataReader.GetInt32(
                        dataReader.GetOrdinal("shState"))).ToString());
        }

        /// <summary>
        /// A null memo is written as an empty string.
        /// </summary>
        private static string GetSheetMemo(IDataRecord dataReader)
        {
            int nOrdinal = dataReader.GetOrdinal("shMemo");
            if (!dataReader.IsDBNull(nOrdinal))
            {
                return dataReader.GetString(nOrdinal);
            }
            return string.Empty;
        }

        /// <summary>
        /// A null barcode is written as an empty string.
        /// </summary>
        private static string GetSheetBarcode(IDataRecord dataReader)
        {
            int nOrdinal = dataReader.GetOrdinal("shBarcode");
            
            if (!dataReader.IsDBNull(nOrdinal))
            {
                return dataReader.GetString(nOrdinal);
            }
            return string.Empty;
        }

        /// <summary>
        /// A null calibration space falls back to the legacy space before it is turned into a
        /// description.
        /// </summary>
        private static string GetCalibrationStandardString(IDataRecord reader)
        {
            const string pjCalSpaceTypeColumn = "pjCalSpaceType";
            int ordinal = reader.GetOrdinal(pjCalSpaceTypeColumn);

            ECalSpaceType calSpaceType = CalSpaceTypeUtility.GetLegacyCalSpace();
            if(!reader.IsDBNull(ordinal))
            {
                // GetByte requires the column to come back as a single-byte integer.
                calSpaceType = (ECalSpaceType)reader.GetByte(ordinal);
            }

            return CalibrationSpaceTypeStrings.GetCalSpaceDescription(calSpaceType);
        }

        /// <summary>
        /// Adds a Text element of translated labels, each named after its resource key. It is
        /// created once per report, before the Sheet element.
        /// </summary>
        private void CreateLocalizedElement(XmlNode xmlParent)
        {
            XmlElement localizations = _xmlDocument.CreateElement("Text");
            xmlParent.AppendChild(localizations);

            localizations.AppendChild(CreateValueElement("SheetReport", _resources.GetTranslatedString("SheetReport")));
            localizations.AppendChild(CreateValueElement("SheetSummaryReport",
                                                         _resources.GetTranslatedString("SheetSummaryReport")));
            localizations.AppendChild(CreateValueElement("JobSummary", _resources.GetTranslatedString("JobSummary")));
            localizations.AppendChild(CreateValueElement("ProjectName", _resources.GetTranslatedString("ProjectName")));
            localizations.AppendChild(CreateValueElement("JobName", _resources.GetTranslatedString("JobName")));
            localizations.AppendChild(CreateValueElement("PressName", _resources.GetTranslatedString("PressName")));
            localizations.AppendChild(CreateValueElement("SheetNumber", _resources.GetTranslatedString("SheetNumber")));
            localizations.AppendChild(CreateValueElement("SheetState", _resources.GetTranslatedString("SheetState")));
            localizations.AppendChild(CreateValueElement("StartDate", _resources.GetTranslatedString("StartDate")));
            localizations.AppendChild(CreateValueElement("StartTime", _resources.GetTranslatedString("StartTime")));
            localizations.AppendChild(CreateValueElement("EndDate", _resources.GetTranslatedString("EndDate")));
            localizations.AppendChild(CreateValueElement("EndTime", _resources.GetTranslatedString("EndTime")));
            localizations.AppendChild(CreateValueElement("Configuration", _resources.GetTranslatedString("Configuration")));
            localizations.AppendChild(
                CreateValueElement("CalibrationStandard", _resources.GetTranslatedString("CalibrationStandard")));
            localizations.AppendChild(CreateValueElement("DensityMode", _resources.GetTranslatedString("DensityMode")));
            localizations.AppendChild(CreateValueElement("ColorMode", _resources.GetTranslatedString("ColorMode")));
            localizations.AppendChild(CreateValueElement("DensityStatus", _resources.GetTranslatedString("DensityStatus")));
            localizations.AppendChild(CreateValueElement("IllumObs", _resources.GetTranslatedString("IllumObs")));
            localizations.AppendChild(CreateValueElement("JobSide", _resources.GetTranslatedString("JobSide")));
            localizations.AppendChild(CreateValueElement("Inks", _resources.GetTranslatedString("Inks")));
            localizations.AppendChild(CreateValueElement("Paper", _resources.GetTranslatedString("Paper")));
            localizations.AppendChild(CreateValueElement("Name", _resources.GetTranslatedString("Name")));
            localizations.AppendChild(CreateValueElement("Library", _resources.GetTranslatedString("Library")));
            localizations.AppendChild(CreateValueElement("SheetMemo", _resources.GetTranslatedString("SheetMemo")));
            localizations.AppendChild(
                CreateValueElement("SheetBarcode", _resources.GetTranslatedString("SheetBarcode")));
            localizations.AppendChild(
                CreateValueElement("DataDisplayed", _resources.GetTranslatedString("DataDisplayed")));
            localizations.AppendChild(
                CreateValueElement("StatusOverview", _resources.GetTranslatedString("StatusOverview")));
            localizations.AppendChild(
                CreateValueElement("SolidInkDensity", _resources.GetTranslatedString("SolidInkDensity")));
            localizations.AppendChild(CreateValueElement("Trapping", _resources.GetTranslatedString("Trapping")));
            localizations.AppendChild(CreateValueElement("DotGain", _resources.GetTranslatedString("DotGain")));
            localizations.AppendChild(CreateValueElement("CTV", _resources.GetTranslatedString("CTV")));
            localizations.AppendChild(CreateValueElement("GrayBalance", _resources.GetTranslatedString("GrayBalance")));
        }

        /// <summary>
        /// Combines the job-level fields from jobInfoRow with the per-sheet columns of the current
        /// reader row and appends the Sheet element to the root. Generate later adds the failure
        /// flags to the returned node.
        /// </summary>
        private XmlNode CreateSheetElement(XmlNode xmlRoot, IDataRecord dataReader,
                                           IJobInformationRow jobInfoRow,
                                           bool bIsFront, int iSheetNumber, bool bActualMode,
                                           int iMinPrintedZone,
                                           int iMaxPrintedZone)
        {
            XmlElement xmlSheet = _xmlDocument.CreateElement("Sheet");
            xmlRoot.AppendChild(xmlSheet);

            xmlSheet.AppendChild(MakeTextElement("Project", jobInfoRow.ProjectName));
            xmlSheet.AppendChild(MakeTextElement("JobName", jobInfoRow.JobName));
            xmlSheet.AppendChild(MakeTextElement("PressName", jobInfoRow.PressName));
            xmlSheet.AppendChild(MakeTextElement("SheetNumber", iSheetNumber.ToString()));
            xmlSheet.AppendChild(MakeTextElement("State", GetSheetTypeString(dataReader)));
            xmlSheet.AppendChild(MakeTextElement("Barcode", GetSheetBarcode(dataReader)));
            // The paper name loses its "(n)" index the same way patch names do.
            xmlSheet.AppendChild(MakeTextElement("Paper", PaperDisplayName(jobInfoRow.PaperName)));
            xmlSheet.AppendChild(MakeTextElement("PaperLibrary", jobInfoRow.PaperGroupName));

            // The start values come from the job's creation time. The end values below come from
            // the sheet's scanning time.
            DateTime jobCreationTime = jobInfoRow.CreationTime;

            // Date and time parts as separate strings
            string strDate = jobCreationTime.Date.ToString().Split(' ')[0];
            // TimeSpan text has the form hh:mm:ss.fffffff, so splitting on '.' drops the fraction;
            // "14:05:09.1230000" becomes "14:05:09". The date text is the culture's date-and-time
            // string cut at its first space.
            string strTime = jobCreationTime.TimeOfDay.ToString().Split('.')[0];

            xmlSheet.AppendChild(MakeTextElement("StartDate", strDate));
            xmlSheet.AppendChild(MakeTextElement("StartTime", strTime));

            //use the sheet Date
            jobCreationTime = dataReader.GetDateTime(dataReader.GetOrdinal("shScanningDateTime"));
            // The same splitting is applied to the sheet scan time.
            strDate = jobCreationTime.Date.ToString().Split(' ')[0];
            strTime = jobCreationTime.TimeOfDay.ToString().Split('.')[0];

            xmlSheet.AppendChild(MakeTextElement("EndDate", strDate));
            xmlSheet.AppendChild(MakeTextElement("EndTime", strTime));


            xmlSheet.AppendChild(
                MakeTextElement("CalibrationStandard", GetCalibrationStandardString(dataReader)));
            xmlSheet.AppendChild(MakeTextElement("DensityMode", jobInfoRow.DensitometricMeasurementCondition.ToString()));
            xmlSheet.AppendChild(MakeTextElement("ColorMode", jobInfoRow.ColorimetricMeasurementCondition.ToString()));
            xmlSheet.AppendChild(MakeTextElement("DensityStatus", jobInfoRow.DensityStatus.ToString()));
            // The illuminant and observer are always written as D50/2, whatever the job settings.
            xmlSheet.AppendChild(MakeTextElement("IllumObs", FileWriterUtil.GetIllumName(EIllumObs.D50_2)));
            xmlSheet.AppendChild(MakeTextElement("JobSide", GetJobSideString(bIsFront)));
            xmlSheet.AppendChild(MakeTextElement("Memo", GetSheetMemo(dataReader)));


            // These are the zone bounds that CreateColorElement pads every attribute to.
            xmlSheet.AppendChild(
                MakeTextElement("MinPrintedZone", iMinPrintedZone.ToString()));
            xmlSheet.AppendChild(
                MakeTextElement("MaxPrintedZone", iMaxPrintedZone.ToString()));

            xmlSheet.AppendChild(MakeTextElement("IsPL", _isPL.ToString()));
            xmlSheet.AppendChild(MakeTextElement("IsNP", _isNP.ToString()));
            // The translated mode name tells the layout whether the Plot values are actuals or
            // differences.
            if (bActualMode)
            {
                xmlSheet.AppendChild(MakeTextElement("DataMode", _resources.GetTranslatedString("Actual")));
            }
            else
            {
                xmlSheet.AppendChild(MakeTextElement("DataMode", _resources.GetTranslatedString("Difference")));
            }

            return xmlSheet;
        }

        /// <summary>
        /// Returns true if any ink-well row for the job's side has a non-null codPLGUID. The front
        /// and back sides use different procedures, and every row is read even after a match.
        /// </summary>
        public bool HasPantoneLiveColors(int jobID, bool isFront)
        {
            using (new ThreadSafeSql())
            {
                bool isPL = false;
                SqlConnection con = ATSIIAppsHelper.GetSqlConnection();
                SqlCommand cmd = null;

                if (isFront)
                {
                    // Top job
                    cmd = new SqlCommand("sp_InkWellsFrontSelect", con);
                }
                else
                {
                    // Bottom job
                    cmd = new SqlCommand("sp_InkWellsBackSelect", con);
                }

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@jbID", SqlDbType.Int).Value = jobID;
                // The timeout is 60 seconds.
                cmd.CommandTimeout = 60;

                SqlDataReader dataReader = cmd.ExecuteReader();
                try
                {
                    // The ordinal is resolved once, before the rows are read.
                    int iPantoneLiveID = dataReader.GetOrdinal("codPLGUID");

                    while (dataReader.Read())
                    {
                        if (dataReader.GetValue(iPantoneLiveID) != DBNull.Value)
                        {
                            isPL = true;
                        }
                    }
                }
                finally
                {
                    // The reader is closed even if a read throws.
                    if (dataReader != null)
                    {
                        dataReader.Close();
                    }
                }

                return isPL;
            }
        }

        /// <summary>
        /// Adds an Ink element with its encounter number, display name and library.
        /// </summary>
        private void CreateInkElement(XmlNode xmlParent, int Number, string Name, string Library)
        {
            XmlElement plElement = _xmlDocument.CreateElement("Ink");
            xmlParent.AppendChild(plElement);

            plElement.AppendChild(MakeTextElement("Number", Number.ToString()));
            plElement.AppendChild(MakeTextElement("Name", Name));
            plElement.AppendChild(MakeTextElement("Library", Library));
        }

        private static string GetJobSideString(bool bIsFront)
        {
            // The side is written as the localized "Top" or "Bottom".
            if (bIsFront)
            {
                return ResourceBundleATSIICore.GetResourceBundle().GetString("Top");
            }
            return ResourceBundleATSIICore.GetResourceBundle().GetString("Bottom");
        }

        /// <summary>
        /// Based on the attribute list returned by report the first time,
        /// this method generate a list of attributes as computation condition.
        /// </summary>
        /// <param name="setAttTypes"> list of attribute </param>
        /// <returns> computation condition in string </returns>
        private static string GetComputation(ICollection setAttTypes)
        {
            // Joins the localized names of the non-null attributes with ", ". For example, two
            // attributes give "name1, name2".
            IEnumerator enumerator = setAttTypes.GetEnumerator();
            System.Text.StringBuilder str = new System.Text.StringBuilder();

            int currentAttribute = 0;
            while (enumerator.MoveNext())
            {
                if (enumerator.Current != null)
                {
                    str.Append(ResourceBundleEAttributeType.GetResourceBundle().GetString(
                        (EAttributeType)enumerator.Current));
                    // The separator is decided against the full collection count, so no comma
                    // follows the last counted entry.
                    if (currentAttribute + 1 < setAttTypes.Count)
                    {
                        str.Append(", ");
                    }
                    currentAttribute++;
                }
            }
            return str.ToString();
        }

        /// <summary>
        /// Creates an element containing a single text node. It is not attached anywhere; the
        /// caller appends it.
        /// </summary>
        private XmlElement MakeTextElement(string strElementName, string strElementValue)
        {
            XmlElement xmlElement = _xmlDocument.CreateElement(strElementName);
            xmlElement.AppendChild(_xmlDocument.CreateTextNode(strElementValue));
            return xmlElement;
        }

        private SqlDataReader GetDataFromDatabase(int ijbID, bool bIsFront, int iSheetNumber, Set setAttTypes,
                                                  AttributeToFieldMapper attributeToFieldMapper)
        {
            // Runs sp_SheetReport for one job, side and sheet. The select and where fragments come
            // from ReportHelper, which is built on the caller's mapper, and Generate consumes the
            // rows.
            using (new ThreadSafeSql())
            {
                // Stored procedure returning the sheet report data.
                SqlCommand cmd = new SqlCommand("sp_SheetReport", _connection);
                cmd.CommandType = CommandType.StoredProcedure;
                // The timeout is 600 seconds.
                cmd.CommandTimeout = 600;

                cmd.Parameters.Add("@jbID", SqlDbType.Int).Value = ijbID;
                // The side is sent as a bit, 1 for front and 0 for back.
                cmd.Parameters.Add("@pssISFront", SqlDbType.Bit).Value = bIsFront ? 1 : 0;
                cmd.Parameters.Add("@snNumber", SqlDbType.Int).Value = iSheetNumber;

                ReportHelper reportHelper = new ReportHelper(attributeToFieldMapper);

                // The selected columns must include every name that CreateFieldOrdinalHash later
                // resolves, or the ordinal lookup in Generate fails.
                string strSelectAttributes = reportHelper.GetSelectQueryByAttributeType(setAttTypes);
                cmd.Parameters.Add("@strSelectAttributes", SqlDbType.NVarChar).Value = strSelectAttributes;

                string strWhereAttributes = reportHelper.GetWhereQueryByAttributeType(setAttTypes);
                cmd.Parameters.Add("@strWhereAttributes", SqlDbType.NVarChar).Value = strWhereAttributes;

                // The caller owns the reader and closes it in its finally block.
                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Builds an element with a text node, the same way MakeTextElement does; it is used for
        /// the localized labels.
        /// </summary>
        private XmlElement CreateValueElement(string elementName, string value)
        {
            XmlElement myElement = _xmlDocument.CreateElement(elementName);
            myElement.AppendChild(_xmlDocument.CreateTextNode(value));
            return myElement;
        }
    }
}
