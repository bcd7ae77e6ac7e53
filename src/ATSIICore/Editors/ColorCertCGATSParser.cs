/*
 * Reads a ColorCert CGATS text file line by line in the constructor, fills a ColorCertJob with
 * job-level keywords, and hands the data table to a CgatsDataParser; getters then expose the
 * results. Lines outside a data section go to HandleKeyword, which matches the lowercased first
 * token, while BEGIN_DATA_FORMAT switches routing to HandleData until END_DATA. Spot colour names
 * are stored by item number, and PantoneLIVE GUID lines are mapped to those numbers by colour
 * name, so SPOT_ID lines need to come first. The ink, substrate and patch getters read from the
 * CgatsDataParser that the SAMPLE_ID header line creates.
 */
using System;
using System.IO;
using ATSIICore.Utility;
using AlraLio.ColorEnumerations;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using AlraLio.ColorEnumerations.ColorStructs;

namespace ATSIICore.Editors
{
    /// <summary>
    /// This class can parse a ColorCert style CGATS (.cxf style).
    /// </summary>
    public class ColorCertCGATSParser
    {
        #region Member variables
        private readonly ColorCertJob _colorCertJob;
        /// <summary>
        /// True from BEGIN_DATA_FORMAT until END_DATA; it decides whether ParseLine routes a line
        /// to HandleData or to HandleKeyword.
        /// </summary>
        private bool _isParsingDataSection;
        private CgatsDataParser _cgatsDataParser;
        /// <summary>
        /// Ensures that only the first paper-looking line after each BEGIN_DATA goes to
        /// AddPaperLine; later such lines are treated as ordinary data.
        /// </summary>
        private bool _hasParsedPaperData;

        public string ColorCertFilePath { get; private set; }

        /// <summary>
        /// Maps item number to spot colour name from SPOT_ID lines. GetInkName uses it, and
        /// ParsePLColor uses it to turn PantoneLIVE names into item numbers.
        /// </summary>
        private readonly IDictionary<int, string> _spotColorNames = new Dictionary<int, string>();
        /// <summary>
        /// Maps item number to PantoneLIVE GUID. Key -1 holds any GUID whose name matched no spot
        /// colour, with the last such line winning.
        /// </summary>
        private readonly IDictionary<int, Guid> _plColors = new Dictionary<int, Guid>();
        private readonly IList<string> _pantoneLiveColorNames = new List<string>();

        #endregion

        public ColorCertCGATSParser(string colorCertFilePath)
        {
            if (!File.Exists(colorCertFilePath))
            {
                throw new Exception(string.Format(GetString("ColorCertFileNotFound"), colorCertFilePath));
            }

            ColorCertFilePath = colorCertFilePath;

            _colorCertJob = new ColorCertJob();

            try
            {
                string sLine;
                using (StreamReader sr = new StreamReader(ColorCertFilePath))
                {
                    while ((sLine = sr.ReadLine()) != null)
                    {
                        // ignore empty lines 
                        if (string.IsNullOrEmpty(sLine))
                        {
                            continue;
                        }

                        ParseLine(sLine);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading surfaces as an ApplicationException carrying only the
                // inner message. This includes the parse errors thrown by ParseSpotColor and
                // ParsePLColor and a repeated SPOT_ID number rejected by Dictionary.Add.
                throw new ApplicationException(string.Format(GetString("UnexpectedColorCertParseError"), ex.Message));
            }
        }

        private void ParseLine(string line)
        {
            if (_isParsingDataSection)
            {
                HandleData(line);
            }
            else
            {
            HandleKeyword(line);
            }
        }

        private void HandleKeyword(string line)
        {
            // The check is case-insensitive. In this mode the "end_data" test below also catches
            // END_DATA_FORMAT, which leaves the mode unchanged.
            if (line.ToLower().StartsWith("begin_data_format"))
            {
                _isParsingDataSection = true;
                return;
            }
            
            if (line.ToLower().StartsWith("end_data"))
            {
                _isParsingDataSection = false;
                return;
            }
            
            var lineTokens = line.Split(null as char[], StringSplitOptions.RemoveEmptyEntries);
            // Single-token lines, such as BEGIN_DATA or a bare keyword, carry no value and are
            // skipped.
            if (lineTokens.Length < 2)
            {
                return;
            }

            // the first token is the keyword 
            String keyword = lineTokens[0].Trim().ToLower();
            switch (keyword)
            {
                case "job_name":
                    // Example: JOB_NAME Press_Run_A stores "Press_Run_A"; only the first word
                    // after the keyword is kept, because ParseStringValue returns the second
                    // token.
                    _colorCertJob.JobName = ParseStringValue(line);
                    break;

                case "spot_id":
                    ParseSpotColor(line);
                    break;

                case "pantonelive_guid_1":
                case "pantonelive_guid_2":
                case "pantonelive_guid_3":
                case "pantonelive_guid_4":
                case "pantonelive_guid_5":
                case "pantonelive_guid_6":
                case "pantonelive_guid_7":
                case "pantonelive_guid_8":
                case "pantonelive_guid_9":
                case "pantonelive_guid_10":
                    ParsePLColor(line);
                    break;

                case "cc_profile":
                    _colorCertJob.ColorbarName = ParseStringValue(line);
                    break;

                case "devcalstd":
                    _colorCertJob.CalSpaceType = ParseCalSpaceType(line);
                    break;

                case "whitebase":
                    // Example: WHITEBASE Coated_Paper stores "Coated Paper".
                    _colorCertJob.SubstrateName = ParseStringValue(line).Replace("_", " ");
                    break;

                case "measurement_geometry":
                case "instrumentation":
                case "measurement_source":
                    ParseMeasurementSource(line);
                    break;
            }
        }

        private void ParseMeasurementSource(string line)
        {
            // The whole line is tested in this order and the first match wins; a line matching
            // none leaves the condition at its previous value, initially Unfiltered. Three
            // keywords route here, so a later matching line overrides an earlier one.
            if (line.ContainsIgnoreCase("no filter"))
            {
                _colorCertJob.MeasurementCondition = DeviceMeasurementCondition.Unfiltered;
            }
            else if (line.ContainsIgnoreCase("M1"))
            {
                _colorCertJob.MeasurementCondition = DeviceMeasurementCondition.M1;
            }
            else if (line.ContainsIgnoreCase("M3") || line.ContainsIgnoreCase("pol"))
            {
                _colorCertJob.MeasurementCondition = DeviceMeasurementCondition.PolarizedUV;
            }
        }

        /// <summary>
        /// Matching is case-insensitive; a missing value or any unrecognised name falls back to
        /// XRGA, the same as the job default.
        /// </summary>
        private static ECalSpaceType ParseCalSpaceType(string line)
        {
            var calSpaceType = ParseStringValue(line);
            if (string.IsNullOrEmpty(calSpaceType))
            {
                return ECalSpaceType.XRGA;
            }
            if (calSpaceType.ToLower().Equals("xrga"))
            {
                return ECalSpaceType.XRGA;
            }            
            if (calSpaceType.ToLower().Equals("xrdi"))
            {
                return ECalSpaceType.XRDI;
            }
            if (calSpaceType.ToLower().Equals("gmdi"))
            {
                return ECalSpaceType.GMDI;
            }
            if ( calSpaceType.ToLower().Equals("reference"))
            { 
            return ECalSpaceType.reference;
            }

            return ECalSpaceType.XRGA;
        }

        /// <summary>
        /// Returns the second whitespace-separated token, or null when the line has only one.
        /// </summary>
        private static string ParseStringValue(string line)
        {
            var tokens = line.Split(null as char[], StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length < 2)
            {
                return null;
            }
            return tokens[1];
        }

        private static string ParseRemainingValue(string line)
        {
            // Splitting into at most two parts keeps the remainder, inner spaces included, as one
            // string, and Trim removes whitespace around it. Example: "SPOT_ID 1 'PANTONE 2728 C'"
            // gives "1 'PANTONE 2728 C'".
            var tokens = line.Split(null as char[], 2, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length < 2)
            {
                return null;
            }
            return tokens[1].Trim();
        }

        /// <summary>
        /// Sample line: 
        /// SPOT_ID         1 'PANTONE 2728 C'
        /// </summary>
        /// <param name="line"></param>
        private void ParseSpotColor(string line)
        {
            line = line.Trim();

            string strippedLine = ParseRemainingValue(line);
            
            // name is contained between single quotes
            int spotNameBeginIndex = strippedLine.IndexOf('\'') + 1;
            int spotNameEndIndex = strippedLine.LastIndexOf('\'') - 1;
            
            // parse swatch number 
            int itemNumber;
            // Worked on "1 'PANTONE 2728 C'": the first quote is at index 2, so spotNameBeginIndex
            // is 3 and the number comes from Substring(0, 1) = "1", dropping the character just
            // before the quote. The last quote at 17 gives an end of 16, so the name has length
            // 14: "PANTONE 2728 C".
            if (!Int32.TryParse(strippedLine.Substring(0, spotNameBeginIndex - 2).Trim(), out itemNumber))
            {
                throw new Exception(string.Format(GetString("ColorCertSpotColorParseError"), line));
            }

            // parse the colorName 
            string spotColorName = strippedLine.Substring(spotNameBeginIndex, spotNameEndIndex - spotNameBeginIndex + 1);
            // Dictionary.Add throws on a repeated item number.
            _spotColorNames.Add(itemNumber, spotColorName);
        }

        /// <summary>
        /// Sample line:
        /// PANTONELIVE_GUID_4	'13ef5c92-555a-4fb4-b004-8102bf5f0156 PANTONE 300 C'
        /// </summary>
        /// <param name="line"></param>
        private void ParsePLColor(string line)
        {
            line = line.Trim();
            string strippedLine = ParseRemainingValue(line);
            
            string[] tokens = strippedLine.Split(null as char[], StringSplitOptions.RemoveEmptyEntries);
            // A value with fewer than two tokens stores neither a name nor a GUID.
            if (tokens.Length < 2) return;  //make sure the pantone live guid has both guid and color name

            // The GUID is the text before the first space with its opening quote removed. The
            // colour name is everything after that space, trimmed and stripped of quotes, giving
            // PANTONE 300 C for the sample above.
            string guid = strippedLine.Substring(0, strippedLine.IndexOf(' ')).Trim().TrimStart('\'');
            string colorName = strippedLine.Substring(strippedLine.IndexOf(' '))
                .TrimStart()
                .TrimEnd()
                .TrimStart('\'')
                .TrimEnd('\'');

            if (!String.IsNullOrEmpty(colorName))
            {
                _pantoneLiveColorNames.Add(colorName);
            }
            
            // An exact, case-sensitive match against the SPOT_ID names parsed so far; no match
            // gives -1.
            int itemNumber = GetItemNumberForColorName(colorName);

            Guid result;
            if (!Guid.TryParse(guid, out result))
            {
                throw new Exception(string.Format(GetString("ColorCertPantoneLIVEGuidParseError"), line));
            }

            // Indexer assignment, so a repeated item number keeps the last GUID instead of
            // throwing.
            _plColors[itemNumber] = result;
        }

        private int GetItemNumberForColorName(string colorName)
        {
            foreach (var kvpSpotPair in _spotColorNames)
            {
                if (kvpSpotPair.Value.Equals(colorName))
                {
                    return kvpSpotPair.Key;
                }
            }
            return -1;
        }

        private void HandleData(string line)
        {
            var lowerCaseLine = line.ToLower();

            // These tests run before the "end_data" test because END_DATA_FORMAT also starts with
            // "end_data"; in the other order the data section would end at the end of the format
            // block.
            if (lowerCaseLine.StartsWith("end_data_format")
                // header 
                || lowerCaseLine.StartsWith("number_of_sets")) // also header 
            {
                return;
            }

            if (lowerCaseLine.StartsWith("end_data"))
            {
                _isParsingDataSection = false;
                return;
            }

            if (lowerCaseLine.StartsWith("begin_data"))
            {
                // Each BEGIN_DATA allows one new paper line.
                _hasParsedPaperData = false;
                return;
            }

            if (lowerCaseLine.StartsWith("sample_id")
                || lowerCaseLine.StartsWith("sampleid"))
            {
                // The header defines the columns, and the CgatsDataParser built from it receives
                // every following row, so rows must come after this header.
                ParseDataHeader(line);
                return;
            }

            string[] lineTokens = line.Split(null as char[], StringSplitOptions.RemoveEmptyEntries);
            // brief validation 
            if (lineTokens.Length < 6)
            {
                return;
            }

            if (!_hasParsedPaperData && _cgatsDataParser.IsPaperLine(lineTokens))
            {
                ParsePaperLine(line);
                return;
            }

            ParseDataLine(line);
        }

        private void ParseDataHeader(string line)
        {
            // This parser never changes the job's Illuminant or ObserverAngle, so this always
            // passes D50_2Degree from the ColorCertJob defaults.
            _cgatsDataParser = new CgatsDataParser(line, _colorCertJob.IlluminantObserver);
        }

        private void ParsePaperLine(string dataLine)
        {
            _cgatsDataParser.AddPaperLine(dataLine);
            _hasParsedPaperData = true;
        }

        private void ParseDataLine(string dataLine)
        {
            _cgatsDataParser.AddDataLine(dataLine);
        }

        public string GetJobName()
        {
            return _colorCertJob.JobName;
        }

        public ECalSpaceType GetCalSpaceType()
        {
            return _colorCertJob.CalSpaceType;
        }

        public EIllumObs GetIlluminantObserver()
        {
            return _colorCertJob.IlluminantObserver;
        }

        public bool UseMinusPaper()
        {
            // Nothing in this parser sets UseMinusPaper, so this returns the job default of false.
            return _colorCertJob.UseMinusPaper;
        }

        public bool IsPrintingUnitUsed(int printingUnitIndex)
        {
            return _cgatsDataParser.IsPrintingUnitUsed(printingUnitIndex);
        }

        public string GetInkName(int printingUnitIndex)
        {
            return _cgatsDataParser.GetInkName(printingUnitIndex, _spotColorNames);
        }

        public CIELABCOORD GetInkLab(int printingUnitIndex)
        {
            return _cgatsDataParser.GetInkLab(printingUnitIndex);
        }

        public Double[] GetInkRefls(int printingUnitIndex)
        {
            return _cgatsDataParser.GetInkRefls(printingUnitIndex);
        }

        public double GetInkDensity(int printingUnitIndex)
        {
            return _cgatsDataParser.GetInkDensity(printingUnitIndex);
        }

        public Boolean HasInkDensity(int printingUnitIndex)
        {
            return _cgatsDataParser.HasInkDensity(printingUnitIndex);
        }

        public DeviceMeasurementCondition GetMeasurementCondition()
        {
            return _colorCertJob.MeasurementCondition;
        }

        public Boolean HasSubstrate()
        {
            // True when the data parser has Lab, density or reflectance values for the substrate.
            return HasSubstrateLab() || HasSubstrateDensity() || HasSubstratRefls();
        }

        public Boolean HasSubstrateLab()
        {
            return _cgatsDataParser.HasSubstrateLab();
        }

        public Boolean HasSubstrateDensity()
        {
            return _cgatsDataParser.HasSubstrateDensity();
        }

        public Boolean HasSubstratRefls()
        {
            return _cgatsDataParser.HasSubstrateRefls();
        }

        public string GetSubstrateName()
        {
            return _colorCertJob.SubstrateName;
        }

        public CIELABCOORD GetSubstrateLab()
        {
            return _cgatsDataParser.GetSubstrateLab();
        }

        public double[] GetSubstrateRefls()
        {
            return _cgatsDataParser.GetSubstrateRefls();
        }

        public double GetSubstrateDensity()
        {
            return _cgatsDataParser.GetSubstrateDensity();
        }

        public string GetColorbarName()
        {
            return _colorCertJob.ColorbarName;
        }

        public ColorBar.EColorbarType GetColorbarType()
        {
            // A fixed value; the file's content does not change it.
            return ColorBar.EColorbarType.NormalBar;
        }

        //colorbar
        public Int32 GetNumberPatches()
        {
            return _cgatsDataParser.GetNumberPatches();
        }

        public IList<ColorCertPatch> GetPatches()
        {
            return _cgatsDataParser.GetPatches();
        }

        public bool IsPantoneLIVE(string colorName)
        {
            // A case-sensitive lookup in the names collected from PantoneLIVE GUID lines.
            return _pantoneLiveColorNames.Contains(colorName);
        }

        /// <summary>
        /// Returns the GUID for the PantoneLIVE spot color at the <paramref name="printingUnitIndex"/>
        /// </summary>
        /// <param name="printingUnitIndex"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "This code makes the use of an exception generation an acceptable message to the user")]
        public Guid GetPantoneLIVEGuid(int printingUnitIndex)
        {
            // Keys are the spot item numbers assigned in ParsePLColor, or -1 for names that
            // matched no spot colour.
            if (_plColors.ContainsKey(printingUnitIndex))
            {
                return _plColors[printingUnitIndex];
            }

            throw new Exception($"PantoneLIVE data not available for Printing Unit '{printingUnitIndex}'");
        }

        private static string GetString(string keyword)
        {
            return ResourceBundleATSIICore.GetResourceBundle().GetString(keyword);
        }
    }
}
