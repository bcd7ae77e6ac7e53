/*
 * Writes one job as a tab-separated text value file in either an SVF layout or one of the TVF
 * layouts. A constructor or Initialize sets up the writer, the data output mode (spectral or
 * density), the file format, the density collector map and the options object. The public WriteJob
 * stores the job, reads its side-specific parts and hands them to the private WriteJob. That
 * method writes the sections in a fixed order: sheet, press, colorbar and ink information, then
 * one patch table per colorbar built by the virtual Get* helpers. Close or Flush must be called
 * afterwards for buffered text to reach the stream.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ATSIICore.Util;
using ATSIICore.Utility;
#endregion // Using directives

namespace ATSIICore.OutputGenerator
{
    /// <summary>
    /// The format predicates below split EValueFileFormat into three groups: SVF, TVF with an OK
    /// sheet, and TVF with key targets. Formats in none of these groups still get the header and
    /// ink sections but no patch tables.
    /// </summary>
    public class FileWriterSVF
    {
        /// <summary>
        /// The job being written.
        /// </summary>
        private Jobs.Job m_job;
        /// <summary>
        /// The number of significant digits of precision we keep when converting to text.
        /// </summary>
        public const int NUMBER_SIGNIFICANT_DIGITS = 2;
        /// <summary>
        /// Minimum reflectance value.
        /// </summary>
        private const double MIN_REFL = 0;
        /// <summary>
        /// Object used to write to files.
        /// </summary>
        private System.IO.StreamWriter m_writer;
        /// <summary>
        /// Chooses which columns each patch row and patch header carries: SPECTRAL or DENSITY.
        /// </summary>
        private EDataOutputMode m_eDataOutputMode;
        /// <summary>
        /// Chooses between the SVF and TVF branches for sheet selection, headers, ink lines and
        /// patch rows.
        /// </summary>
        private EValueFileFormat m_eValueFileFormat;
        /// <summary>
        /// we now marry the density collector object with an enum to determine the response to be reported
        /// This object encompasses the information provided by an enum
        /// </summary>
        private Density.DensityCollectorMap m_densityCollectorMap;
        /// <summary>
        /// Static, so every instance shares it, and the most recent Initialize call sets it.
        /// GetClosestPaperData reads it through IsAlwaysUseJobPaper, and WriteJob passes it to
        /// SheetFlipDeterminer.
        /// </summary>
        private static PressToolOptionsFromIniFile _pressToolOptionsFromINIFile;
        /// <summary>
        /// To preserve backward compatibility we want to replace 0 with 0.1
        /// 0 is coming for 0nm wavelength so we want to replace 0 with 0.1
        /// </summary>
        private const double ZERO_REPLACEMENT_REFL = 0.1;

        // Some passed in things.
        private string _strFileName;

        /// <summary>
        /// Opens strFileName with FileMode.Create, which creates the file or truncates an existing
        /// one. bIsHandheldSpectroEye is only passed on to Initialize.
        /// </summary>
        public FileWriterSVF(string strFileName,
                              EDataOutputMode dataOutputMode,
                              EValueFileFormat valueFileFormat,
                              Density.DensityCollectorMap densityCollectorMap,
                              bool bIsHandheldSpectroEye,
                              PressToolOptionsFromIniFile pressToolOptionsFromINIFile)
        {
            _strFileName = strFileName;
            // Throws ArgumentNullException before any file is opened. _strFileName has already
            // been assigned, but the object is never returned.
            if (strFileName == null) throw new ArgumentNullException("strFileName");

            // The stream is handed to the StreamWriter built in Initialize, and Close disposes
            // both of them.
            var fileStream = new System.IO.FileStream(strFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            Initialize(fileStream, dataOutputMode, valueFileFormat, densityCollectorMap, bIsHandheldSpectroEye, pressToolOptionsFromINIFile);
        }

        /// <summary>
        /// Creates a writer that writes to the given stream.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="dataOutputMode"></param>
        /// <param name="valueFileFormat"></param>
        protected FileWriterSVF(System.IO.Stream stream,
                                EDataOutputMode dataOutputMode,
                                EValueFileFormat valueFileFormat,
                                Density.DensityCollectorMap densityCollectorMap,
                                bool bIsHandheldSpectroEye, PressToolOptionsFromIniFile pressToolOptionsFromINIFile)
        {
            // Lets a derived class write to any stream, for example an in-memory one, instead of a
            // named file.
            Initialize(stream, dataOutputMode, valueFileFormat, densityCollectorMap, bIsHandheldSpectroEye, pressToolOptionsFromINIFile);
        }

        /// <summary>
        /// Shared setup for both constructors. It wraps the stream in a StreamWriter and stores the
        /// format settings used by every later write.
        /// </summary>
        protected void Initialize(System.IO.Stream stream,
                                EDataOutputMode dataOutputMode,
                                EValueFileFormat valueFileFormat,
                                Density.DensityCollectorMap densityCollectorMap, 
                                bool isHandheldSpectroEye,
                                PressToolOptionsFromIniFile pressToolOptionsFromINIFile)
        {
            // A null stream is rejected here, before any field is set.
            if (stream == null) throw new ArgumentNullException("stream");

            // The text encoding is the one returned by FileWriterUtil.GetEncoder, so every line
            // written through m_writer uses it.
            m_writer = new System.IO.StreamWriter(stream, FileWriterUtil.GetEncoder());
            m_eValueFileFormat = valueFileFormat;
            m_eDataOutputMode = dataOutputMode;
            m_densityCollectorMap = densityCollectorMap;
            // Overwrites the static options for all instances, not just this one.
            _pressToolOptionsFromINIFile = pressToolOptionsFromINIFile;
        }
        /// <summary>
        /// Entry point for writing a whole file. bSheetSide true selects the front side, and a
        /// non-perfecting job accepts only true. The job is kept in m_job because the patch helpers
        /// later ask it about minus paper and paper data.
        /// </summary>
        public void WriteJob(Jobs.Job job, bool bSheetSide, bool bFlipOnPerfectingDefaultSetting, ISVFColorbarSegmentGetter segmentGetter, bool writeCalStandardTag)
        {
            
            if (job == null) throw new ArgumentNullException("job");

            // Must be set before the private WriteJob runs, because WritePatchFileLines,
            // GetClosestPaperData and GetMeasuredDensities read m_job.
            m_job = job;

            // Perfecting jobs have data for both sides, so their accessors are given bSheetSide.
            // Plain jobs use the parameterless overloads.
            Jobs.JobPerfecting jobPerfecting = job as Jobs.JobPerfecting;
            if (jobPerfecting != null)
            {
                // The side flag goes to the colorbar, ink and target accessors and is also passed
                // on as bFront.
                WriteJob(jobPerfecting.GetSheetsModelVisitor(),
                        jobPerfecting.Project,
                        jobPerfecting.GetJobName(),
                        jobPerfecting.GetSheetLength(),
                        jobPerfecting.GetDensityStatus(),
                        jobPerfecting.UsingMinusPaper(),
                        jobPerfecting.GetIllumOBS(),
                        jobPerfecting,
                        jobPerfecting.Press,
                        jobPerfecting.GetNumberOfColorbars(bSheetSide),
                        jobPerfecting.GetColorBarDefinitions(bSheetSide),
                        jobPerfecting.GetColorbarLocation(bSheetSide),
                        jobPerfecting.GetInkWellsInterface(bSheetSide),
                        jobPerfecting.GetTargetColorMap(bSheetSide),
                        jobPerfecting.GetTarTolsWrapper(),
                        bSheetSide,
                        bFlipOnPerfectingDefaultSetting,
                        jobPerfecting.IsPolarized,
                        segmentGetter,
                        writeCalStandardTag,
                        job.GetCalibrationSpaceType(), 
                        job.DensitometricMeasurementCondition,
                        job.ColorimetricMeasurementCondition);
            }
            else
            {
                // A non-perfecting job has only a front side, so asking for the back side throws.
                if (!bSheetSide)
                    throw new System.ApplicationException("Cannot look at back side of non-perfecting job");

                // Same argument list as the perfecting branch, with bFront fixed to true.
                WriteJob(job.GetSheetsModelVisitor(),
                        job.Project,
                        job.GetJobName(),
                        job.GetSheetLength(),
                        job.GetDensityStatus(),
                        job.UsingMinusPaper(),
                        job.GetIllumOBS(),
                        job,
                        job.Press,
                        job.GetNumberOfColorbars(),
                        job.GetColorBarDefinitions(),
                        job.GetColorbarLocation(),
                        job.GetInkWellsInterface(),
                        job.GetTargetColorMap(),
                        job.GetTarTolsWrapper(),
                        true,
                        bFlipOnPerfectingDefaultSetting,
                        job.IsPolarized,
                        segmentGetter, 
                        writeCalStandardTag,
                        job.GetCalibrationSpaceType(), 
                        job.DensitometricMeasurementCondition,
                        job.ColorimetricMeasurementCondition);
            }
        }

        /// <summary>
        /// Writes every section in order: sheet, press, colorbar, ink, then patches. Each section
        /// after the first is separated from the previous one by an empty line.
        /// </summary>
        private void WriteJob(Sheets.SheetsModel shtModel,
                              string strProjectName,
                              string strJobName,
                              double dSheetLength,
                              AlraLio.ColorEnumerations.EDensityStatus denStatus,
                              bool bUsingMinusPaper,
                              AlraLio.ColorEnumerations.EIllumObs illumObs,
                              Sheets.IJobSheetSide jobSheetSide,
                              PressInterface.IPress press,
                              uint uiNumColorBars,
                              ColorBar.ColorBarDefinition[] cbDefs,
                              Jobs.EColorbarLocation colorBarLoc,
                              Inks.InkWellsInterface inkWells,
                              Dictionary<ColorBar.TPatchSignature, Targets.TargetColor> targetColorMap,
                              TargetTolerance.TarTolsWrapper tarTolsWrapper,
                              bool bFront,
                              bool flipOnPerfectingDefaultSetting,
                              bool bIsPolarized,
                              ISVFColorbarSegmentGetter segmentGetter,
                              bool writeCalibrationStandardTag,
                              AlraLio.ColorEnumerations.ECalSpaceType measuredCalSpaceType,
                              AlraLio.ColorEnumerations.DeviceMeasurementCondition densMeasCond,
                              AlraLio.ColorEnumerations.DeviceMeasurementCondition colorimetricMeasCond)
        {
            // Defaults apply when the format needs no sheet: null sheet, sheet number 0, and no
            // measured segments.
            Sheets.Sheet theSheet = null;
            int iSheetNumber = 0;
            // SVF formats and TVFTarget2 use the newest sheet. TVFTarget1, TVFRetarget2 and
            // TVFTarget3 need the OK sheet for this side. The remaining TVF formats use no sheet.
            if (IsSVFFileFormat() || AreKeyTargetsSet())
            {
                // The sheet number written is the element count. For example, with 5 sheets the
                // file says SheetNumber 5 and the data comes from element index 4.
                iSheetNumber = shtModel.GetNumOfElement();
                // The "as" cast yields null when the last element is not a Sheet.
                theSheet = shtModel.GetElement(iSheetNumber-1) as Sheets.Sheet;
            }
            else if (GetTVFModeRequiresOKSheet())
            {
                // The OK sheet is requested for the side being written, so a perfecting job's back
                // side uses its own OK sheet.
                theSheet = shtModel.GetOKSheet(bFront);
                if (theSheet == null)
                    throw new System.ApplicationException("You must have an OK Sheet for TVF Target Mode");
            }

            // Stays null when no sheet was chosen. WritePatchInformation then returns before
            // indexing it, because those formats fall outside its guard.
            ColorBar.MeasuredColorBarSegment[] allColorBarSegments = null;
            if (theSheet != null)
            {
                // The segment getter returns one measured segment per colorbar, indexed in the
                // same order as cbDefs.
                allColorBarSegments = segmentGetter.GetMeasuredColorBarSegment(theSheet);
            }

            // Write the sheet info.
            m_writer.WriteLine("[Sheet Information]");
            // The file version string is fixed regardless of format.
            m_writer.WriteLine("FileVersion:\t2.00");
            m_writer.WriteLine("ProjectName:\t" + strProjectName);
            m_writer.WriteLine("JobName:\t" + strJobName);
            // Adds the sheet number, date, time and mode lines between JobName and SheetSize.
            WriteSheetHeaderInfo(theSheet, iSheetNumber);
            // The sheet length written here is also passed later as the measured sheet width for
            // patch x positions.
            m_writer.WriteLine("SheetSize (mm):\t" + FileWriterUtil.FormatDouble(dSheetLength));
            m_writer.WriteLine("DenStatus:\t" + FileWriterUtil.GetStatusName(denStatus));
            m_writer.WriteLine("MinusPaper:\t" + (bUsingMinusPaper ? "YES" : "NO"));
            m_writer.WriteLine("Ill_Obs:\t" + FileWriterUtil.GetIllumName(illumObs));
            m_writer.WriteLine("Polarization:\t" + (bIsPolarized? "YES" : "NO"));
            m_writer.WriteLine("Aperture Size:\tUnknown");
            // The scan side text comes from FileWriterUtil.GetScanningSide for this sheet side.
            m_writer.WriteLine("Scanside:\t" + FileWriterUtil.GetScanningSide(jobSheetSide));
            if (writeCalibrationStandardTag)
            {
                // Written only when the caller asks for it. The text comes from the calibration
                // space type of the job.
                m_writer.WriteLine("Calibration Standard:\t" + CalibrationSpaceTypeStrings.GetCalSpaceDescription(measuredCalSpaceType));
            }
            // This format always goes through the newest-sheet branch above, so theSheet comes
            // from the sheet model here.
            if (m_eValueFileFormat == EValueFileFormat.SVFPrintCheckPrintOptimizer)
            {
                m_writer.WriteLine("Barcode:\t" + theSheet.Barcode);
            }
            // An empty line ends each section.
            m_writer.WriteLine("");

            // Write the press info.
            m_writer.WriteLine("[Press Information]");
            // Press name, zone count, ink unit count and zone width are taken straight from the
            // press interface.
            m_writer.WriteLine("PressName:\t" + press.GetPressName());
            m_writer.WriteLine("NumberKeys:\t" + press.ZoneCount);
            m_writer.WriteLine("NumberPrintingUnits:\t" + press.GetInkUnits());
            m_writer.WriteLine("KeySize (mm):\t" + FileWriterUtil.FormatDouble(press.ZoneWidth));
            m_writer.WriteLine("");

            // Write the colorbar info.
            m_writer.WriteLine("[Colorbar Information]");

            // The name and position lines are built together so their tab-separated entries stay
            // aligned. One entry per present colorbar follows each label.
            System.Text.StringBuilder strbColorbarName = new System.Text.StringBuilder();
            strbColorbarName.Append("ColorbarName:");
            System.Text.StringBuilder strbColorbarPos = new System.Text.StringBuilder();
            strbColorbarPos.Append("ColorbarPos:");
            // Counts only non-null definitions. For example, 3 slots with slot 1 empty give
            // NumberOfBars 2 and two names.
            int iColorbarsPresent = 0;

            // cbDefs must hold at least uiNumColorBars entries, otherwise indexing throws.
            for (uint i = 0; i < uiNumColorBars; i++)
            {
                ColorBar.ColorBarDefinition cbDef = cbDefs[i];
                if (cbDef != null)
                { 
                    strbColorbarName.Append("\t" + cbDef.Name);

                    // Every colorbar gets the same position text, built from the sheet side's own
                    // front flag and the job's single colorbar location.
                    strbColorbarPos.Append("\t" + GetLocationName(jobSheetSide.IsSheetFront(), colorBarLoc));

                    ++iColorbarsPresent;
                }
            }
            // The count is written after the loop because it is only known once the null slots
            // have been skipped.
            m_writer.WriteLine("NumberOfBars:\t" + iColorbarsPresent);
            m_writer.WriteLine(strbColorbarName.ToString());
            m_writer.WriteLine(strbColorbarPos.ToString());
            m_writer.WriteLine("");

            // Write the ink info.
            WriteInkInformation(inkWells, tarTolsWrapper);

            // Write patch info for each colorbar.
            SheetFlipDeterminer sheetFlipDeterminer = new SheetFlipDeterminer(colorBarLoc, press.GetPressType(), bFront, flipOnPerfectingDefaultSetting, _pressToolOptionsFromINIFile);
            // The flip determiner and the sheet length are what convert each patch's measured
            // start position into the displayed distance in GetPatchInfo.
            WritePatchInformation(uiNumColorBars, cbDefs, targetColorMap, tarTolsWrapper, allColorBarSegments, sheetFlipDeterminer, dSheetLength, densMeasCond, colorimetricMeasCond, bFront);
        }

        /// <summary>
        /// True for both SVF variants. These use the newest sheet and write measured values next to
        /// the targets.
        /// </summary>
        private bool IsSVFFileFormat()
        {
            return m_eValueFileFormat == EValueFileFormat.SVF || m_eValueFileFormat == EValueFileFormat.SVFPrintCheckPrintOptimizer;
        }

        /// <summary>
        /// True for the TVF formats whose targets come from the OK sheet.
        /// </summary>
        private bool GetTVFModeRequiresOKSheet()
        {
            return m_eValueFileFormat == EValueFileFormat.TVFTarget1 ||
                   m_eValueFileFormat == EValueFileFormat.TVFRetarget2 ||
                   m_eValueFileFormat == EValueFileFormat.TVFTarget3;
        }

        /// <summary>
        /// True only for TVFTarget2, which uses the newest sheet like SVF but writes TVF columns.
        /// </summary>
        private bool AreKeyTargetsSet()
        {
            return m_eValueFileFormat == EValueFileFormat.TVFTarget2;
        }

        /// <summary>
        /// Writes one patch table per colorbar that has both a definition and a measured segment.
        /// Derived classes may override it.
        /// </summary>
        protected virtual void WritePatchInformation(uint uiNumColorBars,
                                                     ColorBar.ColorBarDefinition[] cbDefs,
                                                     Dictionary<ColorBar.TPatchSignature, Targets.TargetColor> targetColorMap,
                                                     TargetTolerance.TarTolsWrapper tarTolsWrapper,
                                                     ColorBar.MeasuredColorBarSegment[] colorBarSegments,
                                                     SheetFlipDeterminer sheetFlipDeterminer,
                                                     double dMeasuredSheetWidth,
                                                     AlraLio.ColorEnumerations.DeviceMeasurementCondition densMeasCond,
                                                     AlraLio.ColorEnumerations.DeviceMeasurementCondition colorMeasCond,
                                                     bool bFront)
        {
            // TVFSetup, TVFRetarget1 and TVFRetarget3 fall outside all three groups, so no patch
            // tables are written for them.
            if (!IsSVFFileFormat() && !GetTVFModeRequiresOKSheet() && !AreKeyTargetsSet()) return;

            for (uint uCnt = 0; uCnt < uiNumColorBars; uCnt++)
            {
                ColorBar.ColorBarDefinition _colorbarDef = cbDefs[uCnt];
                // cbDefs and colorBarSegments are parallel arrays. A gap in either one skips that
                // colorbar entirely, including its header.
                if (_colorbarDef == null || colorBarSegments[uCnt] == null) continue;

                // The header must come first so the column captions sit above the rows that
                // follow.
                WritePatchFileLineHeader(_colorbarDef.Name);
                WritePatchFileLines(targetColorMap, tarTolsWrapper, colorBarSegments[uCnt], sheetFlipDeterminer, dMeasuredSheetWidth, densMeasCond, colorMeasCond, bFront);
            }
        }

        /// <summary>
        /// Writes one row per patch. Each row has seven basic columns, followed by columns that
        /// depend on the data output mode and the format group.
        /// </summary>
        protected virtual void WritePatchFileLines(Dictionary<ColorBar.TPatchSignature, Targets.TargetColor> targetColorMap,
                                                   TargetTolerance.TarTolsWrapper tarTolsWrapper,
                                                   ColorBar.MeasuredColorBarSegment cbSegment,
                                                   SheetFlipDeterminer sheetFlipDeterminer,
                                                   double dMeasuredSheetWidth, AlraLio.ColorEnumerations.DeviceMeasurementCondition densMeasCondition,
                                                   AlraLio.ColorEnumerations.DeviceMeasurementCondition colorMeasCond,
                                                   bool bFront)
        {
            System.Collections.IComparer comparer = new ColorBar.ComparerMeasuredPatchNumber();
            // Sorts the segment in place by patch number, so rows come out in patch order. The
            // caller's segment object keeps this new order afterwards.
            cbSegment.Sort(comparer);


            // Collected only when the job uses minus paper. Otherwise the list stays empty and
            // GetClosestPaperData returns the job's paper data.
            var paperPatches = new List<ColorBar.PatchMeasured>();
            if (m_job.UsingMinusPaper())
            {
                foreach (ColorBar.PatchMeasured _patch in cbSegment)
                {
                    // Disabled patches and dud patches are excluded, so they are never used as the
                    // paper reference.
                    if (_patch.Type == ColorBar.EPatchType.PAPER && _patch.Enabled && !_patch.IsDud)
                    {
                        paperPatches.Add(_patch);
                    }
                }
            }

            foreach (ColorBar.PatchMeasured _patch in cbSegment)
            {
                // Basic info for all file formats.
                string strFileLine = GetPatchInfo(_patch, sheetFlipDeterminer, dMeasuredSheetWidth);

                // The seventh column is the density channel letter of the patch's target color, or
                // "--" when the patch has no target.
                strFileLine += "\t" + GetChannel(targetColorMap, _patch.GetTPatchSignature());

                // Any data output mode other than these two leaves the row with only the seven
                // basic columns.
                switch (m_eDataOutputMode)
                {
                    case EDataOutputMode.SPECTRAL:
                        if (IsSVFFileFormat())
                        {
                            // Adds 27 columns, matching the SVF spectral header. The measured
                            // spectral columns are added after the if chain.
                            strFileLine = GetSVFLines(targetColorMap, tarTolsWrapper, densMeasCondition, colorMeasCond, strFileLine, _patch, paperPatches, bFront);
                        }
                        else if (GetTVFModeRequiresOKSheet())
                        {
                            // OK-sheet TVF formats and key-target TVF formats build the same row,
                            // so both branches call the same helper.
                            strFileLine = GetTVF_KeyTarget_Lines(targetColorMap, tarTolsWrapper, densMeasCondition, colorMeasCond, strFileLine, _patch);
                        }
                        else if (AreKeyTargetsSet())
                        {
                            strFileLine = GetTVF_KeyTarget_Lines(targetColorMap, tarTolsWrapper, densMeasCondition, colorMeasCond, strFileLine, _patch);
                        }
                        else
                        {
                            // Reachable only if this method is called for a format that
                            // WritePatchInformation's guard would have filtered out.
                            throw new System.ApplicationException("Patch lines not needed");
                        }

                        // The spectral values go last, after the separator. In TVF rows they sit
                        // under the "Target Spectral" caption but hold the patch's measured
                        // reflectances.
                        strFileLine += "\t";
                        strFileLine += GetMeasuredSpectral(_patch);
                        break;

                    // Density rows have no color columns, only groups of four V, C, M and Y
                    // values.
                    case EDataOutputMode.DENSITY:
                        // These two formats are cases where both the target AND the measured
                        // values are to be output.
                        if (IsSVFFileFormat())
                        {
                            // SVF density rows have three groups of four: difference, target and
                            // measured, in the same order as the header.
                            strFileLine += "\t";
                            strFileLine += GetDensityDifference(targetColorMap, tarTolsWrapper, paperPatches, _patch, densMeasCondition, bFront);
                            strFileLine += "\t";
                            strFileLine += GetTargetDensities(targetColorMap, tarTolsWrapper, _patch, densMeasCondition);
                            strFileLine += "\t";
                            strFileLine += GetMeasuredDensities(paperPatches, _patch, targetColorMap, tarTolsWrapper, densMeasCondition, bFront);
                        }
                        else if (GetTVFModeRequiresOKSheet())
                        {
                            // TVF density rows carry only the target group.
                            strFileLine += "\t";
                            strFileLine += GetTargetDensities(targetColorMap, tarTolsWrapper, _patch, densMeasCondition);
                        }
                        else if (AreKeyTargetsSet())
                        {
                            strFileLine += "\t";
                            strFileLine += GetTargetDensities(targetColorMap, tarTolsWrapper, _patch, densMeasCondition);
                        }
                        else
                        {
                            throw new System.ApplicationException("Patch lines not needed");
                        }
                        break;
                }

                // Each patch produces exactly one output line.
                m_writer.WriteLine(strFileLine);
            }
        }

        /// <summary>
        /// Builds the SVF spectral row body in header order: density difference (4), color
        /// difference (5), target density (4), target color (5), measured density (4) and measured
        /// color (5).
        /// </summary>
        private string GetSVFLines(Dictionary<ColorBar.TPatchSignature, Targets.TargetColor> targetColorMap, TargetTolerance.TarTolsWrapper tarTolsWrapper, AlraLio.ColorEnumerations.DeviceMeasurementCondition densMeasCondition, AlraLio.ColorEnumerations.DeviceMeasurementCondition colorMeasCond, string strFileLine, ColorBar.PatchMeasured patch, List<ColorBar.PatchMeasured> paperPatches, bool bFront)
        {
            string svfLines = strFileLine;
            svfLines += "\t" + GetDensityDifference(targetColorMap, tarTolsWrapper, paperPatches, patch, densMeasCondition, bFront);
            svfLines += "\t" + GetColorDifference(targetColorMap, tarTolsWrapper, patch, colorMeasCond);
            svfLines += "\t" + GetTargetDensities(targetColorMap, tarTolsWrapper, patch, densMeasCondition);
            svfLines += "\t" + GetTargetColors(targetColorMap, tarTolsWrapper, patch.GetTPatchSignature(), colorMeasCond);
            svfLines += "\t" + GetMeasuredDensities(paperPatches, patch, targetColorMap, tarTolsWrapper, densMeasCondition, bFront);
            svfLines += "\t" + GetMeasuredColors(patch);

            return svfLines;
        }

        /// <summary>
        /// Builds the TVF row body: target density (4 columns), then target color (5 columns).
        /// </summary>
        private string GetTVF_KeyTarget_Lines(Dictionary<ColorBar.TPatchSignature, Targets.TargetColor> targetColorMap, TargetTolerance.TarTolsWrapper tarTolsWrapper, AlraLio.ColorEnumerations.DeviceMeasurementCondition densMeasCondition, AlraLio.ColorEnumerations.DeviceMeasurementCondition colorMeasCond, string strFileLine, ColorBar.PatchMeasured patch)
        {
            string tvfLines = strFileLine;
            tvfLines += "\t";
            tvfLines += GetTargetDensities(targetColorMap, tarTolsWrapper, patch, densMeasCondition);
            tvfLines += "\t";
            tvfLines += GetTargetColors(targetColorMap, tarTolsWrapper, patch.GetTPatchSignature(), colorMeasCond);
            return tvfLines;
        }

        /// <summary>
        /// Gives the reflectance columns. Each value is rounded with NUMBER_SIGNIFICANT_DIGITS and
        /// followed by a tab, so the string ends in a tab.
        /// </summary>
        protected virtual string GetMeasuredSpectral(ColorBar.PatchMeasured patch)
        {
            ColorData measData = patch.MeasuredColorData;

            string strRefl = "";

            if (measData.IsReflsAvailable())
            {
                foreach (double refl in measData.GetRefls())
                {
                    double roundedRefl = AlraLio.Utility.Calculators.MathEx.Round(refl, NUMBER_SIGNIFICANT_DIGITS);
                    strRefl += FileWriterUtil.FormatDouble(roundedRefl) + "\t";
                }
            }
            else
            {
                // Without reflectances, writes 31 "--" placeholders, one for each wavelength from
                // 400 to 700 in steps of 10, so the row still lines up with the 31 wavelength
                // captions.
                for (int i = 400; i <= 700; i += 10)
                {
                    strRefl += "--\t";
                }
            }

            return strRefl;
        }

        /// <summary>
        /// Formats the measured L, a, b, C and h as five tab-separated columns, using the rounded
        /// values from the ref overload.
        /// </summary>
        protected virtual string GetMeasuredColors(ColorBar.PatchMeasured patch)
        {
            AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD tLabValue = new AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD();
            AlraLio.ColorEnumerations.ColorStructs.CIELCHCOORD tLCHValue = new AlraLio.ColorEnumerations.ColorStructs.CIELCHCOORD();

            GetMeasuredColors(patch, ref tLabValue, ref tLCHValue);

            return FileWriterUtil.FormatDouble(tLabValue.L) + "\t" +
                    FileWriterUtil.FormatDouble(tLabValue.a) + "\t" +
                    FileWriterUtil.FormatDouble(tLabValue.b) + "\t" +
                    FileWriterUtil.FormatDouble(tLCHValue.C) + "\t" +
                    FileWriterUtil.FormatDouble(tLCHValue.h);
        }

        /// <summary>
        /// Chooses the paper reference for minus-paper densities. The job's paper for the side is
        /// the default. A paper patch in the same zone wins outright. Otherwise the paper patch
        /// nearest by leftmost start position is used.
        /// </summary>
        protected ColorData GetClosestPaperData(List<ColorBar.PatchMeasured> paperPatches, ColorBar.PatchMeasured patch, bool isFront)
        {
            // Returned as is when the option forces job paper or when no paper patch qualifies.
            ColorData computeColorData = m_job.GetPaperColorData(isFront);
            if (IsAlwaysUseJobPaper())
                return computeColorData;

            // A paper patch whose distance exceeds this value never replaces the job paper.
            double differenceLeftmostStartPos = 10000;


            // Example: a patch in zone 4 at position 250, with paper patches in zone 3 at 100 and
            // zone 5 at 300. The distances are 150, then 50, so the paper patch at 300 is chosen.
            foreach (ColorBar.PatchMeasured paper_patch in paperPatches)
            {
                // A zone match stops the search, even if a closer patch in another zone was seen
                // earlier.
                if (paper_patch.ZoneNumber == patch.ZoneNumber)
                {
                    computeColorData = paper_patch.MeasuredColorData;
                    break;
                }

                double difference = Math.Abs(
                    paper_patch.MeasuredLeftmostStartPos - patch.MeasuredLeftmostStartPos);

                // Using <= means that on equal distances the later paper patch in sorted order
                // wins.
                if (difference <= differenceLeftmostStartPos)
                {
                    differenceLeftmostStartPos = difference;
                    computeColorData = paper_patch.MeasuredColorData;
                }
            }

            return computeColorData;
        }

        /// <summary>
        /// Reads the shared static options set by the most recent Initialize.
        /// </summary>
        private bool IsAlwaysUseJobPaper()
        {
            return _pressToolOptionsFromINIFile.GetAlwaysUseJobPaperForCalculations();

        }

        /// <summary>
        /// Uses a zeroed density struct, the closest paper data and the patch's own zone, then
        /// returns the formatted four-column string.
        /// </summary>
        protected virtual string GetMeasuredDensities(List<ColorBar.PatchMeasured> paperPatches, ColorBar.PatchMeasured patch,
            Dictionary<ColorBar.TPatchSignature, Targets.TargetColor> targetColorMap,
            TargetTolerance.TarTolsWrapper tarTolsWrapper, AlraLio.ColorEnumerations.DeviceMeasurementCondition densMeasCondition, bool bFront)
        {
            AlraLio.ColorEnumerations.ColorStructs.DENSITYSTRUCT_NS tMeasuredDensities = new AlraLio.ColorEnumerations.ColorStructs.DENSITYSTRUCT_NS();

            return GetMeasuredDensities(ref tMeasuredDensities, GetClosestPaperData(paperPatches, patch, bFront), patch, patch.ZoneNumber, targetColorMap, tarTolsWrapper, densMeasCondition, bFront);
        }

        /// <summary>
        /// Gives the five target color columns, or five "--" when the patch signature has no target
        /// color.
        /// </summary>
        protected virtual string GetTargetColors(Dictionary<ColorBar.TPatchSignature, Targets.TargetColor> targetColorMap, TargetTolerance.TarTolsWrapper tolTarsWrapper, ColorBar.TPatchSignature tps,
            AlraLio.ColorEnumerations.DeviceMeasurementCondition colorMeasCond)
        {
            string strRetVal = "--\t--\t--\t--\t--";

            AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD tLabValue = new AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD();
            AlraLio.ColorEnumerations.ColorStructs.CIELCHCOORD tLCHValue = new AlraLio.ColorEnumerations.ColorStructs.CIELCHCOORD();
            double actionTol = 0;
            double controlTol = 0;
            // The options argument is not passed, so the tolerance outputs stay 0 and are not used
            // here.
            if (GetTargetColors(targetColorMap, tolTarsWrapper, tps, colorMeasCond, ref tLabValue, ref tLCHValue, ref actionTol, ref controlTol))
            {
                strRetVal = (FileWriterUtil.FormatDouble(tLabValue.L) + "\t" +
                             FileWriterUtil.FormatDouble(tLabValue.a) + "\t" +
                             FileWriterUtil.FormatDouble(tLabValue.b) + "\t" +
                             FileWriterUtil.FormatDouble(tLCHValue.C) + "\t" +
                             FileWriterUtil.FormatDouble(tLCHValue.h));
            }

            return strRetVal;
        }

        /// <summary>
        /// Gives the four target density columns. The target appears only in the column of the
        /// target's density response, and all four are "--" when no target exists.
        /// </summary>
        protected virtual string GetTargetDensities(Dictionary<ColorBar.TPatchSignature, Targets.TargetColor> targetColorMap, TargetTolerance.TarTolsWrapper tarTolsWrapper, ColorBar.PatchMeasured patch,
            AlraLio.ColorEnumerations.DeviceMeasurementCondition densMeasCond)
        {
            string strRetVal = "--\t--\t--\t--";

            double dTargetDensity = 0;
            double ActionTol = 0;
            AlraLio.ColorEnumerations.EDensityResponse densityResponse = AlraLio.ColorEnumerations.EDensityResponse.None;
            double ControlTol = -1;    // negative as a flag
            // Arguments bind by position. The local named ControlTol receives the target density,
            // dTargetDensity receives the action tolerance and ActionTol receives the control
            // tolerance, so the value formatted below is the target density.
            if (GetTargetDensity(targetColorMap, tarTolsWrapper, patch.GetTPatchSignature(), patch.ZoneNumber, densMeasCond, ref densityResponse, ref ControlTol, ref dTargetDensity, ref ActionTol))
            {
                // Example: a Cyan target of 1.45 gives "--", then 1.45 in the C column, then "--",
                // "--".
                strRetVal = FormatSingleDensityString(densityResponse, ControlTol);
            }

            return strRetVal;
        }

        /// <summary>
        /// Gives measured minus target for L, a, b, C and h. Both sides use rounded Lab values, and
        /// the hue difference is a plain subtraction of angles. Falls back to five "--" when there
        /// is no target.
        /// </summary>
        protected virtual string GetColorDifference(Dictionary<ColorBar.TPatchSignature, Targets.TargetColor> targetColorMap, TargetTolerance.TarTolsWrapper tarTolsWrapper, ColorBar.PatchMeasured patch,
            AlraLio.ColorEnumerations.DeviceMeasurementCondition colorMeasCond)
        {
            string strRetVal = "--\t--\t--\t--\t--";

            // Measured color.
            AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD tLabValueMeasured = new AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD();
            AlraLio.ColorEnumerations.ColorStructs.CIELCHCOORD tLCHValueMeasured = new AlraLio.ColorEnumerations.ColorStructs.CIELCHCOORD();

            // Measured values are read before the target lookup, so this runs even when the result
            // ends up as "--".
            GetMeasuredColors(patch, ref tLabValueMeasured, ref tLCHValueMeasured);

            // Target color.
            AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD tLabValueTarget = new AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD();
            AlraLio.ColorEnumerations.ColorStructs.CIELCHCOORD tLCHValueTarget = new AlraLio.ColorEnumerations.ColorStructs.CIELCHCOORD();

            double actionTol = 0;
            double controlTol = 0;
            if (GetTargetColors(targetColorMap, tarTolsWrapper, patch.GetTPatchSignature(), colorMeasCond, ref tLabValueTarget, ref tLCHValueTarget, ref actionTol, ref controlTol))
            {
                // Example: measured L 50.12 with target L 52 gives -1.88 in the first column.
                strRetVal = (FileWriterUtil.FormatDouble(tLabValueMeasured.L - tLabValueTarget.L) + "\t" +
                             FileWriterUtil.FormatDouble(tLabValueMeasured.a - tLabValueTarget.a) + "\t" +
                             FileWriterUtil.FormatDouble(tLabValueMeasured.b - tLabValueTarget.b) + "\t" +
                             FileWriterUtil.FormatDouble(tLCHValueMeasured.C - tLCHValueTarget.C) + "\t" +
                             FileWriterUtil.FormatDouble(tLCHValueMeasured.h - tLCHValueTarget.h));
            }

            return strRetVal;
        }

        /// <summary>
        /// Resolves a target's Lab and LCh and, when options are given, its delta E tolerances.
        /// Returns false only when the patch signature has no target color.
        /// </summary>
        public static bool GetTargetColors(Dictionary<ColorBar.TPatchSignature, Targets.TargetColor> targetColorMap, TargetTolerance.TarTolsWrapper tarTolsWrapper, ColorBar.TPatchSignature tps,
            AlraLio.ColorEnumerations.DeviceMeasurementCondition colorMeasCond, ref AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD tLabValue, ref AlraLio.ColorEnumerations.ColorStructs.CIELCHCOORD tLCHValue, ref double actionTol, ref double controlTol,
            PressToolOptionsFromIniFile ptoFromIni = null)
        {
            Targets.TargetColor _targetColor = GetTargetColor(targetColorMap, tps);
            if (_targetColor == null) return false;

            // Solid and paper targets use their stored color data for the colorimetric measurement
            // condition.
            if (_targetColor.ColorType == ColorBar.EPatchType.SOLID || _targetColor.ColorType == ColorBar.EPatchType.PAPER)
            {
                tLabValue = _targetColor.ColorDataFor(colorMeasCond).GetLab();
            }
            // support for dynamic target colors
            else if (tarTolsWrapper.HasTarTol(_targetColor.ColorName, EAttributeType.ATTRIBUTE_L) &&
                tarTolsWrapper.HasTarTol(_targetColor.ColorName, EAttributeType.ATTRIBUTE_A) &&
                tarTolsWrapper.HasTarTol(_targetColor.ColorName, EAttributeType.ATTRIBUTE_B))
            {
                TargetTolerance.TarTol tL = tarTolsWrapper.GetTarTol(_targetColor.ColorName, EAttributeType.ATTRIBUTE_L);
                TargetTolerance.TarTol ta = tarTolsWrapper.GetTarTol(_targetColor.ColorName, EAttributeType.ATTRIBUTE_A);
                TargetTolerance.TarTol tb = tarTolsWrapper.GetTarTol(_targetColor.ColorName, EAttributeType.ATTRIBUTE_B);
                // Passes 1 as the first GetTarget argument, where the density lookups pass a zone
                // number.
                tLabValue = new AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD(tL.GetTarget(1, colorMeasCond), ta.GetTarget(1, colorMeasCond), tb.GetTarget(1, colorMeasCond));
            }
            else
            {
                tLabValue = _targetColor.GetCombinedColorWithDefaultPaper().GetLab();
            }

            // Rounding happens before the LCh conversion, so C and h are derived from the rounded
            // Lab.
            tLabValue.L = AlraLio.Utility.Calculators.MathEx.Round(tLabValue.L, NUMBER_SIGNIFICANT_DIGITS);
            tLabValue.a = AlraLio.Utility.Calculators.MathEx.Round(tLabValue.a, NUMBER_SIGNIFICANT_DIGITS);
            tLabValue.b = AlraLio.Utility.Calculators.MathEx.Round(tLabValue.b, NUMBER_SIGNIFICANT_DIGITS);

            if (ptoFromIni != null)
            {
                // Picks the tolerance attribute that matches the configured delta E formula, with
                // the Lab delta E attribute as the default.
                EDeltaECalculation typeOfDeltaE = ptoFromIni.GetDeltaECalculation();
                EAttributeType eAttribute = EAttributeType.ATTRIBUTE_DELTAE_LAB;

                if (typeOfDeltaE == EDeltaECalculation.CIE_2000)
                    eAttribute = EAttributeType.ATTRIBUTE_DELTAE_CIE2000;
                if (typeOfDeltaE == EDeltaECalculation.CIE_94)
                    eAttribute = EAttributeType.ATTRIBUTE_DELTAE_CIE94;
                if (typeOfDeltaE == EDeltaECalculation.CMC)
                    eAttribute = EAttributeType.ATTRIBUTE_DELTAE_CMC;

                // When no tolerance exists for that attribute, the caller's actionTol and
                // controlTol keep their incoming values.
                if (tarTolsWrapper.HasTarTol(_targetColor.ColorName, eAttribute))
                {

                    actionTol = tarTolsWrapper.GetTarTol(_targetColor.ColorName, eAttribute).
                        GetActionToleranceDelta(colorMeasCond);

                    controlTol = tarTolsWrapper.GetTarTol(_targetColor.ColorName, eAttribute).
                        GetControlToleranceDelta(colorMeasCond);
                }
            }
            // tLabValue is passed by ref, and the returned LCh overwrites the caller's tLCHValue.
            tLCHValue = AlraLio.ColorMath.ColorLib.CIELabToCIELCh(ref tLabValue);
            return true;
        }

        /// <summary>
        /// Returns null instead of throwing when the signature is missing from the map.
        /// </summary>
        public static Targets.TargetColor GetTargetColor(IDictionary<ColorBar.TPatchSignature, Targets.TargetColor> hash, ColorBar.TPatchSignature tps)
        {
            return !hash.ContainsKey(tps) ? null : hash[tps];
        }

        /// <summary>
        /// Converts the unrounded Lab to LCh first, so C and h come from full-precision values and
        /// are only rounded afterwards.
        /// </summary>
        protected virtual void GetMeasuredColors(ColorBar.PatchMeasured patch, ref AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD tLabValue, ref AlraLio.ColorEnumerations.ColorStructs.CIELCHCOORD tLCHValue)
        {
            // Keep track of un-rounded value for conversion calculations.
            tLabValue = patch.MeasuredColorData.GetLab();
            // A separate copy is made so the LCh conversion sees the unrounded values even after
            // tLabValue is rounded below.
            AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD tLabValueUnrounded = new AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD(tLabValue.L, tLabValue.a, tLabValue.b);

            tLCHValue = AlraLio.ColorMath.ColorLib.CIELabToCIELCh(ref tLabValueUnrounded);

            // Apply rounding.
            tLabValue.L = AlraLio.Utility.Calculators.MathEx.Round(tLabValue.L, NUMBER_SIGNIFICANT_DIGITS);
            // The LCh lightness is set to the rounded L, so both structures report the same L.
            tLCHValue.L = tLabValue.L;
            tLabValue.a = AlraLio.Utility.Calculators.MathEx.Round(tLabValue.a, NUMBER_SIGNIFICANT_DIGITS);
            tLabValue.b = AlraLio.Utility.Calculators.MathEx.Round(tLabValue.b, NUMBER_SIGNIFICANT_DIGITS);
            tLCHValue.C = AlraLio.Utility.Calculators.MathEx.Round(tLCHValue.C, NUMBER_SIGNIFICANT_DIGITS);
            tLCHValue.h = AlraLio.Utility.Calculators.MathEx.Round(tLCHValue.h, NUMBER_SIGNIFICANT_DIGITS);
        }

        /// <summary>
        /// Builds the six basic columns of a patch row. The constant named colon actually holds a
        /// tab.
        /// </summary>
        protected virtual string GetPatchInfo(ColorBar.PatchMeasured patch, SheetFlipDeterminer sheetFlipDeterminer, double dMeasuredSheetWidth)
        {
            const string colon = "\t";
            int iPatchNumber = patch.PatchNumber;
            int iKeyNumber = patch.ZoneNumber;
            // The distance comes from FileWriterUtil.GetDisplayXPosition, using the flip
            // determiner and the sheet width passed in.
            double dLeftXPos = FileWriterUtil.GetDisplayXPosition(sheetFlipDeterminer, patch.MeasuredLeftmostStartPos, dMeasuredSheetWidth);

            string strPatchType = GetPatchTypeString(patch);
            string strPrintingUnit = GetPatchPrintingUnitString(patch);

            // The dud flag is written as the literal TRUE or FALSE.
            string strDudFlag = patch.IsDud ? "TRUE" : "FALSE";

            return iPatchNumber + colon + iKeyNumber + colon + FileWriterUtil.FormatDouble(dLeftXPos) + colon
                + strPatchType + colon + strPrintingUnit + colon + strDudFlag;
        }

        /// <summary>
        /// Paper patches report unit "1" and unused patches report "--". Other patches list up to
        /// three ink wells joined by "+", for example wells 2 and 5 give "2+5", and a patch with no
        /// wells gives an empty string.
        /// </summary>
        public static string GetPatchPrintingUnitString(ColorBar.PatchMeasured patch)
        {
            if (patch.Type == ColorBar.EPatchType.PAPER)
            {
                return "1";
            }
            else if (patch.Type == ColorBar.EPatchType.NOT_USED)
            {
                return "--";
            }
            else
            {
                string _strPrintingUnit = "";
                int _numInkWells = patch.NumberOfInkWells;
                int[] _inkWells = patch.GetInkwellsForPatch();
                if (_numInkWells > 0) _strPrintingUnit += _inkWells[0];
                if (_numInkWells > 1) _strPrintingUnit += ("+" + _inkWells[1]);
                // Only the first three wells are written, even if NumberOfInkWells is larger.
                if (_numInkWells > 2) _strPrintingUnit += ("+" + _inkWells[2]);

                return _strPrintingUnit;
            }
        }

        /// <summary>
        /// Maps the patch type to its file label. Tints carry their percent, for example "Tint50",
        /// and gray tints carry all three percents, for example "Gray50-40-40".
        /// </summary>
        public static string GetPatchTypeString(ColorBar.PatchMeasured patch)
        {
            switch (patch.Type)
            {
                case ColorBar.EPatchType.SOLID: return "Solid";
                case ColorBar.EPatchType.TINT: return "Tint" + patch.GetTPatchSignature().ITintPercent1;
                case ColorBar.EPatchType.OVERPRINT: return "Overprint";
                case ColorBar.EPatchType.GRAYSOLID: return "3overprint";
                // Overprint tints share the plain "Overprint" label, so the two types look the
                // same in the file.
                case ColorBar.EPatchType.OVERPRINTTINT: return "Overprint";
                case ColorBar.EPatchType.GRAYTINT:
                    {
                        return "Gray" + patch.GetTPatchSignature().ITintPercent1 + "-" +
                                        patch.GetTPatchSignature().ITintPercent2 + "-" +
                                        patch.GetTPatchSignature().ITintPercent3;
                    }
                case ColorBar.EPatchType.PAPER: return "Paper";
                case ColorBar.EPatchType.NOT_USED: return "Unused";
                default: return "Unknown";
            }
        }

        /// <summary>
        /// Gives measured minus target density in the column of the target's response, or four "--"
        /// when there is no target. For example, measured C 1.52 against target 1.45 gives 0.07 in
        /// the C column.
        /// </summary>
        protected virtual string GetDensityDifference(Dictionary<ColorBar.TPatchSignature, Targets.TargetColor> targetColorMap,
            TargetTolerance.TarTolsWrapper tarTolsWrapper, List<ColorBar.PatchMeasured> paperPatches, ColorBar.PatchMeasured patch,
            AlraLio.ColorEnumerations.DeviceMeasurementCondition densMeasCond, bool bFront)
        {
            string strRetVal = "--\t--\t--\t--";

            AlraLio.ColorEnumerations.ColorStructs.DENSITYSTRUCT_NS tMeasuredDensities = new AlraLio.ColorEnumerations.ColorStructs.DENSITYSTRUCT_NS();

            // Called only for its side effect of filling tMeasuredDensities through ref. The
            // returned string is discarded.
            GetMeasuredDensities(ref tMeasuredDensities, GetClosestPaperData(paperPatches, patch, bFront), patch, patch.ZoneNumber,
                targetColorMap, tarTolsWrapper, densMeasCond, bFront);

            // Helper function.
            double dTargetDensity = 0;
            double ActionTol = 0;
            AlraLio.ColorEnumerations.EDensityResponse densityResponse = AlraLio.ColorEnumerations.EDensityResponse.None;
            double ControlTol = -1;    // negative as a flag

            // Positional binding again puts the target density into the local named ControlTol,
            // which is the value subtracted below.
            if (GetTargetDensity(targetColorMap, tarTolsWrapper, patch.GetTPatchSignature(), patch.ZoneNumber, densMeasCond, ref densityResponse, ref ControlTol, ref dTargetDensity, ref ActionTol))
            {
                double dDensityDelta = 0;

                // A response outside these four leaves the delta at 0. FormatSingleDensityString
                // then writes "--" in all four columns, for example for None.
                switch (densityResponse)
                {
                    case AlraLio.ColorEnumerations.EDensityResponse.Visual:
                        dDensityDelta = tMeasuredDensities.v - ControlTol;
                        break;

                    case AlraLio.ColorEnumerations.EDensityResponse.Cyan:
                        dDensityDelta = tMeasuredDensities.c - ControlTol;
                        break;

                    case AlraLio.ColorEnumerations.EDensityResponse.Magenta:
                        dDensityDelta = tMeasuredDensities.m - ControlTol;
                        break;

                    case AlraLio.ColorEnumerations.EDensityResponse.Yellow:
                        dDensityDelta = tMeasuredDensities.y - ControlTol;
                        break;
                }

                strRetVal = FormatSingleDensityString(densityResponse, dDensityDelta);
            }


            return strRetVal;
        }

        /// <summary>
        /// A specialized format method that takes the density response and parallels it with the appropriate double value
        /// </summary>
        /// <param name="densityResponse"></param>
        /// <param name="dDensity"></param>
        /// <returns></returns>
        protected virtual string FormatSingleDensityString(AlraLio.ColorEnumerations.EDensityResponse densityResponse, double dDensity)
        {
            // Copies one value into all four channels, so FormatMultiDensityString with bShowAll
            // false can pick whichever channel the response names.
            AlraLio.ColorEnumerations.ColorStructs.DENSITYSTRUCT_NS tDensities = new AlraLio.ColorEnumerations.ColorStructs.DENSITYSTRUCT_NS();

            tDensities.v = tDensities.c = tDensities.y = tDensities.m = dDensity;

            return FormatMultiDensityString(densityResponse, tDensities, false);
        }

        /// <summary>
        /// Fills the target density, action tolerance and control tolerance for a patch. Returns
        /// false only when the signature has no target color. The density response always comes
        /// from the target color.
        /// </summary>
        public static bool GetTargetDensity(Dictionary<ColorBar.TPatchSignature, Targets.TargetColor> targetColorMap, TargetTolerance.TarTolsWrapper tarTolsWrapper, ColorBar.TPatchSignature tps,
            int iZoneNumber, AlraLio.ColorEnumerations.DeviceMeasurementCondition densMeasurementCondition, ref AlraLio.ColorEnumerations.EDensityResponse densityResponse, ref double dTargetDensity, ref double ActionTol, ref double ControlTol)
        {
            Targets.TargetColor _targetColor = GetTargetColor(targetColorMap, tps);
            if (_targetColor == null) return false;

            // Non-gray patches read the density target tolerance of the target color for the given
            // zone and measurement condition.
            if (tps.PatchType != ColorBar.EPatchType.GRAYTINT)
            {
                TargetTolerance.TarTol tarTol = tarTolsWrapper.GetTarTol(_targetColor.ColorName, EAttributeType.ATTRIBUTE_DENSITY);
                dTargetDensity = tarTol.GetTarget(iZoneNumber, densMeasurementCondition);
                ActionTol = tarTol.GetActionToleranceDelta(densMeasurementCondition);
                ControlTol = tarTol.GetControlToleranceDelta(densMeasurementCondition);
            }
            else
            {
                // Gray tints start from the visual density of the target combined with the default
                // paper. If a G7 neutral density tolerance exists, it replaces that target and
                // also sets the tolerances.
                ColorData _colorData = _targetColor.GetCombinedColorWithDefaultPaper();
                dTargetDensity = _colorData.GetDensity(AlraLio.ColorEnumerations.EDensityResponse.Visual);

                // Without the G7 tolerance, ActionTol and ControlTol keep whatever the caller
                // passed in.
                if (tarTolsWrapper.HasTarTol(_targetColor.ColorName, EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY))
                {
                    TargetTolerance.TarTol dTarget = tarTolsWrapper.GetTarTol(_targetColor.ColorName, EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY);
                    dTargetDensity = dTarget.GetTarget(iZoneNumber, densMeasurementCondition);
                    ActionTol = dTarget.GetActionToleranceDelta(densMeasurementCondition);
                    ControlTol = dTarget.GetControlToleranceDelta(densMeasurementCondition);
                }
            }
            densityResponse = _targetColor.DensityResponse;
            return true;
        }

        /// <summary>
        /// Fills tMeasuredDensities through ref and returns four formatted columns. Values appear
        /// only when the density collector map holds the patch signature and has a value for the
        /// zone. All four are "--" when the zone has no value.
        /// </summary>
        protected virtual string GetMeasuredDensities(ref AlraLio.ColorEnumerations.ColorStructs.DENSITYSTRUCT_NS tMeasuredDensities, ColorData paperData, ColorBar.PatchMeasured patch, int iZoneNumber, Dictionary<ColorBar.TPatchSignature, Targets.TargetColor> targetColorMap,
            TargetTolerance.TarTolsWrapper tarTolsWrapper, AlraLio.ColorEnumerations.DeviceMeasurementCondition densMeasCondition, bool bFront)
        {
            // None combined with bShowAll false makes FormatMultiDensityString write four "--".
            const AlraLio.ColorEnumerations.EDensityResponse noResponseDontShowAll = AlraLio.ColorEnumerations.EDensityResponse.None;

            ColorBar.TPatchSignature tps = patch.GetTPatchSignature();

            // assert that the tps is in the density collector map
            if (m_densityCollectorMap.ContainsKey(tps))
            {
                // grab the collector based on the patch signature in tps
                Density.DensityCollector densityCollector = m_densityCollectorMap[tps];
                // Any exception in this block, including the ArgumentOutOfRangeException from
                // CheckForKeyTarget, ends in the catch below. That catch prints all four channels
                // of the struct as it stands at that point.
                try
                {
                    // If we have a value for this zone number, then we have values for all keys.
                    // If not we want to print "--"
                    if (densityCollector.HasValue(iZoneNumber))
                    {
                        // Measured densities are taken straight from the patch first. Minus paper,
                        // rounding and key targets then adjust them in that order.
                        tMeasuredDensities = patch.MeasuredColorData.GetDensity();

                        // Paper patches themselves are never reduced by paper data.
                        if (m_job.UsingMinusPaper() && (patch.Type != ColorBar.EPatchType.PAPER))
                        {
                            // When no paper data was found, falls back to the job's paper target
                            // under the job's densitometric measurement condition. If the job has
                            // no paper, the empty data is used as is.
                            if (paperData.IsNull())
                            {
                                Targets.TargetColor paper = m_job.GetPaper(bFront);
                                if (paper != null)
                                    paperData = paper.ColorDataFor(m_job.DensitometricMeasurementCondition);
                            }

                            tMeasuredDensities = new ATSIICore.Util.ColorCalculator().GetDensities(patch.MeasuredColorData, paperData);
                        }


                        // Rounding happens before the key target check, so a substituted key
                        // target value is written unrounded.
                        tMeasuredDensities.v = AlraLio.Utility.Calculators.MathEx.Round(tMeasuredDensities.v, NUMBER_SIGNIFICANT_DIGITS);
                        tMeasuredDensities.c = AlraLio.Utility.Calculators.MathEx.Round(tMeasuredDensities.c, NUMBER_SIGNIFICANT_DIGITS);
                        tMeasuredDensities.m = AlraLio.Utility.Calculators.MathEx.Round(tMeasuredDensities.m, NUMBER_SIGNIFICANT_DIGITS);
                        tMeasuredDensities.y = AlraLio.Utility.Calculators.MathEx.Round(tMeasuredDensities.y, NUMBER_SIGNIFICANT_DIGITS);

                        // Only TVFTarget2 and TVFTarget3 replace the response channel with the
                        // zone's key target.
                        if (m_eValueFileFormat.In(EValueFileFormat.TVFTarget2, EValueFileFormat.TVFTarget3))
                        {
                            tMeasuredDensities = CheckForKeyTarget(tMeasuredDensities, tps, iZoneNumber, targetColorMap, tarTolsWrapper, densMeasCondition, bFront);
                        }
                        // bShowAll is true, so all four channels are written and the dominant
                        // response does not affect the text.
                        return FormatMultiDensityString(densityCollector.DominantResponse, tMeasuredDensities, true);
                    }
                    else
                    {
                        return FormatMultiDensityString(noResponseDontShowAll, tMeasuredDensities, false);
                    }
                }
                catch
                {
                    // if we can't get the key response then assume visual
                    return FormatMultiDensityString(noResponseDontShowAll, tMeasuredDensities, true);
                }
            }
            else
            {
                // if the tps isn't in the density collector map, pretend it's not there
                // the color measurement setup assumes that the tps will be in the DensityCollectorMap the ATSII does not
                // for the v2 cube color value file. Density, Spectral, TVF, and old Presense color profile are not affected
                // by this exception.
                return FormatMultiDensityString(noResponseDontShowAll, tMeasuredDensities, true);
            }
        }

        /// <summary>
        /// For a zone that has a key target on this side, replaces the measured value in the
        /// target's response channel with that target. The map indexer throws if the signature is
        /// absent, and any response other than V, C, M or Y throws.
        /// </summary>
        private static AlraLio.ColorEnumerations.ColorStructs.DENSITYSTRUCT_NS CheckForKeyTarget(AlraLio.ColorEnumerations.ColorStructs.DENSITYSTRUCT_NS tMeasuredDensities,
                                                                        ColorBar.TPatchSignature tps,
                                                                        int iZoneNumber,
                                                                        Dictionary<ColorBar.TPatchSignature,
                                                                        Targets.TargetColor> targetColorMap,
                                                                        TargetTolerance.TarTolsWrapper tarTolsWrapper,
                                                                        AlraLio.ColorEnumerations.DeviceMeasurementCondition densMeasCondition,
                                                                        bool bFront)
        {
            Targets.TargetColor tarColor = targetColorMap[tps];
            if (tarTolsWrapper.HasKeyTargetForZone(tarColor.ColorName, iZoneNumber, bFront, EAttributeType.ATTRIBUTE_DENSITY))
            {
                double target = tarTolsWrapper.GetTarTol(tarColor.ColorName, EAttributeType.ATTRIBUTE_DENSITY).GetTarget(iZoneNumber, densMeasCondition);
                switch (tarColor.DensityResponse)
                {
                    case AlraLio.ColorEnumerations.EDensityResponse.Visual:
                        tMeasuredDensities.v = target;
                        break;
                    case AlraLio.ColorEnumerations.EDensityResponse.Cyan:
                        tMeasuredDensities.c = target;
                        break;
                    case AlraLio.ColorEnumerations.EDensityResponse.Magenta:
                        tMeasuredDensities.m = target;
                        break;
                    case AlraLio.ColorEnumerations.EDensityResponse.Yellow:
                        tMeasuredDensities.y = target;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            return tMeasuredDensities;
        }

        /// <summary>
        /// With bShowAll true, writes V, C, M and Y in that order. Otherwise only the response's
        /// column holds a value and the other three are "--". An unmatched response gives four
        /// "--".
        /// </summary>
        protected virtual string FormatMultiDensityString(AlraLio.ColorEnumerations.EDensityResponse densityResponse,
            AlraLio.ColorEnumerations.ColorStructs.DENSITYSTRUCT_NS tDensities, bool bShowAll)
        {
            if (bShowAll)
            {
                return
                    FileWriterUtil.FormatDouble(tDensities.v) + "\t" +
                    FileWriterUtil.FormatDouble(tDensities.c) + "\t" +
                    FileWriterUtil.FormatDouble(tDensities.m) + "\t" +
                    FileWriterUtil.FormatDouble(tDensities.y);
            }
            else
            {
                switch (densityResponse)
                {
                    case AlraLio.ColorEnumerations.EDensityResponse.Visual:
                        return FileWriterUtil.FormatDouble(tDensities.v) + "\t" + "--\t--\t--";
                    case AlraLio.ColorEnumerations.EDensityResponse.Cyan:
                        return "--\t" + FileWriterUtil.FormatDouble(tDensities.c) + "\t--\t--";
                    case AlraLio.ColorEnumerations.EDensityResponse.Magenta:
                        return "--\t--\t" + FileWriterUtil.FormatDouble(tDensities.m) + "\t--";
                    case AlraLio.ColorEnumerations.EDensityResponse.Yellow:
                        return "--\t--\t--\t" + FileWriterUtil.FormatDouble(tDensities.y);
                    default:
                        return "--\t--\t--\t--";
                }
            }
        }

        /// <summary>
        /// Writes the section label, the colorbar name and two caption rows. The caption column
        /// counts match the row builders: 7 + 27 + 31 columns for SVF spectral, 7 + 9 + 31 for TVF
        /// spectral, 7 + 12 for SVF density and 7 + 4 for TVF density.
        /// </summary>
        protected virtual void WritePatchFileLineHeader(string strColorBarName)
        {
            // Write a little header for the colorbar.
            m_writer.WriteLine("[Patch Information]");
            m_writer.WriteLine("Colorbar:\t" + strColorBarName);

            // Any other data output mode writes only the label and name lines, matching rows that
            // have only the seven basic columns.
            switch (m_eDataOutputMode)
            {
                case EDataOutputMode.SPECTRAL:
                    {
                        if (IsSVFFileFormat())
                        {
                            // The seven leading tabs skip the basic columns. Each group caption is
                            // followed by tabs so the next caption lands above the first column of
                            // its own group.
                            m_writer.WriteLine("\t\t\t\t\t\t\t" + "Den Diff\t\t\t\t" + "Color Diff." + "\t\t\t\t\t" + "Target Density\t\t\t\t" + "Target Color\t\t\t\t\t" + "Meas. Density\t\t\t\t" + "Meas. Color\t\t\t\t\t" + "Meas. Spectral");
                            m_writer.WriteLine("Patch#\tKey\tDist(mm)\tType\tPrintingUnit\tDud\tChannel" +
                                                "\tV\tC\tM\tY\tL\ta\tb\tC\tH" +
                                                "\tV\tC\tM\tY\tL\ta\tb\tC\tH" +
                                                "\tV\tC\tM\tY\tL\ta\tb\tC\tH" +
                                                "\t400\t410\t420\t430\t440\t450\t460\t470\t480\t490" +
                                                "\t500\t510\t520\t530\t540\t550\t560\t570\t580\t590" +
                                                "\t600\t610\t620\t630\t640\t650\t660\t670\t680\t690\t700");
                        }
                        else if (GetTVFModeRequiresOKSheet() || AreKeyTargetsSet())
                        {
                            // This caption says "Target Spectral", but WritePatchFileLines fills
                            // those columns with the patch's measured reflectances.
                            m_writer.WriteLine("\t\t\t\t\t\t\t" + "Target Density\t\t\t\t" + "Target Color\t\t\t\t\t" +  "Target Spectral");
                            m_writer.WriteLine("Patch#\tKey\tDist(mm)\tType\tPrintingUnit\tDud\tChannel" +
                                                "\tV\tC\tM\tY\tL\ta\tb\tC\tH" +
                                                "\t400\t410\t420\t430\t440\t450\t460\t470\t480\t490" +
                                                "\t500\t510\t520\t530\t540\t550\t560\t570\t580\t590" +
                                                "\t600\t610\t620\t630\t640\t650\t660\t670\t680\t690\t700");
                        }
                        else
                        {
                            throw new System.ApplicationException("Patch line headers not needed");
                        }

                        break;
                    }
                case EDataOutputMode.DENSITY:
                    {
                        if (IsSVFFileFormat())
                        {
                            m_writer.WriteLine("\t\t\t\t\t\t\t" + "Den Diff\t\t\t\t" + "Target Density\t\t\t\t" + "Meas. Density");
                            m_writer.WriteLine("Patch#\tKey\tDist(mm)\tType\tPrintingUnit\tDud\tChannel" +
                                                "\tV\tC\tM\tY" +
                                                "\tV\tC\tM\tY" +
                                                "\tV\tC\tM\tY");
                        }
                        else if (GetTVFModeRequiresOKSheet() || AreKeyTargetsSet())
                        {
                            // TVF density tables have only the target group after the seven basic
                            // columns.
                            m_writer.WriteLine("\t\t\t\t\t\t\t" + "Target Density");
                            m_writer.WriteLine("Patch#\tKey\tDist(mm)\tType\tPrintingUnit\tDud\tChannel" +
                                                "\tV\tC\tM\tY");
                        }
                        else
                        {
                            throw new System.ApplicationException("Patch line headers not needed");
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// SVF files list the inks that are turned on. TVF files write a full table with each ink's
        /// density, color and spectral targets.
        /// </summary>
        protected virtual void WriteInkInformation(Inks.InkWellsInterface inkWells, ATSIICore.TargetTolerance.TarTolsWrapper ttWrapper)
        {
            int iStartLocation = inkWells.StartLocation;

            if (IsSVFFileFormat())
            {
                WriteSVFInkInformation(iStartLocation, inkWells);
            }
            else
            {
                WriteTVFInkInformation(iStartLocation, inkWells, ttWrapper);
            }
        }

        /// <summary>
        /// Scans 16 ink wells starting at StartLocation and keeps wells that have an ink and are
        /// turned on. For example, StartLocation 1 covers wells 1 to 16. No section label is
        /// written, so these lines follow the colorbar section directly.
        /// </summary>
        private void WriteSVFInkInformation(int iStartLocation, Inks.InkWellsInterface inkWells)
        {
            Inks.Ink ink;
            string strPrintingUnitLine = "PrintingUnit:";
            string strInkNamesLine = "InkNames:";
            int inksPresent = 0;
            // The well number itself is written as the printing unit, so the unit numbers depend
            // on StartLocation.
            for (int i = iStartLocation; i < iStartLocation + 16; i++)
            {
                ink = inkWells.GetInk(i);
                if (ink != null && inkWells.IsTurnOn(i))
                {
                    strPrintingUnitLine += ("\t" + i);
                    strInkNamesLine += ("\t" + ink.InkUniqueName);
                    ++inksPresent;
                }
            }

            // The count is written ahead of the two lists it describes.
            m_writer.WriteLine("NumberOfInks:\t" + inksPresent);
            m_writer.WriteLine(strPrintingUnitLine);
            m_writer.WriteLine(strInkNamesLine);
            m_writer.WriteLine("");
        }

        /// <summary>
        /// Writes one row per ink that is turned on and has a non-empty name. Each row has the well
        /// number, name, channel, four density columns, five color columns and the ink's
        /// reflectances.
        /// </summary>
        private void WriteTVFInkInformation(int iStartLocation, Inks.InkWellsInterface inkWells, ATSIICore.TargetTolerance.TarTolsWrapper ttWrapper)
        {
            m_writer.WriteLine("[Ink Information]");
            m_writer.WriteLine("PrintingUnit\tInkName\tChannel\tDensitiy\t\t\t\tColor\t\t\t\t\tInkSpectral");
            m_writer.WriteLine("\t\t\t" + "V\tC\tM\tY" +
                                "\tL\ta\tb\tC\tH" +
                                "\t400\t410\t420\t430\t440\t450\t460\t470\t480\t490" +
                                "\t500\t510\t520\t530\t540\t550\t560\t570\t580\t590" +
                                "\t600\t610\t620\t630\t640\t650\t660\t670\t680\t690\t700");

            // Declared outside the loop and overwritten for each ink.
            AlraLio.ColorEnumerations.ColorStructs.CIELCHCOORD tChromCoord = new AlraLio.ColorEnumerations.ColorStructs.CIELCHCOORD();
            for (int i = iStartLocation; i < iStartLocation + 16; i++)
            {
                Inks.Ink ink = inkWells.GetInk(i);
                if (ink != null && inkWells.IsTurnOn(i))
                {
                    string inkName = ink.InkUniqueName;
                    if (!String.IsNullOrEmpty(inkName))
                    {
                        // Each lookup takes the first entry of a cloned tolerance list.
                        // Enumerable.First throws when that list is empty.
                        TargetTolerance.TarTolData densTarTol = ttWrapper.GetTarTol(inkName, EAttributeType.ATTRIBUTE_DENSITY).GetTarTolDataClone().First();
                        TargetTolerance.TarTolData labLTarTol = ttWrapper.GetTarTol(inkName, EAttributeType.ATTRIBUTE_L).GetTarTolDataClone().First();
                        TargetTolerance.TarTolData labaTarTol = ttWrapper.GetTarTol(inkName, EAttributeType.ATTRIBUTE_A).GetTarTolDataClone().First();
                        TargetTolerance.TarTolData labbTarTol = ttWrapper.GetTarTol(inkName, EAttributeType.ATTRIBUTE_B).GetTarTolDataClone().First();

                        string strLine = i + "\t" + inkName + "\t";

                        StringBuilder sb = new StringBuilder();
                        // Lab is built from the L, a and b target values, and LCh is converted
                        // from it, so C and h follow the targets.
                        AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD tCoord = new AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD(labLTarTol.Target, labaTarTol.Target, labbTarTol.Target);
                        tChromCoord = AlraLio.ColorMath.ColorLib.CIELabToCIELCh(ref tCoord);
                        // Puts the density target only in the ink's response column, using the
                        // same single-column layout as the patch tables.
                        string strDensity = FormatSingleDensityString(ink.DensityResponse, densTarTol.Target);
                        sb.Append(GetChannel(ink.DensityResponse) + "\t");
                        // Each color value is right-aligned in 9 characters with at most two
                        // decimals. For example, 7.5 becomes six spaces followed by "7.5".
                        sb.Append(strDensity).Append("\t")
                          .AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0,9:#####0.##}", tCoord.L).Append("\t")
                          .AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0,9:#####0.##}", tCoord.a).Append("\t")
                          .AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0,9:#####0.##}", tCoord.b).Append("\t")
                          .AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0,9:#####0.##}", tChromCoord.C).Append("\t")
                          .AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0,9:#####0.##}", tChromCoord.h).Append("\t");							
                        strLine += sb.ToString();

                        var _refls = ink.GetInkColor();
                        // Uses measured reflectances when the ink color has them. Otherwise they
                        // are computed from its Lab and illuminant/observer.
                        double[] _reflectances = (_refls.IsReflsAvailable()) ? _refls.GetRefls() : AlraLio.ColorMath.ColorLibIIIEx.LabToRefl(_refls.GetLab(), _refls.GetIllumObs());

                        foreach (double refl in _reflectances)
                        {
                            double dRefl = AlraLio.Utility.Calculators.MathEx.Round(refl, NUMBER_SIGNIFICANT_DIGITS);
                            // Only computed reflectances that round to 0 are replaced with 0.1.
                            // Measured zeros are written as 0.
                            if (!_refls.IsReflsAvailable() && dRefl == 0) dRefl = ZERO_REPLACEMENT_REFL;

                            // A fresh builder is used per value, so each append adds exactly one
                            // formatted reflectance and its tab.
                            sb = new StringBuilder();
                            sb.AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0,1:0.##}", dRefl).Append("\t"); 
							strLine += sb;
                        }

                        m_writer.WriteLine(strLine);
                    }
                }
            }
        }

        /// <summary>
        /// SVF headers give the real sheet number, scan date and time, and the sheet's state.
        /// sheet.GetState() is called directly, so SVF needs a sheet. TVF headers write "--" for
        /// the number, "--" dates when there is no sheet, and the format's mode name.
        /// </summary>
        protected virtual void WriteSheetHeaderInfo(Sheets.Sheet sheet, int iSheetNumber)
        {
            if (IsSVFFileFormat())
            {
                m_writer.WriteLine("SheetNumber:\t" + iSheetNumber);
                m_writer.WriteLine("ScanDate:\t" + FileWriterUtil.GetSheetDate(sheet));
                m_writer.WriteLine("ScanTime:\t" + FileWriterUtil.GetSheetTime(sheet));
                m_writer.WriteLine("Mode:\t" + FileWriterUtil.GetStringForSheetMode(sheet.GetState()));
            }
            else
            {
                m_writer.WriteLine("SheetNumber:\t" + "--");
                if (sheet != null)
                {
                    m_writer.WriteLine("Date:\t" + FileWriterUtil.GetSheetDate(sheet));
                    m_writer.WriteLine("Time:\t" + FileWriterUtil.GetSheetTime(sheet));
                }
                else
                {
                    m_writer.WriteLine("Date:\t--");
                    m_writer.WriteLine("Time:\t--");
                }

                // Taken from the TVF format rather than the sheet, so a TVF mode line does not
                // depend on sheet state.
                string strMode = GetTVFValueFileFormatName();
                m_writer.WriteLine("Mode:\t" + strMode);
            }
        }

        /// <summary>
        /// Maps each TVF format to its mode text. TVFTarget2 and TVFTarget3 share "Target2", and
        /// any other value, such as an SVF format, throws.
        /// </summary>
        private string GetTVFValueFileFormatName()
        {
            // we want to match the enum to the string as they are used in the TVF value file. OmniCube calls use string values to be quite frank.
            string _formatName;
            switch (m_eValueFileFormat)
            {
                case EValueFileFormat.TVFSetup:
                    _formatName = "Setup";
                    break;
                case EValueFileFormat.TVFTarget1:
                    _formatName = "Target";
                    break;
                case EValueFileFormat.TVFTarget2:
                case EValueFileFormat.TVFTarget3:
                    _formatName = "Target2";
                    break;
                case EValueFileFormat.TVFRetarget1:
                    _formatName = "Retarget1";
                    break;
                case EValueFileFormat.TVFRetarget2:
                    _formatName = "Retarget2";
                    break;
                case EValueFileFormat.TVFRetarget3:
                    _formatName = "Retarget3";
                    break;
                default:
                    {
                        throw new ArgumentException("Unsupported TVF Value File Format.");
                    }
            }

            return _formatName;
        }

        /// <summary>
        /// Any location other than gripper is reported as trailing. Combined with the side, this
        /// gives one of four labels.
        /// </summary>
        public static string GetLocationName(bool bIsFront, Jobs.EColorbarLocation colorbarLoc)
        {
            if (bIsFront == true)
            {
                return (colorbarLoc == Jobs.EColorbarLocation.COLORBAR_GRIPPER) ? "Gripper/Front" : "Trailing/Front";
            }
            else
            {
                return (colorbarLoc == Jobs.EColorbarLocation.COLORBAR_GRIPPER) ? "Gripper/Back" : "Trailing/Back";
            }
        }

        /// <summary>
        /// Returns "--" for a patch without a target color. Otherwise returns the letter of the
        /// target's density response.
        /// </summary>
        public static string GetChannel(IDictionary<ColorBar.TPatchSignature, Targets.TargetColor> targetColorMap, ColorBar.TPatchSignature tps)
        {
            Targets.TargetColor _targetColor = GetTargetColor(targetColorMap, tps);
            return _targetColor != null ? GetChannel(_targetColor.DensityResponse) : "--";
        }

        /// <summary>
        /// None maps to a single "-". Any response outside V, C, M, Y and None throws.
        /// </summary>
        private static string GetChannel(AlraLio.ColorEnumerations.EDensityResponse densityResponse)
        {
            switch (densityResponse)
            {
                case AlraLio.ColorEnumerations.EDensityResponse.Visual:
                    return "V";
                case AlraLio.ColorEnumerations.EDensityResponse.Cyan:
                    return "C";
                case AlraLio.ColorEnumerations.EDensityResponse.Yellow:
                    return "Y";
                case AlraLio.ColorEnumerations.EDensityResponse.Magenta:
                    return "M";
                case AlraLio.ColorEnumerations.EDensityResponse.None:
                    return "-";
                default:
                    throw new System.ApplicationException();
            }
        }

        /// <summary>
        /// Closing the StreamWriter also closes the stream it wraps, so the file is complete only
        /// after this call.
        /// </summary>
        public void Close()
        {
            if (m_writer != null)
            {
                m_writer.Close();
            }
        }

        /// <summary>
        /// Pushes buffered text to the stream without closing it, so more writes can follow.
        /// </summary>
        public void Flush()
        {
            if (m_writer != null)
            {
                m_writer.Flush();
            }
        }
    }
}
