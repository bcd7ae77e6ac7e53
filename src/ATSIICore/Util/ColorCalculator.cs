/*
 * Computes print-quality measurements from ColorData samples and Lab coordinates: brightness,
 * delta E, densities, gray balance, print contrast, trap, dot area and gain, hue error, grayness
 * and CTV. The ColorData methods reject null arguments and reduce each sample to a density, either
 * raw or paper-subtracted, then hand the numbers to a double-valued overload that makes the
 * ColorLib call. A false return from ColorLib becomes a ColorLibCalculationException. Brightness,
 * print contrast, trap, dot area, hue error and grayness are clamped to 0..99999.99, and delta E
 * inputs are rounded to NUM_SIG_DIGITS first. The class has no fields, so calls can come in any
 * order.
 */
using System;
using System.Linq;
using ATSIICore.Calculations;
using ATSIICore.Utility;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorMath;
using AlraLio.Utility.Calculators;
using System.Diagnostics.CodeAnalysis;

namespace ATSIICore.Util
{
    public class ColorCalculator
    {
        #region Methods

        #region Brightness
        /// <summary>
        /// Returns the brightness of the reflectance data.
        /// </summary>
        /// <returns>Brightness.</returns>
        public double GetBrightness(ColorData colorData)
        {
            if (colorData == null)
            {
                throw new ArgumentNullException("colorData");
            }

            // Passed by ref as the output slot for ReflToBrightness, which reports success through
            // its bool return value.
            double dOut = 0;

            // Brightness is rebuilt from Lab alone: Lab is converted to a reflectance curve under
            // the sample's illuminant/observer, and that curve is fed to the brightness formula.
            // Without Lab the method throws instead of returning a value.
            if (colorData.IsLabAvailable())
            {
                if (!ColorLib.ReflToBrightness(ColorLibIIIEx.LabToRefl(colorData.GetLab(), colorData.GetIllumObs()), ref dOut))
                {
                    throw new ColorLibCalculationException("Error while calculating Brightness");
                }
            }
            else
            {
                throw new ColorLibCalculationException("Error while calculating Brightness");
            }

            // Clamps to 0..99999.99, so a negative brightness comes back as 0.
            return GetFloorAndCeilingOfTarget(dOut);
        }
        #endregion Brightness

        #region DeltaE
        public double GetDeltaE(CIELABCOORD trialLab, CIELABCOORD standardLab, IDeltaEParameters eDeltaEParams)
        {
            double dOut;

            // The formula comes from the parameter object, and each branch pulls only the
            // weighting factors that formula uses. The Lab structs are passed by ref to the
            // helpers, which round them in place. Only this method's own copies are changed, never
            // the caller's arguments.
            switch (eDeltaEParams.GetDefaultDeltaECalculation())
            {
                case EDeltaECalculation.CIE_94:
                    dOut = GetLabToDE94(ref trialLab, ref standardLab, eDeltaEParams.GetLDeltaECIE94(), eDeltaEParams.GetCDeltaECIE94());
                    break;
                case EDeltaECalculation.CMC:
                    dOut = GetLabToDEcmc(ref trialLab, ref standardLab, eDeltaEParams.GetLDeltaECMC(), eDeltaEParams.GetCDeltaECMC());
                    break;
                case EDeltaECalculation.CIE_76:
                    dOut = GetLabToDELab(ref trialLab, ref standardLab);
                    break;
                case EDeltaECalculation.CIE_2000:
                    dOut = GetLabToDE2000(ref trialLab, ref standardLab, eDeltaEParams.GetKL(), eDeltaEParams.GetKC(), eDeltaEParams.GetKH());
                    break;
                default:
                    // Any EDeltaECalculation value without a case here, such as a newly added one,
                    // ends up in this branch.
                    throw new ArgumentException("Delta E Type is not supported");
            }

            //Negative delta E is invalid, so we'll default them to zero.
            if (dOut < 0)
            {
                // Only clamps the low end; unlike the other measurements, delta E has no 99999.99
                // ceiling.
                dOut = 0;
            }

            return dOut;
        }

        #region Utility
        public double GetLabToDELab(ref CIELABCOORD labTrial, ref CIELABCOORD labStandard)
        {
            // Both sides are rounded before comparing, so differences below NUM_SIG_DIGITS cannot
            // show up in the result. Because the parameters are ref, the caller's coordinates stay
            // rounded after the call.
            RoundLabStruct(ref labTrial);
            RoundLabStruct(ref labStandard);

            return ColorLib.LabToDELab(ref labTrial, ref labStandard);
        }

        /// <summary>
        /// Uses only the a and b axes, ignoring L: trial a=3, b=4 against standard a=0, b=0 gives
        /// sqrt(9+16) = 5. The parameters are not ref, so the rounding stays local.
        /// </summary>
        public double GetLabToDEab(CIELABCOORD labTrial, CIELABCOORD labStandard)
        {
            RoundLabStruct(ref labTrial);
            RoundLabStruct(ref labStandard);

            return Math.Sqrt(Math.Pow(labTrial.a - labStandard.a, 2) + Math.Pow(labTrial.b - labStandard.b, 2));
        }

        /// <summary>
        /// l and c are the CMC lightness and chroma weights, passed straight through to ColorLib.
        /// </summary>
        public double GetLabToDEcmc(ref CIELABCOORD labTrial, ref CIELABCOORD labStandard, double l, double c)
        {
            RoundLabStruct(ref labTrial);
            RoundLabStruct(ref labStandard);

            return ColorLib.LabToDEcmc(ref labTrial, ref labStandard, l, c);
        }

        public double GetLabToDE94(ref CIELABCOORD labTrial, ref CIELABCOORD labStandard, double l, double c)
        {
            RoundLabStruct(ref labTrial);
            RoundLabStruct(ref labStandard);

            return ColorLib.LabToDE94(ref labTrial, ref labStandard, l, c);
        }

        /// <summary>
        /// KL, KC and KH are the CIEDE2000 parametric factors for lightness, chroma and hue, passed
        /// through unchanged.
        /// </summary>
        public double GetLabToDE2000(ref CIELABCOORD labTrial, ref CIELABCOORD labStandard, double KL, double KC, double KH)
        {
            RoundLabStruct(ref labTrial);
            RoundLabStruct(ref labStandard);

            return ColorLib.LabToDE2000(ref labTrial, ref labStandard, KL, KC, KH);
        }

        /// <summary>
        /// Rounds all three channels to the same precision, so every delta E variant compares
        /// values at one resolution.
        /// </summary>
        public void RoundLabStruct(ref CIELABCOORD lab)
        {
            lab.L = MathEx.Round(lab.L, ATSIIConstants.NUM_SIG_DIGITS);
            lab.a = MathEx.Round(lab.a, ATSIIConstants.NUM_SIG_DIGITS);
            lab.b = MathEx.Round(lab.b, ATSIIConstants.NUM_SIG_DIGITS);
        }
        #endregion Utility
        #endregion DeltaE

        #region Grayness, Hue, and Gray Balance
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId="this.GetHueAndGrayness(AlraLio.ColorMath.ColorData,AlraLio.ColorMath.ColorData,System.Double@,System.Double@)",
            Justification="The results is a hue and grayness calc which would throw exceptions", Scope="method", Target="AlraLio.ColorMath.ColorCalculator.GetGrayness(AlraLio.ColorMath.ColorData,AlraLio.ColorMath.ColorData):System.Double")]
        public double GetGrayBalanceDensity(ColorData colorData, ColorData paperColorData, EDensityResponse eDensityResponse)
        {
            if (colorData == null)
            {
                throw new ArgumentNullException("colorData");
            }
            if (paperColorData == null)
            {
                throw new ArgumentNullException("paperColorData");
            }

            // Just the paper-subtracted density for one response; the null checks above duplicate
            // those in GetDensity, so the same exceptions come out.
            return GetDensity(colorData, paperColorData, eDensityResponse);        
        }

        /// <summary>
        /// We need to find the channel with the least variance from the target and 
        /// the channel with the highest variance from the target.  The
        /// high minus low is the gray balance range.
        /// </summary>
        /// <param name="colorData"></param>
        /// <param name="paperColorData"></param>
        /// <returns></returns>
        public double GetGrayBalanceRange(ColorData colorData, ColorData paperColorData)
        {
            if (colorData == null)
            {
                throw new ArgumentNullException("colorData");
            }
            if (paperColorData == null)
            {
                throw new ArgumentNullException("paperColorData");
            }

            // Each channel is density minus paper under the CRed, CGreen and CBlue responses. The
            // result is the spread between the largest and smallest: 1.20, 1.05 and 1.10 give 1.20
            // - 1.05 = 0.15.
            double dCyan = GetDensity(colorData, paperColorData, EDensityResponse.CRed);
            double dMagenta = GetDensity(colorData, paperColorData, EDensityResponse.CGreen);
            double dYellow = GetDensity(colorData, paperColorData, EDensityResponse.CBlue);

            // Boxed as IComparable so MathEx.Min and Max can compare them; the casts back to
            // double depend on every element being a double.
            IComparable[] values = new IComparable[] { dCyan, dMagenta, dYellow };

            double dMin = (double)MathEx.Min(values);
            return (double)MathEx.Max(values) - dMin;
        }
        #endregion Grayness, Hue, and Gray Balance

        #region Print Contrast
        /// <summary>
        /// Calculate Print Contrast.
        /// Note:  This is calculated as ( dMajor - dTint ) / dMajor.
        /// </summary>
        /// <param name="colorData"></param>
        /// <param name="tintData"></param>
        /// <param name="paperData"></param>
        /// <param name="eDensityResponse"></param>
        /// <returns>Print Contrast value between 0 and 100</returns>
        public double GetPrintContrast(ColorData colorData, ColorData tintData, ColorData paperData, EDensityResponse eDensityResponse)
        {
            if (colorData == null)
            {
                throw new ArgumentNullException("colorData");
            }
            if (tintData == null)
            {
                throw new ArgumentNullException("tintData");
            }
            if (paperData == null)
            {
                throw new ArgumentNullException("paperData");
            }

            // Both the solid and the tint are paper-subtracted with the same response before the
            // contrast formula runs.
            double dMajor = GetDensity(colorData, paperData, eDensityResponse);
            double dTint = GetDensity(tintData, paperData, eDensityResponse);

            return GetPrintContrast(dMajor, dTint);
        }

        /// <summary>
        /// Calcuate Print Contrast.
        /// Note:  This first subtracts the paper from each value, and then calls GetPrintContrast.
        /// Difference:  After paper subtraction, (0.8 - 0.1) / 0.8, as opposed to (1.0 - 0.26) / 1.0.
        /// </summary>
        /// <param name="dMajor"></param>
        /// <param name="dTint"></param>
        /// <param name="dPaper"></param>
        /// <returns>Print Contrast value between 0 and 100</returns>
        public double GetPrintContrastMinusPaper(double dMajor, double dTint, double dPaper)
        {
            // Paper is taken off each density first. The two-argument overload then applies the
            // contrast formula and the clamp.
            return GetPrintContrast(GetDensityMinusPaper(dMajor, dPaper), GetDensityMinusPaper(dTint, dPaper));
        }

        /// <summary>
        /// Calculate Print Contrast.
        /// Note:  This is the core function that calculates print contrast based on the two passed in values; it does not subtract paper.
        /// </summary>
        /// <param name="dMajor"></param>
        /// <param name="dTint"></param>
        /// <returns>Print Contrast value between 0 and 100</returns>
        public double GetPrintContrast(double dMajor, double dTint)
        {
            double dOut = 0.0;
            // ColorLib does the arithmetic and reports failure through its bool return value; a
            // false return is turned into an exception rather than a silent 0.
            if (!ColorLib.DensityToPrintContrast(dMajor, dTint, ref dOut))
            {
                throw new ColorLibCalculationException("DensityToPrintContrast Failed.");
            }

            return GetFloorAndCeilingOfTarget(dOut);
        }
        #endregion Print Contrast

        #region Trap
        public double GetTrap(ColorData overprintColorData, ColorData inkColorData1, ColorData inkColorData2, ColorData paperColorData, EDensityResponse eDensityResponseSecondDownInk)
        {
            if (overprintColorData == null)
            {
                throw new ArgumentNullException("overprintColorData");
            }
            if (inkColorData1 == null)
            {
                throw new ArgumentNullException("inkColorData1");
            }
            if (inkColorData2 == null)
            {
                throw new ArgumentNullException("inkColorData2");
            }
            if (paperColorData == null)
            {
                throw new ArgumentNullException("paperColorData");
            }
            // Trap needs a real paper sample, because paper subtraction happens later in the
            // double overload, not here.
            if (paperColorData.IsNull())
            {
                throw new ArgumentException("Trap must be minus paper.");
            }

            double dOverprintMinusPaper;
            double dInk1MinusPaper;
            double dInk2;
            double dPaperMinusPaper;

            // If the response is DMax, all densities are taken at the wavelength of maximum density of the second ink.
            if (eDensityResponseSecondDownInk == EDensityResponse.DMax)
            {
                // The second ink's reflectances are multiplied by 100 before the peak search. That
                // ink's density comes straight from the peak, and the other three samples are
                // measured at the same wavelength.
                MaxDensityWL maxDensityParams = MaxDensity.CalcMaxDensity(inkColorData2.GetRefls().ScaleArray(100.0));

                dInk2 = maxDensityParams.Density;
                // ColorData.GetNull() as paper means no subtraction here. Despite the variable
                // names, these are raw densities, and paper comes off once in GetTrap(double...).
                dOverprintMinusPaper = GetDensity(overprintColorData, ColorData.GetNull(), maxDensityParams.Wavelength);
                dInk1MinusPaper = GetDensity(inkColorData1, ColorData.GetNull(), maxDensityParams.Wavelength);
                dPaperMinusPaper = GetDensity(paperColorData, ColorData.GetNull(), maxDensityParams.Wavelength);
            }
            else
            {
                dOverprintMinusPaper = GetDensity(overprintColorData, ColorData.GetNull(), eDensityResponseSecondDownInk);
                dInk1MinusPaper = GetDensity(inkColorData1, ColorData.GetNull(), eDensityResponseSecondDownInk);
                dInk2 = GetDensity(inkColorData2, ColorData.GetNull(), eDensityResponseSecondDownInk);
                dPaperMinusPaper = GetDensity(paperColorData, ColorData.GetNull(), eDensityResponseSecondDownInk);
            }

            // The raw paper density travels as the fourth argument and is subtracted from each ink
            // and the overprint there.
            return GetTrap(dOverprintMinusPaper, dInk1MinusPaper, dInk2, dPaperMinusPaper);
        }

        public double GetTrap(double dOverprintDensity, double dInk1, double dInk2, double dPaper)
        {
            // Overprint and both inks are paper-subtracted. The paper density itself is not passed
            // on to ColorLib.
            dOverprintDensity = GetDensityMinusPaper(dOverprintDensity, dPaper);
            dInk1 = GetDensityMinusPaper(dInk1, dPaper);
            dInk2 = GetDensityMinusPaper(dInk2, dPaper);

            double dOut = 0;
            // ColorLib takes the second ink before the first; swapping dInk2 and dInk1 here would
            // change the trap result.
            if (!ColorLib.DensityToTrap(dOverprintDensity, dInk2, dInk1, ref dOut))
            {
                throw new ColorLibCalculationException("DensityToTrap call failed.");
            }

            return GetFloorAndCeilingOfTarget(dOut);
        }

        #endregion Trap

        #region Dot Gain
        public double GetDotGain(double dDotArea, int iTintPercent)
        {
            // Measured dot area minus the nominal tint percentage: a 68.0 area on a 50 tint gives
            // a gain of 18.0. The result can be negative and is not clamped.
            return dDotArea - iTintPercent;
        }
        #endregion Dot Gain

        #region Dot Area
        public double GetDotArea(ColorData colorData, ColorData tintColorData, ColorData paperColorData, EDensityResponse eDensityResponseSolid, double dCompensationFactor)
        {
            if (colorData == null)
            {
                throw new ArgumentNullException("colorData");
            }
            if (tintColorData == null)
            {
                throw new ArgumentNullException("tintColorData");
            }
            if (paperColorData == null)
            {
                throw new ArgumentNullException("paperColorData");
            }
            // A real paper sample is required, because the double overload subtracts paper from
            // both the solid and the tint.
            if (paperColorData.IsNull())
            {
                throw new ArgumentException("Dot Gain must be minus paper.");
            }

            // All three are read raw with the solid's response, so the solid, the tint and the
            // paper are compared in one channel.
            double dMajor = GetDensity(colorData, ColorData.GetNull(), eDensityResponseSolid);
            double dTint = GetDensity(tintColorData, ColorData.GetNull(), eDensityResponseSolid);
            double dPaper = GetDensity(paperColorData, ColorData.GetNull(), eDensityResponseSolid);

            return GetDotArea(dMajor, dTint, dPaper, dCompensationFactor);
        }
        
        public double GetDotArea(double dMajor, double dTint, double dPaper, double dCompensationFactor)
        {
            double dMajorMinusPaper = GetDensityMinusPaper(dMajor, dPaper);
            double dTintMinusPaper = GetDensityMinusPaper(dTint, dPaper);

            double dArea = 0;
            // dCompensationFactor is passed to ColorLib unchanged.
            if(!ColorLib.DensityToDotArea(dMajorMinusPaper, dTintMinusPaper, dCompensationFactor, ref dArea))
            {
                throw new ColorLibCalculationException("DensityToDotArea call failed.");
            }

            return GetFloorAndCeilingOfTarget(dArea);
        }
        #endregion Dot Area

        #region Density
        
        /// <summary>
        /// This goes through GetDensity(_).
        /// </summary>
        /// <param name="colorData"></param>
        /// <param name="paperData"></param>
        /// <param name="eDensityResponse"></param>
        /// <returns></returns>
        public double GetDensity(ColorData colorData, ColorData paperData, EDensityResponse eDensityResponse)
        {
            if (colorData == null)
            {
                throw new ArgumentNullException("colorData");
            }
            if (paperData == null)
            {
                throw new ArgumentNullException("paperData");
            }
            
            // A null paper sample means the plain density is returned; otherwise paper density in
            // the same response is subtracted.
            if (paperData.IsNull())
            {
                return colorData.GetDensity(eDensityResponse);
            }

            double dData = colorData.GetDensity(eDensityResponse);
            double dPaper = paperData.GetDensity(eDensityResponse);

            return GetDensityMinusPaper(dData, dPaper);
        }

        public double GetDensity(ColorData colorData, ColorData paperData, int wavelength)
        {
            if (colorData == null)
            {
                throw new ArgumentNullException("colorData");
            }
            if (paperData == null)
            {
                throw new ArgumentNullException("paperData");
            }

            if (paperData.IsNull())
            {
                // Reflectances are multiplied by 100 before the density is read at the given
                // wavelength, matching the scaling used for the DMax peak search in GetTrap.
                return MaxDensity.CalcMaxDensityAtWavelength(colorData.GetRefls().ScaleArray(100.0), wavelength);
            }

            double dData = MaxDensity.CalcMaxDensityAtWavelength(colorData.GetRefls().ScaleArray(100.0), wavelength);
            double dPaper = MaxDensity.CalcMaxDensityAtWavelength(paperData.GetRefls().ScaleArray(100.0), wavelength);

            return GetDensityMinusPaper(dData, dPaper);
        }

        /// <summary>
        /// Get the Dominant density for the given DensityStruct.
        /// </summary>
        /// <param name="densityStruct"></param>
        /// <param name="dominantResponse"></param>
        /// <returns></returns>
        public static double GetDominantDensity(DENSITYSTRUCT_NS densityStruct, EDensityResponse dominantResponse)
        {
            // Static convenience wrapper; it builds a throwaway instance because
            // GetDensityForResponse is an instance method and the class holds no state.
            return new ColorCalculator().GetDensityForResponse(densityStruct, dominantResponse);
        }

        public double GetDensityForResponse(DENSITYSTRUCT_NS densityStruct, EDensityResponse eDensityResponse)
        {
            double dDensity = 0.0;

            // Maps each response to its field in the density struct. None throws, and any value
            // without a case falls through and returns 0.0.
            switch (eDensityResponse)
            {
                case EDensityResponse.CRed:
                    dDensity = densityStruct.c;
                    break;
                case EDensityResponse.CGreen:
                    dDensity = densityStruct.m;
                    break;
                case EDensityResponse.CBlue:
                    dDensity = densityStruct.y;
                    break;
                case EDensityResponse.Visual:
                    dDensity = densityStruct.v;
                    break;
                case EDensityResponse.StatusT_Blue:
                    dDensity = densityStruct.b;
                    break;
                case EDensityResponse.StatusT_Green:
                    dDensity = densityStruct.g;
                    break;
                case EDensityResponse.StatusT_Red:
                    dDensity = densityStruct.r;
                    break;
                case EDensityResponse.StatusE_OrangePeak:
                    dDensity = densityStruct.h1;
                    break;
                case EDensityResponse.StatusE_VioletPeak:
                    dDensity = densityStruct.h2;
                    break;
                case EDensityResponse.DMax:
                    dDensity = densityStruct.dMax;
                    break;
                case EDensityResponse.None:
                    throw new ArgumentException("eDensityResponse");
            }
            return dDensity;
        }


        /// <summary>
        /// Retrieves densities.  Note:  If paper is not PaperData.IsNull(), then it subtracts it from the colorData.
        /// </summary>
        /// <param name="colorData"></param>
        /// <param name="paperData"></param>
        /// <returns></returns>
        public DENSITYSTRUCT_NS GetDensities(ColorData colorData, ColorData paperData)
        {
            if (colorData == null)
            {
                throw new ArgumentNullException("colorData");
            }
            if (paperData == null)
            {
                throw new ArgumentNullException("paperData");
            }

            // With null paper, all densities come back as measured; otherwise each field is
            // subtracted from the matching paper field.
            if (paperData.IsNull())
            {
                return colorData.GetDensity();
            }

            DENSITYSTRUCT_NS densityStruct = colorData.GetDensity();
            DENSITYSTRUCT_NS paperDensityStruct = paperData.GetDensity();
            // Every density channel is paper-subtracted one by one; the last constructor argument
            // is passed as -1 instead of a difference.
            return new DENSITYSTRUCT_NS(
                densityStruct.v - paperDensityStruct.v,
                densityStruct.c - paperDensityStruct.c, 
                densityStruct.m - paperDensityStruct.m, 
                densityStruct.y - paperDensityStruct.y,
                densityStruct.r - paperDensityStruct.r,
                densityStruct.g - paperDensityStruct.g,
                densityStruct.b - paperDensityStruct.b,
                densityStruct.h1 - paperDensityStruct.h1,
                densityStruct.h2 - paperDensityStruct.h2,
                densityStruct.dMax - paperDensityStruct.dMax,
                -1);
        }

        /// <summary>
        /// Plain subtraction with no clamp, so a sample lighter than paper gives a negative
        /// density.
        /// </summary>
        private double GetDensityMinusPaper(double dMajor, double dPaper)
        {
            return dMajor - dPaper;
        }
        #endregion Density

        #region Grayness and Hue error (internal functions)
        /// <summary>
        /// Hue is just the Hue calculation; but we need both hue and grayness, and this is 
        /// the most CPU friendly way of getting both in one colorlib.dll call.
        /// </summary>
        /// <param name="colorData"></param>
        /// <param name="paperData"></param>
        /// <returns></returns>
        public double GetHueError(ColorData colorData, ColorData paperData)
        {
            // Both outputs are computed on every call, and the grayness value is thrown away here.
            double dGrayness = 0, dHueError = 0;
            GetHueAndGrayness(colorData, paperData, ref dHueError, ref dGrayness);
            return dHueError;
        }

        public double GetGrayness(ColorData colorData, ColorData paperData)
        {
            // Same single ColorLib call as GetHueError, keeping only grayness.
            double dGrayness = 0, dHueError = 0;
            GetHueAndGrayness(colorData, paperData, ref dHueError, ref dGrayness);
            return dGrayness;
        }

        private void GetHueAndGrayness(ColorData colorData, ColorData paperData, 
            ref double dHueError, ref double dGrayness)
        {
            if (colorData == null)
            {
                throw new ArgumentNullException("colorData");
            }
            if (paperData == null)
            {
                throw new ArgumentNullException("paperData");
            }

            if (paperData.IsNull())
            {
                // ColorLib takes the CRed, CGreen and CBlue densities and writes grayness before
                // hue error. The argument order is the reverse of this method's own ref
                // parameters.
                if (!ColorLib.DensityToHueGray(
                    colorData.GetDensity(EDensityResponse.CRed),
                    colorData.GetDensity(EDensityResponse.CGreen),
                    colorData.GetDensity(EDensityResponse.CBlue),
                    ref dGrayness, ref dHueError))
                {
                    throw new ColorLibCalculationException("Error while calculating Hue and Grayness");
                }
            }
            else if (!ColorLib.DensityToHueGray(
                colorData.GetDensity(EDensityResponse.CRed) - paperData.GetDensity(EDensityResponse.CRed),
                colorData.GetDensity(EDensityResponse.CGreen) - paperData.GetDensity(EDensityResponse.CGreen),
                colorData.GetDensity(EDensityResponse.CBlue) - paperData.GetDensity(EDensityResponse.CBlue),
                ref dGrayness, ref dHueError))
            {
                throw new ColorLibCalculationException("Error while calculating Hue and Grayness");
            }
            // Both outputs are clamped only after a successful call; on failure the exception
            // leaves the ref values as ColorLib set them.
            dGrayness = GetFloorAndCeilingOfTarget(dGrayness);
            dHueError = GetFloorAndCeilingOfTarget(dHueError);
        }
        #endregion Grayness and Hue error (internal functions)

        #region RangeMethod
        /// <summary>
        /// Clamps a result into 0..99999.99: -0.3 becomes 0 and 123456 becomes 99999.99. NaN fails
        /// both comparisons and is returned unchanged.
        /// </summary>
        private double GetFloorAndCeilingOfTarget(double dTarget)
        {
            if (dTarget < 0)
                dTarget = 0;
            else if (dTarget > 99999.99)
                dTarget = 99999.99;
            return dTarget;
        }
        #endregion

        #endregion Methods
        /// <summary>
        /// The gray balance range based on targets: each channel's deviation from its target, then
        /// the largest minus the smallest. Actual 0.70/0.65/0.68 against targets 0.70/0.70/0.66
        /// gives deviations 0, -0.05 and 0.02, so the range is 0.07.
        /// </summary>
        public virtual double CalculateGrayBalanceRange(double actualDensity1, double targetDensity1, double actualDensity2, double targetDensity2, 
            double actualDensity3, double targetDensity3)
        {
            double dDiff1 = actualDensity1 - targetDensity1;
            double dDiff2 = actualDensity2 - targetDensity2;
            double dDiff3 = actualDensity3 - targetDensity3;

            IComparable[] values = new IComparable[]{dDiff1, dDiff2, dDiff3};

            double dMin = (double)MathEx.Min(values);
            return (double)MathEx.Max(values) - dMin;
        }

        /// <summary>
        /// CTV value (Offset Specific)
        /// </summary>
        /// <param name="solid"></param>
        /// <param name="tint"></param>
        /// <param name="paper"></param>
        /// <returns></returns>
        public virtual double CalculateCTV(CIELABCOORD solid, CIELABCOORD tint, CIELABCOORD paper)
        {
            // A new CTV instance does the calculation on each call; virtual so subclasses can
            // substitute another CTV method.
            CTV offsetSpecificCTV = new CTV();    
            return offsetSpecificCTV.CalculateCTV(solid, tint, paper);
        }
    }
}
