/*
 * Writes the measurement output files for a job after a scan: TVF, SVF, PCPO SVF, XML and SDF
 * value files, plus CLF files. Each file type is turned on by its own post-scan option.
 * OnMeasurementDoneEvent is the main entry point. It first writes each enabled value file from the
 * job and the system density collector map. It then snapshots the density collectors for the sheet
 * side just measured and writes the CLF file. For perfecting jobs, front and back snapshots and
 * their sheet numbers are kept separately, and the JobAndDensityInfoHolder objects built from them
 * give the CLF writer one side or both. Best-match, CTV and sheet-average data are only stored by
 * their setters and passed to the XML writer, so they must be set before the scan whose XML output
 * should use them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ATSIICore.Density;
using ATSIICore.FileWriters;
using ATSIICore.Jobs;
using ATSIICore.Sheets;
using ATSIICore.Util;
using AlraLio.Utility;
using AlraLio.Utility.FileIO;

namespace ATSIICore.OutputGenerator
{
    /// <summary>
    /// Implements both the CLF and TVF writer interfaces, so one instance serves callers of either.
    /// </summary>
    public class FileWriterVisitor : ICLFFileWriter, ITVFFileWriter
    {
        private readonly Job m_job;
        private readonly DensityCollectorMap m_systemDensityCollectorMap;
        /// <summary>
        /// Collector map that includes duds; only the PCPO SVF output reads it, and every other
        /// writer uses m_systemDensityCollectorMap.
        /// </summary>
        private readonly DensityCollectorMap m_systemDensityCollectorMapWithDuds;
        /// <summary>
        /// Per-side snapshots of the system collectors taken after a measurement;
        /// ClearDensityCollectors resets both to empty holders.
        /// </summary>
        private IDensityCollectorHolder m_densityCollectorHolderFront;
        private IDensityCollectorHolder m_densityCollectorHolderBack;
        /// <summary>
        /// Sheet count at the time each side's snapshot was taken; 0 after a reset. A mismatch with
        /// the current count discards that side's snapshot.
        /// </summary>
        private int m_densityCollectorFrontSheetNumber;
        private int m_densityCollectorBackSheetNumber;
        private List<BestMatchDataForZone> _bestMatchDataForZones;
        private List<CTVDataForZone> _ctvDataForZones;
        /// <summary>
        /// CLF input built from the front collector holder (First) and the back holder (Second);
        /// WriteCLFFile passes null for whichever side is not written.
        /// </summary>
        private JobAndDensityInfoHolder m_jobAndDensityInfoHolderFirst;
        private JobAndDensityInfoHolder m_jobAndDensityInfoHolderSecond;
        private readonly ICLCOutputOptions m_clcOptions;
        private readonly CLCProcess m_clcProcess;
        private readonly bool m_bBelreroApplication;
        private readonly bool _isCapricorn;
        private readonly FileWriterCLFFactory m_fileWriterCLFFactory;
        private readonly JobAndDensityInfoHolderFactory m_jobAndDensityInfoHolderFactory;
        private readonly IPostScanOptions _postScanIniFile;
        private readonly FileWriterCLFUtility m_fileWriterCLFUtility;
        private readonly DensityCollectorMap.DensityCollectorHolderFactory m_densityCollectorHolderfactory;
        private readonly bool m_bIsHandheldSpectroEye;
        private readonly ISVFColorbarSegmentGetter m_svfColorbarSegmentGetter;
        private readonly PressToolOptionsFromIniFile _pressToolINIOptions;
        private readonly FileLocationHelper _fileLocationHelper;
        private Hashtable _sheetAveragesHash;
        /// <summary>
        /// Starts with a backslash because CreateValueFilePathAndName appends it directly to the
        /// directory string instead of using Path.Combine.
        /// </summary>
        private const string BELRERO_FILENAME = "\\belrero";
        private const string SVF_EXTENSION = ".svf";
        private const string XML_EXTENSION = ".xml";
        private const string TVF_EXTENSION = ".tvf";

        /// <summary>
        /// Chains to the internal constructor and supplies a new DensityCollectorHolderFactory; the
        /// internal overload lets another factory be passed in.
        /// </summary>
        public FileWriterVisitor(Job job, bool bBelreroApplication, bool isCapricorn,
            ICLCOutputOptions clcOptions, CLCProcess clcProcess,
            DensityCollectorMap densityCollectorMap, DensityCollectorMap densityCollectorMapWithDuds,
            FileWriterCLFFactory fileWriterCLFFactory, JobAndDensityInfoHolderFactory jobAndDensityInfoHolderFactory,
            IPostScanOptions postScanOptionsIniFile, FileWriterCLFUtility fileWriterCLFUtility,
            bool bIsHandheldSpectroEye, ISVFColorbarSegmentGetter svfColorbarSegmentGetter, PressToolOptionsFromIniFile pressToolIniOptions, FileLocationHelper fileLocationHelper)
            : this(job, bBelreroApplication, isCapricorn, clcOptions, clcProcess, densityCollectorMap, densityCollectorMapWithDuds,
                fileWriterCLFFactory, jobAndDensityInfoHolderFactory, postScanOptionsIniFile, fileWriterCLFUtility, new DensityCollectorMap.DensityCollectorHolderFactory(),
                bIsHandheldSpectroEye, svfColorbarSegmentGetter, pressToolIniOptions, fileLocationHelper)
        {
        }

        internal FileWriterVisitor(Job job, bool bBelreroApplication, bool isCapricorn,
            ICLCOutputOptions clcOptions, CLCProcess clcProcess,
            DensityCollectorMap densityCollectorMap, DensityCollectorMap densityCollectorMapWithDuds,
            FileWriterCLFFactory fileWriterCLFFactory, JobAndDensityInfoHolderFactory jobAndDensityInfoHolderFactory,
            IPostScanOptions postScanOptionsIniFile, FileWriterCLFUtility fileWriterCLFUtility,
            DensityCollectorMap.DensityCollectorHolderFactory densityCollectorHolderfactory,
            bool bIsHandheldSpectroEye, ISVFColorbarSegmentGetter svfColorbarSegmentGetter, PressToolOptionsFromIniFile pressToolIniOptions, FileLocationHelper fileLocationHelper)
        {
            // Only job, clcOptions and clcProcess are checked for null; the other dependencies are
            // stored as given.
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }
            if (clcOptions == null)
            {
                throw new ArgumentNullException("clcOptions");
            }
            if (clcProcess == null)
            {
                throw new ArgumentNullException("clcProcess");
            }

            m_job = job;
            m_bBelreroApplication = bBelreroApplication;
            _isCapricorn = isCapricorn;
            m_systemDensityCollectorMap = densityCollectorMap;
            m_systemDensityCollectorMapWithDuds = densityCollectorMapWithDuds;
            m_clcOptions = clcOptions;
            m_clcProcess = clcProcess;
            m_fileWriterCLFFactory = fileWriterCLFFactory;
            m_jobAndDensityInfoHolderFactory = jobAndDensityInfoHolderFactory;
            _postScanIniFile = postScanOptionsIniFile;
            m_fileWriterCLFUtility = fileWriterCLFUtility;
            m_densityCollectorHolderfactory = densityCollectorHolderfactory;
            m_bIsHandheldSpectroEye = bIsHandheldSpectroEye;
            m_svfColorbarSegmentGetter = svfColorbarSegmentGetter;
            _pressToolINIOptions = pressToolIniOptions;
            _fileLocationHelper = fileLocationHelper;

            // Must run after m_densityCollectorHolderfactory is assigned above, because it creates
            // the empty holders through that factory.
            ClearDensityCollectors();
        }

        /// <summary>
        /// Returns false without touching the disk when TVF output is off, otherwise true once the
        /// file is written; exceptions from writing propagate after the writer is closed.
        /// </summary>
        public bool WriteTVFFile(EValueFileFormat valueFileFormat, bool bIsFront)
        {
            if (!_postScanIniFile.GetIsTVFOnAfterScan())
            {
                return false;
            }

            string tvfPath = _postScanIniFile.GetTVFFileDirectory();  
            // An empty directory is not created here; CreateValueFilePathAndName replaces it with
            // the default writer directory.
            if (!string.IsNullOrEmpty(tvfPath) && !Directory.Exists(tvfPath))
            {
                Directory.CreateDirectory(tvfPath);
            }

            // Perfecting jobs get "_T" or "_B" so the two sides use different files; for project
            // "P", job "J", back side, the non-belrero name is "P_J_B.tvf".
            string fileSuffix = GetTVFFileSuffix(bIsFront);
            string strFiledName = CreateValueFilePathAndName(tvfPath, TVF_EXTENSION, fileSuffix);

            EDataOutputMode JobInfoOutputMode = (m_job.DensityOnlyJob ? EDataOutputMode.DENSITY_ONLY : EDataOutputMode.DENSITY_AND_COLORIMETRIC);

            FileWriterSVF fileWriterTVF = null;
            try
            {
                // The previous TVF file is always copied before rewriting, unlike SVF, where the
                // copy depends on IsMakeCopyOfPreviousSVFFile.
                m_fileWriterCLFUtility.MakeACopyOfFileIfItExists(strFiledName, TVF_EXTENSION);
                fileWriterTVF = new FileWriterSVF(strFiledName, JobInfoOutputMode, valueFileFormat, m_systemDensityCollectorMap, m_bIsHandheldSpectroEye, _pressToolINIOptions);
                // Uses the caller's bIsFront instead of m_job.IsSheetFront(), so either side can
                // be written on demand.
                fileWriterTVF.WriteJob(m_job, bIsFront, SheetFlipDeterminer.FlipZonesOnPerfectingDefaultSetting(_isCapricorn, m_bBelreroApplication), m_svfColorbarSegmentGetter, _postScanIniFile.IsTagTVFCalibrationStandard());
                fileWriterTVF.Flush();
            }
            finally
            {
                // The null check covers the writer's constructor throwing; otherwise the file is
                // closed even when WriteJob or Flush fails.
                if (fileWriterTVF != null)
                {
                    fileWriterTVF.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Empties both collector snapshots first, so the rebuilt info holders refer to empty data;
        /// the back holder is only rebuilt for perfecting jobs.
        /// </summary>
        public void ResetJobAndDensityInfoHolders()
        {
            ClearDensityCollectors();
            InitJobAndDensityInfoHolderFront();
            InitJobAndDensityInfoHolderBack();
        }

        /// <summary>
        /// Value files are written from the live system map before the internal snapshots are
        /// refreshed and the CLF file is written. The CLF write uses launchCLCProcess true and a
        /// single side.
        /// </summary>
        public void OnMeasurementDoneEvent(int iMinPrintedZone, int iMaxPrintedZone)
        {
            if (_postScanIniFile.IsSDFPrintOnAfterScan())
            {
                HandleSdfFileOutput();
            }

            if (_postScanIniFile.IsSVFPrintOnAfterScan())
            {
                HandleSvfFileOutput();
            }

            // PCPO output is skipped while the current side is in make-ready.
            if (_postScanIniFile.GetIsPCPOOnAfterScan() && IsScanProduction())
            {
                HandleSvfPCPOFileOutput();
            }

            if (_postScanIniFile.GetIsXMLOnAfterScan())
            {
                HandleXmlFileOutput();
            }

            UpdateInternalDensityCollectors();
            WriteCLFFileIfEnabled(true, false);
        }

        /// <summary>
        /// Any sheet state other than EMakeReady for the current side counts as production.
        /// </summary>
        private bool IsScanProduction()
        {
            return m_job.GetSheetStateMode().GetCurrentMode(m_job.IsSheetFront()) != ESheetState.EMakeReady;
        }

        /// <summary>
        /// Called with writeBothPerfectingSides true to rebuild both perfecting sides from their
        /// stored snapshots instead of only the current one.
        /// </summary>
        public void WriteCLFFileIfEnabled(bool launchCLCProcess, bool writeBothPerfectingSides)
        {
            if (ShouldWriteCLFFile())
            {
                HandleClfFileOutput(launchCLCProcess, writeBothPerfectingSides);
            }
        }

        /// <summary>
        /// Rebuilds an info holder from the stored snapshot without taking a new one, then writes
        /// the CLF file with the CLC process launch requested.
        /// </summary>
        public void WriteCLFFile(bool bProcessBackSide)
        {
            if (!ShouldWriteCLFFile())
            {
                return;
            }

            bool isPerfecting = m_job.IsPerfecting();
            bool isContinuousMeasurementModeOn = _postScanIniFile.IsContinuousMeasurementModeOn();
            PressInterface.EPressType pressType = m_job.Press.GetPressType();

            // In continuous perfecting mode, only the back holder is rebuilt, and only when
            // bProcessBackSide is set; the front holder keeps whatever it last held.
            if (isPerfecting && isContinuousMeasurementModeOn)
            {
                if (bProcessBackSide)
                {
                    bool isFirstSideWrittenInCLFFile = IsFirstSideWrittenInCLFFile(false, pressType);
                    m_jobAndDensityInfoHolderSecond = m_jobAndDensityInfoHolderFactory.CreateJobAndDensityInfoHolder(m_job, m_densityCollectorHolderBack,
                        m_fileWriterCLFUtility.GetStartingColumnNumberPerSide(m_job, isFirstSideWrittenInCLFFile), false);
                }
            }
            else if (m_job.IsSheetFront())
            {
                bool isFirstSideWrittenInCLFFile = IsFirstSideWrittenInCLFFile(true, pressType);
                m_jobAndDensityInfoHolderFirst = m_jobAndDensityInfoHolderFactory.CreateJobAndDensityInfoHolder(m_job, m_densityCollectorHolderFront,
                    m_fileWriterCLFUtility.GetStartingColumnNumberPerSide(m_job, isFirstSideWrittenInCLFFile), true);
            }
            else
            {
                bool isFirstSideWrittenInCLFFile = IsFirstSideWrittenInCLFFile(false, pressType);
                m_jobAndDensityInfoHolderSecond = m_jobAndDensityInfoHolderFactory.CreateJobAndDensityInfoHolder(m_job, m_densityCollectorHolderBack,
                    m_fileWriterCLFUtility.GetStartingColumnNumberPerSide(m_job, isFirstSideWrittenInCLFFile), false);
            }

            // bProcessBackSide is passed through, so in continuous perfecting mode a true value
            // writes both holders into one CLF file.
            WriteCLFFile(isContinuousMeasurementModeOn, isPerfecting, bProcessBackSide, true, false);
        }

        private void HandleSvfFileOutput()
        {
            string svfFileDirectory = _postScanIniFile.GetSVFFileDirectory();
            // No side suffix is used, so both sides of a perfecting job map to the same SVF file
            // name.
            string filename = CreateValueFilePathAndName(svfFileDirectory, SVF_EXTENSION);
            EDataOutputMode JobInfoOutputMode = (m_job.DensityOnlyJob) ? EDataOutputMode.DENSITY_ONLY : EDataOutputMode.DENSITY_AND_COLORIMETRIC;

            FileWriterSVF fileWriterSVF = null;
            try
            {
                // The previous file is copied only when this option is set.
                if (_postScanIniFile.IsMakeCopyOfPreviousSVFFile())
                {
                    m_fileWriterCLFUtility.MakeACopyOfFileIfItExists(filename, SVF_EXTENSION);
                }
                fileWriterSVF = new FileWriterSVF(filename, JobInfoOutputMode, EValueFileFormat.SVF, m_systemDensityCollectorMap,
                    m_bIsHandheldSpectroEye, _pressToolINIOptions);
                fileWriterSVF.WriteJob(m_job, m_job.IsSheetFront(), SheetFlipDeterminer.FlipZonesOnPerfectingDefaultSetting(_isCapricorn, m_bBelreroApplication),
                    m_svfColorbarSegmentGetter, _postScanIniFile.IsTagSVFCalibrationStandard());

                fileWriterSVF.Flush();
            }
            finally
            {
                if (fileWriterSVF != null)
                {
                    fileWriterSVF.Close();
                }
            }
        }

        private void HandleXmlFileOutput()
        {
            string xmlFileDirectory = _postScanIniFile.GetXMLFileDirectory();

            SheetsModel sheetsModel = m_job.GetSheetsModelVisitor();
            // The sheet count is used as the sheet number in the name.
            int numLastSheet = sheetsModel.GetNumOfElement();

            // For job "J", project "P" and 7 sheets, the name is "J_P_007.xml" after sanitizing;
            // this uses GetProjectName, not m_job.Project as the SVF, TVF and SDF names do.
            string xmlFileName = CxF3ScorecardWriter.SanitizeFilename(string.Format("{0}_{1}_{2}{3}", m_job.GetJobName(), m_job.GetProjectName(), GetSheetNumber(numLastSheet), XML_EXTENSION));

            // The using block disposes the XML writer once WriteJob returns or throws.
            using (FileWriterXML fileWriterXML = new FileWriterXML(XmlWriter.Create(Path.Combine(xmlFileDirectory, xmlFileName)), _pressToolINIOptions, m_systemDensityCollectorMap))
            {
                fileWriterXML.WriteJob(m_job, m_svfColorbarSegmentGetter, m_job.IsSheetFront(), SheetFlipDeterminer.FlipZonesOnPerfectingDefaultSetting(_isCapricorn, m_bBelreroApplication),
                                      _bestMatchDataForZones, _ctvDataForZones, _sheetAveragesHash);
            }
        }

        private void HandleSvfPCPOFileOutput()
        {
            string svfPCPOFilePath = _postScanIniFile.GetPCPODirectory();

            SheetsModel sheetsModel = m_job.GetSheetsModelVisitor();
            int numOfElement = sheetsModel.GetNumOfElement();
            // Same name pattern as the XML file but with ".svf" and without SanitizeFilename,
            // placed in the PCPO directory.
            string SVFFilename = string.Format("{0}_{1}_{2}{3}", m_job.GetJobName(), m_job.GetProjectName(), GetSheetNumber(numOfElement), SVF_EXTENSION);

            string strFiledName = Path.Combine(svfPCPOFilePath, SVFFilename);

            EDataOutputMode JobInfoOutputMode = (m_job.DensityOnlyJob) ? EDataOutputMode.DENSITY_ONLY : EDataOutputMode.DENSITY_AND_COLORIMETRIC;
            FileWriterSVF fileWriterSVF = null;
            try
            {
                if (_postScanIniFile.IsMakeCopyOfPreviousSVFFile())
                {
                    m_fileWriterCLFUtility.MakeACopyOfFileIfItExists(strFiledName, SVF_EXTENSION);
                }
                // Uses the print-check format and the map that includes duds, unlike the plain SVF
                // output.
                fileWriterSVF = new FileWriterSVF(strFiledName, JobInfoOutputMode, EValueFileFormat.SVFPrintCheckPrintOptimizer,
                    m_systemDensityCollectorMapWithDuds, m_bIsHandheldSpectroEye, _pressToolINIOptions);

                fileWriterSVF.WriteJob(m_job, m_job.IsSheetFront(), SheetFlipDeterminer.FlipZonesOnPerfectingDefaultSetting(_isCapricorn, m_bBelreroApplication),
                    m_svfColorbarSegmentGetter, _postScanIniFile.IsTagPCPOCalibrationStandard());
                fileWriterSVF.Flush();
            }
            finally
            {
                if (fileWriterSVF != null)
                {
                    fileWriterSVF.Close();
                }
            }
        }

        /// <summary>
        /// Pads to at least three digits: 7 gives "007", 42 gives "042", 1234 stays "1234".
        /// </summary>
        private static string GetSheetNumber(int number)
        {
            return string.Format("{0:000}", number);
        }

        private void HandleSdfFileOutput()
        {
            string jobLoadSaveDirFromCXFile = _postScanIniFile.GetSDFJobPath();
            // A configured SDF directory that does not exist is dropped, so a default file name
            // then stays relative.
            if (!Directory.Exists(jobLoadSaveDirFromCXFile))
            {
                jobLoadSaveDirFromCXFile = string.Empty;
            }

            string strFiledName = _postScanIniFile.GetSDFFileName();
            // A configured SDF file name is used exactly as given, and the directory is ignored;
            // otherwise the name is "Project_Job.sdf", made valid, and placed in the directory if
            // one remains.
            if (string.IsNullOrEmpty(strFiledName))
            {
                strFiledName = m_job.Project + "_" + m_job.GetJobName() + ".sdf";
                strFiledName = FileIO.File.ConvertToValidFilename(strFiledName);
                if (jobLoadSaveDirFromCXFile.Length > 0)
                {
                    strFiledName = Path.Combine(jobLoadSaveDirFromCXFile, strFiledName);
                }
            }

            // The append-mode option is what the writer receives as separateSheetSides.
            bool separateSheetSides = _postScanIniFile.IsSDFAppendMode();
            bool bStartPressMode = _postScanIniFile.IsSDFPrintStartMode();

            FileWriterSDF FileWriterSDF = null;
            try
            {
                m_fileWriterCLFUtility.MakeACopyOfFileIfItExists(strFiledName, ".sdf");
                FileWriterSDF = new FileWriterSDF(strFiledName, separateSheetSides, bStartPressMode,
                     m_job.Project, m_job, m_job.GetJobName(), m_job.GetDensityStatus(), m_systemDensityCollectorMap, m_job, _postScanIniFile);
                SheetsModel sheetsModel = m_job.GetSheetsModelVisitor();
                int numLastSheet = sheetsModel.GetNumOfElement();
                // Only the last sheet is written, at zero-based index count-1, while the count
                // itself is passed as its sheet number.
                Sheet sheet = sheetsModel.GetElement(numLastSheet - 1) as Sheet;
                // If the element is not a Sheet, nothing is written or flushed, but the writer is
                // still closed.
                if (sheet != null)
                {
                    FileWriterSDF.WriteSheet(sheet, numLastSheet, m_job.GetPaperColorData().GetDensity(), new SheetFlipDeterminer(m_job.GetColorbarLocation(),
                        m_job.Press.GetPressType(), m_job.IsSheetFront(), SheetFlipDeterminer.FlipZonesOnPerfectingDefaultSetting(_isCapricorn, m_bBelreroApplication), _pressToolINIOptions), m_job.GetPressSheet().GetSheetWidth());
                    FileWriterSDF.Flush();
                }
            }
            finally
            {
                if (FileWriterSDF != null)
                {
                    FileWriterSDF.Close();
                }
            }
        }

        /// <summary>
        /// Perfecting jobs snapshot the current side and record the sheet count, then drop the
        /// other side's snapshot if it came from a different sheet. Non-perfecting jobs only
        /// replace the front snapshot and leave the sheet numbers alone.
        /// </summary>
        private void UpdateInternalDensityCollectors()
        {
            if (m_job.IsPerfecting())
            {
                int numSheet = m_fileWriterCLFUtility.GetNumberOfSheets(m_job);
                if (m_job.IsSheetFront())
                {
                    m_densityCollectorHolderFront = m_densityCollectorHolderfactory.CreateDensityCollectorHolder(m_systemDensityCollectorMap);
                    m_densityCollectorFrontSheetNumber = numSheet;
                }
                else
                {
                    m_densityCollectorHolderBack = m_densityCollectorHolderfactory.CreateDensityCollectorHolder(m_systemDensityCollectorMap);
                    m_densityCollectorBackSheetNumber = numSheet;
                }

                // Example: front measured at count 3 and back at count 3 keeps both. A later front
                // at count 4 sets front to 4, and back (3 ≠ 4) is replaced by an empty holder.
                ClearInternalDensityCollectorsIfSheetNumberChanged(numSheet);
            }
            else
            {
                m_densityCollectorHolderFront = m_densityCollectorHolderfactory.CreateDensityCollectorHolder(m_systemDensityCollectorMap);
            }
        }

        /// <summary>
        /// The side just snapshotted always matches, so in practice only the other side can be
        /// emptied here.
        /// </summary>
        private void ClearInternalDensityCollectorsIfSheetNumberChanged(int sheetNumber)
        {
            if (m_densityCollectorFrontSheetNumber != sheetNumber)
            {
                m_densityCollectorHolderFront = m_densityCollectorHolderfactory.CreateEmptyDensityCollector();
            }
            if (m_densityCollectorBackSheetNumber != sheetNumber)
            {
                m_densityCollectorHolderBack = m_densityCollectorHolderfactory.CreateEmptyDensityCollector();
            }
        }

        /// <summary>
        /// On a PRESS_PERFECTING_REVERSE press the back side is written first: front gives false
        /// and back gives true. Every other press type returns isSheetFront unchanged.
        /// </summary>
        private static bool IsFirstSideWrittenInCLFFile(bool isSheetFront, PressInterface.EPressType pressType)
        {
            return (pressType == PressInterface.EPressType.PRESS_PERFECTING_REVERSE) ? !isSheetFront : isSheetFront;
        }

        private void InitJobAndDensityInfoHolderFront()
        {
            bool isFirstSideWrittenInCLFFile = IsFirstSideWrittenInCLFFile(true, m_job.Press.GetPressType());
            // The starting column for the front side depends on whether the press writes it first
            // or second.
            m_jobAndDensityInfoHolderFirst = m_jobAndDensityInfoHolderFactory.CreateJobAndDensityInfoHolder(m_job, m_densityCollectorHolderFront,
                m_fileWriterCLFUtility.GetStartingColumnNumberPerSide(m_job, isFirstSideWrittenInCLFFile), true);
        }

        private void InitJobAndDensityInfoHolderBack()
        {
            // Non-perfecting jobs have no back side, so m_jobAndDensityInfoHolderSecond keeps its
            // previous value.
            if (m_job.IsPerfecting())
            {
                bool isFirstSideWrittenInCLFFile = IsFirstSideWrittenInCLFFile(false, m_job.Press.GetPressType());
                m_jobAndDensityInfoHolderSecond = m_jobAndDensityInfoHolderFactory.CreateJobAndDensityInfoHolder(m_job, m_densityCollectorHolderBack, 
                    m_fileWriterCLFUtility.GetStartingColumnNumberPerSide(m_job, isFirstSideWrittenInCLFFile), false);
            }
        }

        /// <summary>
        /// Builds the holder for the current side from its latest snapshot and, when asked, the
        /// other side from its stored snapshot. It then writes only if IsCLFFileReadyToWrite
        /// agrees.
        /// </summary>
        private void HandleClfFileOutput(bool launchCLCProcess, bool writeBothPerfectingSides)
        {
            bool isPerfecting = m_job.IsPerfecting();
            PressInterface.EPressType pressType = m_job.Press.GetPressType();
            if (isPerfecting)
            {
                if (m_job.IsSheetFront())
                {
                    bool isFirstSideWrittenInCLFFile = IsFirstSideWrittenInCLFFile(true, pressType);
                    int startingSide = m_fileWriterCLFUtility.GetStartingColumnNumberPerSide(m_job, isFirstSideWrittenInCLFFile);
                    m_jobAndDensityInfoHolderFirst = m_jobAndDensityInfoHolderFactory.CreateJobAndDensityInfoHolder(m_job, m_densityCollectorHolderFront, startingSide, true);
                   
                    if (writeBothPerfectingSides)
                    {
                        InitJobAndDensityInfoHolderBack();
                    }
                }
                else
                {
                    bool isFirstSideWrittenInCLFFile = IsFirstSideWrittenInCLFFile(false, pressType);
                    m_jobAndDensityInfoHolderSecond = m_jobAndDensityInfoHolderFactory.CreateJobAndDensityInfoHolder(m_job, m_densityCollectorHolderBack, 
                        m_fileWriterCLFUtility.GetStartingColumnNumberPerSide(m_job, isFirstSideWrittenInCLFFile), false);
                    if (writeBothPerfectingSides)
                    {
                        InitJobAndDensityInfoHolderFront();
                    }
                }
            }
            else
            {
                // Non-perfecting jobs always use the front snapshot, laid out as the first side.
                m_jobAndDensityInfoHolderFirst = m_jobAndDensityInfoHolderFactory.CreateJobAndDensityInfoHolder(m_job, m_densityCollectorHolderFront, 
                    m_fileWriterCLFUtility.GetStartingColumnNumberPerSide(m_job, true), true);
            }

            bool isContinuousMeasurementModeOn = _postScanIniFile.IsContinuousMeasurementModeOn();
            if (IsCLFFileReadyToWrite(isPerfecting, writeBothPerfectingSides, isContinuousMeasurementModeOn))
            {
                // processBackSide is always true here, so in continuous perfecting mode a
                // back-side scan writes both holders together.
                WriteCLFFile(isContinuousMeasurementModeOn, isPerfecting, true, launchCLCProcess, writeBothPerfectingSides);
            }
        }

        private bool IsCLFFileReadyToWrite(bool isPerfecting, bool writeBothPerfectingSides, bool isContinuousMeasurementModeOn)
        {
            // Needs at least one sheet. In continuous perfecting mode, a single-side write on the
            // front is held back until the back side is measured; every other case is ready.
            return HasScanBeenTaken() && (writeBothPerfectingSides || !isPerfecting || !isContinuousMeasurementModeOn || !m_job.IsSheetFront());
        }

        private bool HasScanBeenTaken()
        {
            return (m_job.GetSheetsModelVisitor().GetNumOfElement() > 0);
        }

        private bool ShouldWriteCLFFile()
        {
            return _postScanIniFile.IsCLFOnAfterScan();
        }

        private void ClearDensityCollectors()
        {
            // Resets both snapshots and sheet numbers to 0, so the next
            // UpdateInternalDensityCollectors treats any earlier sheet as stale.
            m_densityCollectorHolderFront = m_densityCollectorHolderfactory.CreateEmptyDensityCollector();
            m_densityCollectorFrontSheetNumber = 0;
            m_densityCollectorHolderBack = m_densityCollectorHolderfactory.CreateEmptyDensityCollector();
            m_densityCollectorBackSheetNumber = 0;
        }

        private void WriteCLFFile(bool isContinuousMeasurementModeOn, bool isPerfecting, bool processBackSide,
            bool launchCLCProcess, bool writeBothPerfectingSides)
        {
            string outFile = m_fileWriterCLFUtility.GetClfFilename(m_job, _postScanIniFile);
            // The chosen file name is stored in the CLC options before writing, so the CLC process
            // launched below uses the same file.
            m_clcOptions.CLCFile = outFile;
            // Any existing CLF file is copied before it is rewritten.
            m_fileWriterCLFUtility.MakeACopyOfFileIfItExists(outFile, ".clf");
            IFileWriterCLF fileWriterCLF = m_fileWriterCLFFactory.CreateFileWriterCLF(m_fileWriterCLFUtility, _postScanIniFile);
            if (isPerfecting)
            {
                // Both sides are written when requested, or in continuous mode once the back side
                // is processed; otherwise only the current side is written, with null for the
                // other.
                if (writeBothPerfectingSides || (isContinuousMeasurementModeOn && processBackSide))
                {
                    fileWriterCLF.Write(outFile, m_job, m_jobAndDensityInfoHolderFirst, m_jobAndDensityInfoHolderSecond, isContinuousMeasurementModeOn);
                }
                else if (m_job.IsSheetFront())
                {
                    fileWriterCLF.Write(outFile, m_job, m_jobAndDensityInfoHolderFirst, null, isContinuousMeasurementModeOn);
                }
                else
                {
                    fileWriterCLF.Write(outFile, m_job, null, m_jobAndDensityInfoHolderSecond, isContinuousMeasurementModeOn);
                }
            }
            else
            {
                fileWriterCLF.Write(outFile, m_job, m_jobAndDensityInfoHolderFirst, null, isContinuousMeasurementModeOn);
            }

            // The CLC process starts only when launch is requested, the options ask for a CLC
            // file, and this is the belrero application.
            if (launchCLCProcess && m_clcOptions.ProduceCLCFile && m_bBelreroApplication)
            {
                m_clcProcess.Go();
            }
        }

        private String GetTVFFileSuffix(bool bIsFront)
        {
            // Non-perfecting jobs get no suffix, so their TVF name matches the plain value-file
            // pattern.
            if (m_job.IsPerfecting())
            {
                return (bIsFront) ? "_T" : "_B";
            }

            return "";
        }

        private string CreateValueFilePathAndName(string strSVFFileDirectory, string strExtension)
        {
            return CreateValueFilePathAndName(strSVFFileDirectory, strExtension, "");
        }

        /// <summary>
        /// The belrero application always uses the fixed name "belrero" plus suffix and extension,
        /// so directory "out" with "_B" and ".tvf" gives "out\belrero_B.tvf". Other applications
        /// use "Project_Job" plus suffix and extension, made into a valid file name and combined
        /// with the directory.
        /// </summary>
        private string CreateValueFilePathAndName(string strSVFFileDirectory, string strExtension, string strFileSuffix)
        {
            // Null or empty directories fall back to the FileLocationHelper writer directory.
            if (String.IsNullOrEmpty(strSVFFileDirectory))
            {
                //without FileWriter Path//
                strSVFFileDirectory = GetDefaultFileWriterDirectory();
            }

            string strFiledName;
            if (m_bBelreroApplication)
            {
                strFiledName = strSVFFileDirectory + BELRERO_FILENAME + strFileSuffix + strExtension; 
            }
            else
            {
                strFiledName = m_job.Project + "_" + m_job.GetJobName() + strFileSuffix + strExtension;
                strFiledName = Path.Combine(strSVFFileDirectory, FileIO.File.ConvertToValidFilename(strFiledName));
            }
            return strFiledName;
        }

        private string GetDefaultFileWriterDirectory()
        {
            return _fileLocationHelper.GetFileWriterDirectory();
        }

        /// <summary>
        /// Keeps the caller's list reference; the next XML output passes it to the writer as it is
        /// at that time.
        /// </summary>
        public void SetBestMatchData(List<BestMatchDataForZone> bestMatchDataForZones)
        {
            _bestMatchDataForZones = bestMatchDataForZones;
        }

        /// <summary>
        /// Same as SetBestMatchData: the list is stored by reference and only read by
        /// HandleXmlFileOutput.
        /// </summary>
        public void SetCTVData(List<CTVDataForZone> ctvDataForZones)
        {
            _ctvDataForZones = ctvDataForZones;
        }

        /// <summary>
        /// Stored by reference and only passed to the XML writer in HandleXmlFileOutput.
        /// </summary>
        public void SetSheetAverages(Hashtable sheetAveragesHash)
        {
            _sheetAveragesHash = sheetAveragesHash;
        }
    }
}
