/*
 * Writes a CxF3 color-exchange file that pairs a job's color standards with trial measurements
 * taken from printed sheets. WriteCxF first builds the Standard and Substrate objects: inks, then
 * paper, then the selected overprint and gray-balance targets, along with the color specifications
 * they reference. It then appends Trial objects for each scored sheet; each trial is the median
 * measured patch, linked back to its standard by Id. The three setters must run before WriteCxF,
 * because the color name map and the gray-balance flags decide which objects exist. Object Ids run
 * in sequence: each new object takes the last object's Id plus one.
 */
using ATSIICore.DefaultSettings;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ATSIICore.Sheets;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;
using ATSIICore.Util;
using ATSIICore.Utility;
using ColorBar;
using com.colorexchangeformat.v3;
using AlraLio.ColorMath;
using Newtonsoft.Json;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.Utility;
using AlraLio.Utility.Application;
using AlraLio.Utility.Calculators;
using static AlraLio.Utility.CxF3.Cxf3PaletteBuilder;
using AlraLio.Utility.DB;
using Handheld;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlraLio.Utility.ColorLib;
using Object = com.colorexchangeformat.v3.Object;
namespace ATSIICore.FileWriters
{
    /// <summary>
    /// Holds state for one write. The color specifications built for the standards are reused when
    /// the trials are written, so the instance carries them from BuildStandardsColorObjects to the
    /// trial methods within a single WriteCxF call.
    /// </summary>
    public class CxF3ScorecardWriter : ICxF3ScorecardWriter
    {
        /// <summary>
        /// Static, so every instance shares it. AddTrialTags overwrites it with the job details it
        /// deserializes for each trial it tags.
        /// </summary>
        public static CCJJobDetails JobDetails { get; set; }

        private readonly IApplicationInformation _applicationInformation;
        /// <summary>
        /// Filled by BuildStandardsColorObjects. Every spec id lookup, for standards and trials
        /// alike, searches this list, so it must be built before any trial is added.
        /// </summary>
        private List<UniqueColorSpecification> _uniqueColorSpecifications;
        private readonly IDefaultSettingsDataSource _defaultSettingsDataSource;
        /// <summary>
        /// One-based sheet number from WriteCxF, kept only for the single-sheet path of
        /// BuildTrialColorObjects. Job scores do not set it.
        /// </summary>
        private int _sheetNumber;
        /// <summary>
        /// Flags that decide which gray-balance targets get standards and trials. The solid flag
        /// gates three-color solids; HC, HR and SC gate gray tints, grouped by the first digit of
        /// their first tint percent.
        /// </summary>
        private GrayBalancePatchesPresent _grayBalancePatchesPresent;
        /// <summary>
        /// Names of the overprints that get a standard and a trial, compared with each overprint's
        /// mapped name. An overprint whose mapped name is absent here gets neither.
        /// </summary>
        private List<string> _nonSolidNamesInOriginalCCJ;
        /// <summary>
        /// Maps job color names (keys) to the names written on CxF standards (values). Lookups go
        /// both ways, and a reverse lookup takes the first key whose value matches.
        /// </summary>
        private Dictionary<string, string> _colorNameMap;

        /// <summary>
        /// Starts with every gray-balance flag false, no non-solid names and no color name map. The
        /// writing path reads the map without a null check, so SetColorNameMap has to be called
        /// before WriteCxF.
        /// </summary>
        public CxF3ScorecardWriter(IApplicationInformation applicationInformation)
        {
            _applicationInformation = applicationInformation;
            // This source is read later only for the default gray-balance percentages that
            // classify gray tint standards.
            _defaultSettingsDataSource = new DefaultSettingsDataSourceFactory().CreateDefaultSettingsDataSource();

            _grayBalancePatchesPresent = new GrayBalancePatchesPresent();
            _nonSolidNamesInOriginalCCJ = new List<string>();
            _colorNameMap = null;
            _grayBalancePatchesPresent.HC = false;
            _grayBalancePatchesPresent.HR = false;
            _grayBalancePatchesPresent.SC = false;
            _grayBalancePatchesPresent.solid = false;
        }

        /// <summary>
        /// Replaces the flags. They gate gray-balance standards in CreateCxFColorsForOverprints and
        /// the matching trials in Add3ColorOverprintTrials and AddGrayTintTrials, which keeps the
        /// two in step.
        /// </summary>
        public void SetGrayBalancePatchesPresent(GrayBalancePatchesPresent p)
        {
            _grayBalancePatchesPresent = p;
        }

        /// <summary>
        /// Names are later compared with mapped overprint names by exact string match.
        /// </summary>
        public void SetNonSolidNamesInOriginalCCJ(List<string> names)
        {
            _nonSolidNamesInOriginalCCJ = names;
        }

        /// <summary>
        /// Must be set before WriteCxF: standard naming, trial lookup and tag writing all read this
        /// map.
        /// </summary>
        public void SetColorNameMap(Dictionary<string, string> map)
        {
            _colorNameMap = map;
        }

        private static readonly object _grayBalancePercentsLock = new object();

        /// <summary>
        /// For a single-sheet score (isJobScore false), sheetNumber is one-based. Nothing is
        /// written when it is below 1, or when that sheet is empty or has no zone averages. For a
        /// job score, sheetNumber is ignored and every production sheet is scored. Standards are
        /// built before trials because trials reuse their color specifications and find their
        /// standards by position and by name.
        /// </summary>
        public void WriteCxF(Job job, int sheetNumber, string filename, bool isJobScore, bool isNetProfiled,
            string jobScoresJson = "")
        {
            if (!isJobScore)
            {
                if (sheetNumber < 1)
                    return;

                _sheetNumber = sheetNumber;

                // GetElement takes a zero-based index, hence the minus one: sheet 1 reads element
                // 0.
                var sheet = job.GetSheetsModelVisitor().GetElement(_sheetNumber - 1) as Sheet;
                if (sheet.IsEmpty() || !sheet.HasZoneAverages)
                    return;
            }

            var cxfFile = new CxF();

            var fileInfo = new FileInformation();
            // The creator string is the application name and version, separated by a space.
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(fileInfo.set_Creator($"{_applicationInformation.ApplicationName} {_applicationInformation.ApplicationVersion}"));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(fileInfo.set_CreationDate(AlraLio.Utility.CxF3.Cxf3PaletteUtil.ConvertDotNetDate(DateTime.Now)));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(fileInfo.is_occurs_ok());

            cxfFile.assign_FileInformation(fileInfo);

            var cxfResources = new Resources();
            // Order matters: this fills the object collection and the color specifications that
            // BuildTrialColorObjects then reads by index and by name.
            BuildStandardsColorObjects(cxfResources, job, isNetProfiled, jobScoresJson);
            BuildTrialColorObjects(cxfResources, job, isJobScore, jobScoresJson);
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(cxfResources.is_occurs_ok());
            // The collection now holds standards followed by trials, all in the one object
            // collection of the resources.
            cxfFile.assign_Resources(cxfResources);

            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(cxfFile.is_occurs_ok());
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfFile.writeFile(filename), true);
        }

        /// <summary>
        /// Replaces every character the platform rejects in file names with an underscore. On
        /// Windows, for example, "a:b?c" becomes "a_b_c". Aggregate threads the string through one
        /// Replace per invalid character.
        /// </summary>
        public static string SanitizeFilename(string filename)
        {
            return Path.GetInvalidFileNameChars().Aggregate(filename, (current, c) => current.Replace(c, '_'));
        }

        #region Trial Colors

        /// <summary>
        /// Appends Trial objects for each scored sheet after the standards already in cxfResources.
        /// numStandards is the count of used inks, which equals the number of ink standards placed
        /// first in the collection, so AddInkAndPaperTrials can address them by index.
        /// </summary>
        private void BuildTrialColorObjects(Resources cxfResources, Job job, bool isJobScore, string jsonJobScores = "")
        {
            var inkWellsInterface = job.GetInkWellsInterface();

            var colorObjects = cxfResources.ObjectCollection;
            var numStandards = (uint)inkWellsInterface.GetAllUsedInks().Length;

            List<Sheet> sheets;
            // Job score: only sheets in production state are scored, taken from GetSheets(true) in
            // the order it returns them.
            if (isJobScore)
            {
                sheets = job.GetSheetsModelVisitor()
                    .GetSheets(true)
                    .Cast<Sheet>()
                    .Where(sheet => sheet.GetState() == ESheetState.EProduction)
                    .ToList();
            }
            else
            {
                // Single sheet: the one WriteCxF already checked for content and zone averages.
                sheets = new List<Sheet> {job.GetSheetsModelVisitor().GetElement(_sheetNumber - 1) as Sheet};
            }

            // sheetNum is the zero-based position in this list, and it is what goes into each
            // trial's SheetNumber tag. A single-sheet file therefore tags its trials with 0.
            for (var sheetNum = 0; sheetNum < sheets.Count; sheetNum++)
            {
                var sheet = sheets[sheetNum];
                // Only the measured color bar segment of the first zone is used. A sheet whose
                // first segment holds no patches adds no trials.
                var zone = sheet.GetAllZones()[0];

                if (zone.Count < 1)
                    continue;

                // The four kinds of trial are appended in this order for each sheet. Each one
                // numbers its objects after the last object already present, so Ids keep rising
                // across sheets.
                AddInkAndPaperTrials(job, numStandards, colorObjects, inkWellsInterface, zone, sheet, sheetNum);

                AddOverprintTrials(job, colorObjects, zone, inkWellsInterface, sheetNum, jsonJobScores);

                Add3ColorOverprintTrials(job, colorObjects, zone, inkWellsInterface, sheetNum, jsonJobScores);

                AddGrayTintTrials(job, colorObjects, zone, inkWellsInterface, sheetNum, jsonJobScores);
            }
        }

        /// <summary>
        /// For each ink standard, takes the measured solid whose ΔE2000 from the target is the
        /// median and writes it as a trial. Then, for each distinct tint level, takes the patch
        /// with the median dot-gain deviation and writes it with dot-area tags. Finally writes one
        /// paper trial: from the color bar paper patches when there are any, otherwise from the
        /// job's stored paper color.
        /// </summary>
        private void AddInkAndPaperTrials(Job job, uint numStandards, ObjectCollection colorObjects,
            InkWellsInterface inkWellsInterface, MeasuredColorBarSegment cb, Sheet sheet, int sheetNum)
        {
            uint standardIndex;
            // Standards 0 to numStandards-1 are the ink objects appended first by
            // CreateCxFColorsForInks, in used-ink order. When the loop ends, standardIndex equals
            // numStandards, which is the paper object appended right after the inks.
            for (standardIndex = 0; standardIndex < numStandards; standardIndex++)
            {
                var cxfStandard = colorObjects.get_Object(standardIndex);

                var standardColorName = cxfStandard.Name;
                // A standard's name may have been replaced through the color name map, and a name
                // the ink wells don't know returns -1.
                var inkWellNum = inkWellsInterface.GetInkWellNumber(cxfStandard.Name);

                // Reverse lookup: scan the map for keys whose value is the standard name and use
                // the first one that resolves to an ink well. If none resolves, inkWellNum stays
                // -1 and the solid search below finds no patches.
                if (inkWellNum == -1)
                {
                    if (_colorNameMap.ContainsValue(standardColorName))
                    {
                        foreach (var entry in _colorNameMap)
                        {
                            if (entry.Value == standardColorName)
                            {
                                inkWellNum = inkWellsInterface.GetInkWellNumber(entry.Key);
                                if (inkWellNum != -1)
                                    break;
                            }
                        }
                    }
                }

                var solidPatches = GetPatchesForThisStandard(cb,
                    new TPatchSignature(EPatchType.SOLID, inkWellNum, -1, -1, 100, -1, -1));

                try
                {
                    // Rebuilt here; it ends up holding at most one patch, the median solid.
                    solidPatches = new List<PatchMeasured>();

                    if (GetPatchesForThisStandard(cb,
                        new TPatchSignature(EPatchType.SOLID, inkWellNum, -1, -1, 100, -1, -1)).Count > 0)
                    {
                        var measuredPatches = GetPatchesForThisStandard(cb,
                            new TPatchSignature(EPatchType.SOLID, inkWellNum, -1, -1, 100, -1, -1));
                        var dEs = new List<KeyValuePair<double, int>>();

                        for (var patch = 0; patch < measuredPatches.Count; patch++)
                        {
                            // The same target Lab, that of the solid under the colorimetric
                            // condition, is compared with every measured solid.
                            var target = job.GetTargetColorMap()[new TPatchSignature(EPatchType.SOLID, inkWellNum, -1, -1, 100, -1, -1)]
                                .ColorDataFor(job.ColorimetricMeasurementCondition)
                                .GetLab();
                            var test = measuredPatches[patch].MeasuredColorData.GetLab();

                            // CIEDE2000 with all three weighting factors set to 1.
                            var dE2000 = AlraLio.ColorMath.ColorLib.LabToDE2000(ref test, ref target, 1.0, 1.0, 1.0);
                            dEs.Add(new KeyValuePair<double, int>(dE2000, patch));
                        }

                        // Sorts ascending by ΔE and takes index Count/2. For ΔEs 0.8, 1.2 and 2.5,
                        // index 1 picks the 1.2 patch. With four patches, index 2 picks the upper
                        // of the two middle values.
                        dEs.Sort((x, y) => x.Key.CompareTo(y.Key));
                        var medianPatch = measuredPatches[dEs[dEs.Count / 2].Value];
                        solidPatches.Add(medianPatch);
                    }
                }
                catch (Exception e)
                {
                    // Failures are rethrown as ApplicationException carrying only the message. No
                    // inner exception is attached, so the original type and stack are not carried
                    // along.
                    throw new ApplicationException(e.Message);
                }

                // No solid was measured for this ink, so both its solid trial and its tint trials
                // are skipped.
                if (solidPatches.Count < 1)
                    continue;

                // The list holds one patch, so the "average" is that patch's own spectrum.
                var averagedRefls = AverageRefls(solidPatches);

                AddAveragedPatchesToCxF(cxfStandard, averagedRefls, colorObjects, job, solidPatches.First(),
                    sheetNum);

                // Holds one chosen patch per tint level, plus the deviation recorded for each so
                // that AddTintTags can write it.
                var tintPatchesForThisStandard = new List<PatchMeasured>();
                var tintPatchDotGainMap = new Dictionary<PatchMeasured, double>();

                try
                {
                    if (GetTintPatchesForThisStandard(cb, inkWellNum).Count > 0)
                    {
                        var allTintPatchesForThisStandard = GetTintPatchesForThisStandard(cb, inkWellNum);

                        // Collects the distinct first tint percents, in order of first appearance
                        // on the segment.
                        var tintValsAlreadyUsed = new List<int>();
                        for (var k = 0; k < allTintPatchesForThisStandard.Count; k++)
                        {
                            if (!tintValsAlreadyUsed.Contains(allTintPatchesForThisStandard[k].GetTPatchSignature().ITintPercent1))
                            {
                                tintValsAlreadyUsed.Add(allTintPatchesForThisStandard[k].GetTPatchSignature().ITintPercent1);
                            }
                        }

                        foreach (var t in tintValsAlreadyUsed)
                        {
                            var dEs = new List<KeyValuePair<double, int>>();
                            var measuredTintPatchList = new List<PatchMeasured>();
                            for (var k = 0; k < allTintPatchesForThisStandard.Count; k++)
                            {
                                // Only patches at level t are collected, and only when t is not
                                // 100.
                                if (allTintPatchesForThisStandard[k].GetTPatchSignature().ITintPercent1 == t && t != 100)
                                {
                                    measuredTintPatchList.Add(allTintPatchesForThisStandard[k]);
                                }
                            }
                            for (var patch = 0; patch < measuredTintPatchList.Count; patch++)
                            {
                                var targetColorMap = job.GetTargetColorMap();

                                // Both target lookups use fixed signatures: the solid at 100 and
                                // the tint at t, for this ink well.
                                var solidTargetColor = targetColorMap[new TPatchSignature(EPatchType.SOLID, inkWellNum, -1, -1, 100, -1, -1)];
                                var tintTargetColor =
                                    targetColorMap[new TPatchSignature(EPatchType.TINT, inkWellNum, -1, -1, t, -1, -1)];

                                TarTol test = null;

                                // The dot gain tolerance of the tint target, keyed by the tint's
                                // color name.
                                if (job.GetTarTolsWrapper().HasTarTol(tintTargetColor.ColorName, EAttributeType.ATTRIBUTE_DOT_GAIN))
                                {
                                    test = job.GetTarTolsWrapper().GetTarTol(tintTargetColor.ColorName,
                                    EAttributeType.ATTRIBUTE_DOT_GAIN);
                                }

                                // The dot gain target under the densitometric condition. It is
                                // added to t below to form the target dot area.
                                var print = test.GetTarget(1, job.DensitometricMeasurementCondition);
                                
                                PatchMeasured tintSolidPatch = null;

                                //Need to select best solid here too because of duplicated ink issue
                                for (var k = 0; k < solidPatches.Count; k++)
                                {
                                    // Uses the solid whose first ink well matches. solidPatches
                                    // holds only the median solid, so that patch is the 100
                                    // percent reference for every tint.
                                    if (solidPatches[k].GetInkwellsForPatch()[0] == inkWellNum)
                                    {
                                        tintSolidPatch = solidPatches[k];
                                        break;
                                    }
                                }

                                // Without a matching solid this patch gets no score and is left
                                // out of the median.
                                if (tintSolidPatch == null)
                                    continue;

                                // Paper under the colorimetric condition is the zero-percent
                                // reference for both dot-gain methods.
                                var paper = job.GetPaper().ColorDataFor(job.ColorimetricMeasurementCondition);
                                
                                var calc = new ColorCalculator();
                                var dotGain = 0.0;

                                // Type 0 scores by dot area: deviation = |target gain + t −
                                // measured dot area|. For t = 50, a target gain of 15 and a
                                // measured area of 68, the deviation is |65 − 68| = 3. Any other
                                // value scores by the absolute CTV, computed from the Lab of the
                                // solid, the tint and the paper.
                                if (job.ColorCertDotGainType == 0)
                                {
                                    // The density response comes from the solid target. The result
                                    // is compared with the target gain plus t, so it is on the
                                    // same percent scale.
                                    var dg = calc.GetDotArea(tintSolidPatch.MeasuredColorData, measuredTintPatchList[patch].MeasuredColorData, paper,
                                        solidTargetColor.DensityResponse, 1);
                                    dotGain = Math.Abs((print + t) - dg);
                                }
                                else
                                {
                                    dotGain = Math.Abs(calc.CalculateCTV(tintSolidPatch.MeasuredColorData.GetLab(),
                                        measuredTintPatchList[patch].MeasuredColorData.GetLab(), paper.GetLab()));
                                }

                                // The key is the deviation, not a ΔE, even though the list shares
                                // its name with the solid case.
                                dEs.Add(new KeyValuePair<double, int>(dotGain, patch));
                            }

                            // Median by deviation, as for the solids. Two entries yield index 1,
                            // the larger deviation.
                            dEs.Sort((x, y) => x.Key.CompareTo(y.Key));
                            var mid = dEs.Count / 2;
                            if (dEs.Count == 2)
                                mid = 1;
                            var medianPatch = measuredTintPatchList[dEs[mid].Value];
                            tintPatchesForThisStandard.Add(medianPatch);
                            // Keyed by the patch object, so AddTintTags can fetch the deviation of
                            // exactly the patch it writes.
                            tintPatchDotGainMap.Add(medianPatch, dEs[mid].Key);
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new ApplicationException(e.Message);
                }

                // Each group holds the single median patch of its tint level, so averaging returns
                // that spectrum unchanged.
                foreach (var patchesForSpecificTintLevel in
                    tintPatchesForThisStandard.GroupBy(patch => patch.GetTPatchSignature().ITintPercent1))
                {
                    var averagedTintPatches = AverageRefls(patchesForSpecificTintLevel.ToList());

                    // The trial is appended first. AddTintTags writes into the last tag collection
                    // of the last object, so it must come straight after this call.
                    AddAveragedPatchesToCxF(cxfStandard, averagedTintPatches, colorObjects, job,
                        patchesForSpecificTintLevel.First(), sheetNum);

                    AddTintTags(cxfStandard, colorObjects, job, patchesForSpecificTintLevel.First(), sheet,
                        inkWellsInterface.GetInk(inkWellNum),
                        tintPatchDotGainMap[patchesForSpecificTintLevel.First()]);
                }
            }

            // Here standardIndex equals numStandards, which is the paper standard.
            var paperObject = colorObjects.get_Object(standardIndex);
            var cbPaperPatches = GetPatchesForThisStandard(cb, new TPatchSignature(EPatchType.PAPER, -1, -1, -1, -1, -1, -1));

            // Measured paper patches are used only when the job says paper patches exist in the
            // color bars and some were found on this segment.
            if (job.DoesPaperPatchExistInColorBars() && cbPaperPatches.Count > 0)
            {
                var averagedRefls = AverageRefls(cbPaperPatches);
                //add averaged value to cxf file
                AddAveragedPatchesToCxF(paperObject, averagedRefls, colorObjects, job, cbPaperPatches.First(), sheetNum);
            }
            else
            {
                // Fallback: the job's stored paper color becomes the trial, wrapped in a
                // PatchMeasured of type PAPER so the spec and tag code can read it like a
                // measurement.
                var paperColorData = job.GetPaper().ColorDataFor(job.ColorimetricMeasurementCondition);
                var averagedRefls = paperColorData.GetRefls();

                //create patchmeasured
                var measuredPatch = new PatchMeasured(new Patch(null, null, -1, -1, EPatchType.PAPER, true, -1),
                    paperColorData,
                    -1, -1, false);

                //add averaged value to cxf file
                AddAveragedPatchesToCxF(paperObject, averagedRefls, colorObjects, job, measuredPatch, sheetNum);
            }
        }

        /// <summary>
        /// Adds target and actual dot-area tags to the trial just appended, which is the last
        /// object in the collection; its last tag collection is its TrialTags. The CxF standard
        /// name is mapped back to the job color name so that the tolerance lookup finds it.
        /// </summary>
        private void AddTintTags(Object standard, ObjectCollection colorObjects, Job job, PatchMeasured measuredTint,
            Sheet sheet, Ink ink, double dotGain)
        {
            var trialTagCollection = colorObjects.back_Object().back_TagCollection();

            var tintLevel = measuredTint.GetTPatchSignature().ITintPercent1;
            
            var standardName = standard.Name;
            // Reverse map: takes the first key whose value equals the CxF standard name; otherwise
            // the name is used as is.
            if (_colorNameMap.ContainsValue(standardName))
            {
                foreach (var entry in _colorNameMap)
                {
                    if (entry.Value == standardName)
                    {
                        standardName = entry.Key;
                        break;
                    }
                }
            }

            double target = 0.0;
            // Type 0: the target is the dot gain target plus the tint, for example 15 + 50 = 65.
            // Type 1: the target is the CTV target as stored. Any other type throws.
            if (job.ColorCertDotGainType == 0)
            {
                target = job.GetTarTolsWrapper()
                        .GetTarTol(new[] { standardName },
                                  new[] { tintLevel },
                                  EAttributeType.ATTRIBUTE_DOT_GAIN,
                                  ColorBar.EPatchType.TINT).TarTolDataForMeasurementCondition(job.ColorimetricMeasurementCondition).Target
                    + tintLevel;

                CalculateDotGainSheetAverage(sheet, ink, tintLevel, EAttributeType.ATTRIBUTE_DOT_GAIN);
            }
            else if (job.ColorCertDotGainType == 1)
            {
                target = job.GetTarTolsWrapper()
                        .GetTarTol(new[] { standardName },
                                  new[] { tintLevel },
                                  EAttributeType.ATTRIBUTE_CTV,
                                  ColorBar.EPatchType.TINT).TarTolDataForMeasurementCondition(job.ColorimetricMeasurementCondition).Target;

                CalculateDotGainSheetAverage(sheet, ink, tintLevel, EAttributeType.ATTRIBUTE_CTV);
            }
            else
            {
                throw new ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().
                    GetString("Invalid Dot Gain method: [{0}]"), job.ColorCertDotGainType));
            }

            // F2 gives two decimals in the current culture, so 65 becomes "65.00". ACTUAL_DOT_AREA
            // carries the value chosen as the median in AddInkAndPaperTrials; for type 0 that is
            // the deviation from the target.
            AddTagToCollection(trialTagCollection, "TARGET_DOT_AREA", target.ToString("F2"));
            AddTagToCollection(trialTagCollection, "ACTUAL_DOT_AREA", dotGain.ToString("F2"));
        }

        /// <summary>
        /// Averages one zone-average attribute for one tint across the printed zones, both ends
        /// included. The key combines the ink name with the tint appended, the ink's group name and
        /// the attribute; an ink named X at 50 gives "X_50%". Zones without the key, or with a null
        /// entry, are skipped and not counted: values 12 and 14 in two of three zones average to
        /// 13.
        /// </summary>
        private static double CalculateDotGainSheetAverage(Sheet sheet, Ink ink, int tintPercent, EAttributeType attr)
        {
            var dotGain = 0.0;
            var count = 0;

            var start = sheet.GetMinPrintedZone();
            var end = sheet.GetMaxPrintedZone();

            for (var i = start; i <= end; i++)
            {
                var tintColorName = $"{ink.GetColorName()}_{tintPercent}%";
                var socet = new ColorKey(tintColorName, ink.GetColorGroupName());
                var key = new TColorKeyAndEAttribute(socet, attr);

                var dict = sheet.ZoneAverages.GetHashtableForZoneNumber(i);
                if (dict.ContainsKey(key) && dict[key] != null)
                {
                    dotGain += dict[key].ActualValue.DValue1;
                    count++;
                }
            }

            return dotGain / count; //average
        }
        #endregion Trial Colors

        #region Overprints
        /// <summary>
        /// Writes one trial per two-color overprint that also received a standard. The filter below
        /// is the one CreateCxFColorsForOverprints applies, so GetColorObjectForName finds a
        /// standard for each. The trial is the patch whose ΔE2000 from the L, a and b tolerance
        /// targets is the median.
        /// </summary>
        private void AddOverprintTrials(Job job, ObjectCollection colorObjects,
            MeasuredColorBarSegment cb, InkWellsInterface inkWellsInterface, int sheetNum, string jsonJobScores = "")
        {
            var temp = job.GetTargetColors().Where(t => t.ColorType == EPatchType.OVERPRINT);
            var overprints = new List<TargetColor>();
            foreach(var t in temp)
            {
                // Keeps an overprint only when its job name is in the map and its mapped name is
                // among the non-solid names.
                if(_colorNameMap.ContainsKey(t.ColorName) && _nonSolidNamesInOriginalCCJ.Contains(_colorNameMap[t.ColorName]))
                {
                    overprints.Add(t);
                }
            }

            //don't continue if no overprints were in the selected original ccj
            //&& you are creating a linkable standard trial
            if (jsonJobScores != "" && (!jsonJobScores.Contains("overprint")))
            {
                // An empty string means a plain scorecard and carries on. A non-empty JSON without
                // the substring overprint skips every overprint trial, although their standards
                // were still written.
                return;
            }

            foreach (var overprint in overprints)
            {
                // Finds the standard by job name or mapped name. The search starts at index 0, so
                // the standard is found before any trial with the same name.
                var overprintColorObject = GetColorObjectForName(colorObjects, overprint.ColorName);
                var colorbarPatches = GetPatchesForThisStandard(cb, new TPatchSignature(EPatchType.OVERPRINT,
                    inkWellsInterface.GetInkWellNumber(overprint.Color1.ColorName),
                    inkWellsInterface.GetInkWellNumber(overprint.Color2.ColorName),
                    -1, 100, 100, -1));

                try
                {
                    // Rebuilt to hold only the median patch.
                    colorbarPatches = new List<PatchMeasured>();

                    if (GetPatchesForThisStandard(cb, new TPatchSignature(EPatchType.OVERPRINT,
                    inkWellsInterface.GetInkWellNumber(overprint.Color1.ColorName),
                    inkWellsInterface.GetInkWellNumber(overprint.Color2.ColorName),
                    -1, 100, 100, -1)).Count > 0)
                    {
                        var measuredPatches = GetPatchesForThisStandard(cb, new TPatchSignature(EPatchType.OVERPRINT,
                    inkWellsInterface.GetInkWellNumber(overprint.Color1.ColorName),
                    inkWellsInterface.GetInkWellNumber(overprint.Color2.ColorName),
                    -1, 100, 100, -1));
                        var dEs = new List<KeyValuePair<double, int>>();

                        for (var patch = 0; patch < measuredPatches.Count; patch++)
                        {
                            var targetColorMap = job.GetTargetColorMap();
                            // Target lookup keyed by the overprint's two ink wells, each at 100
                            // percent.
                            var ocet = targetColorMap[new TPatchSignature(EPatchType.OVERPRINT,
                            inkWellsInterface.GetInkWellNumber(overprint.Color1.ColorName),
                            inkWellsInterface.GetInkWellNumber(overprint.Color2.ColorName),
                            -1, 100, 100, -1)];

                            // The target Lab is assembled from the L, a and b tolerance targets
                            // under the colorimetric condition, not from stored color data.
                            var target = new CIELABCOORD(
                            job.GetTarTolsWrapper().GetTarTol(ocet.ColorName, EAttributeType.ATTRIBUTE_L).
                                GetTarget(1, job.ColorimetricMeasurementCondition),
                            job.GetTarTolsWrapper().GetTarTol(ocet.ColorName, EAttributeType.ATTRIBUTE_A).
                                GetTarget(1, job.ColorimetricMeasurementCondition),
                            job.GetTarTolsWrapper().GetTarTol(ocet.ColorName, EAttributeType.ATTRIBUTE_B).
                                GetTarget(1, job.ColorimetricMeasurementCondition));
                            var test = measuredPatches[patch].MeasuredColorData.GetLab();

                            var dE2000 = AlraLio.ColorMath.ColorLib.LabToDE2000(ref test, ref target, 1.0, 1.0, 1.0);
                            dEs.Add(new KeyValuePair<double, int>(dE2000, patch));
                        }

                        dEs.Sort((x, y) => x.Key.CompareTo(y.Key));
                        // Median by ΔE2000, with the same index rule as the solids.
                        var medianPatch = measuredPatches[dEs[dEs.Count / 2].Value];
                        colorbarPatches.Add(medianPatch);
                    }
                }
                catch (Exception e)
                {
                    throw new ApplicationException(e.Message);
                }

                // The list holds one patch, so this is that patch's spectrum.
                var averagedRefls = AverageRefls(colorbarPatches);
                AddAveragedPatchesToCxF(overprintColorObject, averagedRefls, colorObjects, job,
                    colorbarPatches.First(), sheetNum);
            }
        }

        /// <summary>
        /// Writes trials for three-color gray-balance solids, but only when the solid flag is set;
        /// CreateCxFColorsForOverprints applies the same gate. Each target's three ink wells at 100
        /// percent form the patch signature, and the median ΔE2000 patch becomes the trial.
        /// </summary>
        private void Add3ColorOverprintTrials(Job job, ObjectCollection colorObjects,
            MeasuredColorBarSegment cb, InkWellsInterface inkWellsInterface, int sheetNum, string jsonJobScores = "")
        {
            if (!this._grayBalancePatchesPresent.solid)
                return;

            // Every GRAYSOLID target passes; unlike overprints, no name-map filter applies here.
            var targets = job.GetTargetColors().Where(t => t.ColorType == EPatchType.GRAYSOLID);

            //don't continue if gb solid not in the original job &&
            //you are creating a linkable standard trial
            if (jsonJobScores != "" && (!jsonJobScores.Contains("graybalance")))
            {
                // A job-score JSON without the substring graybalance skips these trials.
                return;
            }

            foreach (var target in targets)
            {
                var overprintColorObject = GetColorObjectForName(colorObjects, target.ColorName);
                var colorbarPatches = GetPatchesForThisStandard(cb, new TPatchSignature(EPatchType.GRAYSOLID,
                    inkWellsInterface.GetInkWellNumber(target.Color1.ColorName),
                    inkWellsInterface.GetInkWellNumber(target.Color2.ColorName),
                    inkWellsInterface.GetInkWellNumber(target.Color3.ColorName),
                    100, 100, 100));

                try
                {
                    colorbarPatches = new List<PatchMeasured>();

                    if (GetPatchesForThisStandard(cb, new TPatchSignature(EPatchType.GRAYSOLID,
                    inkWellsInterface.GetInkWellNumber(target.Color1.ColorName),
                    inkWellsInterface.GetInkWellNumber(target.Color2.ColorName),
                    inkWellsInterface.GetInkWellNumber(target.Color3.ColorName),
                    100, 100, 100)).Count > 0)
                    {
                        var measuredPatches = GetPatchesForThisStandard(cb, new TPatchSignature(EPatchType.GRAYSOLID,
                    inkWellsInterface.GetInkWellNumber(target.Color1.ColorName),
                    inkWellsInterface.GetInkWellNumber(target.Color2.ColorName),
                    inkWellsInterface.GetInkWellNumber(target.Color3.ColorName),
                    100, 100, 100));
                        var dEs = new List<KeyValuePair<double, int>>();

                        for (var patch = 0; patch < measuredPatches.Count; patch++)
                        {
                            var targetColorMap = job.GetTargetColorMap();
                            var ocet = targetColorMap[new TPatchSignature(EPatchType.GRAYSOLID,
                            inkWellsInterface.GetInkWellNumber(target.Color1.ColorName),
                            inkWellsInterface.GetInkWellNumber(target.Color2.ColorName),
                            inkWellsInterface.GetInkWellNumber(target.Color3.ColorName),
                            100, 100, 100)];

                            // Named target1 to avoid the loop variable target.
                            var target1 = new CIELABCOORD(
                            job.GetTarTolsWrapper().GetTarTol(ocet.ColorName, EAttributeType.ATTRIBUTE_L).
                                GetTarget(1, job.ColorimetricMeasurementCondition),
                            job.GetTarTolsWrapper().GetTarTol(ocet.ColorName, EAttributeType.ATTRIBUTE_A).
                                GetTarget(1, job.ColorimetricMeasurementCondition),
                            job.GetTarTolsWrapper().GetTarTol(ocet.ColorName, EAttributeType.ATTRIBUTE_B).
                                GetTarget(1, job.ColorimetricMeasurementCondition));
                            var test = measuredPatches[patch].MeasuredColorData.GetLab();

                            var dE2000 = AlraLio.ColorMath.ColorLib.LabToDE2000(ref test, ref target1, 1.0, 1.0, 1.0);
                            dEs.Add(new KeyValuePair<double, int>(dE2000, patch));
                        }

                        dEs.Sort((x, y) => x.Key.CompareTo(y.Key));
                        // Median by ΔE2000, with the same index rule as the solids.
                        var medianPatch = measuredPatches[dEs[dEs.Count / 2].Value];
                        colorbarPatches.Add(medianPatch);
                    }
                }
                catch (Exception e)
                {
                    throw new ApplicationException(e.Message);
                }

                var averagedRefls = AverageRefls(colorbarPatches);
                AddAveragedPatchesToCxF(overprintColorObject, averagedRefls, colorObjects, job,
                    colorbarPatches.First(), sheetNum);
            }
        }

        /// <summary>
        /// Writes trials for gray-balance tint targets, admitting each by the first digit of its
        /// first tint percent: 2 needs HC, 4 or 5 needs HR, 7 or 8 needs SC. With TintPercent1 = 50
        /// the digit is 5, so the target is used only when HR is set. Any other first digit drops
        /// the target. The same rule selects the gray tint standards, so each trial here has a
        /// standard.
        /// </summary>
        private void AddGrayTintTrials(Job job, ObjectCollection colorObjects, MeasuredColorBarSegment cb,
            InkWellsInterface inkWellsInterface, int sheetNum, string jsonJobScores = "")
        {
            var temp = job.GetTargetColors().Where(t => t.ColorType == EPatchType.GRAYTINT);
            var targetsToUse = new List<TargetColor>();

            foreach (var target in temp)
            {
                var tintToUse = target.TintPercent1;

                // A continue inside this switch moves on to the next target of the foreach.
                switch (tintToUse.ToString().Substring(0,1))
                {
                    case "2":
                        if (!_grayBalancePatchesPresent.HC)
                            continue;
                        else
                            targetsToUse.Add(target);
                        break;

                    case "4":
                    case "5":
                        if (!_grayBalancePatchesPresent.HR)
                            continue;
                        else
                            targetsToUse.Add(target);
                        break;

                    case "7":
                    case "8":
                        if (!_grayBalancePatchesPresent.SC)
                            continue;
                        else
                        targetsToUse.Add(target);
                        break;
                }
            }

            // This check runs after the filtering, so it only decides whether the filtered list is
            // written.
            if (jsonJobScores != "" && (!jsonJobScores.Contains("graybalance")))
            {
                return;
            }

            foreach (var target in targetsToUse)
            {
                var overprintColorObject = GetColorObjectForName(colorObjects, target.ColorName);
                // The signature uses all three ink wells and all three tint percents of the
                // target.
                var colorbarPatches = GetPatchesForThisStandard(cb, new TPatchSignature(EPatchType.GRAYTINT,
                    inkWellsInterface.GetInkWellNumber(target.Color1.ColorName),
                    inkWellsInterface.GetInkWellNumber(target.Color2.ColorName),
                    inkWellsInterface.GetInkWellNumber(target.Color3.ColorName),
                    target.TintPercent1, target.TintPercent2, target.TintPercent3));

                try
                {
                    colorbarPatches = new List<PatchMeasured>();

                    if (GetPatchesForThisStandard(cb, new TPatchSignature(EPatchType.GRAYTINT,
                    inkWellsInterface.GetInkWellNumber(target.Color1.ColorName),
                    inkWellsInterface.GetInkWellNumber(target.Color2.ColorName),
                    inkWellsInterface.GetInkWellNumber(target.Color3.ColorName),
                    target.TintPercent1, target.TintPercent2, target.TintPercent3)).Count > 0)
                    {
                        var measuredPatches = GetPatchesForThisStandard(cb, new TPatchSignature(EPatchType.GRAYTINT,
                        inkWellsInterface.GetInkWellNumber(target.Color1.ColorName),
                        inkWellsInterface.GetInkWellNumber(target.Color2.ColorName),
                        inkWellsInterface.GetInkWellNumber(target.Color3.ColorName),
                        target.TintPercent1, target.TintPercent2, target.TintPercent3));
                        var dEs = new List<KeyValuePair<double, int>>();

                        for (var patch = 0; patch < measuredPatches.Count; patch++)
                        {
                            var targetColorMap = job.GetTargetColorMap();
                            var ocet = targetColorMap[new TPatchSignature(EPatchType.GRAYTINT,
                            inkWellsInterface.GetInkWellNumber(target.Color1.ColorName),
                            inkWellsInterface.GetInkWellNumber(target.Color2.ColorName),
                            inkWellsInterface.GetInkWellNumber(target.Color3.ColorName),
                            target.TintPercent1, target.TintPercent2, target.TintPercent3)];

                            var target1 = new CIELABCOORD(
                            job.GetTarTolsWrapper().GetTarTol(ocet.ColorName, EAttributeType.ATTRIBUTE_L).
                                GetTarget(1, job.ColorimetricMeasurementCondition),
                            job.GetTarTolsWrapper().GetTarTol(ocet.ColorName, EAttributeType.ATTRIBUTE_A).
                                GetTarget(1, job.ColorimetricMeasurementCondition),
                            job.GetTarTolsWrapper().GetTarTol(ocet.ColorName, EAttributeType.ATTRIBUTE_B).
                                GetTarget(1, job.ColorimetricMeasurementCondition));
                            var test = measuredPatches[patch].MeasuredColorData.GetLab();

                            var dE2000 = AlraLio.ColorMath.ColorLib.LabToDE2000(ref test, ref target1, 1.0, 1.0, 1.0);
                            dEs.Add(new KeyValuePair<double, int>(dE2000, patch));
                        }

                        dEs.Sort((x, y) => x.Key.CompareTo(y.Key));
                        // Median by ΔE2000, with the same index rule as the solids.
                        var medianPatch = measuredPatches[dEs[dEs.Count / 2].Value];
                        colorbarPatches.Add(medianPatch);
                    }
                }
                catch (Exception e)
                {
                    throw new ApplicationException(e.Message);
                }

                var averagedRefls = AverageRefls(colorbarPatches);
                AddAveragedPatchesToCxF(overprintColorObject, averagedRefls, colorObjects, job,
                    colorbarPatches.First(), sheetNum);
            }
        }
        #endregion Overprints

        #region Common Trial Methods

        /// <summary>
        /// Returns the first object whose name equals name, or equals the value the map holds for
        /// name. Both tests run for each object in collection order, so standards, which come
        /// first, win over trials with the same name. No match throws.
        /// </summary>
        private Object GetColorObjectForName(ObjectCollection colorObjects, string name)
        {
            for (uint i = 0; i < colorObjects.size_Object(); i++)
            {
                var testColor = colorObjects.get_Object(i);
                if (testColor.Name == name)
                    return testColor;

                // Matches a standard that was stored under the mapped name instead of the job
                // name.
                if(_colorNameMap.ContainsKey(name) && testColor.Name == _colorNameMap[name])
                    return testColor;
            }
            throw new ApplicationException(string.Format("Color object [{0}] not found in ObjectCollection", name));
        }

        /// <summary>
        /// Appends one Trial object after the last object, numbered with the last Id plus one. A
        /// tint patch names the trial as the standard name, an underscore and the tint percent, so
        /// tint 50 of X gives X_50; other patches reuse the standard name. The spec id comes from
        /// the measured patch's color data and must be among the specs built from the used inks.
        /// </summary>
        private void AddAveragedPatchesToCxF(Object standard, double[] averagedRefls, ObjectCollection colorObjects,
            Job job, PatchMeasured measuredPatch, int sheetNum)
        {
            var id = GetLastColorID(colorObjects) + 1;

            colorObjects.append_Object();
            var trial = colorObjects.back_Object();
            trial.set_ObjectType("Trial");
            if (measuredPatch.Type == EPatchType.TINT)
                trial.set_Name(standard.Name + "_" + measuredPatch.GetTPatchSignature().ITintPercent1);
            else
                trial.set_Name(standard.Name);
            trial.set_Id(id.ToString());
            trial.set_GUID(Guid.NewGuid().ToString());
            trial.set_CreationDate(AlraLio.Utility.CxF3.Cxf3PaletteUtil.ConvertDotNetDate(DateTime.Now));
            var specId = GetCxfColorValueSpecId(measuredPatch.MeasuredColorData, _uniqueColorSpecifications);

            // Values, the link to the standard and then tags are added in this order; AddTintTags
            // may later append to this trial's tag collection.
            AddTrialColorValues(trial, averagedRefls, measuredPatch);
            AddTrialColorDifferenceValues(trial, standard, specId);
            AddTrialTags(trial, standard, measuredPatch, job, sheetNum);
        }

        /// <summary>
        /// Adds a TrialTags collection with the standard name, tint level, sheet index and the job
        /// details deserialized from the job's JSON.
        /// </summary>
        private void AddTrialTags(Object trial, Object standard, PatchMeasured measuredPatch, Job job, int sheetNum)
        {
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(trial.append_TagCollection());
            var tags = trial.back_TagCollection();
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(tags.set_Name("TrialTags"));

            // Deserialized again for every trial and stored in the static property.
            JobDetails = JsonConvert.DeserializeObject<CCJJobDetails>(job.ColorCertJobDetails);

            // When deserialization yields null, every detail becomes "." so each tag still gets a
            // value.
            if (JobDetails == null)
            {
                JobDetails = new CCJJobDetails();
                InsertPlaceholderData(JobDetails);
            }

            var tintLevelString = GetTintLevelStr(measuredPatch);
            var standardName = standard.Name;

            // standard.Name is the CxF name, which may be the mapped one, not the job name.
            AddTagToCollection(tags, "XR_COLORSTANDARD", standardName);
            AddTagToCollection(tags, "XR_TINTLEVEL", tintLevelString);
            AddTagToCollection(tags, "SheetNumber", sheetNum.ToString());
            AddTagToCollection(tags, "XRCC_DESIGNNAME", JobDetails.DesignName);
            AddTagToCollection(tags, "XRCC_JOB_NO", JobDetails.JobNo);
            AddTagToCollection(tags, "XRCC_CUSTOMER", JobDetails.Customer);
            AddTagToCollection(tags, "XRCC_BUSINESSUNIT", JobDetails.BusinessUnit);
            AddTagToCollection(tags, "XRCC_BRAND", JobDetails.Brand);
            AddTagToCollection(tags, "XRCC_VARIETY", JobDetails.Variety);
            AddTagToCollection(tags, "XRCC_UPCSPEC", JobDetails.UPC_SpecNo);
            AddTagToCollection(tags, "BAT_COLOR_PROGRAM", JobDetails.ProdOrderNo);
            AddTagToCollection(tags, "XRCC_ARTWORK TARGET", JobDetails.ArtworkTarget);
        }

        private void InsertPlaceholderData(CCJJobDetails jobDetails)
        {
            jobDetails.DesignName = ".";
            jobDetails.JobNo = ".";
            jobDetails.Customer = ".";
            jobDetails.BusinessUnit = ".";
            jobDetails.Brand = ".";
            jobDetails.Variety = ".";
            jobDetails.UPC_SpecNo = ".";
            jobDetails.ProdOrderNo = ".";
            jobDetails.ArtworkTarget = ".";
        }

        /// <summary>
        /// GRAYTINT trials always report "100". A first tint of -1 becomes "0". Otherwise the first
        /// tint percent is returned as text, so a solid's 100 gives "100".
        /// </summary>
        private static string GetTintLevelStr(PatchMeasured measuredPatch)
        {
            if (measuredPatch.GetTPatchSignature().PatchType == EPatchType.GRAYTINT)
                return "100";

            var tintLevel = measuredPatch.GetTPatchSignature().ITintPercent1.ToString();

            if (tintLevel == "-1")
                tintLevel = "0";

            return tintLevel;
        }

        /// <summary>
        /// Links the trial to its standard through a DeltaCustom named LinkToStandard that carries
        /// the standard's Id and the spec id; no difference value is computed here.
        /// </summary>
        private void AddTrialColorDifferenceValues(Object trial, Object standard, string colorSpec)
        {
            var colorDiffVals = new ColorDifferenceValues();
            var deltaCustom = new DeltaCustom();
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(deltaCustom.set_ColorSpecification(colorSpec));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(deltaCustom.set_StandardRef(standard.Id));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(deltaCustom.set_Name("LinkToStandard"));

            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(colorDiffVals.append_inner_ColorDifferenceValues());
            var inner_colorDifferenceVales = colorDiffVals.back_inner_ColorDifferenceValues();
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(inner_colorDifferenceVales.is_occurs_ok());
            inner_colorDifferenceVales.assign_DeltaCustom(deltaCustom);
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(inner_colorDifferenceVales.is_occurs_ok());

            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(colorDiffVals.is_occurs_ok());
            trial.assign_ColorDifferenceValues(colorDiffVals);
        }

        /// <summary>
        /// Writes the averaged spectrum, named by the measurement condition and dated now. Percent
        /// reflectance is divided by 100 and rounded to five places, so 45.123456 becomes 0.45123.
        /// The first value sits at 400, and each array index is its insertion position.
        /// </summary>
        private void AddTrialColorValues(Object trial, double[] averagedRefls, PatchMeasured measuredPatch)
        {
            var colorValues = new ColorValues();
            var refl = new ReflectanceSpectrum();
            refl.set_Name(MeasurementConditionUtility.GetDescription(measuredPatch.MeasuredColorData.ColorimetricMeasurementCondition));
            refl.set_MeasureDate(AlraLio.Utility.CxF3.Cxf3PaletteUtil.ConvertDotNetDate(DateTime.Now));
            refl.set_StartWL(400);
            // The same spec id that AddAveragedPatchesToCxF computed for the link to the standard.
            refl.set_ColorSpecification(GetCxfColorValueSpecId(measuredPatch.MeasuredColorData, _uniqueColorSpecifications));
            for (uint wavelength = 0; wavelength < averagedRefls.Length; wavelength++)
            {
                var refl01 = MathEx.Round(averagedRefls[(int)wavelength] / 100.0, 5);
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(refl.insert_ReflectanceSpectrum(wavelength, refl01));
            }
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(refl.is_occurs_ok());

            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(colorValues.append_inner_ColorValues());
            colorValues.back_inner_ColorValues().assign_ReflectanceSpectrum(refl);
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(colorValues.is_occurs_ok());
            trial.assign_ColorValues(colorValues);
        }
        #endregion Common Trial Methods

        #region Common Methods

        /// <summary>
        /// Parses the Id of the last object as a decimal integer. Every object is appended with
        /// such an Id, so appending after Id 7 gives 8.
        /// </summary>
        private int GetLastColorID(ObjectCollection colorObjects)
        {
            return int.Parse(colorObjects.back_Object().Id);
        }

        /// <summary>
        /// Averages spectra value by value over 31 indices, so each patch must supply at least 31
        /// reflectances. Two patches with 40 and 44 at one index give 42 there.
        /// </summary>
        private double[] AverageRefls(List<PatchMeasured> solidPatchesForStandard)
        {
            var averagedRefl = new double[31];
            for (var wavelength = 0; wavelength < 31; wavelength++)
            {
                var averageOfPatchesAtThisWL = solidPatchesForStandard
                    .Select((PatchMeasured patch) => patch.MeasuredColorData.GetRefls()[wavelength]).Average();

                averagedRefl[wavelength] = averageOfPatchesAtThisWL;
            }
            return averagedRefl;
        }

        /// <summary>
        /// Linear scan of the segment, keeping patches whose whole signature equals patchSig. Every
        /// slot, including those the caller sets to -1, must match.
        /// </summary>
        private static List<PatchMeasured> GetPatchesForThisStandard(MeasuredColorBarSegment cb, TPatchSignature patchSig)
        {
            var patchesForStandard = new List<PatchMeasured>();
            foreach (PatchMeasured patch in cb)
            {
                if (patch.GetTPatchSignature().Equals(patchSig))
                    patchesForStandard.Add(patch);
            }
            return patchesForStandard;
        }

        /// <summary>
        /// Selects TINT patches by first ink well only, at any tint level; the caller then splits
        /// them by tint.
        /// </summary>
        private static List<PatchMeasured> GetTintPatchesForThisStandard(MeasuredColorBarSegment cb, int inkNum)
        {
            var patchesForStandard = new List<PatchMeasured>();
            foreach (PatchMeasured patch in cb)
            {
                if (patch.Type == EPatchType.TINT && patch.GetInkwellsForPatch()[0] == inkNum)
                    patchesForStandard.Add(patch);
            }
            return patchesForStandard;
        }
        #endregion Common Methods

        #region Standards

        /// <summary>
        /// Builds the standards in a fixed order. First come the color specs from the used inks,
        /// then ink standards with Ids 0 to n-1, then the paper substrate with Id n. Selected
        /// overprint and gray-balance standards follow from n+1. The specs are kept in the field
        /// for the trials and also added to the resources.
        /// </summary>
        private void BuildStandardsColorObjects(Resources cxfResources, Job job, bool isNetProfiled, string jobScoresJson = "")
        {
            var usedInks = job.GetInkWellsInterface().GetAllUsedInks();
            // Specs come only from the used inks' color data. A later color that matches none of
            // them in calibration space, condition and illuminant/observer makes
            // GetCxfColorValueSpecId throw.
            _uniqueColorSpecifications = BuildUniqueColorSpecifications(usedInks, isNetProfiled);

            var cxfColors = CreateCxFColorsForInks(job, usedInks);

            AddPaperStandardToCxF(cxfColors, job);

            CreateCxFColorsForOverprints(job, cxfColors, jobScoresJson);

            AlraLio.Utility.CxF3.Cxf3PaletteBuilder.AddCxfSpecs(cxfResources, _uniqueColorSpecifications);
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(cxfColors.is_occurs_ok());
            cxfResources.assign_ObjectCollection(cxfColors);
        }

        private void AddPaperStandardToCxF(ObjectCollection cxfColors, Job job)
        {
            // The paper follows the last ink, so its Id is the ink count.
            var id = GetLastColorID(cxfColors) + 1;
            var paper = job.GetPaper();

            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColors.append_Object());
            var cxfColor = cxfColors.back_Object();
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColor.set_Name(paper.ColorName));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColor.set_Id(id.ToString()));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColor.set_GUID(Guid.NewGuid().ToString()));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColor.set_ObjectType("Substrate"));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColor.set_CreationDate(AlraLio.Utility.CxF3.Cxf3PaletteUtil.ConvertDotNetDate(DateTime.Now)));

            // The substrate's spectrum comes from the paper's color under the colorimetric
            // condition.
            ConvertColorValuesToCxf(cxfColor, paper.ColorDataFor(job.ColorimetricMeasurementCondition), paper.ColorName, _uniqueColorSpecifications);

            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColor.append_TagCollection());
            var tagCollection = cxfColor.back_TagCollection();
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(tagCollection.set_Name("StandardTags"));
            // Tint level "0.0" and classification Substrate mark this object as the paper.
            AddTagToCollection(tagCollection, "XR_TINTLEVEL", "0.0");
            AddTagToCollection(tagCollection, "XRCC_COLORCLASSIFICATION", "Substrate");
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(tagCollection.is_occurs_ok());
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(cxfColor.is_occurs_ok());
        }

        /// <summary>
        /// Creates one Standard per used ink, with Id equal to its position. Flagged inks keep
        /// their PLGUID and get no color values. Other inks get the mapped name when the map has
        /// one, a new GUID and a spectrum. Every ink gets tint level "100.0", and priority and
        /// classification tags when it is listed.
        /// </summary>
        private ObjectCollection CreateCxFColorsForInks(Job job, Ink[] inks)
        {
            var cxfColors = new ObjectCollection();
            for (var i = 0; i < inks.Length; i++)
            {
                var ink = inks[i];

                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColors.append_Object());
                var cxfColor = cxfColors.back_Object();
                var inkName = ink.GetColorName();

                if (ink.IsFromPantoneLive)
                {
                    CreateCxFColor(cxfColor, inkName, i, ink.PLGUID);
                    SetPhysicalAttribtes(cxfColor, 100, "PantoneLIVE");
                }
                else
                {
                    if (_colorNameMap.ContainsKey(inkName))
                    {
                        CreateCxFColor(cxfColor, _colorNameMap[inkName], i, Guid.NewGuid().ToString());
                    }
                    else
                    {
                        CreateCxFColor(cxfColor, inkName, i, Guid.NewGuid().ToString());
                    }
                    
                    // The spectrum comes from the ink's color under the colorimetric condition.
                    ConvertColorValuesToCxf(cxfColor, ink.GetInkColor(job.ColorimetricMeasurementCondition),
                        inkName, _uniqueColorSpecifications);
                    SetPhysicalAttribtes(cxfColor, 100, "Process Color");
                }

                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColor.append_TagCollection());
                var tagCollection = cxfColor.back_TagCollection();
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(tagCollection.set_Name("StandardTags"));
                AddTagToCollection(tagCollection, "XR_TINTLEVEL", "100.0");
                // The priority JSON maps names without their illuminant suffix to a priority
                // string and a color classification. It is parsed again for each ink.
                var priorityToClassifications = JsonConvert.DeserializeObject<Dictionary<string, Tuple<string, CCJColorType>>>(job.ColorCertTolerancePriority);

                // Keeps the text before the first "(": "X (D50)" gives "X ", trailing space
                // included, so priority keys must have that form. A name without "(" makes Remove
                // throw.
                var colorNameNoIllum = inkName.Remove(inkName.IndexOf("("));

                if (priorityToClassifications.ContainsKey(colorNameNoIllum))
                {
                    string priority = priorityToClassifications[colorNameNoIllum].Item1;
                    // not_used suppresses only the priority tag; the classification tag is still
                    // written.
                    if (priority != "not_used")
                    {
                        AddTagToCollection(tagCollection, "XRCC_PRIORITY", priority);
                    }
                    AddTagToCollection(tagCollection, "XRCC_COLORCLASSIFICATION", priorityToClassifications[colorNameNoIllum].Item2.ToString());
                }
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(tagCollection.is_occurs_ok());
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(cxfColor.is_occurs_ok());
            }
            return cxfColors;
        }

        /// <summary>
        /// Appends standards only for the overprint and gray-balance targets that will get trials,
        /// using the same gates as the trial methods. Gray tints pass by the first digit of their
        /// first tint, gray solids by the solid flag, and overprints by the non-solid name list.
        /// The Where filter admits OVERPRINT, GRAYSOLID and GRAYTINT targets.
        /// </summary>
        private void CreateCxFColorsForOverprints(Job job, ObjectCollection cxfColors, string jsonJobScores = "")
        {
            //only create used overprints 
            var allUsedTargets = job.GetTargetColors().Where(t =>
                t.ColorType.In(EPatchType.OVERPRINT, EPatchType.GRAYSOLID, EPatchType.GRAYTINT, EPatchType.GRAYTINT));
            var temp = new List<TargetColor>();
            foreach (var target in allUsedTargets)
            {
                if (target.ColorType == EPatchType.GRAYTINT)
                {
                    var tintToUse = target.TintPercent1;
                    // Same first-digit rule as AddGrayTintTrials: 25 gives 2 and needs HC.
                    switch (tintToUse.ToString().Substring(0, 1))
                    {
                        case "2":
                            if (!_grayBalancePatchesPresent.HC)
                                continue;
                            else
                                temp.Add(target);
                            break;

                        case "4":
                        case "5":
                            if (!_grayBalancePatchesPresent.HR)
                                continue;
                            else
                                temp.Add(target);
                            break;

                        case "7":
                        case "8":
                            if (!_grayBalancePatchesPresent.SC)
                                continue;
                            else
                                temp.Add(target);
                            break;
                    }
                }
                else if (target.ColorType == EPatchType.GRAYSOLID)
                {
                    // Gray solids pass only when the solid flag is set, matching
                    // Add3ColorOverprintTrials.
                    if (!_grayBalancePatchesPresent.solid)
                        continue;
                    else
                        temp.Add(target);
                }
                else if (target.ColorType == EPatchType.OVERPRINT)
                {
                    // Same name-list filter as AddOverprintTrials.
                    if (_colorNameMap.ContainsKey(target.ColorName) && _nonSolidNamesInOriginalCCJ.Contains(_colorNameMap[target.ColorName]))
                    {
                        temp.Add(target);
                    }
                }
                else
                {
                    temp.Add(target);
                }
            }

            var usedTargets = new List<TargetColor>(temp);

            foreach (var overprint in usedTargets)
            {
                // Ids continue from the paper standard.
                var id = GetLastColorID(cxfColors) + 1;
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColors.append_Object());
                var cxfColor = cxfColors.back_Object();

                // Uses the mapped name when there is one; trial lookup by either name then finds
                // it.
                if (_colorNameMap.ContainsKey(overprint.ColorName))
                {
                    CreateCxFColor(cxfColor, _colorNameMap[overprint.ColorName], id, Guid.NewGuid().ToString());
                }
                else
                {
                    CreateCxFColor(cxfColor, overprint.ColorName, id, Guid.NewGuid().ToString());
                }

                // The spec id comes from the overprint's combined color over paper, while the Lab
                // values themselves come from the tolerance targets.
                var specId = GetCxfColorValueSpecId(overprint.GetCombinedColor(job.GetPaper(),
                    job.ColorimetricMeasurementCondition), _uniqueColorSpecifications);
                SetLabForStandardOverprint(cxfColor, specId, overprint, job);

                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColor.append_TagCollection());
                var tagCollection = cxfColor.back_TagCollection();
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(tagCollection.set_Name("OverprintTags"));

                // Classification tag by type; any type not listed here throws.
                switch (overprint.ColorType)
                {
                    case EPatchType.OVERPRINT:
                    case EPatchType.OVERPRINTTINT:
                        AddTagToCollection(tagCollection, "XRCC_COLORCLASSIFICATION", "Overprint");
                        break;
                    case EPatchType.GRAYSOLID:
                        AddTagToCollection(tagCollection, "XRCC_COLORCLASSIFICATION", "GrayBalanceSolid");
                        break;
                    case EPatchType.GRAYTINT:
                        AddGrayTintClassificationTag(tagCollection, overprint);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(cxfColor.is_occurs_ok());
            }
        }

        /// <summary>
        /// Classifies a gray tint by exact match of all three tint percents against default
        /// gray-balance sets 1, 2 and 3, in turn giving Highlight, Midtone and Shadow. The first
        /// match wins and no match throws. The database reads run inside a ThreadSafeSql scope that
        /// is disposed when the block ends.
        /// </summary>
        private void AddGrayTintClassificationTag(TagCollection tags, TargetColor overprint)
        {
            using (new ThreadSafeSql())
            {
                var gb1 = _defaultSettingsDataSource.LoadDefaultGrayBalancePercents(EGrayBalanceType.GRAY_BALANCE_1);
                var gb2 = _defaultSettingsDataSource.LoadDefaultGrayBalancePercents(EGrayBalanceType.GRAY_BALANCE_2);
                var gb3 = _defaultSettingsDataSource.LoadDefaultGrayBalancePercents(EGrayBalanceType.GRAY_BALANCE_3);

                if (overprint.TintPercent1 == gb1.ITintPercentage1
                    && overprint.TintPercent2 == gb1.ITintPercentage2
                    && overprint.TintPercent3 == gb1.ITintPercentage3)
                {
                    AddTagToCollection(tags, "XRCC_COLORCLASSIFICATION", "GrayBalanceHighlight");
                    return;
                }

                if (overprint.TintPercent1 == gb2.ITintPercentage1
                    && overprint.TintPercent2 == gb2.ITintPercentage2
                    && overprint.TintPercent3 == gb2.ITintPercentage3)
                {
                    AddTagToCollection(tags, "XRCC_COLORCLASSIFICATION", "GrayBalanceMidtone");
                    return;
                }

                if (overprint.TintPercent1 == gb3.ITintPercentage1
                    && overprint.TintPercent2 == gb3.ITintPercentage2
                    && overprint.TintPercent3 == gb3.ITintPercentage3)
                {
                    AddTagToCollection(tags, "XRCC_COLORCLASSIFICATION", "GrayBalanceShadow");
                    return;
                }

                throw new ApplicationException(ResourceBundleATSIICore.GetResourceBundle().
                                                   GetString("Mismatched gray balance percentages"));
            }
        }

        /// <summary>
        /// Records the tint percent as a quantity in units TINT PERCENT, and the color type as a
        /// custom string attribute labelled Color Type.
        /// </summary>
        private static void SetPhysicalAttribtes(Object cxfColor, int tintPercent, string customAttr)
        {
            var physicalAttributes = new PhysicalAttributes();
            var quantity = new Quantity();
            SetQuantity(quantity, "TINT PERCENT", tintPercent);
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(quantity.is_occurs_ok());
            physicalAttributes.assign_Quantity(quantity);

            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(physicalAttributes.append_CustomAttributeString());
            var custString = physicalAttributes.back_CustomAttributeString();
            SetCustomAttributeString(custString, "Color Type", customAttr);
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(custString.is_occurs_ok());

            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(physicalAttributes.is_occurs_ok());
            cxfColor.assign_PhysicalAttributes(physicalAttributes);
        }

        private static void SetQuantity(Quantity quantity, string units, double value)
        {
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(quantity.set_Units(units));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(quantity.set_Quantity(value));
        }

        private static void SetCustomAttributeString(CustomAttributeString custString, string label, string custStringValue)
        {
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(custString.set_Label(label));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(custString.set_CustomAttributeString(custStringValue));
        }

        /// <summary>
        /// Appends a name/value tag at the end of the collection.
        /// </summary>
        public static void AddTagToCollection(TagCollection tags, string tagName, string tagValue)
        {
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(tags.append_Tag());
            var tag = tags.back_Tag();
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(tag.set_Name(tagName));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(tag.set_Value(tagValue));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(tag.is_occurs_ok());
        }

        /// <summary>
        /// Writes a reflectance spectrum for a standard. Measured reflectances are used when
        /// present; otherwise LabToRefl derives a spectrum from the Lab for the color's
        /// illuminant/observer. Both branches divide by 100, round to five places and start at 400.
        /// </summary>
        private void ConvertColorValuesToCxf(Object cxfColor, ColorData colorData, string inkName, 
            List<UniqueColorSpecification> colorSpecs)
        {
            var colorValues = new ColorValues();

            var cxfSpecId = GetCxfColorValueSpecId(colorData, colorSpecs);

            if (colorData.IsReflsAvailable())
            {
                var refl = new ReflectanceSpectrum();
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(refl.set_ColorSpecification(cxfSpecId));
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(refl.set_Name(MeasurementConditionUtility.GetDescription(colorData.ColorimetricMeasurementCondition)));
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(refl.set_StartWL(400));

                var refls = colorData.GetRefls();
                for (uint wavelength = 0; wavelength < refls.Length; wavelength++)
                {
                    var refl01 = MathEx.Round(refls[wavelength] / 100.0, 5);
                    AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(refl.insert_ReflectanceSpectrum(wavelength, refl01));
                }

                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(refl.is_occurs_ok());
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(colorValues.append_inner_ColorValues());
                colorValues.back_inner_ColorValues().assign_ReflectanceSpectrum(refl);
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(colorValues.is_occurs_ok());
                cxfColor.assign_ColorValues(colorValues);
            }
            else
            {
                var refl = new ReflectanceSpectrum();
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(refl.set_ColorSpecification(cxfSpecId));
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(refl.set_Name(MeasurementConditionUtility.GetDescription(colorData.ColorimetricMeasurementCondition)));
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(refl.set_StartWL(400));

                // A derived spectrum stands in when no reflectances were stored, so every standard
                // written here carries a spectrum.
                var refls = ColorLibIIIEx.LabToRefl(colorData.GetLab(), colorData.GetIllumObs());
                for (uint wavelength = 0; wavelength < refls.Length; wavelength++)
                {
                    var refl01 = MathEx.Round(refls[wavelength] / 100.0, 5);
                    AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(refl.insert_ReflectanceSpectrum(wavelength, refl01));
                }

                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(refl.is_occurs_ok());
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(colorValues.append_inner_ColorValues());
                colorValues.back_inner_ColorValues().assign_ReflectanceSpectrum(refl);
                AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(colorValues.is_occurs_ok());
                cxfColor.assign_ColorValues(colorValues);
            }
        }

        /// <summary>
        /// Writes the color as CIELab under the given spec id instead of a spectrum, naming the
        /// value after the measurement condition.
        /// </summary>
        private static void SetLabForStandard(Object cxfColor, ColorData colorData, string cxfSpecId)
        {
            var colorValues = new ColorValues();

            var cielab = new ColorCIELab();
            cielab.set_L(colorData.GetLab().L);
            cielab.set_A(colorData.GetLab().a);
            cielab.set_B(colorData.GetLab().b);
            cielab.set_Name(colorData.ColorimetricMeasurementCondition.ToString());
            cielab.set_ColorSpecification(cxfSpecId);
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(cielab.is_occurs_ok());

            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(colorValues.append_inner_ColorValues());
            colorValues.back_inner_ColorValues().assign_ColorCIELab(cielab);
            cxfColor.assign_ColorValues(colorValues);
        }

        /// <summary>
        /// The Lab of an overprint standard comes from the L, a and b tolerance targets under the
        /// colorimetric condition, not from measured or stored color data.
        /// </summary>
        private static void SetLabForStandardOverprint(Object cxfColor, string cxfSpecId, TargetColor overprint, Job job)
        {
            var colorValues = new ColorValues();

            var cielab = new ColorCIELab();
            cielab.set_L(job.GetTarTolsWrapper()
                 .GetTarTol(overprint.ColorName, EAttributeType.ATTRIBUTE_L)
                 .TarTolDataForMeasurementCondition(job.ColorimetricMeasurementCondition).Target);
            cielab.set_A(job.GetTarTolsWrapper()
                 .GetTarTol(overprint.ColorName, EAttributeType.ATTRIBUTE_A)
                 .TarTolDataForMeasurementCondition(job.ColorimetricMeasurementCondition).Target);
            cielab.set_B(job.GetTarTolsWrapper()
                 .GetTarTol(overprint.ColorName, EAttributeType.ATTRIBUTE_B)
                 .TarTolDataForMeasurementCondition(job.ColorimetricMeasurementCondition).Target);
            cielab.set_Name(job.ColorimetricMeasurementCondition.ToString());
            cielab.set_ColorSpecification(cxfSpecId);
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertObjectIsValid(cielab.is_occurs_ok());

            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(colorValues.append_inner_ColorValues());
            colorValues.back_inner_ColorValues().assign_ColorCIELab(cielab);
            cxfColor.assign_ColorValues(colorValues);
        }

        /// <summary>
        /// Returns the Id of the first spec that matches calibration space, measurement condition
        /// and illuminant/observer. The reflectance flag is not compared, so when two specs differ
        /// only in that flag, the earlier one, with the lower Id, is returned. No match throws.
        /// </summary>
        private string GetCxfColorValueSpecId(ColorData sourceColor, List<UniqueColorSpecification> colorSpecs)
        {
            foreach (var k in colorSpecs)
            {
                //ignore refls here
                if (sourceColor.GetCalibrationSpaceType() == k.CalSpaceType &&
                    sourceColor.ColorimetricMeasurementCondition == k.MeasurementCondition &&
                    sourceColor.GetIllumObs() == k.IllumObs)
                {
                    return k.Id.ToString();
                }
            }
            throw new ApplicationException(ResourceBundleATSIICore.GetResourceBundle().
                    GetString("A ColorSpecification could not be found"));
        }

        /// <summary>
        /// Sets the fields shared by every Standard; callers supply the Id and the GUID.
        /// </summary>
        private void CreateCxFColor(Object cxfColor, string colorName, int colorId, string guid)
        {
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColor.set_Name(colorName));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColor.set_Id(colorId.ToString()));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColor.set_GUID(guid));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColor.set_ObjectType("Standard"));
            AlraLio.Utility.CxF3.Cxf3PaletteUtil.AssertNoLmxError(cxfColor.set_CreationDate(AlraLio.Utility.CxF3.Cxf3PaletteUtil.ConvertDotNetDate(DateTime.Now)));
        }

        /// <summary>
        /// Collects one spec for each distinct combination of calibration space,
        /// illuminant/observer, measurement condition and reflectance availability, across every
        /// color of every ink. Specs are numbered 0, 1, 2 in first-seen order, and inks that share
        /// a combination share its Id. isNetProfiled is stored on each spec.
        /// </summary>
        private static List<UniqueColorSpecification> BuildUniqueColorSpecifications(
                    IEnumerable<Ink> samples, bool isNetProfiled)
        {
            var uniqueSpecList = new List<UniqueColorSpecification>();
            var id = 0;

            foreach (var sample in samples)
            {
                foreach (var colorData in sample.GetInkColorList())
                {
                    if (!uniqueSpecList.Exists(x => x.CalSpaceType == colorData.GetCalibrationSpaceType() &&
                            x.IllumObs == colorData.GetIllumObs() &&
                            x.MeasurementCondition == colorData.ColorimetricMeasurementCondition &&
                            x.HasRefls == colorData.IsReflsAvailable()))
                    {
                        var newUniqueSpace = new UniqueColorSpecification(id++, colorData.GetCalibrationSpaceType(), colorData.IsReflsAvailable(), 
                            colorData.GetIllumObs(), colorData.ColorimetricMeasurementCondition, isNetProfiled);
                        uniqueSpecList.Add(newUniqueSpace);
                    }
                }
            }
            return uniqueSpecList;
        }
        #endregion Standards
    }
}
