/*
 * Checks colour calculations on inputs built inside each test: delta E by four formulas, density,
 * dot area, print contrast, trap, hue error, grayness, CTV, G7 neutral density, best-match ink
 * film, spectral correction, library lookup, screen colour, ColorData equality, combined ink
 * colour and profile-target paging. The helpers Spectrum, Flat and Lab build ColorData under D50
 * 2°, status T and the spectral calibration space. Expected values therefore follow directly from
 * the reflectances or L*a*b* values each test picks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorMath;
using ATSIICore.BestMatch;
using ATSIICore.Calculations;
using ATSIICore.ColorLookUp;
using ATSIICore.Util;
using NUnit.Framework;

namespace ATSIICore.Tests.Colour
{
    /// <summary>
    /// One test a colour-science job, each on values made here; expected numbers are those the published formulas
    /// give (flat spectra make every ISO 5-3 density exactly -log10 of the reflectance).
    /// </summary>
    [TestFixture]
    public class ColourTests
    {
        /// <summary>
        /// A flat 90 % paper over the same 31 samples as _dCyan; the best-match tests take it as
        /// the paper.
        /// </summary>
        private static readonly double[] _dPaper = Enumerable.Repeat(90.0, 31).ToArray();
        /// <summary>
        /// Cyan ink reflectances in percent on the same 31 samples as _dPaper; several tests use it
        /// as the printed ink.
        /// </summary>
        private static readonly double[] _dCyan =
        {
            21.58, 36.04, 48.97, 57.67, 67, 73.48, 74.64, 74.46, 72.88, 70.09, 66, 60.21, 52.32, 42.96, 33.59, 24.39,
            15.88, 10.17, 7.24, 5.82, 4.78, 4.1, 3.95, 4, 4.19, 4.9, 6.07, 6.85, 6.68, 6.07, 4.98
        };

        private static ColorData Spectrum(double[] dRefls)
        {
            return new ColorData(dRefls, EIllumObs.D50_2, EDensityStatus.ET2_Status_T, ECalSpaceType.CAL_SPACE_SPECTRAL, null, 0, null, null, null);
        }

        /// <summary>
        /// Densities against paper become ratios of reflectances: Flat(5) over Flat(90) gives
        /// log10(90 / 5) = log10(18) ≈ 1.2553.
        /// </summary>
        private static ColorData Flat(double dRefl)
        {
            return Spectrum(Enumerable.Repeat(dRefl, 31).ToArray());
        }

        private static ColorData Lab(double dL, double dA, double dB)
        {
            return new ColorData(new CIELABCOORD(dL, dA, dB), EIllumObs.D50_2, EDensityStatus.ET2_Status_T, ECalSpaceType.CAL_SPACE_SPECTRAL);
        }

        [Test]
        public void ColorCalculator_DeltaE_EachMethodOnTheSharmaPair()
        {
            ColorCalculator calculator = new ColorCalculator();
            CIELABCOORD standard = new CIELABCOORD(50, 2.6772, -79.7751);
            CIELABCOORD trial = new CIELABCOORD(50, 0, -82.7485);
            // ColorCalculator rounds L*a*b* to 3 decimals first: 2.677, -79.775 against 0, -82.749.
            Func<EDeltaECalculation, double> deltaE = eCalc => calculator.GetDeltaE(trial, standard, new DeltaEParameters(eCalc, 2, 1, 1, 1, 1, 1, 1));

            // CIE76 is the plain distance, sqrt(2.677² + 2.974²) ≈ 4.0014; the other three weight
            // chroma and hue and come out smaller.
            Assert.AreEqual(4.0014, deltaE(EDeltaECalculation.CIE_76), 1e-4);
            Assert.AreEqual(1.3950, deltaE(EDeltaECalculation.CIE_94), 1e-4);
            Assert.AreEqual(1.7388, deltaE(EDeltaECalculation.CMC), 1e-4);
            Assert.AreEqual(2.0425, deltaE(EDeltaECalculation.CIE_2000), 1e-4);
        }

        [Test]
        public void ColorCalculator_DensityDotAreaContrastTrapHueAndGrayness()
        {
            ColorCalculator calculator = new ColorCalculator();
            ColorData paper = Flat(90);
            ColorData solid = Flat(5);
            ColorData tint = Flat(30);

            Assert.AreEqual(Math.Log10(90.0 / 5), calculator.GetDensity(solid, paper, EDensityResponse.CRed), 1e-9);
            double dDotArea = calculator.GetDotArea(solid, tint, paper, EDensityResponse.CRed, 1.0);
            Assert.AreEqual(70.588, dDotArea, 1e-3); // Murray-Davies (1 - 30/90) / (1 - 5/90)
            // Dot gain is the measured dot area less the nominal 50: 70.588 - 50 = 20.588.
            Assert.AreEqual(20.588, calculator.GetDotGain(dDotArea, 50), 1e-3);
            // Print contrast (Ds - Dt) / Ds × 100 with Ds = log10(90 / 5) and Dt = log10(90 / 30):
            // (1.2553 - 0.4771) / 1.2553 ≈ 61.991 %.
            Assert.AreEqual(61.991, calculator.GetPrintContrast(solid, tint, paper, EDensityResponse.CRed), 1e-3);
            // The overprint is Flat(2), the first ink the solid and the second ink Flat(10):
            // (log10 45 - log10 18) / log10 9 = 0.3979 / 0.9542 ≈ 41.702 %.
            Assert.AreEqual(41.702, calculator.GetTrap(Flat(2), solid, Flat(10), paper, EDensityResponse.CRed), 1e-3); // Preucil

            ColorData cyanDensities = new ColorData(1.0, 1.30, 0.50, 0.15, EDensityStatus.ET2_Status_T, ECalSpaceType.CAL_SPACE_SPECTRAL);
            // With 1.30 the highest, 0.50 the middle and 0.15 the lowest of the three colour
            // densities, hue error is (0.50 - 0.15) / (1.30 - 0.15) = 30.435 % and grayness is
            // 0.15 / 1.30 = 11.538 %.
            Assert.AreEqual(30.435, calculator.GetHueError(cyanDensities, ColorData.GetNull()), 1e-3);
            Assert.AreEqual(11.538, calculator.GetGrayness(cyanDensities, ColorData.GetNull()), 1e-3);
        }

        [Test]
        public void ColorCalculator_CtvOfATint()
        {
            double dCtv = new ColorCalculator().CalculateCTV(new CIELABCOORD(55, -37, -50), new CIELABCOORD(75, -20, -27), new CIELABCOORD(95, 0, -2));

            Assert.AreEqual(50.2504, dCtv, 1e-4);
        }

        [Test]
        public void DynamicG7_NeutralDensityAndWeightedDeltaL()
        {
            DynamicG7 g7 = new DynamicG7();

            // Neutral density of L* 50 against a paper of L* 95: Y = ((L + 16) / 116)³ gives
            // 0.8762 and 0.1842, and log10 of their ratio is 0.67734.
            Assert.AreEqual(0.67734, g7.GetTargetNDFromTargetLValue(95, 50), 1e-5);
            Assert.AreEqual(1.25, g7.CalculateWeightedDeltaLValue(52, 50, 75), 1e-9);
        }

        [Test]
        public void BestMatch_FindsTheInkFilmThatMadeTheReference()
        {
            // The reference is the measured cyan at twice its ink film (spectral density * 2^0.61 above the paper).
            double dFactor = Math.Pow(2.0, 0.61);
            // Raising d / paper to dFactor multiplies the density above paper at each sample by
            // 2^0.61 ≈ 1.526, while paper samples stay unchanged.
            double[] dReference = _dCyan.Select((d, i) => _dPaper[i] * Math.Pow(d / _dPaper[i], dFactor)).ToArray();
            ColorCalculator calculator = new ColorCalculator();
            BestMatchCalculator bestMatch = new BestMatchCalculator(calculator, new DeltaEParameters(EDeltaECalculation.CIE_76, 2, 1, 1, 1, 1, 1, 1),
                EIllumObs.D50_2, EDensityStatus.ET2_Status_T, ECalSpaceType.CAL_SPACE_SPECTRAL);

            IBestMatchResult result = bestMatch.Calculate(Spectrum(_dPaper), Spectrum(dReference).GetLab(), Spectrum(_dCyan));

            double dCyanDensity = calculator.GetDensity(Spectrum(_dCyan), Spectrum(_dPaper), EDensityResponse.CRed);
            double dReferenceDensity = calculator.GetDensity(Spectrum(dReference), Spectrum(_dPaper), EDensityResponse.CRed);
            // RelativeCorrelation is the change in film in percent: a doubling is (2 - 1) × 100 =
            // 100, which the search must recover within 2.
            Assert.AreEqual(100.0, result.RelativeCorrelation, 2.0);
            // DensityCorrelation is the red-filter density the reference has over the measured
            // cyan, and ActualDeltaE is the CIE76 distance before any film change.
            Assert.AreEqual(dReferenceDensity - dCyanDensity, result.DensityCorrelation, 0.02);
            Assert.AreEqual(ColorLib.CalculateDE(Spectrum(dReference).GetLab(), Spectrum(_dCyan).GetLab(), EDEType.CIE76), result.ActualDeltaE, 1e-3);
            // BestDeltaE is the distance after the film fit; it is small because the reference was
            // built by scaling this very cyan.
            Assert.Less(result.BestDeltaE, 0.2);
        }

        [Test]
        public void BestMatch_DarkReferenceNoFilmReaches_StopsAtTheThickestFilm()
        {
            BestMatchCalculator bestMatch = new BestMatchCalculator(new ColorCalculator(), new DeltaEParameters(EDeltaECalculation.CIE_76, 2, 1, 1, 1, 1, 1, 1),
                EIllumObs.D50_2, EDensityStatus.ET2_Status_T, ECalSpaceType.CAL_SPACE_SPECTRAL);

            // L* 10 is darker than any film the fit can reach from this cyan, so the search ends
            // at its upper bound, (10 - 1) × 100 = 900.
            IBestMatchResult result = bestMatch.Calculate(Spectrum(_dPaper), new CIELABCOORD(10, 20, 0), Spectrum(_dCyan));

            Assert.AreEqual(900.0, result.RelativeCorrelation, 1e-6); // ten times the film, the most the fit allows
            Assert.Less(result.BestDeltaE, result.ActualDeltaE);
        }

        [Test]
        public void SpectralCorrection_BringsTheSpectrumToTheTargetLab()
        {
            CIELABCOORD original = ColorLib.ReflToCIELab(_dCyan, EIllumObs.D50_2);
            // A small move of 2 darker, 1 toward red and 1 toward blue, which the correction must
            // reach within 0.5 ΔE2000.
            CIELABCOORD target = new CIELABCOORD(original.L - 2, original.a + 1, original.b - 1);

            double[] dCorrected = SpectralCorrectionClass.CorrectSpectralViaLAB(new List<double>(_dCyan), target, original);

            Assert.Less(ColorLib.CalculateDE(target, ColorLib.ReflToCIELab(dCorrected, EIllumObs.D50_2), EDEType.CIE2000), 0.5);

            // a darker, greener cyan: the steps along the reversed red, green and blue tables adjust the spectrum itself
            target = new CIELABCOORD(20, -40, -10);
            dCorrected = SpectralCorrectionClass.CorrectSpectralViaLAB(new List<double>(_dCyan), target, original);
            Assert.Less(ColorLib.CalculateDE(target, ColorLib.ReflToCIELab(dCorrected, EIllumObs.D50_2), EDEType.CIE2000), 0.5);
        }

        [Test]
        public void ColorKeyFinder_ClosestLibraryColourByTheChosenDeltaE()
        {
            ColorKeyFinder finder = new ColorKeyFinder(new[]
            {
                new ColorKeyColorDataItem(new ColorKey("Chroma", "Lib"), Lab(50, 0, -64)),
                new ColorKeyColorDataItem(new ColorKey("Lightness", "Lib"), Lab(53, 0, -60)),
                new ColorKeyColorDataItem(new ColorKey("Far", "Lib"), Lab(70, 20, 20)),
            }, new ColorDataDeltaEComparer());

            // dE76: 4 against 3; dE2000: 1.06 against 2.98 (chroma differences weigh less at high chroma).
            Assert.AreEqual("Lightness", finder.GetBestMatchFor(Lab(50, 0, -60), EDEType.CIE76, 1, 1, 1).ColorName);
            Assert.AreEqual("Chroma", finder.GetBestMatchFor(Lab(50, 0, -60), EDEType.CIE2000, 1, 1, 1).ColorName);
        }

        [Test]
        public void ColorUtility_ScreenColourOfNeutralLab()
        {
            // The display engine takes its default profiles from DefaultProfiles in the working folder, as installed.
            string strOldDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.Combine(TestContext.CurrentContext.TestDirectory, "Colour", "Data");
            try
            {
                // D50 neutrals stay neutral in sRGB; L* 50 is Y 18.42 %, sRGB 0.4663 -> 119.
                Assert.AreEqual(Color.FromArgb(119, 119, 119).ToArgb(), global::Util.ColorUtility.GetDisplayColor(new CIELABCOORD(50, 0, 0), EIllumObs.D50_2).ToArgb());
                // L* 100 is Y 100 %, the top of the sRGB range, so it maps to pure white.
                Assert.AreEqual(Color.FromArgb(255, 255, 255).ToArgb(), global::Util.ColorUtility.GetDisplayColor(new CIELABCOORD(100, 0, 0), EIllumObs.D50_2).ToArgb());
            }
            finally
            {
                // Restored in finally, so a failed assertion does not leave later tests running in
                // the data folder.
                Environment.CurrentDirectory = strOldDirectory;
            }
        }

        [Test]
        public void ColorData_DensitiesWithoutReflectances_KeepsTheDensities()
        {
            ColorData colorData = new ColorData(null, 1.2, 1.3, 0.5, 0.15, EIllumObs.D50_2, EDensityStatus.ET2_Status_T, ECalSpaceType.CAL_SPACE_SPECTRAL,
                default(DeviceMeasurementCondition), default(DeviceMeasurementCondition));

            Assert.IsFalse(colorData.IsReflsAvailable());
            // The second density argument, 1.3, comes back as the c density even though no
            // reflectances were given.
            Assert.AreEqual(1.3, colorData.GetDensity().c, 1e-9);
        }

        [Test]
        public void ColorData_EqualSpectraInTwoArrays_OneSetEntry()
        {
            // Two separate arrays with the same values give one set entry, so equality and hash
            // code follow the reflectance values rather than the array reference.
            HashSet<ColorData> colorDatas = new HashSet<ColorData> { Spectrum(_dCyan), Spectrum(_dCyan.ToArray()) };

            Assert.AreEqual(1, colorDatas.Count);
        }

        [Test]
        public void ColorUtility_CombinedColourOfFourInks()
        {
            // Black, cyan, magenta and yellow of the mock ink wells at 100 %, over a spectral and over a L*a*b* paper.
            int[] iInkWells = { 1, 2, 3, 4 };
            int[] iPercents = { 100, 100, 100, 100 };
            ATSIICore.Inks.InkWellsMock inkWells = new ATSIICore.Inks.InkWellsMock();

            ColorData spectral = global::Util.ColorUtility.GetCombinedColor(iInkWells, iPercents, inkWells, Spectrum(_dPaper), EIllumObs.D50_2, EDensityStatus.ET2_Status_T, ECalSpaceType.CAL_SPACE_SPECTRAL);
            ColorData lab = global::Util.ColorUtility.GetCombinedColor(iInkWells, iPercents, inkWells, Lab(95, 0, -2), EIllumObs.D50_2, EDensityStatus.ET2_Status_T, ECalSpaceType.CAL_SPACE_SPECTRAL);

            // Four solids at 100 % give a result darker than L* 20, whether the paper is given as
            // a spectrum or only as L*a*b*.
            Assert.Less(spectral.GetLab().L, 20);
            Assert.Less(lab.GetLab().L, 20);
        }

        [Test]
        public void ProfileTargetCalculator_RowsThatDoNotFillTheLastPage_EveryRowOnAPage()
        {
            // ten rows of one patch, three rows to a page 100 high: four pages, the last with one row
            ATSIICore.Profiling.ProfileTargetCalculator calculator = new ATSIICore.Profiling.ProfileTargetCalculator();
            calculator.Initialize(10, ATSIICore.Profiling.eApertureType.Custom, 10.0, 10.0, 30.0, 100);

            // Ten rows at three to a page need ceil(10 / 3) = 4 pages.
            Assert.AreEqual(4, calculator.PageCount);
            // Page index 3 is the fourth page, holding 10 - 3 × 3 = 1 row; a 1-based third page
            // would hold 3 rows.
            Assert.AreEqual(1, calculator.RowsOnPage(3));
        }
    }
}
