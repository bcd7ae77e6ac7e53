using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using ATSIICore.Density;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ATSIICore.Sheets;
using ATSIICore.TargetTolerance;
using AlraLio.ColorEnumerations.ColorStructs;
using PressInterface;

namespace ATSIICore.OutputGenerator
{
    /// <summary>
    /// Gathers the contents of a CLF (colour log) file for one side of a job: the density columns (one per
    /// printing unit of the side), and per key the densities (9 filters), the Lab values and the density limits
    /// of each unit. Printing units are numbered as on the press: the back units of a super perfecting press
    /// follow the front units. When a side is written without measurement, its values are all zero.
    /// </summary>
    public class FileWriterCLFUtility
    {
        private const string NUMBER_FORMAT = "{0:#####0.000}";
        private const string VALUE_SEPARATOR = "  ";
        private const string LINE_END = "\r\r\n";
        private const string COPY_SUFFIX = "_previous";

        #region Sheets -----------------------------------------------------------------
        /// <summary>
        /// Number of sheets scanned for the current side of the job
        /// </summary>
        public virtual int GetNumberOfSheets(Job job)
        {
            return job.GetSheetsModelVisitor().GetNumOfElement();
        }

        /// <summary>
        /// The last scanned sheet of the current side, an empty sheet when none was scanned
        /// </summary>
        public virtual Sheet GetSheetData(Job job)
        {
            SheetsModel sheetsModel = job.GetSheetsModelVisitor();
            int iNumberOfSheets = sheetsModel.GetNumOfElement();
            Sheet sheet = iNumberOfSheets > 0 ? sheetsModel.GetElement(iNumberOfSheets - 1) as Sheet : null;
            return sheet ?? new Sheet(true);
        }

        /// <summary>
        /// First key written: the first printed zone of the last sheet, key 1 without sheet
        /// </summary>
        public virtual int GetFirstKey(Job job)
        {
            Sheet sheet = GetSheetData(job);
            bool bHasZones = !sheet.IsEmpty() && sheet.GetMaxPrintedZone() > 0;
            return bHasZones ? sheet.GetMinPrintedZone() : 1;
        }

        /// <summary>
        /// Last key written: the last printed zone of the last sheet, the last key of the press without sheet
        /// </summary>
        public virtual int GetLastKey(Job job)
        {
            Sheet sheet = GetSheetData(job);
            int iLastKey = sheet.IsEmpty() ? 0 : sheet.GetMaxPrintedZone();
            return iLastKey > 0 ? iLastKey : job.Press.ZoneCount;
        }
        #endregion

        #region Printing units and columns ---------------------------------------------
        /// <summary>
        /// Printing units of a side: all units of a straight press; on a perfecting press the units before the
        /// tumbler print the first side (the front, the back on a reverse perfecting press), the others the
        /// second side; a super perfecting press prints half of its units on each side.
        /// </summary>
        public virtual int NumberPrintingUnitsPerSide(IPress press, bool bIsFront)
        {
            int iInkUnits = press.GetInkUnits();
            PressPerfected pressPerfected = press as PressPerfected;
            switch (press.GetPressType())
            {
                case EPressType.PRESS_SUPER_PERFECTING:
                    return iInkUnits / 2;
                case EPressType.PRESS_PERFECTING:
                    if (pressPerfected == null) return iInkUnits / 2;
                    return bIsFront ? pressPerfected.TumblerLocation : iInkUnits - pressPerfected.TumblerLocation;
                case EPressType.PRESS_PERFECTING_REVERSE:
                    if (pressPerfected == null) return iInkUnits / 2;
                    return bIsFront ? iInkUnits - pressPerfected.TumblerLocation : pressPerfected.TumblerLocation;
                default:
                    return iInkUnits;
            }
        }

        /// <summary>
        /// Column number the side starts at: 0 for the side written first in the file, else the number of
        /// columns (printing units) of the side written first
        /// </summary>
        public virtual int GetStartingColumnNumberPerSide(Job job, bool bIsFirstSideWrittenInCLFFile)
        {
            if (bIsFirstSideWrittenInCLFFile || !job.IsPerfecting())
            {
                return 0;
            }
            bool bFirstSideIsFront = job.Press.GetPressType() != EPressType.PRESS_PERFECTING_REVERSE;
            return NumberPrintingUnitsPerSide(job.Press, bFirstSideIsFront);
        }

        /// <summary>
        /// Ink well number as a press printing unit: the back ink wells of a super perfecting press start at 1
        /// like the front ones and follow the front units on the press
        /// </summary>
        public virtual int GetAdjustedInkWellNumber(int iInkWell, bool bIsSheetFront, EPressType pressType, int iInkUnits)
        {
            if (pressType == EPressType.PRESS_SUPER_PERFECTING && !bIsSheetFront)
            {
                return iInkWell + iInkUnits / 2;
            }
            return iInkWell;
        }

        /// <summary>
        /// Ink name as written in the file: on a perfecting press the side is added, so that an ink printed on
        /// both sides names two different units
        /// </summary>
        public virtual string GetAdjustedInkName(string strInkName, EPressType pressType, bool bIsSheetFront, int iAdjustedInkWellNumber)
        {
            if (pressType == EPressType.PRESS_NONPERFECTED)
            {
                return strInkName;
            }
            return strInkName + (bIsSheetFront ? " (Front)" : " (Back)");
        }

        /// <summary>
        /// Column identification lines of a side: "ColumnN = Unit U Ink" for each printing unit of the side,
        /// numbered from nStartingColumnNumber + 1 (column 0 is the key number)
        /// </summary>
        public virtual ArrayList GetColumnInformationForSide(Job job, InkWellsInterface inkWells, int iNumberOfUnits,
            bool bWithoutMeasurement, int nStartingColumnNumber)
        {
            bool bIsFront = IsFrontInkWells(job, inkWells);
            EPressType pressType = job.Press.GetPressType();
            ArrayList alLines = new ArrayList();
            for (int iIndex = 0; iIndex < iNumberOfUnits; iIndex++)
            {
                int iInkWell = inkWells.StartLocation + iIndex;
                int iUnit = GetAdjustedInkWellNumber(iInkWell, bIsFront, pressType, job.Press.GetInkUnits());
                Ink ink = inkWells.GetInk(iInkWell);
                string strInk = ink != null ? GetAdjustedInkName(ink.InkUniqueName, pressType, bIsFront, iUnit) : "none";
                StringBuilder sb = new StringBuilder();
                sb.Append("Column").Append(nStartingColumnNumber + iIndex + 1).Append(" = Unit").Append(iUnit)
                    .Append(" ").Append(strInk);
                if (bWithoutMeasurement)
                {
                    sb.Append(" (not measured)");
                }
                sb.Append(LINE_END);
                alLines.Add(sb.ToString());
            }
            return alLines;
        }
        #endregion

        #region Values per key ---------------------------------------------------------
        /// <summary>
        /// [ink well index of the side, key - first key]: whether a solid density was collected for the unit in the key
        /// </summary>
        public virtual bool[,] GetPrintedZoneList(Job job, int iStartLocation, int iFirstKey, int iLastKey,
            IDensityCollectorHolder densityCollectorHolder)
        {
            int iNumberOfKeys = Math.Max(0, iLastKey - iFirstKey + 1);
            bool[,] bPrinted = new bool[InkWellsInterface.MAXNUMBEROFINKWELL, iNumberOfKeys];
            for (int iIndex = 0; iIndex < InkWellsInterface.MAXNUMBEROFINKWELL; iIndex++)
            {
                DensityCollector collector = GetSolidCollector(densityCollectorHolder, iStartLocation + iIndex);
                if (collector == null)
                {
                    continue;
                }
                for (int iKey = iFirstKey; iKey <= iLastKey; iKey++)
                {
                    bPrinted[iIndex, iKey - iFirstKey] = collector.HasValue(iKey);
                }
            }
            return bPrinted;
        }

        /// <summary>
        /// Density lines per key: for each printing unit of the side the 9 densities of its solid, measured
        /// (actual values) or of the ink's target colour (reference values)
        /// </summary>
        public virtual Dictionary<int, string> GetDensityKeysPerSide(Job job, int iFirstKey, int iLastKey, int iStartLocation,
            int iNumberOfUnits, bool bWithoutMeasurement, ECLFType eType, bool[,] bPrintedZoneList,
            IDensityCollectorHolder densityCollectorHolder, bool bHasMeasurementBeenTaken, bool bIsSheetFront)
        {
            Dictionary<int, string> dictLines = new Dictionary<int, string>();
            if (eType == ECLFType.ACTUAL_VALUES && !bHasMeasurementBeenTaken)
            {
                return dictLines;
            }

            InkWellsInterface inkWells = GetInkWells(job, bIsSheetFront);
            for (int iKey = iFirstKey; iKey <= iLastKey; iKey++)
            {
                StringBuilder sb = new StringBuilder();
                for (int iIndex = 0; iIndex < iNumberOfUnits; iIndex++)
                {
                    int iInkWell = iStartLocation + iIndex;
                    DENSITYSTRUCT_NS densities = new DENSITYSTRUCT_NS();
                    if (!bWithoutMeasurement)
                    {
                        if (eType == ECLFType.ACTUAL_VALUES)
                        {
                            DensityCollector collector = GetSolidCollector(densityCollectorHolder, iInkWell);
                            if (collector != null && IsPrinted(bPrintedZoneList, iIndex, iKey - iFirstKey) && collector.HasValue(iKey))
                            {
                                densities = collector.GetValue(iKey);
                            }
                        }
                        else
                        {
                            Ink ink = inkWells.GetInk(iInkWell);
                            if (ink != null && ink.GetInkColor() != null)
                            {
                                densities = ink.GetInkColor().GetDensity();
                            }
                        }
                    }
                    ConvertDensitiesToCorrectNumberOfSigDigits(ref densities);
                    AppendValues(sb, densities.v, densities.c, densities.m, densities.y, densities.r, densities.g,
                        densities.b, densities.h1, densities.h2);
                }
                dictLines[iKey] = sb.ToString();
            }
            return dictLines;
        }

        /// <summary>
        /// Lab lines per key: for each printing unit of the side the Lab of its solid, measured on the last sheet
        /// (actual values) or of the ink's target colour (reference values)
        /// </summary>
        public virtual Dictionary<int, string> GetLabVsKeysForSide(Job job, int iFirstKey, int iLastKey, int iStartLocation,
            int iNumberOfUnits, bool bWithoutMeasurement, ECLFType eType, bool[,] bPrintedZoneList,
            bool bHasMeasurementBeenTaken, bool bIsSheetFront)
        {
            Dictionary<int, string> dictLines = new Dictionary<int, string>();
            if (eType == ECLFType.ACTUAL_VALUES && !bHasMeasurementBeenTaken)
            {
                return dictLines;
            }

            InkWellsInterface inkWells = GetInkWells(job, bIsSheetFront);
            Sheet sheet = bIsSheetFront == job.IsSheetFront() ? GetSheetData(job) : null;
            for (int iKey = iFirstKey; iKey <= iLastKey; iKey++)
            {
                StringBuilder sb = new StringBuilder();
                for (int iIndex = 0; iIndex < iNumberOfUnits; iIndex++)
                {
                    int iInkWell = iStartLocation + iIndex;
                    CIELABCOORD lab = new CIELABCOORD();
                    if (!bWithoutMeasurement)
                    {
                        if (eType == ECLFType.ACTUAL_VALUES)
                        {
                            ColorBar.PatchMeasured patch = IsPrinted(bPrintedZoneList, iIndex, iKey - iFirstKey)
                                ? FindSolidPatch(sheet, iKey, iInkWell)
                                : null;
                            if (patch != null)
                            {
                                lab = patch.MeasuredColorData.GetLab();
                            }
                        }
                        else
                        {
                            Ink ink = inkWells.GetInk(iInkWell);
                            if (ink != null && ink.GetInkColor() != null)
                            {
                                lab = ink.GetInkColor().GetLab();
                            }
                        }
                    }
                    AppendValues(sb, lab.L, lab.a, lab.b);
                }
                dictLines[iKey] = sb.ToString();
            }
            return dictLines;
        }

        /// <summary>
        /// Limit lines per key: for each printing unit of the side the target density of the key and the
        /// minimum and maximum of its control tolerance and its action tolerance delta
        /// </summary>
        public virtual Dictionary<int, string> GetLimitsForSide(Job job, int iFirstKey, int iLastKey, int iStartLocation,
            int iNumberOfUnits, bool bJobSheetFront, EPressType pressType, bool bWithoutMeasurement, InkWellsInterface inkWells,
            TarTolsWrapper tarTolsWrapper, bool bIsSheetFront)
        {
            Dictionary<int, string> dictLines = new Dictionary<int, string>();
            AlraLio.ColorEnumerations.DeviceMeasurementCondition measCond = job.DensitometricMeasurementCondition;
            for (int iKey = iFirstKey; iKey <= iLastKey; iKey++)
            {
                StringBuilder sb = new StringBuilder();
                for (int iIndex = 0; iIndex < iNumberOfUnits; iIndex++)
                {
                    Ink ink = inkWells.GetInk(iStartLocation + iIndex);
                    TarTol tarTol = null;
                    if (!bWithoutMeasurement && ink != null && tarTolsWrapper != null
                        && tarTolsWrapper.HasTarTol(ink.InkUniqueName, EAttributeType.ATTRIBUTE_DENSITY, bIsSheetFront))
                    {
                        tarTol = tarTolsWrapper.GetTarTol(ink.InkUniqueName, EAttributeType.ATTRIBUTE_DENSITY, bIsSheetFront);
                    }
                    if (tarTol != null && tarTol.HasValidTarget(measCond))
                    {
                        AppendValues(sb, tarTol.GetTarget(iKey, measCond), tarTol.GetControlToleranceMin(measCond),
                            tarTol.GetControlToleranceMax(measCond), tarTol.GetActionToleranceDelta(measCond));
                    }
                    else
                    {
                        AppendValues(sb, 0d, 0d, 0d, 0d);
                    }
                }
                dictLines[iKey] = sb.ToString();
            }
            return dictLines;
        }

        /// <summary>
        /// Rounds the densities to the 3 decimals written in the file
        /// </summary>
        public virtual void ConvertDensitiesToCorrectNumberOfSigDigits(ref DENSITYSTRUCT_NS densities)
        {
            densities.v = Round(densities.v);
            densities.c = Round(densities.c);
            densities.m = Round(densities.m);
            densities.y = Round(densities.y);
            densities.r = Round(densities.r);
            densities.g = Round(densities.g);
            densities.b = Round(densities.b);
            densities.h1 = Round(densities.h1);
            densities.h2 = Round(densities.h2);
        }
        #endregion

        #region Files ------------------------------------------------------------------
        /// <summary>
        /// The CLF file of the post scan options; when it names a folder, the file JobName_ProjectName.clf in it
        /// </summary>
        public virtual string GetClfFilename(Job job, IPostScanOptions postScanOptions)
        {
            string strFileName = postScanOptions.GetCLFFileName();
            if (Directory.Exists(strFileName))
            {
                strFileName = Path.Combine(strFileName, job.GetJobName() + "_" + job.Project + ".clf");
            }
            return strFileName;
        }

        /// <summary>
        /// Keeps the file about to be overwritten as NAME_previous.EXT beside it
        /// </summary>
        public virtual void MakeACopyOfFileIfItExists(string strFileName, string strExtension)
        {
            if (string.IsNullOrEmpty(strFileName) || !File.Exists(strFileName))
            {
                return;
            }
            string strDirectory = Path.GetDirectoryName(strFileName) ?? string.Empty;
            string strCopy = Path.Combine(strDirectory, Path.GetFileNameWithoutExtension(strFileName) + COPY_SUFFIX + strExtension);
            File.Copy(strFileName, strCopy, true);
        }
        #endregion

        #region Helpers ----------------------------------------------------------------
        private static bool IsFrontInkWells(Job job, InkWellsInterface inkWells)
        {
            JobPerfecting jobPerfecting = job as JobPerfecting;
            return jobPerfecting == null || !ReferenceEquals(jobPerfecting.GetInkWellsInterface(false), inkWells);
        }

        private static InkWellsInterface GetInkWells(Job job, bool bIsSheetFront)
        {
            JobPerfecting jobPerfecting = job as JobPerfecting;
            return jobPerfecting != null ? jobPerfecting.GetInkWellsInterface(bIsSheetFront) : job.GetInkWellsInterface();
        }

        private static DensityCollector GetSolidCollector(IDensityCollectorHolder densityCollectorHolder, int iInkWell)
        {
            if (densityCollectorHolder == null)
            {
                return null;
            }
            ColorBar.TPatchSignature tpsSolid = new ColorBar.TPatchSignature(ColorBar.EPatchType.SOLID, iInkWell, -1, -1, -1, -1, -1);
            if (densityCollectorHolder.ContainsKey(tpsSolid))
            {
                return densityCollectorHolder[tpsSolid];
            }
            ColorBar.TPatchSignature tpsSolidFull = new ColorBar.TPatchSignature(ColorBar.EPatchType.SOLID, iInkWell, -1, -1, 100, -1, -1);
            return densityCollectorHolder.ContainsKey(tpsSolidFull) ? densityCollectorHolder[tpsSolidFull] : null;
        }

        private static bool IsPrinted(bool[,] bPrintedZoneList, int iUnitIndex, int iKeyIndex)
        {
            return bPrintedZoneList != null
                && iUnitIndex < bPrintedZoneList.GetLength(0) && iKeyIndex >= 0 && iKeyIndex < bPrintedZoneList.GetLength(1)
                && bPrintedZoneList[iUnitIndex, iKeyIndex];
        }

        private static ColorBar.PatchMeasured FindSolidPatch(Sheet sheet, int iKey, int iInkWell)
        {
            ColorBar.MeasuredColorBarSegment[] segments = sheet != null ? sheet.GetZone(iKey) : null;
            if (segments == null)
            {
                return null;
            }
            foreach (ColorBar.MeasuredColorBarSegment segment in segments)
            {
                if (segment == null)
                {
                    continue;
                }
                foreach (ColorBar.PatchMeasured patch in segment)
                {
                    if (patch.Type == ColorBar.EPatchType.SOLID && !patch.IsDud && patch.MeasuredColorData != null
                        && patch.GetTPatchSignature().IInkWell1 == iInkWell)
                    {
                        return patch;
                    }
                }
            }
            return null;
        }

        private static void AppendValues(StringBuilder sb, params double[] dValues)
        {
            foreach (double dValue in dValues)
            {
                sb.AppendFormat(FileWriterUtil.NUMFORMAT_DEFAULT, NUMBER_FORMAT, Round(dValue)).Append(VALUE_SEPARATOR);
            }
        }

        private static double Round(double dValue)
        {
            return Math.Round(dValue, 3, MidpointRounding.AwayFromZero);
        }
        #endregion
    }
}
