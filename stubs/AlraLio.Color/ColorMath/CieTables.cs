// Stand-in for the vendor library AlraLio.ColorMath: the CIE data behind its colorimetry (colour matching
// functions, illuminant spectra) and the spectra -> XYZ -> L*a*b* computation for an illuminant/observer pair.
// Tables are typed in from the CIE publications (CIE 15) at 10 nm from 380 nm to 730 nm; the fluorescent
// illuminants are typed at 5 nm and folded to 10 nm with a triangular band pass so their mercury lines keep
// their energy. D50/D65/D75 are built from the CIE daylight basis S0, S1, S2 and the daylight locus formula.
using System;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;

namespace AlraLio.ColorMath
{
    internal enum ECieIlluminant
    {
        A,
        C,
        D50,
        D65,
        D75,
        F2,
        F7,
        F11,
        F12,
    }

    internal static class CieTables
    {
        public const int FirstWavelength = 380;
        public const int Step = 10;
        public const int Count = 36; // 380..730

        // CIE 1931 2 degree observer x, y, z at 380..730 nm.
        private static readonly double[,] _cmf2 =
        {
            { 0.001368, 0.000039, 0.006450 }, { 0.004243, 0.000120, 0.020050 }, { 0.014310, 0.000396, 0.067850 },
            { 0.043510, 0.001210, 0.207400 }, { 0.134380, 0.004000, 0.645600 }, { 0.283900, 0.011600, 1.385600 },
            { 0.348280, 0.023000, 1.747060 }, { 0.336200, 0.038000, 1.772110 }, { 0.290800, 0.060000, 1.669200 },
            { 0.195360, 0.090980, 1.287640 }, { 0.095640, 0.139020, 0.812950 }, { 0.032010, 0.208020, 0.465180 },
            { 0.004900, 0.323000, 0.272000 }, { 0.009300, 0.503000, 0.158200 }, { 0.063270, 0.710000, 0.078250 },
            { 0.165500, 0.862000, 0.042160 }, { 0.290400, 0.954000, 0.020300 }, { 0.433450, 0.994950, 0.008750 },
            { 0.594500, 0.995000, 0.003900 }, { 0.762100, 0.952000, 0.002100 }, { 0.916300, 0.870000, 0.001650 },
            { 1.026300, 0.757000, 0.001100 }, { 1.062200, 0.631000, 0.000800 }, { 1.002600, 0.503000, 0.000340 },
            { 0.854450, 0.381000, 0.000190 }, { 0.642400, 0.265000, 0.000050 }, { 0.447900, 0.175000, 0.000020 },
            { 0.283500, 0.107000, 0.000000 }, { 0.164900, 0.061000, 0.000000 }, { 0.087400, 0.032000, 0.000000 },
            { 0.046770, 0.017000, 0.000000 }, { 0.022700, 0.008210, 0.000000 }, { 0.011359, 0.004102, 0.000000 },
            { 0.005790, 0.002091, 0.000000 }, { 0.002899, 0.001047, 0.000000 }, { 0.001440, 0.000520, 0.000000 },
        };

        // CIE 1964 10 degree observer x10, y10, z10 at 380..730 nm.
        private static readonly double[,] _cmf10 =
        {
            { 0.000160, 0.000017, 0.000705 }, { 0.002362, 0.000253, 0.010482 }, { 0.019110, 0.002004, 0.086011 },
            { 0.084736, 0.008756, 0.389366 }, { 0.204492, 0.021391, 0.972542 }, { 0.314679, 0.038676, 1.553480 },
            { 0.383734, 0.062077, 1.967280 }, { 0.370702, 0.089456, 1.994800 }, { 0.302273, 0.128201, 1.745370 },
            { 0.195618, 0.185190, 1.317560 }, { 0.080507, 0.253589, 0.772125 }, { 0.016172, 0.339133, 0.415254 },
            { 0.003816, 0.460777, 0.218502 }, { 0.037465, 0.606741, 0.112044 }, { 0.117749, 0.761757, 0.060709 },
            { 0.236491, 0.875211, 0.030451 }, { 0.376772, 0.961988, 0.013676 }, { 0.529826, 0.991761, 0.003988 },
            { 0.705224, 0.997340, 0.000000 }, { 0.878655, 0.955552, 0.000000 }, { 1.014160, 0.868934, 0.000000 },
            { 1.118520, 0.777405, 0.000000 }, { 1.123990, 0.658341, 0.000000 }, { 1.030480, 0.527963, 0.000000 },
            { 0.856297, 0.398057, 0.000000 }, { 0.647467, 0.283493, 0.000000 }, { 0.431567, 0.179828, 0.000000 },
            { 0.268329, 0.107633, 0.000000 }, { 0.152568, 0.060281, 0.000000 }, { 0.081261, 0.031800, 0.000000 },
            { 0.040851, 0.015905, 0.000000 }, { 0.019941, 0.007749, 0.000000 }, { 0.009577, 0.003718, 0.000000 },
            { 0.004553, 0.001768, 0.000000 }, { 0.002175, 0.000846, 0.000000 }, { 0.001045, 0.000407, 0.000000 },
        };

        // CIE daylight basis functions S0, S1, S2 at 380..730 nm.
        private static readonly double[,] _daylight =
        {
            { 63.4, 38.5, 3.0 }, { 65.8, 35.0, 1.2 }, { 94.8, 43.4, -1.1 }, { 104.8, 46.3, -0.5 },
            { 105.9, 43.9, -0.7 }, { 96.8, 37.1, -1.2 }, { 113.9, 36.7, -2.6 }, { 125.6, 35.9, -2.9 },
            { 125.5, 32.6, -2.8 }, { 121.3, 27.9, -2.6 }, { 121.3, 24.3, -2.6 }, { 113.5, 20.1, -1.8 },
            { 113.1, 16.2, -1.5 }, { 110.8, 13.2, -1.3 }, { 106.5, 8.6, -1.2 }, { 108.8, 6.1, -1.0 },
            { 105.3, 4.2, -0.5 }, { 104.4, 1.9, -0.3 }, { 100.0, 0.0, 0.0 }, { 96.0, -1.6, 0.2 },
            { 95.1, -3.5, 0.5 }, { 89.1, -3.5, 2.1 }, { 90.5, -5.8, 3.2 }, { 90.3, -7.2, 4.1 },
            { 88.4, -8.6, 4.7 }, { 84.0, -9.5, 5.1 }, { 85.1, -10.9, 6.7 }, { 81.9, -10.7, 7.3 },
            { 82.6, -12.0, 8.6 }, { 84.9, -14.0, 9.8 }, { 81.3, -13.6, 10.2 }, { 71.9, -12.0, 8.3 },
            { 74.3, -13.3, 9.6 }, { 76.4, -12.9, 8.5 }, { 63.3, -10.6, 7.0 }, { 71.7, -11.6, 7.6 },
        };

        // CIE illuminant C at 380..730 nm.
        private static readonly double[] _illC =
        {
            33.00, 47.40, 63.30, 80.60, 98.10, 112.40, 121.50, 124.00, 123.10, 123.80, 123.90, 120.70,
            112.10, 102.30, 96.90, 98.00, 102.10, 105.20, 105.30, 102.30, 97.80, 93.20, 89.70, 88.40,
            88.10, 88.00, 87.80, 88.20, 87.90, 86.30, 84.00, 80.20, 76.30, 72.40, 68.30, 64.40,
        };

        // CIE fluorescent illuminants at 5 nm, 380..730 nm (71 values).
        private static readonly double[] _illF2_5 =
        {
            1.18, 1.48, 1.84, 2.15, 3.44, 15.69, 3.85, 3.74, 4.19, 4.62, 5.06, 34.98, 11.81, 6.27, 6.63, 6.93,
            7.19, 7.40, 7.54, 7.62, 7.65, 7.62, 7.62, 7.45, 7.28, 7.15, 7.05, 7.04, 7.16, 7.47, 8.04, 8.88,
            10.01, 24.88, 16.64, 14.59, 16.16, 17.56, 18.62, 21.47, 22.79, 19.29, 18.66, 17.73, 16.54, 15.21,
            13.80, 12.36, 10.95, 9.65, 8.40, 7.32, 6.31, 5.43, 4.68, 4.02, 3.45, 2.96, 2.55, 2.19, 1.89, 1.64,
            1.53, 1.27, 1.10, 0.99, 0.88, 0.76, 0.68, 0.61, 0.56,
        };

        private static readonly double[] _illF7_5 =
        {
            2.56, 3.18, 3.84, 4.53, 6.15, 19.37, 7.37, 7.05, 7.71, 8.41, 9.15, 44.14, 17.52, 11.35, 12.00, 12.58,
            13.08, 13.45, 13.71, 13.88, 13.95, 13.93, 13.82, 13.64, 13.43, 13.25, 13.08, 12.93, 12.78, 12.60,
            12.44, 12.33, 12.26, 29.52, 17.05, 12.44, 12.58, 12.72, 12.83, 15.46, 16.75, 12.83, 12.67, 12.45,
            12.19, 11.89, 11.60, 11.35, 11.12, 10.95, 10.76, 10.42, 10.11, 10.04, 10.02, 10.11, 9.87, 8.65, 7.27,
            6.44, 5.83, 5.41, 5.04, 4.57, 4.12, 3.77, 3.46, 3.08, 2.73, 2.47, 2.25,
        };

        private static readonly double[] _illF11_5 =
        {
            0.91, 0.63, 0.46, 0.37, 1.29, 12.68, 1.59, 1.79, 2.46, 3.33, 4.49, 33.94, 12.13, 6.95, 7.19, 7.12,
            6.72, 6.13, 5.46, 4.79, 5.66, 14.29, 14.96, 8.97, 4.72, 2.33, 1.47, 1.10, 0.89, 0.83, 1.18, 4.90,
            39.59, 72.84, 32.61, 7.52, 2.83, 1.96, 1.67, 4.43, 11.28, 14.76, 12.73, 9.74, 7.33, 9.72, 55.27,
            42.58, 13.18, 13.16, 12.26, 5.11, 2.07, 2.34, 3.58, 3.01, 2.48, 2.14, 1.54, 1.33, 1.46, 1.94, 2.00,
            1.20, 1.35, 4.10, 5.58, 2.51, 0.57, 0.27, 0.23,
        };

        private static readonly double[] _illF12_5 =
        {
            0.96, 0.64, 0.45, 0.33, 1.19, 12.48, 1.12, 0.94, 1.08, 1.37, 1.78, 29.05, 7.90, 2.65, 2.71, 2.65,
            2.49, 2.33, 2.10, 1.91, 3.01, 10.83, 11.88, 6.88, 3.43, 1.49, 0.92, 0.71, 0.60, 0.63, 1.10, 4.56,
            34.40, 65.40, 29.48, 7.16, 3.08, 2.47, 2.27, 5.09, 11.96, 15.32, 14.27, 11.86, 9.28, 12.31, 68.53,
            53.02, 14.67, 14.38, 14.71, 6.46, 2.57, 2.75, 4.18, 3.44, 2.81, 2.42, 1.64, 1.36, 1.49, 2.14, 2.34,
            1.42, 1.61, 5.04, 6.98, 2.85, 0.65, 0.26, 0.24,
        };

        private static readonly double[][,] _weightCache = new double[18][,];

        public static int WavelengthAt(int iIndex)
        {
            return FirstWavelength + iIndex * Step;
        }

        public static ECieIlluminant GetIlluminant(EIllumObs eIllumObs, out bool b10Degree)
        {
            switch (eIllumObs)
            {
                case EIllumObs.A_2Degree: b10Degree = false; return ECieIlluminant.A;
                case EIllumObs.A_10Degree: b10Degree = true; return ECieIlluminant.A;
                case EIllumObs.C_2Degree: b10Degree = false; return ECieIlluminant.C;
                case EIllumObs.C_10Degree: b10Degree = true; return ECieIlluminant.C;
                case EIllumObs.D50_2: b10Degree = false; return ECieIlluminant.D50;
                case EIllumObs.D50_10Degree: b10Degree = true; return ECieIlluminant.D50;
                case EIllumObs.D65_2Degree: b10Degree = false; return ECieIlluminant.D65;
                case EIllumObs.D65_10Degree: b10Degree = true; return ECieIlluminant.D65;
                case EIllumObs.D75_2Degree: b10Degree = false; return ECieIlluminant.D75;
                case EIllumObs.D75_10Degree: b10Degree = true; return ECieIlluminant.D75;
                case EIllumObs.F2_2Degree: b10Degree = false; return ECieIlluminant.F2;
                case EIllumObs.F2_10Degree: b10Degree = true; return ECieIlluminant.F2;
                case EIllumObs.F7_2Degree: b10Degree = false; return ECieIlluminant.F7;
                case EIllumObs.F7_10Degree: b10Degree = true; return ECieIlluminant.F7;
                case EIllumObs.F11_2Degree: b10Degree = false; return ECieIlluminant.F11;
                case EIllumObs.F11_10Degree: b10Degree = true; return ECieIlluminant.F11;
                case EIllumObs.F12_2Degree: b10Degree = false; return ECieIlluminant.F12;
                case EIllumObs.F12_10Degree: b10Degree = true; return ECieIlluminant.F12;
                default:
                    throw new ArgumentException("Unsupported illuminant/observer: " + eIllumObs, "eIllumObs");
            }
        }

        // Relative spectral power of the illuminant at 380..730 nm (10 nm).
        public static double[] GetSpd(ECieIlluminant eIlluminant)
        {
            switch (eIlluminant)
            {
                case ECieIlluminant.A: return PlanckA();
                case ECieIlluminant.C: return (double[])_illC.Clone();
                case ECieIlluminant.D50: return Daylight(5003.0);
                case ECieIlluminant.D65: return Daylight(6504.0);
                case ECieIlluminant.D75: return Daylight(7504.0);
                case ECieIlluminant.F2: return Fold5nm(_illF2_5);
                case ECieIlluminant.F7: return Fold5nm(_illF7_5);
                case ECieIlluminant.F11: return Fold5nm(_illF11_5);
                case ECieIlluminant.F12: return Fold5nm(_illF12_5);
                default: throw new ArgumentException("eIlluminant");
            }
        }

        public static double Cmf(bool b10Degree, int iIndex, int iComponent)
        {
            return b10Degree ? _cmf10[iIndex, iComponent] : _cmf2[iIndex, iComponent];
        }

        // CIE illuminant A: Planck radiator at 2848 K (c2 = 1.435e-2 m K), normalised to 100 at 560 nm.
        private static double[] PlanckA()
        {
            double[] dSpd = new double[Count];
            const double dC2 = 1.435e7; // nm K
            double dRef = Math.Exp(dC2 / (2848.0 * 560.0)) - 1.0;
            for (int i = 0; i < Count; i++)
            {
                double dL = WavelengthAt(i);
                dSpd[i] = 100.0 * Math.Pow(560.0 / dL, 5) * dRef / (Math.Exp(dC2 / (2848.0 * dL)) - 1.0);
            }
            return dSpd;
        }

        // CIE daylight of correlated colour temperature dCct from the daylight locus and S0, S1, S2.
        private static double[] Daylight(double dCct)
        {
            double dT = dCct;
            double dX = dT <= 7000.0
                ? -4.6070e9 / (dT * dT * dT) + 2.9678e6 / (dT * dT) + 0.09911e3 / dT + 0.244063
                : -2.0064e9 / (dT * dT * dT) + 1.9018e6 / (dT * dT) + 0.24748e3 / dT + 0.237040;
            double dY = -3.000 * dX * dX + 2.870 * dX - 0.275;
            double dM = 0.0241 + 0.2562 * dX - 0.7341 * dY;
            double dM1 = Math.Round((-1.3515 - 1.7703 * dX + 5.9114 * dY) / dM, 3);
            double dM2 = Math.Round((0.0300 - 31.4424 * dX + 30.0717 * dY) / dM, 3);
            double[] dSpd = new double[Count];
            for (int i = 0; i < Count; i++)
            {
                dSpd[i] = _daylight[i, 0] + dM1 * _daylight[i, 1] + dM2 * _daylight[i, 2];
            }
            return dSpd;
        }

        private static double[] Fold5nm(double[] d5)
        {
            double[] dSpd = new double[Count];
            for (int i = 0; i < Count; i++)
            {
                int j = 2 * i;
                double dLeft = j > 0 ? d5[j - 1] : d5[j];
                double dRight = j + 1 < d5.Length ? d5[j + 1] : d5[j];
                dSpd[i] = 0.25 * dLeft + 0.5 * d5[j] + 0.25 * dRight;
            }
            return dSpd;
        }

        // Weighting factors W[k, i] (k = X, Y, Z) over 380..730 nm for illuminant * observer, unnormalised.
        public static double[,] GetWeights(ECieIlluminant eIlluminant, bool b10Degree)
        {
            int iKey = (int)eIlluminant * 2 + (b10Degree ? 1 : 0);
            double[,] dW = _weightCache[iKey];
            if (dW != null)
            {
                return dW;
            }
            double[] dSpd = GetSpd(eIlluminant);
            dW = new double[3, Count];
            for (int i = 0; i < Count; i++)
            {
                for (int k = 0; k < 3; k++)
                {
                    dW[k, i] = dSpd[i] * Cmf(b10Degree, i, k);
                }
            }
            _weightCache[iKey] = dW;
            return dW;
        }

        // Index into the 380..730 grid of the first band of a reflectance array: 31 bands = 400..700 nm,
        // 36 bands = 380..730 nm.
        public static int GetFirstIndex(int iLength)
        {
            if (iLength == 31)
            {
                return 2;
            }
            if (iLength == Count)
            {
                return 0;
            }
            throw new ArgumentException("Reflectances must have 31 (400-700 nm) or 36 (380-730 nm) bands, not " + iLength);
        }

        // Tristimulus values (Y of the perfect diffuser = 100) of reflectances given in percent, and the white point
        // of the same illuminant/observer over the same bands.
        public static void ReflToXYZ(double[] dRefls, ECieIlluminant eIlluminant, bool b10Degree, double[] dXYZ, double[] dWhite)
        {
            if (dRefls == null)
            {
                throw new ArgumentNullException("dRefls");
            }
            int iFirst = GetFirstIndex(dRefls.Length);
            double[,] dW = GetWeights(eIlluminant, b10Degree);
            double dNorm = 0;
            for (int i = 0; i < dRefls.Length; i++)
            {
                dNorm += dW[1, iFirst + i];
            }
            for (int k = 0; k < 3; k++)
            {
                double dSum = 0;
                double dSumWhite = 0;
                for (int i = 0; i < dRefls.Length; i++)
                {
                    dSum += dW[k, iFirst + i] * dRefls[i];
                    dSumWhite += dW[k, iFirst + i];
                }
                dXYZ[k] = dSum / dNorm;
                dWhite[k] = 100.0 * dSumWhite / dNorm;
            }
        }

        public static double[] WhitePoint(ECieIlluminant eIlluminant, bool b10Degree, int iBands)
        {
            double[] dFlat = new double[iBands];
            for (int i = 0; i < iBands; i++)
            {
                dFlat[i] = 100.0;
            }
            double[] dXYZ = new double[3];
            double[] dWhite = new double[3];
            ReflToXYZ(dFlat, eIlluminant, b10Degree, dXYZ, dWhite);
            return dWhite;
        }

        private static double LabF(double dT)
        {
            const double dEps = 216.0 / 24389.0;
            const double dKappa = 24389.0 / 27.0;
            return dT > dEps ? Math.Pow(dT, 1.0 / 3.0) : (dKappa * dT + 16.0) / 116.0;
        }

        private static double LabFInverse(double dF)
        {
            const double dEps = 216.0 / 24389.0;
            const double dKappa = 24389.0 / 27.0;
            double dF3 = dF * dF * dF;
            return dF3 > dEps ? dF3 : (116.0 * dF - 16.0) / dKappa;
        }

        public static CIELABCOORD XYZToLab(double[] dXYZ, double[] dWhite)
        {
            double dFx = LabF(dXYZ[0] / dWhite[0]);
            double dFy = LabF(dXYZ[1] / dWhite[1]);
            double dFz = LabF(dXYZ[2] / dWhite[2]);
            return new CIELABCOORD(116.0 * dFy - 16.0, 500.0 * (dFx - dFy), 200.0 * (dFy - dFz));
        }

        public static double[] LabToXYZ(CIELABCOORD lab, double[] dWhite)
        {
            double dFy = (lab.L + 16.0) / 116.0;
            double dFx = dFy + lab.a / 500.0;
            double dFz = dFy - lab.b / 200.0;
            return new[] { LabFInverse(dFx) * dWhite[0], LabFInverse(dFy) * dWhite[1], LabFInverse(dFz) * dWhite[2] };
        }
    }
}
