/*
 * Builds the job that the file-writer tests write out, all from synthetic flat-band spectra. The
 * paper, both inks and every patch measurement come from Measure, and the colour bar comes from
 * ColorBar.ini. Job is set before AddTargets runs, since that method reads the job's
 * target-tolerance wrapper. AddZone stores each patch in the sheet and also records its density
 * per zone in Densities, the map that OutputFileTests hands to the file writer.
 */
using System.Collections.Generic;
using System.IO;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.IniFile;
using ATSIICore.Density;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ATSIICore.Sheets;
using ATSIICore.TargetTolerance;
using ATSIICore.Targets;
using ATSIICore.Util;
using ColorBar;
using NUnit.Framework;
using PressInterface;

namespace ATSIICore.Tests.Files
{
    /// <summary>
    /// A one-sided job with cyan in ink well 1 and magenta in 2, on the colour bar of Data/ColorBar.ini (cyan solid,
    /// magenta 50 % tint, cyan+magenta overprint), with solid targets (density 1.45 and 1.40, Lab of the ink) and one
    /// production sheet measured in zones 3 and 4, and the density map that measurement gave.
    /// </summary>
    internal class MeasuredJob
    {
        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        public Job Job { get; private set; }
        /// <summary>
        /// Keyed by patch signature; each collector holds one density per zone in which that patch
        /// was measured.
        /// </summary>
        public DensityCollectorMap Densities { get; } = new DensityCollectorMap();

        public MeasuredJob(ATS2IniFile iniFile)
        {
            // The paper is flat at 88 in all three bands.
            ColorData paper = Measure(88, 88, 88);
            ColorBarDefinition colorBar = new ColorbarDefinitionFromIniFile(Path.Combine(TestContext.CurrentContext.TestDirectory, "Files", "Data", "ColorBar.ini"));
            TargetColor paperTarget = new TargetColor(new List<ColorData> { paper }, null, null, null, new TemplateColorGroup { Name = "Papers" }, "Gloss", EPatchType.PAPER,
                EDensityResponse.eDR_Visual, 0, 0, 0, EStandardType.NONE);
            PressToolOptionsFromIniFile pressTool = new PressToolOptionsFromIniFile(new TestingINIFileFactory());
            InkWellsInterface inkWells = new InkWellsInterface();
            ColorData cyan = Measure(20, 75, 85);
            ColorData magenta = Measure(60, 20, 70);
            TemplateColorGroup processColors = new TemplateColorGroup { Name = "Process" };
            inkWells.FillInk(new Ink("Cyan", processColors, 0, null, EDensityResponse.eDR_Cyan, new List<ColorData> { cyan }, EStandardType.NONE), 1);
            inkWells.FillInk(new Ink("Magenta", processColors, 0, null, EDensityResponse.eDR_Magenta, new List<ColorData> { magenta }, EStandardType.NONE), 2);
            // The press name "SM 74" is what the SVF test later finds under PressName; the job
            // name "Brochure" heads the SDF and names the output files.
            Job = new Job(7, "Brochure", new AttributeTracker(new PressToolGraphOptions(pressTool)), inkWells,
                PressFactory.Create("SM 74", "", EPressType.PRESS_NONPERFECTED, 4, 32.5, 32.5, 20, true, false, 0), 520.0,
                EDensityStatus.eStatusT, EIllumObs.eD50_TwoDegrees, EDeltaECalculation.DELTA_E_NOT_SPECIFIED, false, false, true,
                colorBar, colorBar, new InkWellKeyStatusTracker(20, inkWells), paperTarget, 2, 1, 2, 1, 2, 1, 1,
                EVerbalColorType.LAB, 1.0, new PressSheet(), new Dictionary<TPatchSignature, TargetColor>(), -1,
                new ToleranceFactor(1.0), null, null, null, false, EStandardType.NONE, false, false, iniFile, ECalSpaceType.XRGA,
                false, false, default(EJobOriginType), DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M1);
            // The name "Run 1" appears in every output file name, such as "Brochure_Run 1.svf" and
            // "Run 1_Brochure_001.xml".
            Job.SetJobName("Run 1");
            // Cyan and magenta get their density targets, 1.45 and 1.40, and the Lab of their own
            // spectra as Lab targets.
            AddTargets("Cyan", 1, 1.45, cyan);
            AddTargets("Magenta", 2, 1.40, magenta);

            Sheet sheet = new Sheet(ESheetState.EProduction, new System.DateTime(2026, 12, 10, 9, 30, 0), false, "", "");
            // The measurements are given in patch order: cyan solid, magenta tint, overprint. Zone
            // 4 repeats them shifted by one or two percent.
            AddZone(sheet, 3, colorBar, Measure(20, 75, 85), Measure(60, 45, 80), Measure(8, 30, 50));
            AddZone(sheet, 4, colorBar, Measure(22, 74, 84), Measure(61, 46, 81), Measure(9, 31, 51));
            // The sheet is added to the job's sheet model after both zones are filled.
            Job.GetSheetsModelVisitor().AddSheet(sheet, true, 1);
        }

        private void AddTargets(string strInk, int iInkWell, double dDensity, ColorData color)
        {
            TargetTolerance.TarTolsWrapper tarTols = Job.GetTarTolsWrapper();
            // Each attribute is added for the ink's well under M1, with two tolerances, the
            // smaller first: 0.05 and 0.1 for density, 2 and 4 for L, a and b.
            tarTols.AddTarTol(strInk, EAttributeType.ATTRIBUTE_DENSITY, dDensity, 0.05, 0.1, EPatchType.SOLID, iInkWell, DeviceMeasurementCondition.M1);
            tarTols.AddTarTol(strInk, EAttributeType.ATTRIBUTE_L, color.GetLab().L, 2, 4, EPatchType.SOLID, iInkWell, DeviceMeasurementCondition.M1);
            tarTols.AddTarTol(strInk, EAttributeType.ATTRIBUTE_A, color.GetLab().a, 2, 4, EPatchType.SOLID, iInkWell, DeviceMeasurementCondition.M1);
            tarTols.AddTarTol(strInk, EAttributeType.ATTRIBUTE_B, color.GetLab().b, 2, 4, EPatchType.SOLID, iInkWell, DeviceMeasurementCondition.M1);
        }

        private void AddZone(Sheet sheet, int iZone, ColorBarDefinition colorBar, params ColorData[] measurements)
        {
            // Two segments are made, but only the first receives patches; the second stays empty.
            MeasuredColorBarSegment[] segments = { new MeasuredColorBarSegment(), new MeasuredColorBarSegment() };
            for (int i = 0; i < measurements.Length; i++)
            {
                // A patch is placed at iZone × 32.5 + i × 5 mm and is 5 mm wide: in zone 3 the
                // solid is at 97.5, and in zone 4 the overprint is at 130 + 10 = 140.
                PatchMeasured patch = new PatchMeasured(colorBar.GetPatch(i), measurements[i], iZone * 32.5 + i * 5, 5, false, iZone);
                segments[0].AddPatchMeasured(patch);
                // The first time a patch signature is seen, its collector is created; later zones
                // add to the same collector.
                if (!Densities.ContainsKey(patch.GetTPatchSignature()))
                {
                    Densities[patch.GetTPatchSignature()] = new DensityCollector();
                }
                Densities[patch.GetTPatchSignature()].AddValue(iZone, measurements[i].GetDensity());
            }
            sheet.AppendNewZone(iZone, segments);
        }

        // A reflectance spectrum (percent, 400-700 nm in 10 nm steps) of three flat bands: blue, green, red.
        private static ColorData Measure(double dRed, double dGreen, double dBlue)
        {
            double[] refls = new double[31];
            for (int i = 0; i < 31; i++)
            {
                // Indices 0 to 9 (400 to 490 nm) take the blue value, 10 to 19 the green value,
                // and 20 to 30, eleven values, the red value.
                refls[i] = i < 10 ? dBlue : (i < 20 ? dGreen : dRed);
            }
            // Every spectrum is taken under D50/2°, Status T, XRGA and M1, the same condition the
            // targets use.
            return new ColorData(refls, EIllumObs.eD50_TwoDegrees, EDensityStatus.eStatusT, ECalSpaceType.XRGA, DeviceMeasurementCondition.M1);
        }
    }
}
