/*
 * Builds the whole post scan document in memory as an XDocument and then saves it in one step to
 * the XmlWriter given to the constructor. WriteJob takes the last sheet of the side and writes the
 * Sheet, Press and ColorBars elements through a writer opened on the root. It then adds the three
 * empty sections and passes the document to the best match, CTV and averages helpers. The press
 * tool options and the density collector map are shared by the write steps, and either may be
 * null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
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
    /// densities collected for the patch in its zone, under the root PostScan with the sections BestMatchInformation,
    /// SCTVInformation and Averages that the writer helpers of ATSIICore.FileWriters fill.
    /// </summary>
    public class FileWriterXML : IDisposable
    {
        /// <summary>
        /// Written as the FileVersion attribute of the PostScan root.
        /// </summary>
        private const string FileVersion = "1.00";

        /// <summary>
        /// Output target, owned by this object: Dispose disposes it.
        /// </summary>
        private readonly XmlWriter _writer;
        private readonly PressToolOptionsFromIniFile _pressToolOptions;
        private readonly DensityCollectorMap _densityCollectorMap;
        private bool _bDisposed;

        /// <summary>
        /// Only the writer is required; the options and the density map may be null, and the write
        /// steps check them before use.
        /// </summary>
        public FileWriterXML(XmlWriter writer, PressToolOptionsFromIniFile pressToolOptions, DensityCollectorMap densityCollectorMap)
        {
            if (writer == null) throw new ArgumentNullException("writer");

            _writer = writer;
            _pressToolOptions = pressToolOptions;
            _densityCollectorMap = densityCollectorMap;
        }

        /// <summary>
        /// Each call builds a fresh document and saves it to the same writer, so calling it twice
        /// writes two documents one after the other.
        /// </summary>
        public void WriteJob(Job job, ISVFColorbarSegmentGetter segmentGetter, bool bFront, bool bFlipOnPerfectingDefaultSetting,
            List<BestMatchDataForZone> bestMatchDataForZones, List<CTVDataForZone> ctvDataForZones, Hashtable sheetAveragesHash)
        {
            if (job == null) throw new ArgumentNullException("job");
            if (!bFront && !job.IsPerfecting())
                throw new ApplicationException("Cannot look at back side of non-perfecting job");

            // The sheet number is the count of scanned sheets, so it is 0 and the sheet is null
            // when nothing was scanned; the date, time and mode are then left out.
            Sheets.SheetsModel sheetsModel = job.GetSheetsModelVisitor();
            int iSheetNumber = sheetsModel.GetNumOfElement();
            Sheets.Sheet sheet = iSheetNumber > 0 ? sheetsModel.GetElement(iSheetNumber - 1) as Sheets.Sheet : null;

            XDocument xDoc = new XDocument(new XElement("PostScan", new XAttribute("FileVersion", FileVersion)));
            // This writer adds its elements to the root only as it is closed, so the using block
            // must end before the root is changed. The three sections then follow Sheet, Press and
            // ColorBars.
            using (XmlWriter writer = xDoc.Root.CreateWriter())
            {
                WriteSheetInformation(writer, job, sheet, iSheetNumber, bFront);
                WritePressInformation(writer, job.Press);
                WriteColorBars(writer, job, sheet, segmentGetter, bFront, bFlipOnPerfectingDefaultSetting);
            }
            // The sections are created empty before the helpers run, so they exist even when a
            // list is null and its helper is skipped.
            xDoc.Root.Add(new XElement("BestMatchInformation"), new XElement("SCTVInformation"), new XElement("Averages"));
            if (bestMatchDataForZones != null)
            {
                BestMatchWriterHelper.WriteBestMatchInfo(job, xDoc, bestMatchDataForZones);
            }
            if (ctvDataForZones != null)
            {
                CTVWriterHelper.WriteCTVInfo(job, xDoc, ctvDataForZones);
            }
            // Unlike the two lists above, the averages hash is passed on without a null check.
            AveragesWriterHelper.WriteAverages(job, xDoc, sheetAveragesHash, bFront);

            // Flushing pushes the saved document out of the writer's buffer without closing it;
            // closing is left to Dispose.
            xDoc.Save(_writer);
            _writer.Flush();
        }

        private void WriteSheetInformation(XmlWriter writer, Job job, Sheets.Sheet sheet, int iSheetNumber, bool bFront)
        {
            writer.WriteStartElement("Sheet");
            writer.WriteAttributeString("ProjectName", job.Project);
            writer.WriteAttributeString("JobName", job.GetJobName());
            writer.WriteAttributeString("SheetNumber", iSheetNumber.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("Side", bFront ? "Front" : "Back");
            // Scan date, time and mode come from the sheet, so they are only written when a sheet
            // was scanned.
            if (sheet != null)
            {
                writer.WriteAttributeString("ScanDate", FileWriterUtil.GetSheetDate(sheet));
                writer.WriteAttributeString("ScanTime", FileWriterUtil.GetSheetTime(sheet));
                writer.WriteAttributeString("Mode", FileWriterUtil.GetStringForSheetMode(sheet.GetState()));
            }
            writer.WriteAttributeString("SheetSizeMM", FileWriterUtil.FormatDouble(job.GetSheetLength()));
            writer.WriteAttributeString("DenStatus", FileWriterUtil.GetStatusName(job.GetDensityStatus()));
            // XmlConvert writes booleans as "true" or "false", whatever the current culture.
            writer.WriteAttributeString("MinusPaper", XmlConvert.ToString(job.UsingMinusPaper()));
            writer.WriteAttributeString("IllObs", FileWriterUtil.GetIllumName(job.GetIllumOBS()));
            writer.WriteAttributeString("Polarization", XmlConvert.ToString(job.IsPolarized));
            if (_pressToolOptions != null)
            {
                writer.WriteAttributeString("DeltaECalculation", _pressToolOptions.GetDeltaECalculation().ToString());
            }
            writer.WriteEndElement();
        }

        private void WritePressInformation(XmlWriter writer, PressInterface.IPress press)
        {
            writer.WriteStartElement("Press");
            writer.WriteAttributeString("Name", press.GetPressName());
            writer.WriteAttributeString("NumberKeys", press.ZoneCount.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("NumberPrintingUnits", press.GetInkUnits().ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("KeySizeMM", FileWriterUtil.FormatDouble(press.ZoneWidth));
            writer.WriteEndElement();
        }

        private void WriteColorBars(XmlWriter writer, Job job, Sheets.Sheet sheet, ISVFColorbarSegmentGetter segmentGetter, bool bFront,
            bool bFlipOnPerfectingDefaultSetting)
        {
            writer.WriteStartElement("ColorBars");

            ColorBar.ColorBarDefinition[] cbDefs = job.GetColorBarDefinitions(bFront);
            // Segments are matched to the bar definitions by position: segment i belongs to
            // definition i. With no sheet or no getter, every bar is written without patches.
            ColorBar.MeasuredColorBarSegment[] segments = sheet != null && segmentGetter != null
                ? segmentGetter.GetMeasuredColorBarSegment(sheet)
                : null;
            // The flip determiner decides how measured positions map to X positions on the scanned
            // sheet for this side and press type.
            SheetFlipDeterminer sheetFlipDeterminer = new SheetFlipDeterminer(job.GetColorbarLocation(bFront),
                job.Press.GetPressType(), bFront, bFlipOnPerfectingDefaultSetting, _pressToolOptions);
            double dSheetWidth = job.GetSheetLength();

            // A null definition array writes an empty ColorBars element.
            for (int iBar = 0; cbDefs != null && iBar < cbDefs.Length; iBar++)
            {
                if (cbDefs[iBar] == null)
                {
                    continue;
                }

                writer.WriteStartElement("ColorBar");
                writer.WriteAttributeString("Name", cbDefs[iBar].Name);
                // A bar whose segment is missing, null or beyond the array still gets its ColorBar
                // element, just with no Patch children.
                if (segments != null && iBar < segments.Length && segments[iBar] != null)
                {
                    // Patches are sorted with ComparerMeasuredPatchNumber before they are written.
                    segments[iBar].Sort(new ColorBar.ComparerMeasuredPatchNumber());
                    foreach (ColorBar.PatchMeasured patch in segments[iBar])
                    {
                        WritePatch(writer, patch, sheetFlipDeterminer, dSheetWidth);
                    }
                }
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        private void WritePatch(XmlWriter writer, ColorBar.PatchMeasured patch, SheetFlipDeterminer sheetFlipDeterminer, double dSheetWidth)
        {
            writer.WriteStartElement("Patch");
            writer.WriteAttributeString("Number", patch.PatchNumber.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("Key", patch.ZoneNumber.ToString(CultureInfo.InvariantCulture));
            // X is derived from the patch's leftmost measured start position and the sheet length,
            // passed through the flip determiner.
            writer.WriteAttributeString("X", FileWriterUtil.FormatDouble(
                FileWriterUtil.GetDisplayXPosition(sheetFlipDeterminer, patch.MeasuredLeftmostStartPos, dSheetWidth)));
            writer.WriteAttributeString("Type", FileWriterSVF.GetPatchTypeString(patch));
            writer.WriteAttributeString("PrintingUnit", FileWriterSVF.GetPatchPrintingUnitString(patch));
            writer.WriteAttributeString("Dud", XmlConvert.ToString(patch.IsDud));

            // Duds and patches without colour data keep only their identification attributes: no
            // Lab and no Density child.
            if (!patch.IsDud && patch.MeasuredColorData != null)
            {
                CIELABCOORD lab = patch.MeasuredColorData.GetLab();
                writer.WriteAttributeString("L", FormatValue(lab.L));
                writer.WriteAttributeString("a", FormatValue(lab.a));
                writer.WriteAttributeString("b", FormatValue(lab.b));

                ColorBar.TPatchSignature tps = patch.GetTPatchSignature();
                // Densities are looked up by the patch's signature and then by its zone. A missing
                // map, signature or zone value leaves out the Density element without error.
                if (_densityCollectorMap != null && _densityCollectorMap.ContainsKey(tps)
                    && _densityCollectorMap[tps].HasValue(patch.ZoneNumber))
                {
                    DENSITYSTRUCT_NS densities = _densityCollectorMap[tps].GetValue(patch.ZoneNumber);
                    writer.WriteStartElement("Density");
                    // Only V, C, M and Y are written here, although the collected structure holds
                    // more filters.
                    writer.WriteAttributeString("V", FormatValue(densities.v));
                    writer.WriteAttributeString("C", FormatValue(densities.c));
                    writer.WriteAttributeString("M", FormatValue(densities.m));
                    writer.WriteAttributeString("Y", FormatValue(densities.y));
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        private static string FormatValue(double dValue)
        {
            // Rounds to 3 decimals and always shows 3 digits with a dot, e.g. 1.23456 gives
            // "1.235" and 2 gives "2.000".
            return Math.Round(dValue, 3).ToString("0.000", CultureInfo.InvariantCulture);
        }

        public void Dispose()
        {
            // The flag makes a second Dispose do nothing instead of disposing the writer again.
            if (!_bDisposed)
            {
                _bDisposed = true;
                ((IDisposable)_writer).Dispose();
            }
        }
    }
}
