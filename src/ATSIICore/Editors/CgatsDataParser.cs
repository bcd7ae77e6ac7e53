/*
 * Turns whitespace-separated CGATS measurement rows into ColorCertPatch records, plus substrate
 * values and per-ink solid measurements. The constructor must run first. It reads the header row
 * once, maps each recognized column name to its position, and numbers the ink columns
 * (CMYK_C/M/Y/K and SPOT_n) as printing units in the order they appear. Each later AddDataLine
 * call classifies its row by which inks have a positive tint and appends the resulting patch.
 * Paper rows also set the substrate values, and the first solid row of each ink sets that ink's
 * Lab, density and spectrum. The public getters read this accumulated state using zero-based
 * printing-unit indexes.
 */
using System;
using System.Collections.Generic;
using ATSIICore.Utility;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorMath;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.Calculators;

namespace ATSIICore.Editors
{
    /// <summary>
    /// One instance is bound to the header it was built with. Every data line must split into
    /// exactly as many fields as that header had, because all lookups index the split fields by
    /// header position.
    /// </summary>
    internal class CgatsDataParser
    {
        /// <summary>
        /// Maps an ink field key (C, M, Y, K or SPOT_n) to a one-based printing-unit number,
        /// assigned in header order. For a header "SAMPLE_ID CMYK_C CMYK_M CMYK_Y CMYK_K SPOT_1", C
        /// is 1 and SPOT_1 is 5.
        /// </summary>
        private readonly IDictionary<string, int> _inkDataFieldToPrintingUnit = new Dictionary<string, int>();
        /// <summary>
        /// The reverse of the ink map, keyed zero-based: for the same header, index 0 is C and
        /// index 4 is SPOT_1. AddSolidLabAndDensity subtracts one from the unit number so its keys
        /// line up with this map.
        /// </summary>
        private readonly IDictionary<int, string> _printingUnitIndexToDataField = new Dictionary<int, string>();
        private readonly EIllumObs _illObs;
        /// <summary>
        /// Every row passed to AddDataLine lands here, paper rows included, in input order.
        /// </summary>
        private readonly IList<ColorCertPatch> _patches = new List<ColorCertPatch>();
        /// <summary>
        /// Keys are normalized field names. Spectral columns are keyed by their three-digit
        /// wavelength ("400" to "700"), so they match the Refl constants in DataField.
        /// </summary>
        private readonly IDictionary<string, int> _fieldsToColIndex;
        private readonly int _expectedColumns;
        /// <summary>
        /// Counted in GetDataFieldType. CreatePatch reads the columns SPOT_1 through SPOT_n using
        /// this count, so spot columns must be numbered contiguously from 1.
        /// </summary>
        private int _numSpotColors;
        /// <summary>
        /// These three maps are keyed by zero-based printing-unit index, and each holds only the
        /// first qualifying solid patch per unit. IsPrintingUnitUsed treats a unit as present if
        /// any of them has it.
        /// </summary>
        private readonly IDictionary<int, CIELABCOORD> _unitIndexToSolidInkLabs = new Dictionary<int, CIELABCOORD>();
        private readonly IDictionary<int, double> _unitIndexToSolidInkDensities = new Dictionary<int, double>();
        private readonly IDictionary<int, double[]> _unitIndexToSolidInkRefls = new Dictionary<int, double[]>();
        private CIELABCOORD _substrateLab;
        /// <summary>
        /// Each Has flag records whether the matching substrate value was set by a paper line. Read
        /// the flag before trusting the value, since the value fields start at their defaults.
        /// </summary>
        private bool _hasSubstrateLab;
        private double[] _substrateRefls;
        private bool _hasSubstrateRefls;
        private double _substrateDensity;
        private bool _hasSubstrateDensity;

        /// <summary>
        /// CxF3 indicates an empty LabL/LabA/LabB field with the value "-999" in the XML.
        /// CGATS has adopted this concept, using the value "-999" in the LAB_L/LAB_A/LAB_B fields.
        /// If those fields are empty, we should consider the Lab value empty (invalid)
        /// </summary>
        private const string EmptyColorCertValue = "-999";

        public CgatsDataParser(string sampleIdHeader, EIllumObs illObs)
        {
            _illObs = illObs;
            _fieldsToColIndex = new Dictionary<string, int>();
            // A null separator array splits on any whitespace, and RemoveEmptyEntries collapses
            // runs of spaces or tabs. The field count becomes the required width of every data
            // line.
            var fields = sampleIdHeader.Split(null as char[], StringSplitOptions.RemoveEmptyEntries);
            _expectedColumns = fields.Length;
            for (var i = 0; i < fields.Length; ++i)
            {
                // GetDataFieldType runs before the duplicate check below, so its ink and spot
                // registration happens for every ink column, even a repeated one.
                var columnHeader = GetDataFieldType(fields[i].Trim()).ToUpper();
                // The first occurrence of a field name keeps its column; later duplicates and
                // unrecognized headers are skipped.
                if (!columnHeader.Equals(DataField.Unknown) && !_fieldsToColIndex.ContainsKey(columnHeader))
                {
                    // A header such as "SPECTRAL_NM450" is stored under "450", so the spectral
                    // parser can find it by wavelength alone.
                    if (ContainsWavelength(columnHeader))
                    {
                        _fieldsToColIndex.Add(WavelengthFromHeader(columnHeader), i);
                    }
                    else
                    {
                        _fieldsToColIndex.Add(columnHeader, i);
                    }
                }
            }
        }

        /// <summary>
        /// Treats a header as spectral when the three characters ending at its last '0' parse as an
        /// integer. For "SPECTRAL_NM550", the last '0' is the final character and "550" parses, so
        /// the result is true. "LAB_L" has no '0' and gives false.
        /// </summary>
        private bool ContainsWavelength(string columnHeader)
        {
            // A '0' among the first two characters makes the Substring call below receive a
            // negative start index and throw.
            var lastIndex = columnHeader.LastIndexOf("0");
            if (lastIndex != -1)
            {
                var wavelength = 0;
                // For "SPOT_10" the slice is "_10", which fails to parse, so spot headers ending
                // in 10 or 20 are not taken as wavelengths.
                if (!int.TryParse(columnHeader.Substring(lastIndex - 2, 3), out wavelength))
                {
                    return false;
                }

                return true;
            }

            return false;
        }
        /// <summary>
        /// Extracts the same three-character slice that ContainsWavelength tested. Call it only
        /// after that check has returned true.
        /// </summary>
        private string WavelengthFromHeader(string columnHeader)
        {
            var lastIndex = columnHeader.LastIndexOf("0");
            return columnHeader.Substring(lastIndex - 2, 3);
        }

        /// <summary>
        /// Normalized keys used in _fieldsToColIndex. Header spellings such as "LAB_L" or "CMYK_C"
        /// are translated into these by GetDataFieldType.
        /// </summary>
        private static class DataField
        {
            public const string SampleId = "SAMPLEID";
            public const string SampleName = "SAMPLENAME";
            public const string SampleLocation = "SAMPLELOCATION";
            public const string C = "C";
            public const string M = "M";
            public const string Y = "Y";
            public const string K = "K";
            /// <summary>
            /// Format template filled with the spot number, so "SPOT_01" and "SPOT_1" both
            /// normalize to "SPOT_1".
            /// </summary>
            public const string Spot = "SPOT_{0}";
            public const string XyzX = "XYZX";
            public const string XyzY = "XYZY";
            public const string XyzZ = "XYZZ";
            public const string LabL = "LABL";
            public const string LabA = "LABA";
            public const string LabB = "LABB";
            public const string TargetDens = "TARGETDENS";
            public const string DeltaEYellow = "DELTAEYELLOW";
            public const string DeltaERed = "DELTAERED";
            /// <summary>
            /// Sentinel returned for unrecognized headers; the constructor drops columns that map
            /// to it.
            /// </summary>
            public const string Unknown = "UNKNOWN";
            /// <summary>
            /// The 31 wavelength keys, 400 to 700 nm in 10 nm steps, which ParseReflsFromDataLine
            /// reads into array slots 0 to 30.
            /// </summary>
            public const string Refl400 = "400";
            public const string Refl410 = "410";
            public const string Refl420 = "420";
            public const string Refl430 = "430";
            public const string Refl440 = "440";
            public const string Refl450 = "450";
            public const string Refl460 = "460";
            public const string Refl470 = "470";
            public const string Refl480 = "480";
            public const string Refl490 = "490";
            public const string Refl500 = "500";
            public const string Refl510 = "510";
            public const string Refl520 = "520";
            public const string Refl530 = "530";
            public const string Refl540 = "540";
            public const string Refl550 = "550";
            public const string Refl560 = "560";
            public const string Refl570 = "570";
            public const string Refl580 = "580";
            public const string Refl590 = "590";
            public const string Refl600 = "600";
            public const string Refl610 = "610";
            public const string Refl620 = "620";
            public const string Refl630 = "630";
            public const string Refl640 = "640";
            public const string Refl650 = "650";
            public const string Refl660 = "660";
            public const string Refl670 = "670";
            public const string Refl680 = "680";
            public const string Refl690 = "690";
            public const string Refl700 = "700";
        }

        /// <summary>
        /// Check whether this data line represents a paper line by checking
        /// if the C, Y, M, and K readings are 0.  There isn't a known way to 
        /// do this from the Cgats definition, but in most cases this will be
        /// the case for the first line.  
        /// </summary>
        /// <param name="fields"></param>
        /// <returns>true if this data line is a paper line, false otherwise</returns>
        public bool IsPaperLine(IList<string> fields)
        {
            // Needs all four CMYK columns in the header, or the dictionary lookup throws
            // KeyNotFoundException. Only an exact zero counts, so a tint of 0.4 marks the row as
            // not paper.
            if (fields[_fieldsToColIndex[DataField.C]].ToDoubleEnglish() != 0.00) return false;
            if (fields[_fieldsToColIndex[DataField.M]].ToDoubleEnglish() != 0.00) return false;
            if (fields[_fieldsToColIndex[DataField.Y]].ToDoubleEnglish() != 0.00) return false;
            if (fields[_fieldsToColIndex[DataField.K]].ToDoubleEnglish() != 0.00) return false;

            return true;
        }

        /// <summary>
        /// Overwrites the substrate values each time it is called, so after several paper rows the
        /// last one wins.
        /// </summary>
        public void AddPaperLine(string paperLine)
        {
            // Re-splits the raw line, because AddDataLine passes the original text here rather
            // than its split fields.
            var fields = paperLine.Split(null as char[], StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length != _expectedColumns)
                throw new Exception(string.Format(GetString("CgatsInvalidDataLine"), paperLine));

            try
            {
                // Falls back to computing Lab from reflectance when the Lab columns are missing or
                // hold the empty marker.
                _substrateLab = ParseLabFromDataLine(fields);
                _hasSubstrateLab = true;
            }
            catch (InvalidCastException)
            {
                throw new Exception(string.Format(GetString("CgatsValueNotDouble"), paperLine));
            }

            try
            {
                // The density is stored even when it is zero or negative, but the flag is only set
                // for a positive value.
                if (DoesCgatsDataHaveDensityValues(fields))
                {
                    _substrateDensity = ParseDensityFromDataLine(fields);
                    if (_substrateDensity > 0)
                        _hasSubstrateDensity = true;
                }
            }
            catch (Exception)
            {
                throw new Exception(string.Format(GetString("CgatsValueNotDouble"), paperLine));
            }

            // Spectral parsing sits outside the try blocks, so its exceptions propagate unwrapped.
            if (DoesCgatsDataHaveSpectralValues(fields))
            {
                _substrateRefls = ParseReflsFromDataLine(fields);
                _hasSubstrateRefls = true;
            }
        }

        /// <summary>
        /// Lab counts as present only when all three Lab columns exist in the header and none holds
        /// the empty marker. The check is an exact string match, so "-999.0" is parsed as a number.
        /// </summary>
        private bool DoesCgatsDataHaveLabValues(IList<string> dataFields)
        {
            if (!_fieldsToColIndex.ContainsKey(DataField.LabL) ||
                !_fieldsToColIndex.ContainsKey(DataField.LabA) ||
                !_fieldsToColIndex.ContainsKey(DataField.LabB))
            {
                return false;
            }

            if (dataFields[_fieldsToColIndex[DataField.LabL]].Equals(EmptyColorCertValue) ||
                dataFields[_fieldsToColIndex[DataField.LabA]].Equals(EmptyColorCertValue) ||
                dataFields[_fieldsToColIndex[DataField.LabB]].Equals(EmptyColorCertValue))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The decision depends on the header alone and ignores the row, so it is the same for
        /// every line. Only the 400 nm column is checked.
        /// </summary>
        private bool DoesCgatsDataHaveSpectralValues(IList<string> dataFields)
        {
            return _fieldsToColIndex.ContainsKey(DataField.Refl400);
        }

        /// <summary>
        /// Density counts as present only when the TARGET_DENS column exists and its text is not
        /// exactly the empty marker.
        /// </summary>
        private bool DoesCgatsDataHaveDensityValues(IList<string> dataFields)
        {
            if (!_fieldsToColIndex.ContainsKey(DataField.TargetDens))
            {
                return false;
            }

            if (dataFields[_fieldsToColIndex[DataField.TargetDens]].Equals(EmptyColorCertValue))
            {
                return false;
            }

            return true;
        }

        private double ParseDensityFromDataLine(IList<string> dataFields)
        {
            var densStr = dataFields[_fieldsToColIndex[DataField.TargetDens]];
            var density = densStr.ToDoubleEnglish();
            return density;
        }

        /// <summary>
        /// Prefers the row's own Lab columns. Otherwise it converts the row's reflectance to Lab
        /// under the illuminant/observer given to the constructor.
        /// </summary>
        private CIELABCOORD ParseLabFromDataLine(IList<string> dataFields)
        {
            if (!DoesCgatsDataHaveLabValues(dataFields))
            {
                return ColorLib.ReflToCIELab(ParseReflsFromDataLine(dataFields), _illObs);
            }
            var labLStr = dataFields[_fieldsToColIndex[DataField.LabL]];
            var labAStr = dataFields[_fieldsToColIndex[DataField.LabA]];
            var labBStr = dataFields[_fieldsToColIndex[DataField.LabB]];
            var labL = labLStr.ToDoubleEnglish();
            var labA = labAStr.ToDoubleEnglish();
            var labB = labBStr.ToDoubleEnglish();

            return new CIELABCOORD(labL, labA, labB);
        }

        /// <summary>
        /// Returns percent reflectances at 31 wavelengths, or null when the header has no 400 nm
        /// column.
        /// </summary>
        private double[] ParseReflsFromDataLine(IList<string> dataFields)
        {
            var refls = new double[31];

            // The presence of the 400 column is taken as the presence of all 31. If any other
            // wavelength column is missing, its lookup throws KeyNotFoundException.
            if (_fieldsToColIndex.ContainsKey(DataField.Refl400))
            {
                refls[0] = dataFields[_fieldsToColIndex[DataField.Refl400]].ToDoubleEnglish();
                refls[1] = dataFields[_fieldsToColIndex[DataField.Refl410]].ToDoubleEnglish();
                refls[2] = dataFields[_fieldsToColIndex[DataField.Refl420]].ToDoubleEnglish();
                refls[3] = dataFields[_fieldsToColIndex[DataField.Refl430]].ToDoubleEnglish();
                refls[4] = dataFields[_fieldsToColIndex[DataField.Refl440]].ToDoubleEnglish();
                refls[5] = dataFields[_fieldsToColIndex[DataField.Refl450]].ToDoubleEnglish();
                refls[6] = dataFields[_fieldsToColIndex[DataField.Refl460]].ToDoubleEnglish();
                refls[7] = dataFields[_fieldsToColIndex[DataField.Refl470]].ToDoubleEnglish();
                refls[8] = dataFields[_fieldsToColIndex[DataField.Refl480]].ToDoubleEnglish();
                refls[9] = dataFields[_fieldsToColIndex[DataField.Refl490]].ToDoubleEnglish();
                refls[10] = dataFields[_fieldsToColIndex[DataField.Refl500]].ToDoubleEnglish();
                refls[11] = dataFields[_fieldsToColIndex[DataField.Refl510]].ToDoubleEnglish();
                refls[12] = dataFields[_fieldsToColIndex[DataField.Refl520]].ToDoubleEnglish();
                refls[13] = dataFields[_fieldsToColIndex[DataField.Refl530]].ToDoubleEnglish();
                refls[14] = dataFields[_fieldsToColIndex[DataField.Refl540]].ToDoubleEnglish();
                refls[15] = dataFields[_fieldsToColIndex[DataField.Refl550]].ToDoubleEnglish();
                refls[16] = dataFields[_fieldsToColIndex[DataField.Refl560]].ToDoubleEnglish();
                refls[17] = dataFields[_fieldsToColIndex[DataField.Refl570]].ToDoubleEnglish();
                refls[18] = dataFields[_fieldsToColIndex[DataField.Refl580]].ToDoubleEnglish();
                refls[19] = dataFields[_fieldsToColIndex[DataField.Refl590]].ToDoubleEnglish();
                refls[20] = dataFields[_fieldsToColIndex[DataField.Refl600]].ToDoubleEnglish();
                refls[21] = dataFields[_fieldsToColIndex[DataField.Refl610]].ToDoubleEnglish();
                refls[22] = dataFields[_fieldsToColIndex[DataField.Refl620]].ToDoubleEnglish();
                refls[23] = dataFields[_fieldsToColIndex[DataField.Refl630]].ToDoubleEnglish();
                refls[24] = dataFields[_fieldsToColIndex[DataField.Refl640]].ToDoubleEnglish();
                refls[25] = dataFields[_fieldsToColIndex[DataField.Refl650]].ToDoubleEnglish();
                refls[26] = dataFields[_fieldsToColIndex[DataField.Refl660]].ToDoubleEnglish();
                refls[27] = dataFields[_fieldsToColIndex[DataField.Refl670]].ToDoubleEnglish();
                refls[28] = dataFields[_fieldsToColIndex[DataField.Refl680]].ToDoubleEnglish();
                refls[29] = dataFields[_fieldsToColIndex[DataField.Refl690]].ToDoubleEnglish();
                refls[30] = dataFields[_fieldsToColIndex[DataField.Refl700]].ToDoubleEnglish();
            }
            else
            {
                return null;
            }

            // Scales fractional readings to percent, so a reading of 0.85 becomes 85.
            for (var i = 0; i < refls.Length; i++)
            {
                refls[i] = refls[i] * 100;
            }
            return refls;
        }

        /// <summary>
        /// Throws when the field count differs from the header's. Otherwise the row is classified
        /// by CreatePatch before any state changes.
        /// </summary>
        public void AddDataLine(string dataLine)
        {
            var fields = dataLine.Split(null as char[], StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length != _expectedColumns)
                throw new Exception(string.Format(GetString("CgatsInvalidDataLine"), dataLine));

            var patch = CreatePatch(fields);

            // TINT, OVERPRINT and gray patches change no per-ink or substrate state; they are only
            // appended to the list.
            switch (patch.PatchType)
            {
                case ColorBar.EPatchType.SOLID:
                    AddSolidLabAndDensity(fields, patch);
                    break;
                // A row with no positive ink tint sets the substrate, the same as a direct
                // AddPaperLine call.
                case ColorBar.EPatchType.PAPER:
                    AddPaperLine(dataLine);
                    break;
            }

            _patches.Add(patch);
        }

        /// <summary>
        /// Records per-ink solid measurements, keyed by the zero-based index of the patch's single
        /// ink.
        /// </summary>
        private void AddSolidLabAndDensity(IList<string> fields, ColorCertPatch patch)
        {
            // Solid patches carry exactly one one-based unit number; subtracting one aligns it
            // with _printingUnitIndexToDataField and the getters.
            var unitIndex = patch.PrintingUnits[0] - 1;

            // Lab is stored only from explicit Lab columns. When they are absent, GetInkLab
            // derives Lab from the stored spectrum instead.
            if (!_unitIndexToSolidInkLabs.ContainsKey(unitIndex) &&
                DoesCgatsDataHaveLabValues(fields))
            {
                _unitIndexToSolidInkLabs.Add(unitIndex, ParseLabFromDataLine(fields));
            }
            if (!_unitIndexToSolidInkDensities.ContainsKey(unitIndex) &&
                DoesCgatsDataHaveDensityValues(fields))
            {
                var density = ParseDensityFromDataLine(fields);
                // Zero or negative solid densities are not stored, so HasInkDensity stays false
                // for that unit.
                if (density > 0)
                    _unitIndexToSolidInkDensities.Add(unitIndex, density);
            }
            if (!_unitIndexToSolidInkRefls.ContainsKey(unitIndex) &&
                DoesCgatsDataHaveSpectralValues(fields))
            {
                _unitIndexToSolidInkRefls.Add(unitIndex, ParseReflsFromDataLine(fields));
            }
        }

        /// <summary>
        /// Builds a patch from the inks whose tint is positive, checked in the fixed order C, M, Y,
        /// K and then SPOT_1 upward. Each listed ink's tint is rounded to a whole percent.
        /// </summary>
        private ColorCertPatch CreatePatch(string[] fields)
        {
            var units = new List<int>();
            var tints = new List<int>();
            int tintPercent;
            double tintValue;
            if (_fieldsToColIndex.ContainsKey(DataField.C))
            {
                tintValue = fields[_fieldsToColIndex[DataField.C]].ToDoubleEnglish();
                // A zero or negative tint leaves the ink out of the patch entirely.
                if (tintValue > 0.0)
                {
                    tintPercent = (int)MathEx.Round(tintValue, 0);
                    units.Add(_inkDataFieldToPrintingUnit[DataField.C]);
                    tints.Add(tintPercent);
                }
            }

            if (_fieldsToColIndex.ContainsKey(DataField.M))
            {
                tintValue = fields[_fieldsToColIndex[DataField.M]].ToDoubleEnglish();
                if (tintValue > 0.0)
                {
                    tintPercent = (int)MathEx.Round(tintValue, 0);
                    units.Add(_inkDataFieldToPrintingUnit[DataField.M]);
                    tints.Add(tintPercent);
                }
            }

            if (_fieldsToColIndex.ContainsKey(DataField.Y))
            {
                tintValue = fields[_fieldsToColIndex[DataField.Y]].ToDoubleEnglish();
                if (tintValue > 0.0)
                {
                    tintPercent = (int)MathEx.Round(tintValue, 0);
                    units.Add(_inkDataFieldToPrintingUnit[DataField.Y]);
                    tints.Add(tintPercent);
                }
            }

            if (_fieldsToColIndex.ContainsKey(DataField.K))
            {
                tintValue = fields[_fieldsToColIndex[DataField.K]].ToDoubleEnglish();
                if (tintValue > 0.0)
                {
                    tintPercent = (int)MathEx.Round(tintValue, 0);
                    units.Add(_inkDataFieldToPrintingUnit[DataField.K]);
                    tints.Add(tintPercent);
                }
            }

            // Looks up each SPOT_i by number, so a header with SPOT_2 but no SPOT_1 makes this
            // lookup throw KeyNotFoundException.
            for (var i = 1; i <= _numSpotColors; i++)
            {
                var spotFieldName = string.Format(DataField.Spot, i);
                tintValue = fields[_fieldsToColIndex[spotFieldName]].ToDoubleEnglish();
                if (tintValue > 0.0)
                {
                    tintPercent = (int)MathEx.Round(tintValue, 0);
                    units.Add(_inkDataFieldToPrintingUnit[spotFieldName]);
                    tints.Add(tintPercent);
                }
            }

            // The number of inks picks the type, and all tints at 100 picks the solid variant. For
            // example, C=100 gives SOLID, C=100 M=100 gives OVERPRINT, and C=40 M=30 Y=30 gives
            // GRAYTINT. Four or more inks fall through to MAX, built with empty arrays and null
            // reflectance.
            if (units.Count == 0)
            {
                //paper patch
                return new ColorCertPatch(new int[0], new int[0], ColorBar.EPatchType.PAPER, ParseLabFromDataLine(fields), ParseReflsFromDataLine(fields));
            }
            else if (units.Count == 1)
            {
                // Only a rounded tint of exactly 100 counts as solid; any other single-ink value
                // becomes TINT with that percent.
                if (tints[0] == 100)
                {
                    return new ColorCertPatch(units.ToArray(), new[] { 100 }, ColorBar.EPatchType.SOLID, ParseLabFromDataLine(fields), ParseReflsFromDataLine(fields));
                }
                else
                {
                    return new ColorCertPatch(units.ToArray(), tints.ToArray(), ColorBar.EPatchType.TINT, ParseLabFromDataLine(fields), ParseReflsFromDataLine(fields));
                }
            }
            else if (units.Count == 2)
            {
                if (tints[0] == 100 && tints[1] == 100)
                {
                    return new ColorCertPatch(units.ToArray(), new[] { 100, 100 }, ColorBar.EPatchType.OVERPRINT, ParseLabFromDataLine(fields), ParseReflsFromDataLine(fields));
                }
                else
                {
                    return new ColorCertPatch(units.ToArray(), tints.ToArray(), ColorBar.EPatchType.OVERPRINTTINT, ParseLabFromDataLine(fields), ParseReflsFromDataLine(fields));
                }
            }
            else if (units.Count == 3)
            {
                if (tints[0] == 100 && tints[1] == 100 && tints[2] == 100)
                {
                    return new ColorCertPatch(units.ToArray(), new[] { 100, 100, 100 }, ColorBar.EPatchType.GRAYSOLID, ParseLabFromDataLine(fields), ParseReflsFromDataLine(fields));
                }
                else
                {
                    return new ColorCertPatch(units.ToArray(), tints.ToArray(), ColorBar.EPatchType.GRAYTINT, ParseLabFromDataLine(fields), ParseReflsFromDataLine(fields));
                }
            }
            //default
            return new ColorCertPatch(new int[] { }, new int[] { }, ColorBar.EPatchType.MAX, ParseLabFromDataLine(fields), null);
        }

        /// <summary>
        /// Returns the internal list itself, so changes made by the caller affect this parser.
        /// </summary>
        public IList<ColorCertPatch> GetPatches()
        {
            return _patches;
        }

        /// <summary>
        /// Holds the field default until a paper line has been added; check HasSubstrateLab first.
        /// </summary>
        public CIELABCOORD GetSubstrateLab()
        {
            return _substrateLab;
        }

        public double[] GetSubstrateRefls()
        {
            return _substrateRefls;
        }

        /// <summary>
        /// This can be zero or negative after a paper line with a non-positive density;
        /// HasSubstrateDensity reports whether it was positive.
        /// </summary>
        public double GetSubstrateDensity()
        {
            return _substrateDensity;
        }

        public int GetNumberPatches()
        {
            return _patches.Count;
        }

        public bool HasSubstrateLab()
        {
            return _hasSubstrateLab;
        }

        public bool HasSubstrateRefls()
        {
            return _hasSubstrateRefls;
        }

        public bool HasSubstrateDensity()
        {
            return _hasSubstrateDensity;
        }

        /// <summary>
        /// Takes a zero-based index. Returns the stored solid Lab, otherwise Lab computed from the
        /// stored solid spectrum, and throws when the unit has no solid data at all.
        /// </summary>
        public CIELABCOORD GetInkLab(int printingUnitIndex)
        {
            if (IsPrintingUnitUsed(printingUnitIndex))
            {
                if (_unitIndexToSolidInkLabs.ContainsKey(printingUnitIndex))
                    return _unitIndexToSolidInkLabs[printingUnitIndex];
                // A unit known only through density has no spectrum entry, so this indexer throws
                // KeyNotFoundException.
                return ColorLib.ReflToCIELab(_unitIndexToSolidInkRefls[printingUnitIndex], _illObs);
            }
            throw new Exception(String.Format("Ink Lab not available for Printing Unit '{0}'", printingUnitIndex + 1));
        }

        /// <summary>
        /// Returns null when the unit has a solid Lab or density but no spectral columns.
        /// </summary>
        public double[] GetInkRefls(int printingUnitIndex)
        {
            if (IsPrintingUnitUsed(printingUnitIndex))
            {
                if (_unitIndexToSolidInkRefls.ContainsKey(printingUnitIndex))
                {
                    return _unitIndexToSolidInkRefls[printingUnitIndex];
                }
                return null;
            }
            throw new Exception(String.Format("Ink Lab not available for Printing Unit '{0}'", printingUnitIndex + 1));
        }

        /// <summary>
        /// Throws unless a positive target density was recorded for this zero-based unit.
        /// </summary>
        public double GetInkDensity(int printingUnitIndex)
        {
            if (HasInkDensity(printingUnitIndex))
            {
                return _unitIndexToSolidInkDensities[printingUnitIndex];
            }
            throw new Exception(String.Format("Target Density not available for Printing Unit '{0}'", printingUnitIndex + 1));
        }

        public bool HasInkDensity(int printingUnitIndex)
        {
            return _unitIndexToSolidInkDensities.ContainsKey(printingUnitIndex);
        }

        /// <summary>
        /// A unit counts as used only after a solid patch for it supplied a Lab, a positive density
        /// or a spectrum. Ink columns that never reach 100 alone do not count.
        /// </summary>
        public bool IsPrintingUnitUsed(int printingUnitIndex)
        {
            return _unitIndexToSolidInkLabs.ContainsKey(printingUnitIndex) || _unitIndexToSolidInkDensities.ContainsKey(printingUnitIndex) ||
                    _unitIndexToSolidInkRefls.ContainsKey(printingUnitIndex);
        }

        /// <summary>
        /// Resolves the zero-based index to its header field. Spot inks are looked up in
        /// spotColorNames by their SPOT number, so "SPOT_2" returns spotColorNames[2], and a
        /// missing key throws KeyNotFoundException.
        /// </summary>
        public string GetInkName(int printingUnitIndex, IDictionary<int, string> spotColorNames)
        {
            if (IsPrintingUnitUsed(printingUnitIndex))
            {
                var unitname = _printingUnitIndexToDataField[printingUnitIndex];
                switch (unitname)
                {
                    case DataField.C: return "C";
                    case DataField.M: return "M";
                    case DataField.Y: return "Y";
                    case DataField.K: return "K";
                    default:
                        if (unitname.StartsWith("SPOT_"))
                        {
                            var tempNum = int.Parse(unitname.Substring(unitname.IndexOf('_') + 1));
                            return spotColorNames[tempNum];
                        }
                        break;
                }
            }
            throw new Exception(String.Format("Ink Name not available for Printing Unit '{0}'", printingUnitIndex + 1));
        }

        /// <summary>
        /// Normalizes one header to a DataField key. Ink headers are registered as printing units
        /// as a side effect, so calling this twice for the same ink throws from Dictionary.Add.
        /// </summary>
        private string GetDataFieldType(string columnHeader)
        {
            columnHeader = columnHeader.ToUpper();
            if (columnHeader.StartsWith("SPOT_"))
            {
                var fieldType = columnHeader.Substring(columnHeader.IndexOf('_') + 1);
                // int.Parse throws FormatException when the text after the underscore is not a
                // number, for example "SPOT_A".
                var spotFieldName = string.Format(DataField.Spot, int.Parse(fieldType));
                // Both maps grow together, so the spot's one-based unit number and its zero-based
                // index always differ by one.
                _inkDataFieldToPrintingUnit.Add(spotFieldName, _inkDataFieldToPrintingUnit.Count + 1);
                _printingUnitIndexToDataField.Add(_printingUnitIndexToDataField.Count, spotFieldName);
                _numSpotColors++;
                return spotFieldName;
            }
            switch (columnHeader)
            {
                case "SAMPLE_ID": return DataField.SampleId;
                case "SAMPLE_NAME": return DataField.SampleName;
                case "SAMPLE_LOCATION": return DataField.SampleLocation;
                case "CMYK_C":
                    _inkDataFieldToPrintingUnit.Add(DataField.C, _inkDataFieldToPrintingUnit.Count + 1);
                    _printingUnitIndexToDataField.Add(_printingUnitIndexToDataField.Count, DataField.C);
                    return DataField.C;
                case "CMYK_M":
                    _inkDataFieldToPrintingUnit.Add(DataField.M, _inkDataFieldToPrintingUnit.Count + 1);
                    _printingUnitIndexToDataField.Add(_printingUnitIndexToDataField.Count, DataField.M);
                    return DataField.M;
                case "CMYK_Y":
                    _inkDataFieldToPrintingUnit.Add(DataField.Y, _inkDataFieldToPrintingUnit.Count + 1);
                    _printingUnitIndexToDataField.Add(_printingUnitIndexToDataField.Count, DataField.Y);
                    return DataField.Y;
                case "CMYK_K":
                    _inkDataFieldToPrintingUnit.Add(DataField.K, _inkDataFieldToPrintingUnit.Count + 1);
                    _printingUnitIndexToDataField.Add(_printingUnitIndexToDataField.Count, DataField.K);
                    return DataField.K;
                case "TARGET_DENS": return DataField.TargetDens;
                case "DELTA_E_YELLOW_THRESHOLD": return DataField.DeltaEYellow;
                case "DELTA_E_RED_THRESHOLD": return DataField.DeltaERed;
                case "XYZ_X": return DataField.XyzX;
                case "XYZ_Y": return DataField.XyzY;
                case "XYZ_Z": return DataField.XyzZ;
                case "LAB_L": return DataField.LabL;
                case "LAB_A": return DataField.LabA;
                case "LAB_B": return DataField.LabB;
                // Unmatched headers are returned unchanged when spectral, so the constructor can
                // reduce them to their wavelength; anything else becomes Unknown.
                default:
                    if (ContainsWavelength(columnHeader))
                    {
                        return columnHeader;
                    }
                    return DataField.Unknown;
            }
        }

        /// <summary>
        /// Looks up localized message templates; the data-line errors format the offending raw line
        /// into them.
        /// </summary>
        private static string GetString(string key)
        {
            return ResourceBundleATSIICore.GetResourceBundle().GetString(key);
        }
    }

    /// <summary>
    /// One measured patch. PrintingUnits holds one-based unit numbers and TintPercents holds the
    /// matching whole percents, both in the order CreatePatch found them. Refls is null when the
    /// data has no spectrum.
    /// </summary>
    public class ColorCertPatch
    {
        public int[] PrintingUnits;
        public int[] TintPercents;
        public ColorBar.EPatchType PatchType;
        public CIELABCOORD Lab;
        public double[] Refls;

        public ColorCertPatch(int[] units, int[] tints, ColorBar.EPatchType patchType, CIELABCOORD lab, double[] refls = null)
        {
            PrintingUnits = units;
            TintPercents = tints;
            PatchType = patchType;
            PatchType = patchType;
            Lab = lab;
            Refls = refls;
        }

        /// <summary>
        /// Leaves every array and the Lab value at their defaults, with the type preset to SOLID.
        /// </summary>
        public ColorCertPatch()
        {
            PatchType = ColorBar.EPatchType.SOLID;
        }
    }
}
