/*
 * Adjusts a 31-value reflectance spectrum by greedy trial and error until the CIELAB colour it
 * gives under D50_2 comes closer, by DE2000, to a target LAB. CorrectSpectralViaLAB runs up to
 * 2499 passes of 18 fixed perturbations. These are uniform scaling, contrast changes around the
 * spectral peak built by ReverseAndAdjust, and shifts shaped by the three rows of the RGB table.
 * Each perturbation is kept only if it lowers the best difference so far, and otherwise it is
 * reverted. Steps are coarse while that difference exceeds 1 and fine below it. After one pass
 * with no gain the table-based steps grow fourfold, and the next pass with no gain returns the
 * result.
 */
using System;
using System.Collections.Generic;
using AlraLio.ColorMath;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;

namespace ATSIICore.Calculations
{
    public static class SpectralCorrectionClass
    {
        /// <summary>
        /// Size of every working array; the input spectrum must have at least this many entries,
        /// and any beyond it are ignored.
        /// </summary>
        private static readonly int NUM_REFLS = 31;

        /// <summary>
        /// Three rows of 31 values between 0 and 100, read by row index 0, 1 and 2. They are never
        /// added to a spectrum as they stand: CorrectSpectralViaLAB first divides them by f1 or f2
        /// to build small additive step shapes.
        /// </summary>
        private static readonly double[,] RGB = new double[,]
        {
            // 0 - Red
            {
                0.0000000000, 0.0000000000, 0.0000000000, 0.0000000000, 0.0000000000,
                0.0000000000, 0.0000000000, 0.0000000000, 0.0000000000, 0.0000000000,
                0.0000000000, 3.33321470831591, 10.47598288241, 21.0403117465458,
                33.5209387983879, 47.1379638608884, 62.7429069653645, 78.1728485128871,
                90.2285607523199, 95.9513340866021, 100.000000000, 100.000000000,
                100.000000000, 100.000000000, 100.000000000, 100.000000000, 100.000000000,
                100.000000000, 100.000000000, 100.000000000, 100.000000000
            },

            // 1 - Green
            {
                0.200974592415826, 0.877935307919065, 2.14480518178354, 3.87791525457718,
                6.22425652234945, 8.9694587603024, 12.8542924178314, 18.5683919225139,
                25.4265345819881, 34.0037499749333, 46.2005935789199, 60.8359235566607,
                76.3788677883169, 87.7545270419315, 96.4553712876251, 99.4406120279945,
                100.000000000, 95.8100547456234, 87.1251529067319, 77.9478412577456,
                66.0096857641326, 52.9371127198348, 39.911865562396, 28.424910261295,
                18.0307618264584, 10.7920067379229, 6.04417751218241, 3.18852146710249,
                1.59475204042754, 0.776946678163916, 0.372765556379971
            },

            // 2 - Blue
            {
                98.0000000000, 100.000000000, 100.000000000, 100.000000000, 100.000000000,
                96.0000000000, 87.4959895728895, 66.04972929617, 38.7068879085623,
                20.8168237417285, 10.9535793061961, 5.61680368959294, 3.04336274313214,
                1.5265189492681, 0.685582514537798, 0.19991979145779, 0.0000000000,
                0.0000000000, 0.0000000000, 0.0000000000, 0.0000000000, 0.0000000000,
                0.0000000000, 0.0000000000, 0.0000000000, 0.0000000000, 0.0000000000,
                0.0000000000, 0.0000000000, 0.0000000000, 0.0000000000
            }
        };

        /// <summary>
        /// This method corrects the spectrum with more respect towards the LAB values.
        /// This should be called after the CorrectSpectralAndColorRGB if all three, LAB, RGB and density
        /// are desired to be similar to the original.
        /// </summary>
        public static double[] CorrectSpectralViaLAB(List<double> spectrum, CIELABCOORD targetLAB,
            CIELABCOORD originalLAB)
        {
            // f1 makes the coarse shapes used while the best DE2000 is above 1, and f2 makes the
            // fine ones; a table value of 100 becomes 0.05 with f1 and 0.005 with f2.
            int f1 = 2000;
            int f2 = 20000;
            // lowerDivider multiplies the shapes after a pass with no gain, so 0.05 becomes 0.2
            // and 0.005 becomes 0.02. Because fi starts at 1, numIterations allows 2499 passes.
            // With stopTillDifference at 0, the early exit at the end of a pass fires only when
            // the difference is exactly 0.
            int lowerDivider = 4;
            int numIterations = 2500;
            double stopTillDifference = 0;

            // exitIfImproved, when true, ends the search after the first accepted step. reset
            // records that the shapes have already been enlarged, so a later pass with no gain
            // returns instead of enlarging again.
            bool exitIfImproved = false;
            bool reset = false;


            // R, G and B are the coarse shapes of table rows 0, 1 and 2; brightness, darkness and
            // moreSaturation are the fine shapes of the same rows in the same order.
            double[] R = new double[NUM_REFLS];
            double[] G = new double[NUM_REFLS];
            double[] B = new double[NUM_REFLS];

            double[] brightness = new double[NUM_REFLS];
            double[] darkness = new double[NUM_REFLS];
            double[] lessSaturation = new double[NUM_REFLS];
            double[] lessSaturationFine = new double[NUM_REFLS];
            double[] moreSaturation = new double[NUM_REFLS];

            // set the divider values for the precalculated lighter/darker way of this
            for (int i = 0; i < NUM_REFLS; i++)
            {
                R[i] = SpectralCorrectionClass.RGB[0, i] / f1;
                G[i] = SpectralCorrectionClass.RGB[1, i] / f1;
                B[i] = SpectralCorrectionClass.RGB[2, i] / f1;

                brightness[i] = SpectralCorrectionClass.RGB[0, i] / f2;
                darkness[i] = SpectralCorrectionClass.RGB[1, i] / f2;
                moreSaturation[i] = SpectralCorrectionClass.RGB[2, i] / f2;
            }

            // Only the first NUM_REFLS entries are read; a list shorter than that throws
            // ArgumentOutOfRangeException in the seeding loop below. The caller's list is never
            // written to.
            List<double> spectrumIn = new List<double>();

            for (int i = 0; i < spectrum.Count; i++)
                spectrumIn.Add(spectrum[i]);

            // The starting score compares the two LAB arguments and is not computed from spectrum.
            // A perturbation is kept only if its own score beats this figure, so the search treats
            // originalLAB as the colour of the input spectrum.
            var curDif = ColorLib.CalculateDE(targetLAB, originalLAB, EDEType.DE2000);

            var newSpec = new double[NUM_REFLS];
            var newColor = new double[NUM_REFLS];

            // DE_old is the best difference found so far. Diff_old holds DE_old as it stood at the
            // end of the previous pass; its start value of -1 can never equal a DE2000 result, so
            // the first pass is never judged as bringing no gain.
            double DE_old = curDif;
            var Diff_old = -1.0;

            // newSpec is the working candidate, and spec_old is the last accepted spectrum that
            // failed trials revert to. specCor is the result returned; after seeding and after
            // every acceptance it holds the same values as spec_old.
            var spec_old = new double[NUM_REFLS];
            var specCor = new double[NUM_REFLS];


            for (int i = 0; i < NUM_REFLS; i++)
            {
                newSpec[i] = spectrumIn[i];
                spec_old[i] = spectrumIn[i];
                specCor[i] = spectrumIn[i];
            }
            // Each pass runs 18 trials, and every trial has the same shape: perturb newSpec, clamp
            // each value to 0..100, score it against the target, then keep or revert. The coarse
            // or fine branch is chosen from DE_old at each trial, so a pass can switch to fine
            // steps midway once a trial brings the difference to 1 or below.
            for (int fi = 1; fi < numIterations; fi++)
            {
                // 1 step
                // lighter/darker
                if (DE_old > 1)
                {
                    // Step 1 scales every value by 1.1 (coarse) or 1.01 (fine). For example 50
                    // becomes 55 or 50.5, and 95 becomes 104.5 before the clamp cuts it to 100.
                    // Zero values stay zero.
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        double adjust = newSpec[i] / 10;
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + adjust));
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        double adjust = newSpec[i] / 100;
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + adjust));
                    }
                }

                // Scores the candidate by converting it to CIELAB under D50_2 and taking the
                // DE2000 difference from the target.
                curDif = ColorLib.CalculateDE(targetLAB, ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2), EDEType.DE2000);

                // Only a strictly lower difference is accepted; a tie counts as a failure and is
                // reverted.
                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    // Reverting makes the next trial start from the best spectrum rather than from
                    // the failed candidate.
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 2 step
                if (DE_old > 1)
                {
                    // Step 2: ReverseAndAdjust returns each value's distance below the spectrum's
                    // peak divided by 10 (100 when fine), and subtracting it deepens the dips.
                    // With a peak of 80, a value of 30 loses 5 and becomes 25 (fine: 29.5); the
                    // peak itself is unchanged.
                    newColor = ReverseAndAdjust(newSpec, 10);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        double adjust = newColor[i];
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - adjust));
                    }
                }
                else
                {
                    newColor = ReverseAndAdjust(newSpec, 100);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        double adjust = newColor[i];
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - adjust));
                    }
                }

                var newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                // Same keep-or-revert rule as step 1, applied to the score just computed.
                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 3 step    
                if (DE_old > 1)
                {
                    // Step 3 adds the same distance-from-peak amount instead, lifting dips toward
                    // the peak: with a peak of 80, 30 becomes 35 (fine: 30.5).
                    newColor = ReverseAndAdjust(newSpec, 10);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        double adjust = newColor[i];
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + adjust));
                    }
                }
                else
                {
                    newColor = ReverseAndAdjust(newSpec, 100);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        double adjust = newColor[i];
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + adjust));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 4 step
                if (DE_old > 1)
                {
                    // Step 4 scales every value by 0.9 (coarse) or 0.99 (fine): 50 becomes 45 or
                    // 49.5.
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        double adjust = newSpec[i] / 10;
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - adjust));
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        double adjust = newSpec[i] / 100;
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - adjust));
                    }
                }

                curDif = ColorLib.CalculateDE(targetLAB, ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2), EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 5
                if (DE_old > 1)
                {
                    // Steps 5 and 6 add and then subtract the lessSaturation arrays, choosing the
                    // coarse or fine array by the same DE threshold.
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + lessSaturation[i]));
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + lessSaturationFine[i]));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 6
                if (DE_old > 1)
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - lessSaturation[i]));
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - lessSaturationFine[i]));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 7
                if (DE_old > 1)
                {
                    // Step 7 adds the row-0 shape, which raises samples by up to 0.05 per trial
                    // (0.005 fine) where the table row holds 100 and leaves untouched the samples
                    // where it holds 0.
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + R[i]));
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + brightness[i]));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 8
                if (DE_old > 1)
                {
                    // Step 8 applies ReverseAndAdjust to the shape itself with divisor 1, which
                    // gives its complement: the shape's maximum minus each entry. For row 0 coarse
                    // this is 0.05 where the table holds 0 and 0 where it holds 100, and
                    // subtracting it lowers the samples that step 7 leaves alone.
                    newColor = ReverseAndAdjust(R, 1);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - newColor[i]));
                    }
                }
                else
                {
                    newColor = ReverseAndAdjust(brightness, 1);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - newColor[i]));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 9
                if (DE_old > 1)
                {
                    // Step 9 adds that same complement, raising the samples that step 8 lowered.
                    newColor = ReverseAndAdjust(R, 1);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + newColor[i]));
                    }
                }
                else
                {
                    newColor = ReverseAndAdjust(brightness, 1);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + newColor[i]));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 10
                if (DE_old > 1)
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        // Step 10 subtracts the row-0 shape, the reverse of step 7.
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - R[i]));
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - brightness[i]));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 11
                if (DE_old > 1)
                {
                    // Steps 11 to 14 repeat the pattern of steps 7 to 10 with table row 1 (G
                    // coarse, darkness fine). Its single peak of 100 gives the largest plain shift
                    // in the middle of the spectrum, while its complement is largest toward both
                    // ends.
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + G[i]));
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + darkness[i]));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 12
                if (DE_old > 1)
                {
                    // The complement of row 1 is close to its maximum at the first and last
                    // samples, because the table is near 0 there.
                    newColor = ReverseAndAdjust(G, 1);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - newColor[i]));
                    }
                }
                else
                {
                    newColor = ReverseAndAdjust(darkness, 1);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - newColor[i]));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 13
                if (DE_old > 1)
                {
                    newColor = ReverseAndAdjust(G, 1);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + newColor[i]));
                    }
                }
                else
                {
                    newColor = ReverseAndAdjust(darkness, 1);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + newColor[i]));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 14
                if (DE_old > 1)
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        // Step 14 subtracts the row-1 shape, the reverse of step 11.
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - G[i]));
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - darkness[i]));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 15
                if (DE_old > 1)
                {
                    // Steps 15 to 18 repeat the pattern with table row 2 (B coarse, moreSaturation
                    // fine). That row is high at the low indices and 0 from about the middle
                    // onward, so its plain shift acts on the first part of the spectrum and its
                    // complement on the rest.
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + B[i]));
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + moreSaturation[i]));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 16
                if (DE_old > 1)
                {
                    // The complement of row 2 is 0 where the table holds 100 and equals the full
                    // shape maximum where the table holds 0.
                    newColor = ReverseAndAdjust(B, 1);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - newColor[i]));
                    }
                }
                else
                {
                    newColor = ReverseAndAdjust(moreSaturation, 1);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - newColor[i]));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 17
                if (DE_old > 1)
                {
                    newColor = ReverseAndAdjust(B, 1);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + newColor[i]));
                    }
                }
                else
                {
                    newColor = ReverseAndAdjust(moreSaturation, 1);
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] + newColor[i]));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                    if (exitIfImproved)
                    {
                        break;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // 18
                if (DE_old > 1)
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        // Step 18 subtracts the row-2 shape and is the last trial of the pass.
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - B[i]));
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = Math.Max(0, Math.Min(100, newSpec[i] - moreSaturation[i]));
                    }
                }

                newDm = ColorLib.ReflToCIELab(newSpec, EIllumObs.D50_2);
                curDif = ColorLib.CalculateDE(targetLAB, newDm, EDEType.DE2000);

                if (curDif < DE_old)
                {
                    DE_old = curDif;
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        // An acceptance here, as in the other steps, changes DE_old and so keeps
                        // the end-of-pass check from treating this pass as one with no gain.
                        specCor[i] = newSpec[i];
                        spec_old[i] = newSpec[i];
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        newSpec[i] = spec_old[i];
                    }
                }

                // DE_old equal to Diff_old means no trial in this pass was accepted. On the first
                // such pass the shapes are rebuilt from the table at four times their starting
                // size, so the factor never compounds; on the next such pass the search returns.
                // Steps 1 to 4 do not change size. For example, if a pass ends at 0.8 with
                // Diff_old also 0.8, the shapes are enlarged, and if the following pass ends at
                // 0.8 again, specCor is returned.
                if (Diff_old == DE_old)
                {
                    if (reset)
                    {
                        return specCor;
                    }

                    // Recomputes from the table instead of multiplying the current arrays; the
                    // result is the same only because this branch runs once.
                    for (int i = 0; i < NUM_REFLS; i++)
                    {
                        R[i] = (SpectralCorrectionClass.RGB[0, i] / f1) * lowerDivider;
                        G[i] = (SpectralCorrectionClass.RGB[1, i] / f1) * lowerDivider;
                        B[i] = (SpectralCorrectionClass.RGB[2, i] / f1) * lowerDivider;
                        brightness[i] = (SpectralCorrectionClass.RGB[0, i] / f2) * lowerDivider;
                        darkness[i] = (SpectralCorrectionClass.RGB[1, i] / f2) * lowerDivider;
                        moreSaturation[i] = (SpectralCorrectionClass.RGB[2, i] / f2) * lowerDivider;
                    }
                    reset = true;
                }
                else
                {
                    // Diff_old is updated only after a pass that improved, so it always holds the
                    // best difference at the end of the most recent pass.
                    Diff_old = DE_old;
                }

                // DE2000 is not negative, so this exit fires only when the target is matched
                // exactly.
                if (DE_old <= stopTillDifference)
                {
                    break;
                }
            }

            // Reached after the last pass or a break. The result is the best accepted spectrum, or
            // an unchanged copy of the first 31 input values if no trial was ever accepted.
            return specCor;
        }

        /// <summary>
        /// Builds a new array of each value's distance below the largest value, divided by devisor;
        /// the input array is not modified. Because m starts at 0 and only grows, every result is 0
        /// or more, and an all-zero input gives all zeros. Only the first NUM_REFLS entries are
        /// read. The callers pass only 10, 100 or 1 as the divisor.
        /// </summary>
        private static double[] ReverseAndAdjust(double[] spec, double devisor)
        {
            var m = 0.0;
            for (int i = 0; i < NUM_REFLS; i++)
            {
                m = Math.Max(m, spec[i]);
            }

            var newColor = new double[NUM_REFLS];
            for (int i = 0; i < NUM_REFLS; i++)
            {
                // Example: with spec {20, 80, 50} and devisor 10, m is 80 and the result is {6, 0,
                // 3}.
                newColor[i] = (m - spec[i]) / devisor;
            }

            return newColor;
        }
    }
}
