using System;
using System.Collections.Generic;
using System.Text;
using ATSIICore.Sheets;
using System.Globalization;

namespace ATSIICore.OutputGenerator
{
    using AlraLio.ColorEnumerations;

    /// <summary>
    /// Utility class to manage objects/information useful for output generation
    /// like XRS Measurements Files, XRS Job reports etc...
    /// </summary>
    public class FileWriterUtil
    {
        /// <summary>
        /// Get NumberFormatInfo in default format independent of regional settings
        /// </summary>
        public static readonly System.Globalization.NumberFormatInfo NUMFORMAT_DEFAULT = System.Globalization.CultureInfo.InvariantCulture.NumberFormat;

        /// <summary>
        /// Get DateTimeFormatInfo in default format independent of regional settings
        /// </summary>
        public static readonly System.Globalization.DateTimeFormatInfo DATEFORMAT_DEFAULT = System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat;

        // scanning symbols
        private const string PCSZ_TOP = "Top";
        private const string PCSZ_BOTTOM = "Bottom";
        private const string PCSZ_CONTINUOUS_PERFECTING = "Top/Bottom";
        private const string PCSZ_NONPERFECTING = "";

        /// <summary>
        /// Obtains the printing unit that a particular ink well contributed to the specified
        /// patch
        /// </summary>
        /// <param name="iInkUnitNum">specific ink unit number (1-based)</param>
        /// <param name="patch">Patch from which to obtain printing unit of ink</param>
        /// <returns>printing unit that the specified ink unit contributed to</returns>
        public static int GetPrintingUnit(int iInkUnitNum, ColorBar.PatchMeasured patch)
        {
            // iInkUnitNum is 1-based. A unit number beyond the patch's ink well count returns -1
            // instead of indexing past the array. For example, an overprint of units 1 and 2 gives
            // 1 and 2 for units 1 and 2, and -1 for unit 3.
            if (patch.NumberOfInkWells < iInkUnitNum)
                return - 1; // invalid printing unit for this patch

            // Converts the 1-based unit number to a 0-based index, so unit 1 reads element 0.
            return patch.GetInkwellsForPatch()[iInkUnitNum - 1];
        }

        /// <summary>
        /// Get zone and tier ordered measured patches from a sheet.
        /// </summary>
        /// <param name="sheet">Sheet</param>
        /// <returns>Measured patches</returns>
        public static ColorBar.MeasuredColorBarSegment GetZoneAndTierOrderedPatchesFromSheet(Sheet sheet)
        {
            // With no printed zones this empty segment is returned, never null.
            ColorBar.MeasuredColorBarSegment orderedPatches = new ColorBar.MeasuredColorBarSegment();
            // Zones are 1-based and the upper bound is inclusive. Patches come out zone by zone,
            // and within a zone tier 0 comes before tier 1. For example, tier 1 of zone 1 comes
            // before tier 0 of zone 3. Nothing is sorted or removed, so a patch object added twice
            // appears twice.
            for (int zoneNumber = 1; zoneNumber <= sheet.GetMaxPrintedZone(); zoneNumber++)
            {
                ColorBar.MeasuredColorBarSegment[] patchSegments = sheet.GetZone(zoneNumber);
                // A null zone adds nothing, so gaps in zone numbering are simply skipped.
                if (patchSegments != null)
                {
                    // Exactly two tiers are read, and each may be null on its own.
                    if (patchSegments[0] != null)
                        orderedPatches.AddRange(patchSegments[0]);

                    if (patchSegments[1] != null)
                        orderedPatches.AddRange(patchSegments[1]);
                }
            }
            return orderedPatches;
        }

        /// <summary>
        /// Gets the sheet date in the format expected by XRD3.
        /// </summary>
        /// <param name="sheet">Sheet</param>
        /// <returns>Sheet date as a string.</returns>
        public static string GetSheetDate(ATSIICore.Sheets.Sheet sheet)
        {
            // The invariant culture keeps "/" as the separator whatever the regional settings.
            // Month and day have no leading zero and the year has four digits.
            return sheet.CreationTime.ToString("M/d/yyyy" ,DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Gets the sheet time in the format expected by XRD3.
        /// </summary>
        /// <param name="sheet">Sheet</param>
        /// <returns>Sheet time as a string.</returns>
        public static string GetSheetTime(ATSIICore.Sheets.Sheet sheet)
        {
            // This is a 12-hour clock with no leading zero on the hour, and the AM/PM designator
            // comes from the invariant culture.
            return sheet.CreationTime.ToString("h:mm:ss tt", DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Returns true if there are any inkwell values greater than 9 (double-digit inkkeys) in the specified
        /// color bar segment.
        /// </summary>
        /// <param name="colorBarSegment">color bar segment to check for double-digit ink wells in.</param>
        /// <returns>true if there are double-digit ink wells in this color bar segment.</returns>
        public static bool AreThereDoubleDigitInkWells(ColorBar.MeasuredColorBarSegment colorBarSegment)
        {
            foreach (ColorBar.PatchMeasured patchMeasd in colorBarSegment)
            {
                int[] inkWellsForPatch = patchMeasd.GetInkwellsForPatch();
                if (inkWellsForPatch != null)
                {
                    for (int i = 0; i < inkWellsForPatch.Length; i++)
                    {
                        // Any ink well of 10 or more counts as double-digit, and negative values
                        // never do. Patches with a null ink well array are skipped, and an empty
                        // segment returns false.
                        if (inkWellsForPatch[i] >= 10)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Formats the inkUnitNumber as requested
        /// </summary>
        /// <param name="iInkUnitNumber">unit number in original integer form</param>
        /// <param name="bPadDigit">True to pad digits 1 - 9 with leading 0, false to not pad digits</param>
        /// <returns>Formatted string.</returns>
        public static string FormatInkUnitNumber(int iInkUnitNumber, bool bPadDigit)
        {
            string formattedNumber = iInkUnitNumber.ToString(NUMFORMAT_DEFAULT);
            // Only 1 through 9 get a leading zero, and only when bPadDigit is set. For example 7
            // gives "07", while 0, -3 and 12 stay "0", "-3" and "12". The invariant culture fixes
            // the minus sign regardless of regional settings.
            if (bPadDigit && iInkUnitNumber > 0 && iInkUnitNumber < 10)
            {
                formattedNumber = "0" + formattedNumber;
            }

            return formattedNumber;
        }

        /// <summary>
        /// Returns true if there are any patches marked as duds in the specified color bar segment.
        /// </summary>
        /// <param name="colorBarSegment">color bar segment to check for duds in.</param>
        /// <returns>true if there are dud patches in this color bar segment.</returns>
        public static bool AreThereDuds(ColorBar.MeasuredColorBarSegment colorBarSegment)
        {
            foreach (ColorBar.PatchMeasured patchMeasd in colorBarSegment)
            {
                // NOT_USED patches are ignored even when flagged as duds, so only patches in use
                // can make this true.
                if (patchMeasd.Type != ColorBar.EPatchType.NOT_USED 
                    && patchMeasd.IsDud)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the name of the specified sheet state as a string to
        /// write an output file.
        /// </summary>
        /// <param name="eSheetState">Sheet state</param>
        /// <returns>The name of the specified sheet state</returns>
        public static string GetStringForSheetMode(ESheetState eSheetState)
        {
            switch (eSheetState)
            {
                case ESheetState.EMakeReady:
                    return "Makeready";
                case ESheetState.EOKSheet:
                    return "OK Sheet";
                case ESheetState.EProduction:
                    return "Production";
                default:
                    // Any other state throws rather than writing an unnamed value into the file.
                    throw new ApplicationException(String.Format("File format does not support sheet state [{0}]", eSheetState));
            }
        }

        /// <summary>
        /// Create a text encoder for use in outputting the specified file to disk.
        /// </summary>
        /// <returns>Text encoder</returns>
        public static Encoding GetEncoder()
        {
            //  per request, replace Encoding.UTF8 with Encoding.Default
            return Encoding.Default;
        }

        /// <summary>
        /// Return the name of the density mode (spectral, status T, etc) based on the supplied mode enumeration
        /// value
        /// </summary>
        /// <param name="eStatus">Density mode</param>
        /// <returns>Name of the density mode</returns>
        public static string GetStatusName(EDensityStatus eStatus)
        {
            // These strings are written verbatim into output files, so changing one changes the
            // file format. Several differ from the enum names, for example "Ex", "Tx'" and
            // "Hexachrome".
            switch (eStatus)
            {
                case EDensityStatus.eds_Spectral:
                    return "Spectral";
                case EDensityStatus.eds_Spectral_X:
                    return "Spectral X";
                case EDensityStatus.eds_Status_A:
                    return "Status A";
                case EDensityStatus.eds_Status_E:
                    return "Status E";
                case EDensityStatus.eds_Status_Ex:
                    return "Ex";
                case EDensityStatus.eds_Status_Hexadecachrome:
                    return "Hexachrome";
                case EDensityStatus.eds_Status_HiFi:
                    return "Hi-Fi";
                case EDensityStatus.eds_Status_I:
                    return "Status I";
                case EDensityStatus.eds_Status_T:
                    return "Status T";
                case EDensityStatus.eds_Status_Tx:
                    return "Tx'";
                default:
                    // Any state without a case throws, so a new EDensityStatus member needs a case
                    // here before it can be exported.
                    throw new ApplicationException(String.Format("Invalid Density Status [{0}]", eStatus));
            }
        }

        /// <summary>
        /// Returns the  name of Density response given its enum value
        /// </summary>
        /// <param name="eDenResponse">Mode of response </param>
        /// <returns>name of density response</returns>
        public static string GetDensityResponseName(EDensityResponse eDenResponse)
        {
            // Only the value two past eDR_HexFgreen throws. Any other value without a case falls
            // through with modeStr still null, so callers get null back rather than an exception.
            string modeStr = null;

            switch (eDenResponse)
            {
                case EDensityResponse.eDR_Visual:
                    modeStr = "Visual";
                    break;
                case EDensityResponse.eDR_Cyan:
                    modeStr = "Cyan";
                    break;
                case EDensityResponse.eDR_Magenta:
                    modeStr = "Magenta";
                    break;
                case EDensityResponse.eDR_Yellow:
                    modeStr = "Yellow";
                    break;
                case EDensityResponse.eDR_HiFiBlue:
                    modeStr = "HiFi Blue";
                    break;
                case EDensityResponse.eDR_HiFiRed:
                    modeStr = "HiFi Red";
                    break;
                case EDensityResponse.eDR_HiFiGreen:
                    modeStr = "HiFi Green";
                    break;
                case EDensityResponse.eDR_HexForange:
                    modeStr = "Hex Orange";
                    break;
                case EDensityResponse.eDR_HexFgreen:
                    modeStr = "Hex Green";
                    break;
                // This label is a constant computed from the enum member, so it depends on the
                // enum's underlying values. Reordering or renumbering EDensityResponse changes
                // which value throws.
                case EDensityResponse.eDR_HexFgreen + 2:
                    throw new ApplicationException(String.Format("Invalid Density Response [{0}]", eDenResponse));
            }

            return modeStr;
        }

        /// <summary>
        /// Get the illum-obs name as written in the exported files.
        /// </summary>
        /// <param name="eIllum">The light source conditions</param>
        /// <returns>The illum-obs name as written in the exported files</returns>
        public static string GetIllumName(EIllumObs eIllum)
        {
            // Each illuminant has a 2° and a 10° observer variant, and any other value throws.
            switch (eIllum)
            {
                case EIllumObs.eA_TwoDegrees:
                    // "°" is outside ASCII, so its bytes in the file depend on the encoding
                    // returned by GetEncoder.
                    return "A/2°";
                case EIllumObs.eA_TenDegrees:
                    return "A/10°";
                case EIllumObs.eC_TwoDegrees:
                    return "C/2°";
                case EIllumObs.eC_TenDegrees:
                    return "C/10°";
                case EIllumObs.eD50_TwoDegrees:
                    return "D50/2°";
                case EIllumObs.eD50_TenDegrees:
                    return "D50/10°";
                case EIllumObs.eD65_TwoDegrees:
                    return "D65/2°";
                case EIllumObs.eD65_TenDegrees:
                    return "D65/10°";
                case EIllumObs.eF2_TwoDegrees:
                    return "F2/2°";
                case EIllumObs.eF2_TenDegrees:
                    return "F2/10°";
                case EIllumObs.eF7_TwoDegrees:
                    return "F7/2°";
                case EIllumObs.eF7_TenDegrees:
                    return "F7/10°";
                case EIllumObs.eF11_TwoDegrees:
                    return "F11/2°";
                case EIllumObs.eF11_TenDegrees:
                    return "F11/10°";
                case EIllumObs.eF12_TwoDegrees:
                    return "F12/2°";
                case EIllumObs.eF12_TenDegrees:
                    return "F12/10°";
                case EIllumObs.eD75_TwoDegrees:
                    return "D75/2°";
                case EIllumObs.eD75_TenDegrees:
                    return "D75/10°";
                default:
                    throw new ApplicationException(String.Format("Invalid IllumObs [{0}]", eIllum));
            }
        }

        /// <summary>
        /// Formats a given double to be as expected by the XRD3 file.
        /// </summary>
        /// <param name="dVal">Double value to format</param>
        /// <returns>Formatted value as a string with 2 decimal places.</returns>
        public static string FormatDouble(double dVal)
        {
            // The custom "0.00" format always gives two decimals and a "." separator under the
            // invariant culture. For example 13 gives "13.00", 0.12345 gives "0.12" and 0.555
            // gives "0.56".
            return string.Format(NUMFORMAT_DEFAULT, "{0:0.00}", dVal);
        }

        /// <summary>
        /// Gets the scanning side of the job sheet side for use by an output file.
        /// </summary>
        /// <param name="jobSheetSide">Sheet to get the scanning side for</param>
        /// <returns>"Top" for a front side job sheet, "Bottom" for a back side job sheet, and "Top/Bottom" for a continuous perfecting job sheet.</returns>
        public static string GetScanningSide(IJobSheetSide jobSheetSide)
        {
            // This overload passes false for continuous perfecting, so a back side always gives
            // "Bottom" here.
            return GetScanningSide(jobSheetSide, false);
        }

        /// <summary>
        /// Gets the scanning side of the job sheet side for use by an output file.
        /// </summary>
        /// <param name="jobSheetSide">Sheet to get the scanning side for</param>
        /// <param name="isContinuousPerfecting">Indicates if job sheet side is from a continuous perfecting job</param>
        /// <returns>"Top" for a front side job sheet, "Bottom" for a back side job sheet, and "Top/Bottom" for a continuous perfecting job sheet.</returns>
        public static string GetScanningSide(IJobSheetSide jobSheetSide, bool isContinuousPerfecting)
        {
            // The order of checks is the rule. Non-perfecting is tested first, so its empty string
            // wins over any front or back answer. Front is tested before the continuous flag, so
            // the front side of a continuous perfecting job is still "Top". Only a back side with
            // the flag set gives "Top/Bottom".
            if (!jobSheetSide.IsPerfecting())
                return PCSZ_NONPERFECTING;

            if (jobSheetSide.IsSheetFront())
                return PCSZ_TOP;

            if (isContinuousPerfecting)
                return PCSZ_CONTINUOUS_PERFECTING;

            return PCSZ_BOTTOM;
        }

        /// <summary>
        /// Transposes the X position of the patch to opposite edge of the sheet if the side is reversed
        /// </summary>
        /// <param name="dXMeasuredPatchLeftmostStartPos">Measured patch's left most X position</param>
        /// <param name="dMeasuredSheetWidth">Measured sheet width</param>
        /// <param name="sheetFlipDeterminer">Object used to determine if sheet has been flipped</param>
        /// <returns></returns>
        public static double GetDisplayXPosition(SheetFlipDeterminer sheetFlipDeterminer,
            double dXMeasuredPatchLeftmostStartPos, double dMeasuredSheetWidth)
        {
            // Mirrors across the measured sheet width. For example, a start of 50.5 on a sheet
            // 350.0 wide becomes 350.0 - 50.5 = 299.5. Only the start position is mirrored; the
            // patch width plays no part.
            if (sheetFlipDeterminer.HasSheetBeenFlippedToScan())
            {
                // sheet has been flipped so flip the X coordinate of the rectangle position too
                return dMeasuredSheetWidth - dXMeasuredPatchLeftmostStartPos;
            }

            return dXMeasuredPatchLeftmostStartPos; // no flipping necessary
        }

        #region Testing
        /// <summary>
        /// The fixture is nested inside the production class, so the core assembly must reference
        /// NUnit, Rhino Mocks and NMock. Nesting also lets the tests reach the private
        /// scanning-side constants.
        /// </summary>
        [NUnit.Framework.TestFixture]
        public class FileWriterUtilTest
        {
            private Rhino.Mocks.MockRepository mocks;
            private IJobSheetSide jobSheetSideMock;

            [NUnit.Framework.SetUp]
            public void SetUp()
            {
                mocks = new Rhino.Mocks.MockRepository();
                // CreateMock gives a strict Rhino mock, so every call GetScanningSide makes must
                // be recorded in number and kind, and any unrecorded call fails. SetUp runs before
                // each test, so every test starts with a fresh repository and mock.
                jobSheetSideMock = mocks.CreateMock<IJobSheetSide>();
            }

            /// <summary>
            /// Test for GetStringForSheetMode method
            /// </summary>
            [NUnit.Framework.Test]
            public void testGetStringForSheetMode()
            {
                NUnit.Framework.Assert.AreEqual("Makeready", GetStringForSheetMode(ESheetState.EMakeReady));
                NUnit.Framework.Assert.AreEqual("OK Sheet", GetStringForSheetMode(ESheetState.EOKSheet));
                NUnit.Framework.Assert.AreEqual("Production", GetStringForSheetMode(ESheetState.EProduction));
            }

            /// <summary>
            /// Test the AreThereDuds method
            /// </summary>
            [NUnit.Framework.Test]
            public void testAreThereDuds()
            {
                ColorData data = new ColorData(new double[31], EIllumObs.eD50_TwoDegrees, EDensityStatus.eds_Status_T, ECalSpaceType.EDefault);
                ColorBar.MeasuredColorBarSegment segment = new ColorBar.MeasuredColorBarSegment();
                segment.AddPatchMeasured(new ColorBar.PatchMeasured(ColorBar.Patch.CreateSolid(1, 5, 5, true, 1), data, 5, 5, false, 1));
                segment.AddPatchMeasured(new ColorBar.PatchMeasured(ColorBar.Patch.CreateSolid(1, 5, 5, true, 1), data, 5, 5, false, 1));
                segment.AddPatchMeasured(new ColorBar.PatchMeasured(ColorBar.Patch.CreateSolid(1, 5, 5, true, 1), data, 5, 5, false, 1));
                NUnit.Framework.Assert.IsFalse(AreThereDuds(segment));
                // This patch differs from the first three only in the fifth constructor argument,
                // and that alone turns the result true.
                segment.AddPatchMeasured(new ColorBar.PatchMeasured(ColorBar.Patch.CreateSolid(1, 5, 5, true, 1), data, 5, 5, true, 1));
                NUnit.Framework.Assert.IsTrue(AreThereDuds(segment));
            }

            [NUnit.Framework.Test]
            public void testFormatInkUnitNumber()
            {
                // Zero and negative numbers are never padded.
                for (int i = -10; i < 1; i++)
                {
                    NUnit.Framework.Assert.AreEqual(i.ToString(NUMFORMAT_DEFAULT), FormatInkUnitNumber(i, true));
                    NUnit.Framework.Assert.AreEqual(i.ToString(NUMFORMAT_DEFAULT), FormatInkUnitNumber(i, false));
                }

                // 1 to 9 are padded only when the flag is set.
                for (int i = 1; i < 10; i++)
                {
                    NUnit.Framework.Assert.AreEqual("0" + i.ToString(NUMFORMAT_DEFAULT), FormatInkUnitNumber(i, true));
                    NUnit.Framework.Assert.AreEqual(i.ToString(NUMFORMAT_DEFAULT), FormatInkUnitNumber(i, false));
                }

                // Two-digit numbers are never padded.
                for (int i = 10; i < 20; i++)
                {
                    NUnit.Framework.Assert.AreEqual(i.ToString(NUMFORMAT_DEFAULT), FormatInkUnitNumber(i, true));
                    NUnit.Framework.Assert.AreEqual(i.ToString(NUMFORMAT_DEFAULT), FormatInkUnitNumber(i, false));
                }
            }

            /// <summary>
            /// Test the AreThereDoubleDigitInkWells method
            /// </summary>
            [NUnit.Framework.Test]
            public void testAreThereDoubleDigitInkWells()
            {
                ColorData data = new ColorData(new double[31], EIllumObs.eD50_TwoDegrees, EDensityStatus.eds_Status_T, ECalSpaceType.EDefault);
                ColorBar.MeasuredColorBarSegment segment = new ColorBar.MeasuredColorBarSegment();
                segment.AddPatchMeasured(new ColorBar.PatchMeasured(ColorBar.Patch.CreateSolid(1, 5, 5, true, 1), data, 5, 5, false, 1));
                segment.AddPatchMeasured(new ColorBar.PatchMeasured(ColorBar.Patch.CreatePaper(5, 5, true, 2), data, 5, 5, false, 1));
                segment.AddPatchMeasured(new ColorBar.PatchMeasured(ColorBar.Patch.CreateGraySolid(1, 2, 3, 5, 5, true, 3), data, 5, 5, false, 1));
                segment.AddPatchMeasured(new ColorBar.PatchMeasured(ColorBar.Patch.CreateGrayTint(1, 2, 3, 1, 1, 1, 5, 5, true, 4), data, 5, 5, false, 1));
                // A NOT_USED patch is included to show it neither breaks the scan nor counts as
                // double-digit.
                segment.AddPatchMeasured(new ColorBar.PatchMeasured(ColorBar.Patch.CreateNotUsed(5, 5, 5), data, 5, 5, false, 1));
                segment.AddPatchMeasured(new ColorBar.PatchMeasured(ColorBar.Patch.CreateOverPrint(1, 2, 5, 5, true, 6), data, 5, 5, false, 1));
                segment.AddPatchMeasured(new ColorBar.PatchMeasured(ColorBar.Patch.CreateOverPrintTint(1, 2, 1, 1, 5, 5, true, 7), data, 5, 5, false, 1));
                segment.AddPatchMeasured(new ColorBar.PatchMeasured(ColorBar.Patch.CreateTint(1, 1, 5, 5, true, 8), data, 5, 5, false, 1));
                NUnit.Framework.Assert.IsFalse(AreThereDoubleDigitInkWells(segment));

                // An overprint that includes ink unit 10 is enough to make the result true.
                segment.AddPatchMeasured(new ColorBar.PatchMeasured(ColorBar.Patch.CreateOverPrint(1, 10, 5, 5, true, 9), data, 5, 5, false, 1));
                NUnit.Framework.Assert.IsTrue(AreThereDoubleDigitInkWells(segment));
            }

            /// <summary>
            /// Test the GetSheetTime method
            /// </summary>
            [NUnit.Framework.Test]
            public void testGetSheetTime()
            {
                // make a model sheet to test with
                ATSIICore.Sheets.Sheet sheet = new Sheet();
                // The expected text is built with the current culture, while the method uses the
                // invariant culture.
                NUnit.Framework.Assert.AreEqual(sheet.CreationTime.ToString("h:mm:ss tt"), GetSheetTime(sheet));
            }

            /// <summary>
            /// Test the GetSheetDate method
            /// </summary>
            [NUnit.Framework.Test]
            public void testGetSheetDate()
            {
                // make a model sheet to test with
                ATSIICore.Sheets.Sheet sheet = new Sheet();
                NUnit.Framework.Assert.AreEqual(sheet.CreationTime.ToString("M/d/yyyy"), GetSheetDate(sheet));
            }

            /// <summary>
            /// test the GetZoneAndTierOrderedPatchesFromSheet method when patches are not
            /// in the same columns (i.e., it is bottom side).
            /// </summary>
            [NUnit.Framework.Test]
            public void testGetZoneAndTierOrderedPatchesFromSheet_BottomSide()
            {
                ColorData data = new ColorData(new double[31], EIllumObs.eD50_TwoDegrees, EDensityStatus.eds_Status_T, ECalSpaceType.EDefault);
                
                // should be this order regardless of how the measured patch objects are positioned
                // within the segments.
                ColorBar.PatchMeasured orderedPatch1 = new ColorBar.PatchMeasured(ColorBar.Patch.CreateSolid(1, 5, 5, true, 1), data, 5, 5, false, 1);
                ColorBar.PatchMeasured orderedPatch2 = new ColorBar.PatchMeasured(ColorBar.Patch.CreateTint(1, 1, 5, 5, true, 2), data, 5, 5, false, 1);
                ColorBar.PatchMeasured orderedPatch3 = new ColorBar.PatchMeasured(ColorBar.Patch.CreatePaper(5, 5, true, 3), data, 5, 5, false, 1);
                
                // Zone 4 is never appended, so the ordering loop meets a gap. Zone 2 holds two
                // empty tiers.
                ColorBar.MeasuredColorBarSegment[] zone1 = new ColorBar.MeasuredColorBarSegment[2];
                ColorBar.MeasuredColorBarSegment[] zone2 = new ColorBar.MeasuredColorBarSegment[2];
                ColorBar.MeasuredColorBarSegment[] zone3 = new ColorBar.MeasuredColorBarSegment[2];
                ColorBar.MeasuredColorBarSegment[] zone5 = new ColorBar.MeasuredColorBarSegment[2];
                for (int i = 0; i < 2; i++)
                {
                    zone1[i] = new ColorBar.MeasuredColorBarSegment();
                    zone2[i] = new ColorBar.MeasuredColorBarSegment();
                    zone3[i] = new ColorBar.MeasuredColorBarSegment();
                    zone5[i] = new ColorBar.MeasuredColorBarSegment();
                }

                // Both patches sit in tier 0 of zone 1 and must keep the order they were added in.
                zone1[0].AddPatchMeasured(orderedPatch1);
                zone1[0].AddPatchMeasured(orderedPatch2);

                zone3[0].AddPatchMeasured(orderedPatch3);
                // The same patch object goes into zones 3 and 5 to show that duplicates are kept,
                // which gives a count of 4.
                zone5[0].AddPatchMeasured(orderedPatch3);

                Sheet sheet = new Sheet();
                sheet.AppendNewZone(1, zone1);
                sheet.AppendNewZone(2, zone2);
                sheet.AppendNewZone(3, zone3);
                sheet.AppendNewZone(5, zone5);

                ColorBar.MeasuredColorBarSegment actualSegment = GetZoneAndTierOrderedPatchesFromSheet(sheet);

                NUnit.Framework.Assert.AreEqual(4, actualSegment.Count);
                NUnit.Framework.Assert.AreSame(orderedPatch1, actualSegment[0]);
                NUnit.Framework.Assert.AreSame(orderedPatch2, actualSegment[1]);
                NUnit.Framework.Assert.AreSame(orderedPatch3, actualSegment[2]);
                NUnit.Framework.Assert.AreSame(orderedPatch3, actualSegment[3]);
            }

            /// <summary>
            /// Test the GetZoneAndTierOrderedPatchesFromSheet method
            /// </summary>
            [NUnit.Framework.Test]
            public void testGetZoneAndTierOrderedPatchesFromSheet()
            {
                ColorData data = new ColorData(new double[31], EIllumObs.eD50_TwoDegrees, EDensityStatus.eds_Status_T, ECalSpaceType.EDefault);

                // should be this order regardless of how the measured patch objects are positioned
                // within the segments.
                ColorBar.PatchMeasured orderedPatch1 = new ColorBar.PatchMeasured(ColorBar.Patch.CreateSolid(1, 5, 5, true, 1), data, 5, 5, false, 1);
                ColorBar.PatchMeasured orderedPatch2 = new ColorBar.PatchMeasured(ColorBar.Patch.CreateTint(1, 1, 5, 5, true, 2), data, 5, 5, false, 1);
                ColorBar.PatchMeasured orderedPatch3 = new ColorBar.PatchMeasured(ColorBar.Patch.CreatePaper(5, 5, true, 3), data, 5, 5, false, 1);
                
                ColorBar.MeasuredColorBarSegment[] zone1 = new ColorBar.MeasuredColorBarSegment[2];
                ColorBar.MeasuredColorBarSegment[] zone2 = new ColorBar.MeasuredColorBarSegment[2];
                ColorBar.MeasuredColorBarSegment[] zone3 = new ColorBar.MeasuredColorBarSegment[2];
                ColorBar.MeasuredColorBarSegment[] zone5 = new ColorBar.MeasuredColorBarSegment[2];
                for (int i = 0; i < 2; i++)
                {
                    zone1[i] = new ColorBar.MeasuredColorBarSegment();
                    zone2[i] = new ColorBar.MeasuredColorBarSegment();
                    zone3[i] = new ColorBar.MeasuredColorBarSegment();
                    zone5[i] = new ColorBar.MeasuredColorBarSegment();
                }

                // Here the patches are spread across both tiers, so tier 0 must still come before
                // tier 1 within a zone.
                zone1[0].AddPatchMeasured(orderedPatch1);
                zone1[1].AddPatchMeasured(orderedPatch2);

                // Tier 1 of zone 3 must still come before tier 0 of zone 5.
                zone3[1].AddPatchMeasured(orderedPatch3);
                zone5[0].AddPatchMeasured(orderedPatch3);

                Sheet sheet = new Sheet();
                sheet.AppendNewZone(1, zone1);
                sheet.AppendNewZone(2, zone2);
                sheet.AppendNewZone(3, zone3);
                sheet.AppendNewZone(5, zone5);

                ColorBar.MeasuredColorBarSegment actualSegment = GetZoneAndTierOrderedPatchesFromSheet(sheet);

                NUnit.Framework.Assert.AreEqual(4, actualSegment.Count);
                NUnit.Framework.Assert.AreSame(orderedPatch1, actualSegment[0]);
                NUnit.Framework.Assert.AreSame(orderedPatch2, actualSegment[1]);
                NUnit.Framework.Assert.AreSame(orderedPatch3, actualSegment[2]);
                NUnit.Framework.Assert.AreSame(orderedPatch3, actualSegment[3]);
            }

            /// <summary>
            /// test the GetPrintingUnit method
            /// </summary>
            [NUnit.Framework.Test]
            public void testGetPrintingUnit()
            {
                ColorData data = new ColorData(new double[31], EIllumObs.eD50_TwoDegrees, EDensityStatus.eds_Status_T, ECalSpaceType.EDefault);
                // The overprint uses units 1 and 2, so units 1 and 2 map to themselves and unit 3
                // is out of range.
                ColorBar.PatchMeasured patch = new ColorBar.PatchMeasured(ColorBar.Patch.CreateOverPrint(1, 2, 5, 5, true, 1), data, 5, 5, false, 1);

                for (int i = 1; i <= 2; i++)
                {
                    NUnit.Framework.Assert.AreEqual(i, GetPrintingUnit(i, patch));
                }

                NUnit.Framework.Assert.AreEqual(-1, GetPrintingUnit(3, patch));
            }

            /// <summary>
            /// Test the FormatDouble method.
            /// </summary>
            [NUnit.Framework.Test]
            public void testFormatDouble()
            {
                NUnit.Framework.Assert.AreEqual("13.00", FormatDouble(13));
                NUnit.Framework.Assert.AreEqual("0.00", FormatDouble(0));
                NUnit.Framework.Assert.AreEqual("0.12", FormatDouble(0.12345));
                // Pins the midpoint case to "0.56".
                NUnit.Framework.Assert.AreEqual("0.56", FormatDouble(0.555));
            }

            /// <summary>
            /// Test of GetDensityResponseName method
            /// </summary>
            [NUnit.Framework.Test]
            public void testGetDensityResponseName()
            {
                NUnit.Framework.Assert.AreEqual("Visual", GetDensityResponseName(EDensityResponse.eDR_Visual));
                NUnit.Framework.Assert.AreEqual("Cyan", GetDensityResponseName(EDensityResponse.eDR_Cyan));
                NUnit.Framework.Assert.AreEqual("Magenta", GetDensityResponseName(EDensityResponse.eDR_Magenta));
                NUnit.Framework.Assert.AreEqual("Yellow", GetDensityResponseName(EDensityResponse.eDR_Yellow));
                NUnit.Framework.Assert.AreEqual("HiFi Blue", GetDensityResponseName(EDensityResponse.eDR_HiFiBlue));
                NUnit.Framework.Assert.AreEqual("HiFi Red", GetDensityResponseName(EDensityResponse.eDR_HiFiRed));
                NUnit.Framework.Assert.AreEqual("HiFi Green", GetDensityResponseName(EDensityResponse.eDR_HiFiGreen));
                NUnit.Framework.Assert.AreEqual("Hex Orange", GetDensityResponseName(EDensityResponse.eDR_HexForange));
                NUnit.Framework.Assert.AreEqual("Hex Green", GetDensityResponseName(EDensityResponse.eDR_HexFgreen));
                
                try 
                {
                    // Only the value two past eDR_HexFgreen is checked to throw. Other unlisted
                    // values return null.
                    GetDensityResponseName(EDensityResponse.eDR_HexFgreen + 2);
                    NUnit.Framework.Assert.Fail("Should have thrown");
                }
                catch (ApplicationException)
                {

                }
            }

            /// <summary>
            /// Test of GetDisplayXPosition method
            /// </summary>
            [NUnit.Framework.Test]
            public void test_GetDisplayXPosition()
	        {
                // The dynamic mock expects one HasSheetBeenFlippedToScan call, and Verify checks
                // that it was made.
                NMock.Mock mockSheetFlipDeterminer = new NMock.DynamicMock(typeof(SheetFlipDeterminer));
                mockSheetFlipDeterminer.ExpectAndReturn("HasSheetBeenFlippedToScan", true);

                // Flipped case: 350.0 - 50.5 = 299.5.
                NUnit.Framework.Assert.AreEqual(299.5, FileWriterUtil.GetDisplayXPosition(
                    (SheetFlipDeterminer)mockSheetFlipDeterminer.MockInstance, 50.5, 350.0));

                mockSheetFlipDeterminer.Verify();

                mockSheetFlipDeterminer = new NMock.DynamicMock(typeof(SheetFlipDeterminer));
                mockSheetFlipDeterminer.ExpectAndReturn("HasSheetBeenFlippedToScan", false);

                // Not flipped, so the start position is returned unchanged.
                NUnit.Framework.Assert.AreEqual(50.5, FileWriterUtil.GetDisplayXPosition(
                    (SheetFlipDeterminer)mockSheetFlipDeterminer.MockInstance, 50.5, 350.0));

                mockSheetFlipDeterminer.Verify();
	        }

            /// <summary>
            /// Test of GetScanningSide method
            /// </summary>
            [NUnit.Framework.Test]
            public void test_GetScanningSide_nonPerfecting()
            {
                // Only IsPerfecting is recorded because the non-perfecting branch returns before
                // IsSheetFront. If the checks in GetScanningSide were reordered, this strict mock
                // would fail.
                Rhino.Mocks.Expect.Call(jobSheetSideMock.IsPerfecting()).Return(false);

                // Act
                PrepareToPlay();
                string actualResult = FileWriterUtil.GetScanningSide(jobSheetSideMock);

                // Assert
                NUnit.Framework.Assert.AreEqual(PCSZ_NONPERFECTING, actualResult);
                VerifyAll();
            }

            /// <summary>
            /// Test of GetScanningSide method
            /// </summary>
            [NUnit.Framework.Test]
            public void test_GetScanningSide_Perfecting_front()
            {
                // GetScanningSide is called twice below, so each expected call is recorded twice.
                Rhino.Mocks.Expect.Call(jobSheetSideMock.IsPerfecting()).Return(true);
                Rhino.Mocks.Expect.Call(jobSheetSideMock.IsSheetFront()).Return(true);
                Rhino.Mocks.Expect.Call(jobSheetSideMock.IsPerfecting()).Return(true);
                Rhino.Mocks.Expect.Call(jobSheetSideMock.IsSheetFront()).Return(true);

                // Act
                PrepareToPlay();
                string actualResult_normalPerfecting = FileWriterUtil.GetScanningSide(jobSheetSideMock);
                string actualResult_continuousPerfecting = FileWriterUtil.GetScanningSide(jobSheetSideMock, false);

                // Assert
                NUnit.Framework.Assert.AreEqual(PCSZ_TOP, actualResult_normalPerfecting);
                NUnit.Framework.Assert.AreEqual(PCSZ_TOP, actualResult_continuousPerfecting);
                VerifyAll();
            }

            /// <summary>
            /// Test of GetScanningSide method
            /// </summary>
            [NUnit.Framework.Test]
            public void test_GetScanningSide_Perfecting_front_continuousPerfecting()
            {
                // A front side answers "Top" before the continuous flag is looked at, so the flag
                // has no effect here.
                Rhino.Mocks.Expect.Call(jobSheetSideMock.IsPerfecting()).Return(true);
                Rhino.Mocks.Expect.Call(jobSheetSideMock.IsSheetFront()).Return(true);

                // Act
                PrepareToPlay();
                string actualResult_continuousPerfecting = FileWriterUtil.GetScanningSide(jobSheetSideMock, true);

                // Assert
                NUnit.Framework.Assert.AreEqual(PCSZ_TOP, actualResult_continuousPerfecting);
                VerifyAll();
            }

            /// <summary>
            /// Test of GetScanningSide method
            /// </summary>
            [NUnit.Framework.Test]
            public void test_GetScanningSide_Perfecting_back()
            {
                Rhino.Mocks.Expect.Call(jobSheetSideMock.IsPerfecting()).Return(true);
                Rhino.Mocks.Expect.Call(jobSheetSideMock.IsSheetFront()).Return(false);
                Rhino.Mocks.Expect.Call(jobSheetSideMock.IsPerfecting()).Return(true);
                Rhino.Mocks.Expect.Call(jobSheetSideMock.IsSheetFront()).Return(false);
                
                // Act
                PrepareToPlay();
                string actualResult_normalPerfecting = FileWriterUtil.GetScanningSide(jobSheetSideMock);
                string actualResult_continuousPerfecting = FileWriterUtil.GetScanningSide(jobSheetSideMock, false);

                // Assert
                NUnit.Framework.Assert.AreEqual(PCSZ_BOTTOM, actualResult_normalPerfecting);
                NUnit.Framework.Assert.AreEqual(PCSZ_BOTTOM, actualResult_continuousPerfecting);
                VerifyAll();
            }

            /// <summary>
            /// Test of GetScanningSide method
            /// </summary>
            [NUnit.Framework.Test]
            public void test_GetScanningSide_Perfecting_back_continuousPerfecting()
            {
                // Only a back side with the flag set reaches the continuous perfecting result.
                Rhino.Mocks.Expect.Call(jobSheetSideMock.IsPerfecting()).Return(true);
                Rhino.Mocks.Expect.Call(jobSheetSideMock.IsSheetFront()).Return(false);

                // Act
                PrepareToPlay();
                string actualResult_continuousPerfecting = FileWriterUtil.GetScanningSide(jobSheetSideMock, true);

                // Assert
                NUnit.Framework.Assert.AreEqual(PCSZ_CONTINUOUS_PERFECTING, actualResult_continuousPerfecting);
                VerifyAll();
            }

            #region Mock Handling
            /// <summary>
            /// Switches the mocks from record to replay. Expectations must be recorded before this
            /// call and verified afterwards.
            /// </summary>
            private void PrepareToPlay()
            {
                mocks.ReplayAll();
            }

            /// <summary>
            /// Fails the test if any recorded expectation was not met.
            /// </summary>
            private void VerifyAll()
            {
                mocks.VerifyAll();
            }
            #endregion Mock Handling
        }
        #endregion Testing


    }
}
