using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using ATSIICore.Density;
using ATSIICore.FileWriters;
using ATSIICore.Jobs;
using ATSIICore.Util;
using AlraLio.ColorEnumerations.ColorStructs;

namespace ATSIICore.OutputGenerator
{
    /// <summary>
    /// Writes the post scan XML file of the last sheet of a job side: the sheet and press information, the
    /// measured patches of each colour bar (positions as on the scanned sheet, see SheetFlipDeterminer), the
    /// densities collected for the patch in its zone, the best match and CTV data per zone and the sheet averages.
    /// </summary>
    public class FileWriterXML : IDisposable
    {
        private const string FileVersion = "1.00";

        private readonly XmlWriter _writer;
        private readonly PressToolOptionsFromIniFile _pressToolOptions;
        private readonly DensityCollectorMap _densityCollectorMap;
        private bool _bDisposed;

        public FileWriterXML(XmlWriter writer, PressToolOptionsFromIniFile pressToolOptions, DensityCollectorMap densityCollectorMap)
        {
            if (writer == null) throw new ArgumentNullException("writer");

            _writer = writer;
            _pressToolOptions = pressToolOptions;
            _densityCollectorMap = densityCollectorMap;
        }

        public void WriteJob(Job job, ISVFColorbarSegmentGetter segmentGetter, bool bFront, bool bFlipOnPerfectingDefaultSetting,
            List<BestMatchDataForZone> bestMatchDataForZones, List<CTVDataForZone> ctvDataForZones, Hashtable sheetAveragesHash)
        {
            if (job == null) throw new ArgumentNullException("job");
            if (!bFront && !job.IsPerfecting())
                throw new ApplicationException("Cannot look at back side of non-perfecting job");

            Sheets.SheetsModel sheetsModel = job.GetSheetsModelVisitor();
            int iSheetNumber = sheetsModel.GetNumOfElement();
            Sheets.Sheet sheet = iSheetNumber > 0 ? sheetsModel.GetElement(iSheetNumber - 1) as Sheets.Sheet : null;

            _writer.WriteStartDocument();
            _writer.WriteStartElement("PostScanData");
            _writer.WriteAttributeString("FileVersion", FileVersion);

            WriteSheetInformation(job, sheet, iSheetNumber, bFront);
            WritePressInformation(job.Press);
            WriteColorBars(job, sheet, segmentGetter, bFront, bFlipOnPerfectingDefaultSetting);
            WriteBestMatches(bestMatchDataForZones);
            WriteCTVs(ctvDataForZones);
            WriteSheetAverages(sheetAveragesHash);

            _writer.WriteEndElement();
            _writer.WriteEndDocument();
            _writer.Flush();
        }

        private void WriteSheetInformation(Job job, Sheets.Sheet sheet, int iSheetNumber, bool bFront)
        {
            _writer.WriteStartElement("Sheet");
            _writer.WriteAttributeString("ProjectName", job.Project);
            _writer.WriteAttributeString("JobName", job.GetJobName());
            _writer.WriteAttributeString("SheetNumber", iSheetNumber.ToString(CultureInfo.InvariantCulture));
            _writer.WriteAttributeString("Side", bFront ? "Front" : "Back");
            if (sheet != null)
            {
                _writer.WriteAttributeString("ScanDate", FileWriterUtil.GetSheetDate(sheet));
                _writer.WriteAttributeString("ScanTime", FileWriterUtil.GetSheetTime(sheet));
                _writer.WriteAttributeString("Mode", FileWriterUtil.GetStringForSheetMode(sheet.GetState()));
            }
            _writer.WriteAttributeString("SheetSizeMM", FileWriterUtil.FormatDouble(job.GetSheetLength()));
            _writer.WriteAttributeString("DenStatus", FileWriterUtil.GetStatusName(job.GetDensityStatus()));
            _writer.WriteAttributeString("MinusPaper", XmlConvert.ToString(job.UsingMinusPaper()));
            _writer.WriteAttributeString("IllObs", FileWriterUtil.GetIllumName(job.GetIllumOBS()));
            _writer.WriteAttributeString("Polarization", XmlConvert.ToString(job.IsPolarized));
            if (_pressToolOptions != null)
            {
                _writer.WriteAttributeString("DeltaECalculation", _pressToolOptions.GetDeltaECalculation().ToString());
            }
            _writer.WriteEndElement();
        }

        private void WritePressInformation(PressInterface.IPress press)
        {
            _writer.WriteStartElement("Press");
            _writer.WriteAttributeString("Name", press.GetPressName());
            _writer.WriteAttributeString("NumberKeys", press.ZoneCount.ToString(CultureInfo.InvariantCulture));
            _writer.WriteAttributeString("NumberPrintingUnits", press.GetInkUnits().ToString(CultureInfo.InvariantCulture));
            _writer.WriteAttributeString("KeySizeMM", FileWriterUtil.FormatDouble(press.ZoneWidth));
            _writer.WriteEndElement();
        }

        private void WriteColorBars(Job job, Sheets.Sheet sheet, ISVFColorbarSegmentGetter segmentGetter, bool bFront,
            bool bFlipOnPerfectingDefaultSetting)
        {
            _writer.WriteStartElement("ColorBars");

            ColorBar.ColorBarDefinition[] cbDefs = job.GetColorBarDefinitions(bFront);
            ColorBar.MeasuredColorBarSegment[] segments = sheet != null && segmentGetter != null
                ? segmentGetter.GetMeasuredColorBarSegment(sheet)
                : null;
            SheetFlipDeterminer sheetFlipDeterminer = new SheetFlipDeterminer(job.GetColorbarLocation(bFront),
                job.Press.GetPressType(), bFront, bFlipOnPerfectingDefaultSetting, _pressToolOptions);
            double dSheetWidth = job.GetSheetLength();

            for (int iBar = 0; cbDefs != null && iBar < cbDefs.Length; iBar++)
            {
                if (cbDefs[iBar] == null)
                {
                    continue;
                }

                _writer.WriteStartElement("ColorBar");
                _writer.WriteAttributeString("Name", cbDefs[iBar].Name);
                if (segments != null && iBar < segments.Length && segments[iBar] != null)
                {
                    segments[iBar].Sort(new ColorBar.ComparerMeasuredPatchNumber());
                    foreach (ColorBar.PatchMeasured patch in segments[iBar])
                    {
                        WritePatch(patch, sheetFlipDeterminer, dSheetWidth);
                    }
                }
                _writer.WriteEndElement();
            }

            _writer.WriteEndElement();
        }

        private void WritePatch(ColorBar.PatchMeasured patch, SheetFlipDeterminer sheetFlipDeterminer, double dSheetWidth)
        {
            _writer.WriteStartElement("Patch");
            _writer.WriteAttributeString("Number", patch.PatchNumber.ToString(CultureInfo.InvariantCulture));
            _writer.WriteAttributeString("Key", patch.ZoneNumber.ToString(CultureInfo.InvariantCulture));
            _writer.WriteAttributeString("X", FileWriterUtil.FormatDouble(
                FileWriterUtil.GetDisplayXPosition(sheetFlipDeterminer, patch.MeasuredLeftmostStartPos, dSheetWidth)));
            _writer.WriteAttributeString("Type", FileWriterSVF.GetPatchTypeString(patch));
            _writer.WriteAttributeString("PrintingUnit", FileWriterSVF.GetPatchPrintingUnitString(patch));
            _writer.WriteAttributeString("Dud", XmlConvert.ToString(patch.IsDud));

            if (!patch.IsDud && patch.MeasuredColorData != null)
            {
                CIELABCOORD lab = patch.MeasuredColorData.GetLab();
                _writer.WriteAttributeString("L", FormatValue(lab.L));
                _writer.WriteAttributeString("a", FormatValue(lab.a));
                _writer.WriteAttributeString("b", FormatValue(lab.b));

                ColorBar.TPatchSignature tps = patch.GetTPatchSignature();
                if (_densityCollectorMap != null && _densityCollectorMap.ContainsKey(tps)
                    && _densityCollectorMap[tps].HasValue(patch.ZoneNumber))
                {
                    DENSITYSTRUCT_NS densities = _densityCollectorMap[tps].GetValue(patch.ZoneNumber);
                    _writer.WriteStartElement("Density");
                    _writer.WriteAttributeString("V", FormatValue(densities.v));
                    _writer.WriteAttributeString("C", FormatValue(densities.c));
                    _writer.WriteAttributeString("M", FormatValue(densities.m));
                    _writer.WriteAttributeString("Y", FormatValue(densities.y));
                    _writer.WriteEndElement();
                }
            }
            _writer.WriteEndElement();
        }

        private void WriteBestMatches(List<BestMatchDataForZone> bestMatchDataForZones)
        {
            _writer.WriteStartElement("BestMatches");
            if (bestMatchDataForZones != null)
            {
                foreach (BestMatchDataForZone bestMatch in bestMatchDataForZones)
                {
                    _writer.WriteStartElement("BestMatch");
                    _writer.WriteAttributeString("ColorName", bestMatch.ColorName);
                    _writer.WriteAttributeString("ColorGroupName", bestMatch.ColorGroupName);
                    _writer.WriteAttributeString("Key", bestMatch.ZoneNum.ToString(CultureInfo.InvariantCulture));
                    _writer.WriteAttributeString("DE", FormatValue(bestMatch.DE));
                    _writer.WriteAttributeString("PercentDensityChange", FormatValue(bestMatch.PercentDensityChange));
                    _writer.WriteAttributeString("RequiredDensity", FormatValue(bestMatch.RequiredDensity));
                    _writer.WriteAttributeString("NewDE", FormatValue(bestMatch.NewDE));
                    _writer.WriteEndElement();
                }
            }
            _writer.WriteEndElement();
        }

        private void WriteCTVs(List<CTVDataForZone> ctvDataForZones)
        {
            _writer.WriteStartElement("CTVs");
            if (ctvDataForZones != null)
            {
                foreach (CTVDataForZone ctv in ctvDataForZones)
                {
                    _writer.WriteStartElement("CTV");
                    _writer.WriteAttributeString("ColorName", ctv.ColorName);
                    _writer.WriteAttributeString("ColorGroupName", ctv.ColorGroupName);
                    _writer.WriteAttributeString("Key", ctv.ZoneNum.ToString(CultureInfo.InvariantCulture));
                    _writer.WriteAttributeString("TintPercent", ctv.TintPercent.ToString(CultureInfo.InvariantCulture));
                    _writer.WriteAttributeString("Value", FormatValue(ctv.CTV));
                    _writer.WriteEndElement();
                }
            }
            _writer.WriteEndElement();
        }

        private void WriteSheetAverages(Hashtable sheetAveragesHash)
        {
            _writer.WriteStartElement("SheetAverages");
            if (sheetAveragesHash != null)
            {
                foreach (DictionaryEntry entry in sheetAveragesHash)
                {
                    _writer.WriteStartElement("Average");
                    _writer.WriteAttributeString("Name", Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
                    _writer.WriteAttributeString("Value", entry.Value is double
                        ? FormatValue((double)entry.Value)
                        : Convert.ToString(entry.Value, CultureInfo.InvariantCulture));
                    _writer.WriteEndElement();
                }
            }
            _writer.WriteEndElement();
        }

        private static string FormatValue(double dValue)
        {
            return Math.Round(dValue, 3).ToString("0.000", CultureInfo.InvariantCulture);
        }

        public void Dispose()
        {
            if (!_bDisposed)
            {
                _bDisposed = true;
                ((IDisposable)_writer).Dispose();
            }
        }
    }
}
