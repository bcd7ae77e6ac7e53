namespace ATSIICore.Calculations
{
    using System;

    /// <summary>The dynamic g 7.</summary>
    public class DynamicG7
    {
        #region Interface

        /// <summary>The calculate adjusted AB value for CMY.</summary>
        /// <param name="substrateA">The substrate A star value.</param>
        /// <param name="inkToneValue">The ink tone value</param>
        /// <returns>The <see cref="double"/>.</returns>
        public Double CalculateAdjustedABValForCMY(Double substrateA, Double inkToneValue)
        {
            // Scales the substrate value down linearly with tone: the full value at tone 0, zero
            // at tone 100. For example, substrateA 2 at tone 50 gives 1.
            return substrateA * (1 - inkToneValue / 100);
        }

        /// <summary>The calculate adjusted L value for CMY.</summary>
        /// <param name="substrateL">The substrate L star value.</param>
        /// <param name="cmyL">The cmy L star value.</param>
        /// <param name="inkToneValue">The ink tone value.</param>
        /// <returns>The <see cref="double"/>.</returns>
        public Double CalculateAdjustedLValForCMY(Double substrateL, Double cmyL, Double inkToneValue)
        {
            Double dngd = 0;
            Double cmypow = 0;
            Double substratepow = 0;
            // Inverse of the CIE L* formula, giving luminance relative to white. It is linear at
            // or below L 8, and both branches meet there at about 0.008856.
            if (substrateL > 8)
            {
                substratepow = Math.Pow((substrateL + 16) / 116, 3);
            }
            else
            {
                substratepow = 0.12841854934601665 * substrateL / 116;
            }
            if (cmyL > 8)
            {
                cmypow = Math.Pow((cmyL + 16) / 116, 3);
            }
            else
            {
                cmypow = 0.12841854934601665 * cmyL / 116;
            }

            Double cmyM = 0.956649;
            // This quartic is 0 at tone 0 and again at tone 100. So interim runs from 1 at tone 0
            // down to 1 - cmyM (0.043351) at tone 100.
            Double cmyB = 1.31587 * inkToneValue - 0.0221633 * Math.Pow(inkToneValue, 2) + 0.000132926 * Math.Pow(inkToneValue, 3) - 0.0000004288 * Math.Pow(inkToneValue, 4);

            Double interim = (1 - (cmyM * ((inkToneValue + cmyB) / 100.0)));
            // Both terms divide by substratepow, so a substrate L of 0 yields infinity or NaN
            // here.
            Double y = Math.Pow(0.7 + 0.3 * Math.Pow(cmypow / substratepow, (1.0 / 3.0)), 3);
            Double dmCut = 1 - (cmypow / substratepow);

            // Above y the plain density of interim is used. At or below it a correction pulls the
            // curve toward the solid. For a solid darker than the substrate, tone 0 returns
            // substrateL and tone 100 returns cmyL.
            if (interim > y)
            {
                dngd = -1.0 * Math.Log10(interim);
            }
            else
            {
                dngd = -1 * Math.Log10(interim - ((dmCut - cmyM) * Math.Pow((y - interim) / (y - 1 + cmyM), dmCut / 2 + 1)));
            }

            // Converts the density back to L* relative to the substrate. For example, substrate 95
            // with density 0.3 gives 10^-0.1 * 111 - 16, about 72.2.
            return (Math.Pow(10, -1.0 * dngd / 3.0) * (substrateL + 16.0) - 16.0);
        }

        /// <summary>The calculate k value.</summary>
        /// <param name="substrateL">The substrate L star value.</param>
        /// <param name="kL">The kL value.</param>
        /// <param name="inkToneValue">The ink tone value.</param>
        /// <returns>The <see cref="double"/>.</returns>
        public Double CalculateAdjustedKLValue(Double substrateL, Double kL, Double inkToneValue)
        {
            Double dngd = 0;
            Double kpow = 0;
            Double substratepow = 0;
            if (substrateL > 8)
            {
                substratepow = Math.Pow((substrateL + 16) / 116, 3);
            }
            else
            {
                substratepow = 0.12841854934601665 * substrateL / 116;
            }
            if (kL > 8)
            {
                kpow = Math.Pow((kL + 16) / 116, 3);
            }
            else
            {
                kpow = 0.12841854934601665 * kL / 116;
            }

            // Same curve as the CMY version, with the black coefficients. Here interim falls to 1
            // - kM (0.021777) at tone 100.
            Double kM = 0.978223;
            Double kB = 0.967175 * inkToneValue - 0.01525445 * Math.Pow(inkToneValue, 2) + 0.000091347 * Math.Pow(inkToneValue, 3) - 0.0000003552 * Math.Pow(inkToneValue, 4);

            Double interim = (1 - (kM * ((inkToneValue + kB) / 100.0)));
            Double y = Math.Pow(0.7 + 0.3 * Math.Pow(kpow / substratepow, (1.0 / 3.0)), 3);
            Double dmCut = 1 - (kpow / substratepow);

            if (interim > y)
            {
                dngd = -1.0 * Math.Log10(interim);
            }
            else
            {
                dngd = -1 * Math.Log10(interim - ((dmCut - kM) * Math.Pow((y - interim) / (y - 1 + kM), dmCut / 2 + 1)));
            }

            return (Math.Pow(10, -1.0 * dngd / 3.0) * (substrateL + 16.0) - 16.0);
        }
        /// <summary>The calculate k pd value.</summary>
        /// <param name="substrateL">The substrate l Star value</param>
        /// <param name="kL">The kl star value.</param>
        /// <param name="inkToneValue">The ink tone value.</param>
        /// <returns>The <see cref="double"/>.</returns>
        public Double CalculateKNPD(Double substrateL, Double kL, Double inkToneValue)
        {
            Double dngd = 0;
            Double kpow = 0;
            Double substratepow = 0;
            if (substrateL > 8)
            {
                substratepow = Math.Pow((substrateL + 16.0) / 116.0, 3);
            }
            else
            {
                substratepow = 0.12841854934601665 * substrateL / 116;
            }
            if (kL > 8)
            {
                kpow = Math.Pow((kL + 16.0) / 116.0, 3);
            }
            else
            {
                kpow = 0.12841854934601665 * kL / 116;
            }

            Double kM = 0.978223;
            Double kB = 0.967175 * inkToneValue - 0.01525445 * Math.Pow(inkToneValue, 2) + 0.000091347 * Math.Pow(inkToneValue, 3) - 0.0000003552 * Math.Pow(inkToneValue, 4);

            Double interim = (1 - (kM * ((inkToneValue + kB) / 100.0)));
            Double y = Math.Pow(0.7 + 0.3 * Math.Pow(kpow / substratepow, (1.0 / 3.0)), 3);
            Double dmCut = 1 - (kpow / substratepow);

            if (interim > y)
            {
                dngd = -1.0 * Math.Log10(interim);
            }
            else
            {
                dngd = -1 * Math.Log10(interim - ((dmCut - kM) * Math.Pow((y - interim) / (y - 1 + kM), dmCut / 2 + 1)));
            }

            // Same calculation as CalculateAdjustedKLValue, but it returns the density itself,
            // rounded to three decimals, instead of converting it back to L*.
            return Math.Round(dngd, 3);
        }

        /// <summary>The calculate CMY PD value.</summary>
        /// <param name="substrateL">The substrate l star value.</param>
        /// <param name="cmyL">The cmy l star value.</param>
        /// <param name="inkToneValue">The ink tone value.</param>
        /// <returns>The <see cref="double"/>.</returns>
        public Double CalculateCMYNPD(Double substrateL, Double cmyL, Double inkToneValue)
        {
            Double dngd = 0;
            Double cmypow = 0;
            Double substratepow = 0;
            if (substrateL > 8)
            {
                substratepow = Math.Pow((substrateL + 16.0) / 116.0, 3);
            }
            else
            {
                substratepow = 0.12841854934601665 * substrateL / 116;
            }
            if (cmyL > 8)
            {
                cmypow = Math.Pow((cmyL + 16.0) / 116.0, 3);
            }
            else
            {
                cmypow = 0.12841854934601665 * cmyL / 116;
            }

            Double cmyM = 0.956649;
            Double cmyB = 1.31587 * inkToneValue - 0.0221633 * Math.Pow(inkToneValue, 2) + 0.000132926 * Math.Pow(inkToneValue, 3) - 0.0000004288 * Math.Pow(inkToneValue, 4);

            Double interim = (1 - (cmyM * ((inkToneValue + cmyB) / 100.0)));
            Double y = Math.Pow(0.7 + 0.3 * Math.Pow(cmypow / substratepow, (1.0 / 3.0)), 3);
            Double dmCut = 1 - (cmypow / substratepow);

            if (interim > y)
            {
                dngd = -1.0 * Math.Log10(interim);
            }
            else
            {
                dngd = -1 * Math.Log10(interim - ((dmCut - cmyM) * Math.Pow((y - interim) / (y - 1 + cmyM), dmCut / 2 + 1)));
            }
            // Returns the CMY density rounded to three decimals. It is not converted back to L*.
            return Math.Round(dngd, 3);
        }

        /// <summary>The get target ND from target L value.</summary>
        /// <param name="substrateL">The substrate L star value.</param>
        /// <param name="targetL">The target L star value</param>
        /// <returns>The <see cref="double"/>.</returns>
        public Double GetTargetNDFromTargetLValue(Double substrateL, Double targetL)
        {
            // Uses the cube form only, with no linear branch below L 8. Abs makes the result
            // independent of which side of paper the target lies on. For example, substrate 95 and
            // target 50 give 0.735 - 0.057, about 0.68.
            Double paperdensity = -1.0 * Math.Log10(Math.Pow((substrateL + 16.0) / 116.0, 3));
            return Math.Abs(-1.0 * Math.Log10(Math.Pow((targetL + 16) / 116, 3)) - paperdensity);
        }

        /// <summary>The calculate weighted delta ch value.</summary>
        /// <param name="sampleA">The sample A star value.</param>
        /// <param name="sampleB">The sample B star value.</param>
        /// <param name="targetA">The target A star value.</param>
        /// <param name="targetB">The target B star value.</param>
        /// <param name="inkToneValue">The ink tone value.</param>
        /// <returns>The <see cref="double"/>.</returns>
        public Double CalculateWeightedDeltaChValue(Double sampleA, Double sampleB, Double targetA, Double targetB, Double inkToneValue)
        {
            Double deltach = 0;
            try
            {
                // The weight is 1 up to tone 50 and falls linearly to 0.25 at tone 100. For
                // example, tone 75 gives 1 - 0.375 = 0.625.
                deltach = Math.Sqrt(Math.Pow(sampleA - targetA, 2) + Math.Pow(sampleB - targetB, 2)) * (1.0 - Math.Max(0.0, (inkToneValue - 50.0) / 50.0 * 0.75));
            }
            catch (Exception)
            {
            }

            return deltach;
        }

        /// <summary>The calculate weighted delta L value.</summary>
        /// <param name="sampleL">The sample L star value.</param>
        /// <param name="targetL">The target L star value.</param>
        /// <param name="inkToneValue">The ink tone value.</param>
        /// <returns>The <see cref="double"/>.</returns>
        public Double CalculateWeightedDeltaLValue(Double sampleL, Double targetL, Double inkToneValue)
        {
            Double deltal = 0;
            try
            {
                // Same tone weighting as the delta Ch value: full weight to tone 50, one quarter
                // at tone 100.
                deltal = Math.Abs(sampleL - targetL) * (1.0 - Math.Max(0.0, (inkToneValue - 50.0) / 50.0 * 0.75));
            }
            catch (Exception)
            {
            }

            return deltal;
        }

        #endregion
    }
}
