// Stand-in for the vendor library AlraLio.ColorMath: ColorLib, the colour calculations of the press-side
// product. Reflectances are in percent (0..100), 31 bands 400..700 nm (or 36 bands 380..730 nm) at 10 nm.
// Lab from spectra (CIE 15 weighting for the illuminant/observer), ISO 5-3 densities, the CIE colour
// differences (dE76, dE94, CMC(l:c), CIEDE2000), L*C*h, ISO 2470 brightness, Murray-Davies / Yule-Nielsen dot
// area, Preucil trap, print contrast, Preucil hue error and grayness, and the spectral Neugebauer/Demichel
// estimate of tints and overprints from the solid inks and the paper.
using System;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;

namespace AlraLio.ColorMath
{
    public static class ColorLib
    {
        // ISO 2470 (R457) brightness weighting at 400..510 nm, 10 nm.
        private static readonly double[] _brightnessWeights = { 1.0, 6.7, 18.2, 34.5, 57.6, 82.5, 100.0, 88.7, 53.2, 20.5, 4.9, 0.8 };

        private static readonly double[] _labWhiteD50 = { 96.422, 100.0, 82.521 };

        #region Colorimetry

        public static CIELABCOORD ReflToCIELab(double[] dRefls, EIllumObs eIllumObs)
        {
            bool b10Degree;
            ECieIlluminant eIlluminant = CieTables.GetIlluminant(eIllumObs, out b10Degree);
            double[] dXYZ = new double[3];
            double[] dWhite = new double[3];
            CieTables.ReflToXYZ(dRefls, eIlluminant, b10Degree, dXYZ, dWhite);
            return CieTables.XYZToLab(dXYZ, dWhite);
        }

        public static CIELCHCOORD CIELabToCIELCh(ref CIELABCOORD lab)
        {
            double dC = Math.Sqrt(lab.a * lab.a + lab.b * lab.b);
            return new CIELCHCOORD(lab.L, dC, HueDegrees(lab.a, lab.b));
        }

        public static DENSITYSTRUCT ReflToDensities(double[] dRefls, double[] dPaper, EDensityStatus eDensityStatus)
        {
            if (dRefls == null)
            {
                throw new ArgumentNullException("dRefls");
            }
            if (dPaper != null && dPaper.Length != dRefls.Length)
            {
                throw new ArgumentException("Paper reflectances must have as many bands as the sample", "dPaper");
            }
            DENSITYSTRUCT density = new DENSITYSTRUCT();
            density.c = DensityTables.Density(dRefls, dPaper, DensityTables.GetWeights(eDensityStatus, 0));
            density.m = DensityTables.Density(dRefls, dPaper, DensityTables.GetWeights(eDensityStatus, 1));
            density.y = DensityTables.Density(dRefls, dPaper, DensityTables.GetWeights(eDensityStatus, 2));
            density.v = DensityTables.Density(dRefls, dPaper, DensityTables.GetWeights(eDensityStatus, 3));
            return density;
        }

        // ISO brightness (R457, percent) of reflectances in percent.
        public static bool ReflToBrightness(double[] dRefls, ref double dBrightness)
        {
            if (dRefls == null || (dRefls.Length != 31 && dRefls.Length != 36))
            {
                return false;
            }
            int iOffset = dRefls.Length == 31 ? 0 : 2; // index of 400 nm
            double dSum = 0;
            double dSumW = 0;
            for (int i = 0; i < _brightnessWeights.Length; i++)
            {
                dSum += _brightnessWeights[i] * dRefls[iOffset + i];
                dSumW += _brightnessWeights[i];
            }
            dBrightness = dSum / dSumW;
            return true;
        }

        #endregion

        #region Colour differences

        // The first colour is the standard (reference) where a formula is not symmetric (dE94, CMC).
        public static double CalculateDE(CIELABCOORD labStandard, CIELABCOORD labTrial, EDEType eDEType, double dKL = 1.0, double dKC = 1.0, double dKH = 1.0)
        {
            switch (eDEType)
            {
                case EDEType.CIE76:
                    return LabToDELab(ref labTrial, ref labStandard);
                case EDEType.CIE94:
                    return LabToDE94(ref labTrial, ref labStandard, dKL, dKC);
                case EDEType.CMC:
                    return LabToDEcmc(ref labTrial, ref labStandard, dKL, dKC);
                case EDEType.CIE2000:
                    return LabToDE2000(ref labTrial, ref labStandard, dKL, dKC, dKH);
                default:
                    throw new ArgumentException("Unsupported delta E type: " + eDEType, "eDEType");
            }
        }

        public static double CalculateDE(double[] dReflsStandard, double[] dReflsTrial, EIllumObs eIllumObs, EDEType eDEType, double dKL, double dKC, double dKH)
        {
            return CalculateDE(ReflToCIELab(dReflsStandard, eIllumObs), ReflToCIELab(dReflsTrial, eIllumObs), eDEType, dKL, dKC, dKH);
        }

        public static double LabToDELab(ref CIELABCOORD labTrial, ref CIELABCOORD labStandard)
        {
            double dL = labTrial.L - labStandard.L;
            double dA = labTrial.a - labStandard.a;
            double dB = labTrial.b - labStandard.b;
            return Math.Sqrt(dL * dL + dA * dA + dB * dB);
        }

        public static double LabToDE94(ref CIELABCOORD labTrial, ref CIELABCOORD labStandard, double dKL, double dKC)
        {
            double dC1 = Math.Sqrt(labStandard.a * labStandard.a + labStandard.b * labStandard.b);
            double dC2 = Math.Sqrt(labTrial.a * labTrial.a + labTrial.b * labTrial.b);
            double dDL = labTrial.L - labStandard.L;
            double dDC = dC2 - dC1;
            double dDH2 = DeltaH2(labTrial, labStandard, dDC);
            double dSC = 1.0 + 0.045 * dC1;
            double dSH = 1.0 + 0.015 * dC1;
            double dTL = dDL / dKL;
            double dTC = dDC / (dKC * dSC);
            return Math.Sqrt(dTL * dTL + dTC * dTC + dDH2 / (dSH * dSH));
        }

        public static double LabToDEcmc(ref CIELABCOORD labTrial, ref CIELABCOORD labStandard, double dL, double dC)
        {
            double dL1 = labStandard.L;
            double dC1 = Math.Sqrt(labStandard.a * labStandard.a + labStandard.b * labStandard.b);
            double dC2 = Math.Sqrt(labTrial.a * labTrial.a + labTrial.b * labTrial.b);
            double dH1 = HueDegrees(labStandard.a, labStandard.b);
            double dDL = labTrial.L - dL1;
            double dDC = dC2 - dC1;
            double dDH2 = DeltaH2(labTrial, labStandard, dDC);

            double dSL = dL1 < 16.0 ? 0.511 : 0.040975 * dL1 / (1.0 + 0.01765 * dL1);
            double dSC = 0.0638 * dC1 / (1.0 + 0.0131 * dC1) + 0.638;
            double dC14 = dC1 * dC1 * dC1 * dC1;
            double dF = Math.Sqrt(dC14 / (dC14 + 1900.0));
            double dT = (dH1 >= 164.0 && dH1 <= 345.0)
                ? 0.56 + Math.Abs(0.2 * Math.Cos(Rad(dH1 + 168.0)))
                : 0.36 + Math.Abs(0.4 * Math.Cos(Rad(dH1 + 35.0)));
            double dSH = dSC * (dF * dT + 1.0 - dF);
            double dTL = dDL / (dL * dSL);
            double dTC = dDC / (dC * dSC);
            return Math.Sqrt(dTL * dTL + dTC * dTC + dDH2 / (dSH * dSH));
        }

        // CIEDE2000 (CIE 142-2001).
        public static double LabToDE2000(ref CIELABCOORD labTrial, ref CIELABCOORD labStandard, double dKL, double dKC, double dKH)
        {
            double dL1 = labStandard.L, dA1 = labStandard.a, dB1 = labStandard.b;
            double dL2 = labTrial.L, dA2 = labTrial.a, dB2 = labTrial.b;

            double dC1 = Math.Sqrt(dA1 * dA1 + dB1 * dB1);
            double dC2 = Math.Sqrt(dA2 * dA2 + dB2 * dB2);
            double dCBar = (dC1 + dC2) / 2.0;
            double dCBar7 = Math.Pow(dCBar, 7);
            double dG = 0.5 * (1.0 - Math.Sqrt(dCBar7 / (dCBar7 + Math.Pow(25.0, 7))));
            double dA1p = (1.0 + dG) * dA1;
            double dA2p = (1.0 + dG) * dA2;
            double dC1p = Math.Sqrt(dA1p * dA1p + dB1 * dB1);
            double dC2p = Math.Sqrt(dA2p * dA2p + dB2 * dB2);
            double dH1p = (dA1p == 0 && dB1 == 0) ? 0 : HueDegrees(dA1p, dB1);
            double dH2p = (dA2p == 0 && dB2 == 0) ? 0 : HueDegrees(dA2p, dB2);

            double dDLp = dL2 - dL1;
            double dDCp = dC2p - dC1p;
            double dDhp = 0;
            if (dC1p * dC2p != 0)
            {
                dDhp = dH2p - dH1p;
                if (dDhp > 180.0)
                {
                    dDhp -= 360.0;
                }
                else if (dDhp < -180.0)
                {
                    dDhp += 360.0;
                }
            }
            double dDHp = 2.0 * Math.Sqrt(dC1p * dC2p) * Math.Sin(Rad(dDhp / 2.0));

            double dLBarp = (dL1 + dL2) / 2.0;
            double dCBarp = (dC1p + dC2p) / 2.0;
            double dHBarp = dH1p + dH2p;
            if (dC1p * dC2p != 0)
            {
                if (Math.Abs(dH1p - dH2p) <= 180.0)
                {
                    dHBarp = (dH1p + dH2p) / 2.0;
                }
                else if (dH1p + dH2p < 360.0)
                {
                    dHBarp = (dH1p + dH2p + 360.0) / 2.0;
                }
                else
                {
                    dHBarp = (dH1p + dH2p - 360.0) / 2.0;
                }
            }

            double dT = 1.0 - 0.17 * Math.Cos(Rad(dHBarp - 30.0)) + 0.24 * Math.Cos(Rad(2.0 * dHBarp))
                        + 0.32 * Math.Cos(Rad(3.0 * dHBarp + 6.0)) - 0.20 * Math.Cos(Rad(4.0 * dHBarp - 63.0));
            double dDTheta = 30.0 * Math.Exp(-Math.Pow((dHBarp - 275.0) / 25.0, 2));
            double dCBarp7 = Math.Pow(dCBarp, 7);
            double dRC = 2.0 * Math.Sqrt(dCBarp7 / (dCBarp7 + Math.Pow(25.0, 7)));
            double dL50 = (dLBarp - 50.0) * (dLBarp - 50.0);
            double dSL = 1.0 + 0.015 * dL50 / Math.Sqrt(20.0 + dL50);
            double dSC = 1.0 + 0.045 * dCBarp;
            double dSH = 1.0 + 0.015 * dCBarp * dT;
            double dRT = -Math.Sin(Rad(2.0 * dDTheta)) * dRC;

            double dTL = dDLp / (dKL * dSL);
            double dTC = dDCp / (dKC * dSC);
            double dTH = dDHp / (dKH * dSH);
            return Math.Sqrt(dTL * dTL + dTC * dTC + dTH * dTH + dRT * dTC * dTH);
        }

        private static double DeltaH2(CIELABCOORD lab1, CIELABCOORD lab2, double dDC)
        {
            double dA = lab1.a - lab2.a;
            double dB = lab1.b - lab2.b;
            return Math.Max(0.0, dA * dA + dB * dB - dDC * dDC);
        }

        private static double HueDegrees(double dA, double dB)
        {
            double dH = Math.Atan2(dB, dA) * 180.0 / Math.PI;
            return dH < 0 ? dH + 360.0 : dH;
        }

        private static double Rad(double dDegrees)
        {
            return dDegrees * Math.PI / 180.0;
        }

        #endregion

        #region Densitometry

        // Print contrast (ISO 12647) in percent: (D solid - D tint) / D solid.
        public static bool DensityToPrintContrast(double dSolid, double dTint, ref double dPrintContrast)
        {
            if (dSolid <= 0)
            {
                return false;
            }
            dPrintContrast = (dSolid - dTint) / dSolid * 100.0;
            return true;
        }

        // Preucil apparent trap in percent: (D overprint - D first-down ink) / D second-down ink, all densities
        // taken through the filter of the second-down ink, paper already subtracted.
        public static bool DensityToTrap(double dOverprint, double dSecondInk, double dFirstInk, ref double dTrap)
        {
            if (dSecondInk <= 0)
            {
                return false;
            }
            dTrap = (dOverprint - dFirstInk) / dSecondInk * 100.0;
            return true;
        }

        // Dot area in percent from paper-relative densities: Murray-Davies for a factor of 1, Yule-Nielsen with
        // n = dCompensationFactor otherwise.
        public static bool DensityToDotArea(double dSolid, double dTint, double dCompensationFactor, ref double dDotArea)
        {
            double dN = dCompensationFactor > 0 ? dCompensationFactor : 1.0;
            if (dSolid <= 0)
            {
                return false;
            }
            double dDenominator = 1.0 - Math.Pow(10.0, -dSolid / dN);
            if (dDenominator <= 0)
            {
                return false;
            }
            dDotArea = (1.0 - Math.Pow(10.0, -dTint / dN)) / dDenominator * 100.0;
            return true;
        }

        // Preucil (GATF) hue error and grayness in percent from the red, green and blue filter densities:
        // hue error = (M - L) / (H - L), grayness = L / H, with H, M, L the highest, middle and lowest density.
        public static bool DensityToHueGray(double dCyan, double dMagenta, double dYellow, ref double dGrayness, ref double dHueError)
        {
            double[] dValues = { dCyan, dMagenta, dYellow };
            Array.Sort(dValues);
            double dLow = dValues[0];
            double dMid = dValues[1];
            double dHigh = dValues[2];
            if (dHigh <= 0)
            {
                return false;
            }
            dGrayness = dLow / dHigh * 100.0;
            dHueError = dHigh - dLow > 0 ? (dMid - dLow) / (dHigh - dLow) * 100.0 : 0.0;
            return true;
        }

        #endregion

        #region Tint and overprint estimation

        // Spectral Neugebauer with Demichel weights: the inks at their tint percentages over the paper.
        public static double[] EstimateRefls(int iDim, double[][] dInkRefls, int[] iPercents, double[] dPaperRefls)
        {
            return Neugebauer(iDim, dInkRefls, iPercents, dPaperRefls, 1.0);
        }

        // As EstimateRefls, with the Yule-Nielsen correction (n = 2) for the optical dot gain a viewer sees, for
        // the colour shown on screen.
        public static double[] EstimateReflsForBestColor(int iDim, double[][] dInkRefls, int[] iPercents, double[] dPaperRefls)
        {
            return Neugebauer(iDim, dInkRefls, iPercents, dPaperRefls, 2.0);
        }

        // The same estimate done on tristimulus values when only L*a*b* of the inks and the paper are known.
        public static CIELABCOORD EstimateColor(int iDim, CIELABCOORD[] inkLabs, int[] iPercents, ref CIELABCOORD whitePoint)
        {
            if (inkLabs == null || iPercents == null || inkLabs.Length < iDim || iPercents.Length < iDim)
            {
                throw new ArgumentException("Ink colours and percentages must be given for every ink");
            }
            double[][] dInks = new double[iDim][];
            for (int i = 0; i < iDim; i++)
            {
                dInks[i] = CieTables.LabToXYZ(inkLabs[i], _labWhiteD50);
            }
            double[] dPaper = CieTables.LabToXYZ(whitePoint, _labWhiteD50);
            double[] dXYZ = Neugebauer(iDim, dInks, iPercents, dPaper, 1.0);
            return CieTables.XYZToLab(dXYZ, _labWhiteD50);
        }

        private static double[] Neugebauer(int iDim, double[][] dInkRefls, int[] iPercents, double[] dPaperRefls, double dN)
        {
            if (dPaperRefls == null)
            {
                throw new ArgumentNullException("dPaperRefls");
            }
            if (dInkRefls == null || iPercents == null || dInkRefls.Length < iDim || iPercents.Length < iDim || iDim < 1)
            {
                throw new ArgumentException("Ink reflectances and percentages must be given for every ink");
            }
            int iBands = dPaperRefls.Length;
            for (int i = 0; i < iDim; i++)
            {
                if (dInkRefls[i] == null || dInkRefls[i].Length != iBands)
                {
                    throw new ArgumentException("Ink " + i + " has no reflectances of the paper's length");
                }
            }
            double[] dResult = new double[iBands];
            int iCombinations = 1 << iDim;
            for (int iBand = 0; iBand < iBands; iBand++)
            {
                double dPaper = Math.Max(dPaperRefls[iBand], 1e-6);
                double dSum = 0;
                for (int iSet = 0; iSet < iCombinations; iSet++)
                {
                    double dWeight = 1.0;
                    double dPrimary = dPaper;
                    for (int i = 0; i < iDim; i++)
                    {
                        double dArea = Math.Min(Math.Max(iPercents[i] / 100.0, 0.0), 1.0);
                        if ((iSet & (1 << i)) != 0)
                        {
                            dWeight *= dArea;
                            dPrimary *= Math.Max(dInkRefls[i][iBand], 0.0) / dPaper;
                        }
                        else
                        {
                            dWeight *= 1.0 - dArea;
                        }
                    }
                    dSum += dWeight * Math.Pow(dPrimary, 1.0 / dN);
                }
                dResult[iBand] = Math.Pow(dSum, dN);
            }
            return dResult;
        }

        #endregion
    }
}
