/*
 * Writes a job's CLF text file. Write stores the job and the front and back holders in fields
 * through Init, opens the file, and then writes the sections in a fixed order: origin header, unit
 * colors, column IDs, actual density, actual LAB, reference density, reference LAB and limits.
 * Every section reads that shared state, so Init must run before any section writer. For
 * perfecting presses each key row holds both sides one after the other, and reverse perfecting
 * puts the back side first in every section so that the columns line up. FileWriterCLFFactory
 * builds instances from a utility and post-scan options.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ATSIICore.Jobs;
using ATSIICore.Sheets;
using PressInterface;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;

namespace ATSIICore.OutputGenerator
{
    /// <summary>
    /// All per-write state lives in instance fields: Init overwrites the job and holders, and Write
    /// replaces m_writer. Two concurrent Write calls on one instance would therefore share and
    /// overwrite each other's state.
    /// </summary>
    public class FileWriterCLF : IFileWriterCLF
    {
        #region static member variables

        // Static keywords in CLF file - 1.3
        const string PCSZ_CLFORIGIN = "[Origin]\r\r\n";
        const string PCSZ_CLFVERSION = "Version=";
        const string PCSZ_TIMECOMMENT = ";This corresponds to ";
        const string PCSZ_DATETIME = "DateTime=";
        const string PCSZ_PRESS_STATUS = "PressStatus=";
        const string PCSZ_JOB_POLARIZATION = "Polarization=";
        const string PCSZ_SCANSIDE = "Scanside=";
        const string PCSZ_CALIBRATION_STANDARD = "CalibrationStandard=";
        const string PCSZ_PROJECTNAME = "ProjectName=";
        const string PCSZ_JOBNAME = "JobName=";
        const string PCSZ_SHEETID = "SheetID=";
        const string PCSZ_FILEVERSION = "1.02";
        const string PCSZ_MODE = "Mode=";
        const string PCSZ_UNIT = "[Unit Color Information]\r\r\n";
        const string PCSZ_COLUMNID = "[Density Column Identification]\r\r\n";
        const string PCSZ_INKVSKEYS = "[Ink density vs. keys]\r\n";
        const string PCSZ_REFINKVSKEYS = "[Reference Density vs. keys]\r\r\n";
        const string PCSZ_LABVSKEYS = "[LAB vs. keys]\r\n";
        const string PCSZ_REFLABVSKEYS = "[Reference LAB vs. keys]\r\r\n";
        const string PCSZ_LIMITS = "[Limits vs. keys]\r\r\n";
        /// <summary>
        /// Each value row written by WriteValuesVsKeysToWriter starts with the key number, which
        /// this line names as column 0.
        /// </summary>
        const string PCSZ_COLUMNZERO = "Column0 = Key Number\r\r\n";//columns start from 1

        #endregion

        /// <summary>
        /// Supplies the sheet count, sheet state, per-side column information, printing units per
        /// side and density rounding used while writing.
        /// </summary>
        private readonly FileWriterCLFUtility m_fileWriterCLFUtility;
        /// <summary>
        /// Consulted only in WriteOrigin, to decide whether the CalibrationStandard line is
        /// emitted.
        /// </summary>
        private readonly IPostScanOptions _postScanOptions;
        private Job m_jobInfo;
        /// <summary>
        /// Either holder may be null when that side has no data, but GetFirstKey and GetLastKey
        /// need at least one of them to be non-null.
        /// </summary>
        private JobAndDensityInfoHolder m_jobAndDensityInfoHolderFront;
        private JobAndDensityInfoHolder m_jobAndDensityInfoHolderBack;
        /// <summary>
        /// Opened at the start of Write and closed at its end; every private Write* method writes
        /// through it.
        /// </summary>
        System.IO.StreamWriter m_writer = null;
        private bool m_isContinuousPerfectingEnabled;

        /// <summary>
        /// Both dependencies are stored without null checks, so a null utility or options object
        /// fails only later, inside Write.
        /// </summary>
        public FileWriterCLF(FileWriterCLFUtility fileWriterCLFUtility, IPostScanOptions postScanOptions)
        {
            m_fileWriterCLFUtility = fileWriterCLFUtility;
            _postScanOptions = postScanOptions;
            m_jobInfo = null;
        }

        /// <summary>
        /// get rid of default CTOR for testing/mocking
        /// </summary>
        public FileWriterCLF() { }

        /// <summary>
        /// Sets every field that the section writers read, so a reused instance never mixes data
        /// from an earlier Write.
        /// </summary>
        private void Init(Job job, JobAndDensityInfoHolder jobAndDensityInfoHolderFront, JobAndDensityInfoHolder jobAndDensityInfoHolderBack, bool isContinuousPerfectingEnabled)
        {
            m_jobInfo = job;
            m_jobAndDensityInfoHolderFront = jobAndDensityInfoHolderFront;
            m_jobAndDensityInfoHolderBack = jobAndDensityInfoHolderBack;
            m_isContinuousPerfectingEnabled = isContinuousPerfectingEnabled;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file of the same name. The order of the section
        /// calls below is the layout of the file, and the actual density and LAB sections come
        /// before their reference counterparts.
        /// </summary>
        public void Write(string strFileName, Job job, JobAndDensityInfoHolder jobAndDensityInfoHolderFront, JobAndDensityInfoHolder jobAndDensityInfoHolderBack, bool isContinuousPerfectingEnabled)
        {
            Init(job, jobAndDensityInfoHolderFront, jobAndDensityInfoHolderBack, isContinuousPerfectingEnabled);

            System.IO.FileStream fileStream = new System.IO.FileStream(strFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            // The encoding comes from FileWriterUtil, so every CLF file is written with the same
            // encoder.
            m_writer = new System.IO.StreamWriter(fileStream, FileWriterUtil.GetEncoder());
            WriteOrigin();
            WriteUnitColors();
            WriteColumnIDs();
            WriteDensityvsKeys(ECLFType.ACTUAL_VALUES);
            WriteLABvsKeys(ECLFType.ACTUAL_VALUES);
            WriteDensityvsKeys(ECLFType.REFERENCE_VALUES);
            WriteLABvsKeys(ECLFType.REFERENCE_VALUES);
            WriteLimits();
            // Flush pushes the buffered text into the FileStream, and Close then releases the
            // stream and the file handle.
            m_writer.Flush();
            m_writer.Close();
        }

        /// <summary>
        /// Virtual, so a subclass can pin the clock; the single value it returns feeds both the
        /// readable time comment and the DateTime= seconds value, so the two always agree.
        /// </summary>
        protected virtual DateTime GetDateTimeNow()
        {
            return DateTime.Now;
        }

        protected virtual DateTime GetDateTimeUtcNow()
        {
            return DateTime.UtcNow;        
        }

        /// <summary>
        /// Builds every header line first and then writes them in a fixed order, ending with a
        /// blank line. The CalibrationStandard line is built every time but written only when the
        /// post-scan option allows it.
        /// </summary>
        private void WriteOrigin()
        {
            DateTime dtCurrentTime = GetDateTimeNow();
            string stringForWriting = PCSZ_TIMECOMMENT;
			stringForWriting += dtCurrentTime.ToString("dddd, MMMM dd, yyyy, HH:mm:ss tt"); //NOXLATE: the string value is a date, it should not change with different locale
			stringForWriting += "\r\r\n";

            DateTime dt1970 = new DateTime(1970, 1, 1);
            String stringForWriting2 = PCSZ_DATETIME;
            // Ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole seconds since
            // 1970-01-01 measured from local time. For example, exactly one day after that date
            // gives 864,000,000,000 ticks, which becomes 86400.
            String timestamp = "" + (dtCurrentTime.Subtract(dt1970).Ticks / 10000000L);
            stringForWriting2 += timestamp;
            stringForWriting2 += "\r\r\n";

            String stringForWriting3 = PCSZ_PROJECTNAME + m_jobInfo.Project + "\r\r\n";
            String stringForWriting4 = PCSZ_JOBNAME + m_jobInfo.GetJobName() + "\r\r\n";
            // The SheetID value is the sheet count returned by the utility, not an identifier read
            // from the sheet.
            int nNumberOfSheets = m_fileWriterCLFUtility.GetNumberOfSheets(m_jobInfo);
            String stringForWriting7 = PCSZ_SHEETID + nNumberOfSheets + "\r\r\n";

            String stringForWriting9 = PCSZ_CLFVERSION;
            stringForWriting9 += PCSZ_FILEVERSION;
            stringForWriting9 += "\r\r\n";

            // The press status is 1 only when the sheet state is EProduction; every other state
            // writes 0.
            int nPressState = (m_fileWriterCLFUtility.GetSheetData(m_jobInfo).GetState() == ESheetState.EProduction) ? 1 : 0;
            String stringForWritingPressState = PCSZ_PRESS_STATUS + nPressState + "\r\r\n";

            // The scanning side depends on both the job and the continuous-perfecting flag passed
            // to Write.
            var scanningSide = FileWriterUtil.GetScanningSide(m_jobInfo, m_isContinuousPerfectingEnabled);
            var stringForWritingScanningSide = PCSZ_SCANSIDE + scanningSide + "\r\r\n";

            int jobPolarizationValue = m_jobInfo.IsPolarized ? 1 : 0;

            String stringForWritingJobPolarization = PCSZ_JOB_POLARIZATION + jobPolarizationValue + "\r\r\n";

            var stringTagCLFCalibrationStandard = PCSZ_CALIBRATION_STANDARD + CalibrationSpaceTypeStrings.GetCalSpaceDescription(m_jobInfo.GetCalibrationSpaceType()) + "\r\r\n";
            m_writer.Write(PCSZ_CLFORIGIN);
            m_writer.Write(stringForWriting);
            m_writer.Write(stringForWriting2);
            m_writer.Write(stringForWriting3);
            m_writer.Write(stringForWriting4);
            m_writer.Write(stringForWriting7);
            m_writer.Write(stringForWriting9);
            m_writer.Write(stringForWritingPressState);
            m_writer.Write(stringForWritingScanningSide);
            m_writer.Write(stringForWritingJobPolarization);
            if (_postScanOptions.IsTagCLFCalibrationStandard())
            {
                m_writer.Write(stringTagCLFCalibrationStandard);
            }
            m_writer.Write("\r\r\n");
        }

        private void WriteUnitColors()
        {
            m_writer.Write("\r\r\n");
            m_writer.Write(PCSZ_UNIT);

            // Reverse perfecting writes the back side's lines first. The column IDs and the value
            // sections use the same side order, so the columns stay aligned.
            if (m_jobInfo.Press.GetPressType() == EPressType.PRESS_PERFECTING_REVERSE)
            {
                WriteUnitColorLines(m_jobAndDensityInfoHolderBack, m_jobAndDensityInfoHolderFront);
            }
            else
            {
                WriteUnitColorLines(m_jobAndDensityInfoHolderFront, m_jobAndDensityInfoHolderBack);
            }
        }

        /// <summary>
        /// A null holder is skipped, so that side's unit lines are simply left out. The column ID
        /// section instead falls back to the utility for a missing side.
        /// </summary>
        private void WriteUnitColorLines(JobAndDensityInfoHolder firstHolder, JobAndDensityInfoHolder secondHolder)
        {
            if (firstHolder != null)
            {
                WriteLines(firstHolder.GetUnitColorLines());
            }

            if (secondHolder != null)
            {
                WriteLines(secondHolder.GetUnitColorLines());
            }
        }

        /// <summary>
        /// Each element is cast to String, so a non-string entry throws InvalidCastException. No
        /// line terminator is added here, so the supplied lines must already end with one.
        /// </summary>
        private void WriteLines(ArrayList alLines)
        {
            foreach (String stringForWriting in alLines)
            {
                m_writer.Write(stringForWriting);
            }
        }

        private void WriteColumnIDs()
        {
            m_writer.Write("\r\r\n");
            m_writer.Write(PCSZ_COLUMNID);
            string str = PCSZ_MODE;

            // Mode is absolute unless the job uses minus paper, in which case it is relative.
            if (m_jobInfo.UsingMinusPaper() == false)
            {
                str += "absolute";
            }
            else
            {
                str += "relative";
            }

            str += "\r\r\n";
            m_writer.Write(str);
            m_writer.Write(PCSZ_COLUMNZERO);

            if (m_jobInfo.Press.GetPressType() == EPressType.PRESS_PERFECTING_REVERSE)
            {
                // The back side starts at column 0, and the number of lines it writes becomes the
                // starting column for the front side.
                int nStarttColumnNumberForFront = WriteColumnId(m_jobAndDensityInfoHolderBack, false, 0);
                WriteColumnId(m_jobAndDensityInfoHolderFront, true, nStarttColumnNumberForFront);
            }
            else if (m_jobInfo.Press.GetPressType() == EPressType.PRESS_PERFECTING || m_jobInfo.Press.GetPressType() == EPressType.PRESS_SUPER_PERFECTING)
            {
                // For the front-first presses, the front side's line count becomes the back side's
                // starting column.
                int nStarttColumnNumberForBack = WriteColumnId(m_jobAndDensityInfoHolderFront, true, 0);
                WriteColumnId(m_jobAndDensityInfoHolderBack, false, nStarttColumnNumberForBack);
            }
            else
            {
                // Non-perfecting presses ignore the holders here and take their column lines
                // straight from the utility, starting at column 0 with the front-side unit count.
                var alLines = m_fileWriterCLFUtility.GetColumnInformationForSide(m_jobInfo,
                    m_jobInfo.GetInkWellsInterface(),
                    m_fileWriterCLFUtility.NumberPrintingUnitsPerSide(m_jobInfo.Press, true),
                    false, 0);
                WriteLines(alLines);
            }
        }

        /// <summary>
        /// Returns the number of lines written, which the caller uses as the next side's starting
        /// column. For example, a first side that writes 8 lines makes the second side start at 8.
        /// The fallback casts the job to JobPerfecting, so it is reached only from the perfecting
        /// branches.
        /// </summary>
        private int WriteColumnId(JobAndDensityInfoHolder jobAndDensityInfoHolder, bool isFront, int nStartingColumnNumber)
        {
            ArrayList alLines;
            if (jobAndDensityInfoHolder != null)
            {
                alLines = jobAndDensityInfoHolder.GetColumnIdLines();
            }
            else
            {
                alLines = m_fileWriterCLFUtility.GetColumnInformationForSide(m_jobInfo,
                    ((JobPerfecting)m_jobInfo).GetInkWellsInterface(isFront),
                    m_fileWriterCLFUtility.NumberPrintingUnitsPerSide(m_jobInfo.Press, isFront),
                    true, nStartingColumnNumber);
            }

            WriteLines(alLines);
            return alLines.Count;
        }

        /// <summary>
        /// Both the actual and reference types read the same paper density for the Stock row; only
        /// the section header differs. Any other type throws before anything is written.
        /// </summary>
        private void WriteDensityvsKeys(ECLFType eType)
        {
            String stringForWriting1;
            String stringForWriting;
            DENSITYSTRUCT_NS stockD;

            if (eType == ECLFType.ACTUAL_VALUES)
            {
                stringForWriting1 = PCSZ_INKVSKEYS;
                stockD = m_jobInfo.GetPaperColorData().GetDensity();
                m_fileWriterCLFUtility.ConvertDensitiesToCorrectNumberOfSigDigits(ref stockD);
            }
            else if (eType == ECLFType.REFERENCE_VALUES)
            {
                stringForWriting1 = PCSZ_REFINKVSKEYS;
                stockD = m_jobInfo.GetPaperColorData().GetDensity();
                m_fileWriterCLFUtility.ConvertDensitiesToCorrectNumberOfSigDigits(ref stockD);
            }
            else throw new ApplicationException(string.Format("Unsupported CLF type [{0}]", eType));

            m_writer.Write("\r\r\n");
            m_writer.Write(stringForWriting1);
            StringBuilder stringBuilder = new StringBuilder();
            // The Stock row holds nine values, v c m y r g b h1 h2, each with three decimals
            // followed by two spaces. For example, 0.0456 is written as "0.046".
            stringBuilder.Append("Stock ")
                .AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0:#####0.000}", stockD.v)
                .Append("  ").AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0:#####0.000}", stockD.c)
                .Append("  ").AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0:#####0.000}", stockD.m)
                .Append("  ").AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0:#####0.000}", stockD.y)
                .Append("  ").AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0:#####0.000}", stockD.r)
                .Append("  ").AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0:#####0.000}", stockD.g)
                .Append("  ").AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0:#####0.000}", stockD.b)
                .Append("  ").AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0:#####0.000}", stockD.h1)
                .Append("  ").AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0:#####0.000}", stockD.h2)
                .Append("  ");
            stringForWriting = stringBuilder.ToString();
            m_writer.Write(stringForWriting);
            m_writer.Write("\r\r\n");
            // Nine zeros, one per density value, written once per printing unit whenever a key has
            // no entry for that side.
            String emptyValueStringForWriting = "0.000  0.000  0.000  " + "0.000  0.000  0.000  "
                + "0.000  0.000  0.000  ";

            if (m_jobInfo.Press.GetPressType() == EPressType.PRESS_PERFECTING_REVERSE)
            {
                var densityKeyReferenceEntriesBack = GetDensityKeyReferenceEntries(eType, m_jobAndDensityInfoHolderBack);
                var densityKeyReferenceEntriesFront = GetDensityKeyReferenceEntries(eType, m_jobAndDensityInfoHolderFront);
                // The number of ink wells used on each side serves as that side's printing-unit
                // count, which sets how many filler blocks a missing key gets.
                WriteValuesVsKeysToWriter(m_jobInfo, densityKeyReferenceEntriesBack, densityKeyReferenceEntriesFront, ((JobPerfecting)m_jobInfo).GetInkWellsInterface(false).NumberOfInkWellUsed, ((JobPerfecting)m_jobInfo).GetInkWellsInterface(true).NumberOfInkWellUsed, emptyValueStringForWriting);
            }
            else if (m_jobInfo.Press.GetPressType() == EPressType.PRESS_PERFECTING || m_jobInfo.Press.GetPressType() == EPressType.PRESS_SUPER_PERFECTING)
            {
                var densityKeyReferenceEntriesFront = GetDensityKeyReferenceEntries(eType, m_jobAndDensityInfoHolderFront);
                var densityKeyReferenceEntriesBack = GetDensityKeyReferenceEntries(eType, m_jobAndDensityInfoHolderBack);
                WriteValuesVsKeysToWriter(m_jobInfo, densityKeyReferenceEntriesFront, densityKeyReferenceEntriesBack, ((JobPerfecting)m_jobInfo).GetInkWellsInterface(true).NumberOfInkWellUsed, ((JobPerfecting)m_jobInfo).GetInkWellsInterface(false).NumberOfInkWellUsed, emptyValueStringForWriting);
            }
            else
            {
                var densityKeyReferenceEntriesFront = GetDensityKeyReferenceEntries(eType, m_jobAndDensityInfoHolderFront);
                // The second count of -1 is never looped over, because the second side is written
                // only for perfecting jobs and even then a negative count produces no filler.
                WriteValuesVsKeysToWriter(m_jobInfo, densityKeyReferenceEntriesFront, null, m_jobInfo.GetInkWellsInterface().NumberOfInkWellUsed, -1, emptyValueStringForWriting);
            }
        }

        /// <summary>
        /// A null holder yields a null dictionary, which WriteValuesVsKeysToWriter treats as having
        /// no entries and so pads with filler.
        /// </summary>
        private static Dictionary<int, string> GetDensityKeyReferenceEntries(ECLFType eType, JobAndDensityInfoHolder jobAndDensityInfoHolder)
        {
            if (jobAndDensityInfoHolder == null)
            {
                return null;
            }

            if (eType == ECLFType.ACTUAL_VALUES)
            {
                return jobAndDensityInfoHolder.GetDensityKeyActualEntries();
            }

            if (eType == ECLFType.REFERENCE_VALUES)
            {
                return jobAndDensityInfoHolder.GetDensityKeyReferenceEntries();
            }

            throw new ApplicationException(string.Format("Unsupported CLF type [{0}]", eType));
        }

        private static Dictionary<int, string> GetLabKeyReferenceEntries(ECLFType eType, JobAndDensityInfoHolder jobAndDensityInfoHolder)
        {
            if (jobAndDensityInfoHolder == null)
            {
                return null;
            }

            if (eType == ECLFType.ACTUAL_VALUES)
            {
                return jobAndDensityInfoHolder.GetLabKeyActualEntries();
            }

            if (eType == ECLFType.REFERENCE_VALUES)
            {
                return jobAndDensityInfoHolder.GetLabKeyReferenceEntries();
            }

            throw new ApplicationException(string.Format("Unsupported CLF type [{0}]", eType));
        }

        /// <summary>
        /// Limits have no actual or reference split, so only the holder is needed.
        /// </summary>
        private static IDictionary<int, string> GetLimitsEntries(JobAndDensityInfoHolder jobAndDensityInfoHolder)
        {
            if (jobAndDensityInfoHolder == null)
            {
                return null;
            }

            return jobAndDensityInfoHolder.GetLimitsEntries();
        }

        /// <summary>
        /// The Stock LAB values stay at the zeroed struct default when the job has no paper. Both
        /// types round L, a and b to three places, and only the header differs.
        /// </summary>
        private void WriteLABvsKeys(ECLFType eType)
        {
            String stringForWriting1;
            CIELABCOORD stockLab;

            stockLab = new CIELABCOORD();
            // Unlike the density section, the paper color data is read here only when a paper
            // exists.
            if (m_jobInfo.GetPaper() != null)
                stockLab = m_jobInfo.GetPaperColorData().GetLab();
            if (eType == ECLFType.ACTUAL_VALUES)
            {
                stringForWriting1 = PCSZ_LABVSKEYS;
                stockLab.L = AlraLio.Utility.Calculators.MathEx.Round(stockLab.L, 3);
                stockLab.a = AlraLio.Utility.Calculators.MathEx.Round(stockLab.a, 3);
                stockLab.b = AlraLio.Utility.Calculators.MathEx.Round(stockLab.b, 3);

            }
            else if (eType == ECLFType.REFERENCE_VALUES)
            {
                stringForWriting1 = PCSZ_REFLABVSKEYS;
                stockLab.L = AlraLio.Utility.Calculators.MathEx.Round(stockLab.L, 3);
                stockLab.a = AlraLio.Utility.Calculators.MathEx.Round(stockLab.a, 3);
                stockLab.b = AlraLio.Utility.Calculators.MathEx.Round(stockLab.b, 3);

            }
            else throw new ApplicationException("Wrong Type");

            m_writer.Write("\r\r\n");
            m_writer.Write(stringForWriting1);
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("Stock  ").AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0:####0.000}", stockLab.L)
                .Append("  ").AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0:####0.000}", stockLab.a)
                .Append("  ").AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, "{0:####0.000}", stockLab.b)
                .Append("  ");

            String stringForWriting = stringBuilder.ToString();
            m_writer.Write(stringForWriting);
            m_writer.Write("\r\r\n");
            // Three zeros per printing unit, for the L, a and b values of a key that is missing.
            String emptyValueStringForWriting = "0.000  0.000  0.000  ";

            if (m_jobInfo.Press.GetPressType() == EPressType.PRESS_PERFECTING_REVERSE)
            {
                var labKeyReferenceEntriesBack = GetLabKeyReferenceEntries(eType, m_jobAndDensityInfoHolderBack);
                var labKeyReferenceEntriesFront = GetLabKeyReferenceEntries(eType, m_jobAndDensityInfoHolderFront);
                WriteValuesVsKeysToWriter(m_jobInfo, labKeyReferenceEntriesBack, labKeyReferenceEntriesFront, ((JobPerfecting)m_jobInfo).GetInkWellsInterface(false).NumberOfInkWellUsed, ((JobPerfecting)m_jobInfo).GetInkWellsInterface(true).NumberOfInkWellUsed, emptyValueStringForWriting);
            }
            else if (m_jobInfo.Press.GetPressType() == EPressType.PRESS_PERFECTING || m_jobInfo.Press.GetPressType() == EPressType.PRESS_SUPER_PERFECTING)
            {
                var labKeyReferenceEntriesFront = GetLabKeyReferenceEntries(eType, m_jobAndDensityInfoHolderFront);
                var labKeyReferenceEntriesBack = GetLabKeyReferenceEntries(eType, m_jobAndDensityInfoHolderBack);
                WriteValuesVsKeysToWriter(m_jobInfo, labKeyReferenceEntriesFront, labKeyReferenceEntriesBack, ((JobPerfecting)m_jobInfo).GetInkWellsInterface(true).NumberOfInkWellUsed, ((JobPerfecting)m_jobInfo).GetInkWellsInterface(false).NumberOfInkWellUsed, emptyValueStringForWriting);
            }
            else
            {
                var labKeyReferenceEntriesFront = GetLabKeyReferenceEntries(eType, m_jobAndDensityInfoHolderFront);
                WriteValuesVsKeysToWriter(m_jobInfo, labKeyReferenceEntriesFront, null, m_jobInfo.GetInkWellsInterface().NumberOfInkWellUsed, -1, emptyValueStringForWriting);
            }
        }

        /// <summary>
        /// Returns the lowest first key across the holders that exist; for example, front 3 and
        /// back 1 give 1. With both holders null, the call on the back holder throws
        /// NullReferenceException.
        /// </summary>
        private int GetFirstKey()
        {
            if (m_jobAndDensityInfoHolderFront == null)
            {
                return m_jobAndDensityInfoHolderBack.GetFirstKey();
            }
            else if (m_jobAndDensityInfoHolderBack == null)
            {
                return m_jobAndDensityInfoHolderFront.GetFirstKey();
            }
            else
            {
                return Math.Min(m_jobAndDensityInfoHolderFront.GetFirstKey(), m_jobAndDensityInfoHolderBack.GetFirstKey());
            }
        }

        /// <summary>
        /// Returns the highest last key across the holders that exist, mirroring GetFirstKey, so
        /// the rows cover the union of both sides' key ranges.
        /// </summary>
        private int GetLastKey()
        {
            if (m_jobAndDensityInfoHolderFront == null)
            {
                return m_jobAndDensityInfoHolderBack.GetLastKey();
            }
            else if (m_jobAndDensityInfoHolderBack == null)
            {
                return m_jobAndDensityInfoHolderFront.GetLastKey();
            }
            else
            {
                return Math.Max(m_jobAndDensityInfoHolderFront.GetLastKey(), m_jobAndDensityInfoHolderBack.GetLastKey());
            }
        }

        /// <summary>
        /// Writes one row per key from the first key through the last key inclusive: the key number
        /// and five spaces, then the first side's stored text or filler repeated once per printing
        /// unit, then the same for the second side on perfecting jobs. The key range comes from the
        /// holders, not from the dictionaries. For example, with keys 1 to 3, front entries for 1
        /// and 3 only and 4 units, row 2 gets the filler four times.
        /// </summary>
        private void WriteValuesVsKeysToWriter(IJobSheetSide job, IDictionary<int, string> keyReferenceEntriesFirst, IDictionary<int, string> keyReferenceEntriesSecond, int iFirstTotalPrintingUnits, int iSecondTotalPrintingUnits, String emptyValues)
        {
            int iFirstKey = GetFirstKey();
            int iLastKey = GetLastKey();
            for (int i = iFirstKey; i <= iLastKey; i++)
            {
                m_writer.Write(i + "     ");
                if (keyReferenceEntriesFirst == null || !keyReferenceEntriesFirst.ContainsKey(i))
                {
                    for (int j = 0; j < iFirstTotalPrintingUnits; j++)
                        m_writer.Write(emptyValues);
                }
                else
                    m_writer.Write(keyReferenceEntriesFirst[i]);

                // The second side depends on the job's own perfecting flag, not on the press-type
                // branch. The stored text is written as is, so each entry must already contain its
                // own spacing.
                if (job.IsPerfecting())
                {
                    if (keyReferenceEntriesSecond == null || !keyReferenceEntriesSecond.ContainsKey(i))
                    {
                        for (int j = 0; j < iSecondTotalPrintingUnits; j++)
                            m_writer.Write(emptyValues);
                    }
                    else
                        m_writer.Write(keyReferenceEntriesSecond[i]);
                }
                m_writer.Write("\r\r\n");
            }
        }

        /// <summary>
        /// Written once for both sides with the same side order as the value sections; the entries
        /// come from each holder regardless of actual or reference type.
        /// </summary>
        private void WriteLimits()
        {
            m_writer.Write("\r\r\n");
            m_writer.Write(PCSZ_LIMITS);
            // Four zeros per printing unit for a key with no limits entry.
            String emptyValueStringForWriting = "0.000  0.000  0.000  0.000  ";

            if (m_jobInfo.Press.GetPressType() == EPressType.PRESS_PERFECTING_REVERSE)
            {
                var limitsEntriesBack = GetLimitsEntries(m_jobAndDensityInfoHolderBack);
                var limitsEntriesFront = GetLimitsEntries(m_jobAndDensityInfoHolderFront);
                WriteValuesVsKeysToWriter(m_jobInfo, limitsEntriesBack, limitsEntriesFront, ((JobPerfecting)m_jobInfo).GetInkWellsInterface(false).NumberOfInkWellUsed, ((JobPerfecting)m_jobInfo).GetInkWellsInterface(true).NumberOfInkWellUsed, emptyValueStringForWriting);
            }
            else if (m_jobInfo.Press.GetPressType() == EPressType.PRESS_PERFECTING || m_jobInfo.Press.GetPressType() == EPressType.PRESS_SUPER_PERFECTING)
            {
                var limitsEntriesFront = GetLimitsEntries(m_jobAndDensityInfoHolderFront);
                var limitsEntriesBack = GetLimitsEntries(m_jobAndDensityInfoHolderBack);
                WriteValuesVsKeysToWriter(m_jobInfo, limitsEntriesFront, limitsEntriesBack, ((JobPerfecting)m_jobInfo).GetInkWellsInterface(true).NumberOfInkWellUsed, ((JobPerfecting)m_jobInfo).GetInkWellsInterface(false).NumberOfInkWellUsed, emptyValueStringForWriting);
            }
            else
            {
                var limitsEntriesFront = GetLimitsEntries(m_jobAndDensityInfoHolderFront);
                WriteValuesVsKeysToWriter(m_jobInfo, limitsEntriesFront, null, m_jobInfo.GetInkWellsInterface().NumberOfInkWellUsed, -1, emptyValueStringForWriting);
            }
        }
    }

    /// <summary>
    /// factory class to create a FileWriterCLF
    /// </summary>
    public class FileWriterCLFFactory
    {
        /// <summary>
        /// create and return a FileWriterCLF
        /// </summary>
        /// <param name="fileWriterCLFUtility"></param>
        /// <param name="postScanOptions"></param>
        public virtual IFileWriterCLF CreateFileWriterCLF(FileWriterCLFUtility fileWriterCLFUtility, IPostScanOptions postScanOptions)
        {
            // Returns a new writer on each call; being virtual, a subclass can return a different
            // IFileWriterCLF.
            return new FileWriterCLF(fileWriterCLFUtility, postScanOptions);
        }
    }
}
