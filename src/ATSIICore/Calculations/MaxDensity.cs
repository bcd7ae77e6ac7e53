/*
 * Finds the peak spectral density of a 31-point reflectance curve, or reads its density at one
 * listed wavelength. Both public methods first reject input whose mean is above 1.
 * ComputeDensities then smooths the curve with a 0.22/0.56/0.22 window, lifts non-positive values,
 * trims the result to the 27 points matching Wld and converts reflectance to density.
 * DensityAtPeakWavelength measures slopes over two steps and prefers points where both slopes are
 * under tolerance. Among the candidates it returns the highest density, breaking ties by the
 * flattest density slope. No state is kept, so each call recomputes everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ATSIICore.Calculations
{
    public static class MaxDensity
    {
        // Maximum spectral density difference tolerances
        private const Double Drsl = 0.01;
        /// <summary>
        /// Ddsl bounds the density slope (diffDd) and Drsl the reflectance slope (diffShd); a point
        /// counts as flat only when both are below their limits.
        /// </summary>
        private const Double Ddsl = 0.015;

        // Replacement value for diverging densities
        private const Double Reps = 0.000001;

        private const Int32 NumWavelengths = 31;
        /// <summary>
        /// Nwld is what is left of the 31 points after dropping two at each end, one entry per Wld
        /// value.
        /// </summary>
        private const Int32 Nwld = 27;

        private static readonly Int32[] Wld =
        {
            420, 430, 440, 450, 460,
            470, 480, 490, 500, 510,
            520, 530, 540, 550, 560,
            570, 580, 590, 600, 610,
            620, 630, 640, 650, 660,
            670, 680
        };

        /// <summary>
        /// Calculates spectral density at the given wavelength
        /// Note Wlpi - is a fine wavelength(of 10 nm increments)
        /// </summary>
        public static Double CalcMaxDensityAtWavelength(Double[] Rr, Int32 Wlpi)
        {
            VerifyProperScale(Rr);
            // Only exact Wld entries pass, so 425 or 700 throws.
            if (!Wld.Contains(Wlpi))
            {
                throw new ArgumentException("Invalid wavelength", "Wlpi");
            }
            var densityData = ComputeDensities(Rr);
            // Dd is aligned with Wld, so Wlpi 450 reads Dd[3].
            var valueAtWavelength = densityData.Dd[Array.IndexOf(Wld, Wlpi)];
            return valueAtWavelength;
        }

        /// <summary>
        /// Calculates max spectral density and its wavelength
        /// </summary>
        /// <exception cref="ArgumentException">Thrown if 31 reflections aren't provided</exception>
        public static MaxDensityWL CalcMaxDensity(Double[] Rr)
        {
            VerifyProperScale(Rr);
            var Densities = ComputeDensities(Rr);
            var Ri = Densities.Ri;
            var Rd = Densities.Rd;
            var Dd = Densities.Dd;
            var Di = Densities.Di;
            return DensityAtPeakWavelength(Ri, Di, Rd, Dd);
        }

        /// <summary>
        /// Computes Ri, Rd, Dd, and Di density values given a Rr input
        /// </summary>
        private static ComputeDensitiesData ComputeDensities(Double[] Rr)
        {
            if (Rr.Length != NumWavelengths)
            {
                throw new ArgumentException("Invalid refls length, only 31 refls supported", "refls");
            }

            // The window below reads Refls[2] and Refls[34], so the first and last reflectances
            // repeat there in place of missing neighbours.
            var Refls = new Double[37];
            Refls[0] = Refls[1] = Refls[2] = Rr[0];
            Refls[34] = Refls[35] = Refls[36] = Rr[30];

            for (var i = 0; i < NumWavelengths; i++)
            {
                Refls[3 + i] = Rr[i];
            }

            // Luminal reflectance (compute luminosity mask)
            var Ri = new Double[NumWavelengths];

            // Calculate luminosity mask 
            var K = new[] { 0.22, 0.56, 0.22 };
            for (int i = 0, j = 2; i < NumWavelengths; i++, j++)
            {
                // Ri[i] = 0.22·Rr[i-1] + 0.56·Rr[i] + 0.22·Rr[i+1], with the ends clamped; the
                // weights sum to 1, so a flat curve at 0.5 stays 0.5.
                Ri[i] = Refls[j] * K[0] + Refls[j + 1] * K[1] + Refls[j + 2] * K[2];
            }

            for (var i = 0; i < NumWavelengths; i++)
            {
                if (Ri[i] <= 0)
                {
                    // This keeps log10 finite: a lifted point gets density 6 instead of infinity
                    // or NaN.
                    Ri[i] = Reps;
                }
            }

            // Ri[2..28] is kept, so Rd[k] pairs with Wld[k] and with diffDd[k].
            var Rd = Ri.Skip(2).Take(Nwld).ToArray();

            // Density is -log10 of reflectance; 0.1 gives 1.0, so the lowest Rd is the highest Dd.
            var Dd = Rd.Select(r => (Math.Log10(r) * -1)).ToArray();

            var Di = Ri.Select(r => (Math.Log10(r) * -1)).ToArray();

            return new ComputeDensitiesData(Ri, Rd, Dd, Di);
        }

        /// <summary>
        /// Computes density at peak wavelength
        /// </summary>
        private static MaxDensityWL DensityAtPeakWavelength(Double[] Ri, Double[] Di, Double[] Rd, Double[] Dd)
        {
            // Determine if there are any diverging densities
            var diffShd = new Double[Nwld];
            var diffDd = new Double[Nwld];
            // i = j + 2 is the Ri point behind Rd[j], and i-2 and i+2 stay within 0..30.
            for (int i = 2, j = 0; i < 29; i++, j++)
            {
                // Each slope is a change across two steps divided by 20 (two 10 nm steps); the
                // larger of the backward and forward slopes is kept.
                var tmp1 = Math.Abs(Ri[i] - Ri[i - 2]) / 20.0;
                var tmp2 = Math.Abs(Ri[i + 2] - Ri[i]) / 20.0;
                diffShd[j] = Math.Max(tmp1, tmp2);
                tmp1 = Math.Abs(Di[i] - Di[i - 2]) / 20.0;
                tmp2 = Math.Abs(Di[i + 2] - Di[i]) / 20.0;
                diffDd[j] = Math.Max(tmp1, tmp2);
            }

            // Check for minimum slope anomalies
            var ind1 = new List<Int32>();
            for (var i = 0; i < Nwld; i++)
            {
                // Example: Ri of 0.30, 0.20 and 0.19 give a diffShd of 0.005, and densities of
                // 0.523, 0.699 and 0.721 give a diffDd of 0.0088, so the point qualifies.
                if (diffDd[i] < Ddsl && diffShd[i] < Drsl)
                {
                    ind1.Add(i);
                }
            }
            Double DdK;
            Int32 Wlk;
            // With no flat point, every wavelength is a candidate; otherwise only the flat ones
            // are.
            if (!ind1.Any())
            {
                var indips = IndexesOfMins(Rd);
                var multK = indips.Count;
                if (multK > 1)
                {
                    // cinds is a position within indips, not an Rd index, which is why the lookup
                    // is nested.
                    var cinds = IndexOfMinIndexes(diffDd, indips);
                    DdK = Dd[indips[cinds]]; // chose max spectral density
                    Wlk = Wld[indips[cinds]];
                }
                else
                {
                    DdK = Dd[indips[0]];
                    Wlk = Wld[indips[0]];
                }
            }
            else
            {
                // The filtered lists keep ind1's order, so one position addresses all four alike.
                var filterRd = BuildListFromIndexes(Rd, ind1);
                var filterDd = BuildListFromIndexes(Dd, ind1);
                var filterWld = BuildListFromIndexes(Wld, ind1);
                var filterDiffDd = BuildListFromIndexes(diffDd, ind1);

                var indips = IndexesOfMins(filterRd.ToArray());
                var multK = indips.Count;
                if (multK > 1)
                {
                    var cinds = IndexOfMinIndexes(filterDiffDd.ToArray(), indips);
                    DdK = filterDd[indips[cinds]]; // chose max spectral density
                    Wlk = filterWld[indips[cinds]];
                }
                else
                {
                    DdK = filterDd[indips[0]];
                    Wlk = filterWld[indips[0]];
                }
            }

            return new MaxDensityWL(DdK, Wlk);
        }

        private static List<Int32> IndexesOfMins(Double[] Rd)
        {
            // Min returns one of the values, so at least one index is found and indips[0] is
            // always valid.
            Double minValue = Rd.Min();
            var indexes = new List<Int32>();
            for (var index = 0; index < Rd.Length; index++)
            {
                if (Rd[index] == minValue)
                {
                    indexes.Add(index);
                }
            }
            return indexes;
        }

        private static Int32 IndexOfMinIndexes(Double[] DiffDd, List<Int32> ind1)
        {
            var u = BuildListFromIndexes(DiffDd, ind1);
            double minValue = u.Min();
            // On a tie the first position wins; the result indexes the list passed in, not DiffDd.
            return u.IndexOf(minValue);
        }

        private static List<T> BuildListFromIndexes<T>(T[] source, List<Int32> indexes)
        {
            return indexes.Select(t => source[t]).ToList();
        }

        private static void VerifyProperScale(Double[] refls)
        {
            // Only the mean is tested: percent data averaging 45 fails, while single values above
            // 1 pass if the mean stays at or below 1.
            if (refls.Average() > 1.0)
            {
                throw new ApplicationException("The input reflectances must be on a 0 to 1 scale.");
            }
        }
    }
}
