// Stand-in for the vendor library AlraLio.ColorMath (ColorLib III extensions): reflectances estimated from
// L*a*b* and the density response (filter) of a colour, plus the calibration-space transform contract and the
// exception the colour calculators throw.
using System;
using System.Reflection;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;

namespace AlraLio.ColorMath
{
    public class ColorLibIIIEx
    {
        protected ColorLibIIIEx()
        {
        }

        // A smooth reflectance curve (percent, 31 bands 400..700 nm) with the given L*a*b* under the
        // illuminant/observer: the least-slope-squared spectrum meeting the tristimulus values (minimum of the sum of
        // squared band-to-band differences under the three linear XYZ constraints), kept within 0..100 %.
        public static double[] LabToRefl(CIELABCOORD lab, EIllumObs eIllumObs)
        {
            const int iBands = 31;
            bool b10Degree;
            ECieIlluminant eIlluminant = CieTables.GetIlluminant(eIllumObs, out b10Degree);
            double[] dWhite = CieTables.WhitePoint(eIlluminant, b10Degree, iBands);
            double[] dTarget = CieTables.LabToXYZ(lab, dWhite);

            // XYZ = W * R with R in percent.
            double[,] dRaw = CieTables.GetWeights(eIlluminant, b10Degree);
            int iFirst = CieTables.GetFirstIndex(iBands);
            double dNorm = 0;
            for (int i = 0; i < iBands; i++)
            {
                dNorm += dRaw[1, iFirst + i];
            }
            double[,] dW = new double[3, iBands];
            for (int k = 0; k < 3; k++)
            {
                for (int i = 0; i < iBands; i++)
                {
                    dW[k, i] = dRaw[k, iFirst + i] / dNorm;
                }
            }

            // KKT system [2 D'D  W'; W 0] [R; mu] = [0; XYZ].
            int iN = iBands + 3;
            double[,] dA = new double[iN, iN];
            double[] dB = new double[iN];
            for (int i = 0; i < iBands - 1; i++)
            {
                dA[i, i] += 2.0;
                dA[i + 1, i + 1] += 2.0;
                dA[i, i + 1] -= 2.0;
                dA[i + 1, i] -= 2.0;
            }
            for (int k = 0; k < 3; k++)
            {
                for (int i = 0; i < iBands; i++)
                {
                    dA[i, iBands + k] = dW[k, i];
                    dA[iBands + k, i] = dW[k, i];
                }
                dB[iBands + k] = dTarget[k];
            }
            double[] dSolution = Solve(dA, dB);
            double[] dRefls = new double[iBands];
            Array.Copy(dSolution, dRefls, iBands);

            // Keep the curve physical, re-projecting onto the XYZ constraints after each clip.
            double[,] dWWt = new double[3, 3];
            for (int k = 0; k < 3; k++)
            {
                for (int j = 0; j < 3; j++)
                {
                    double dSum = 0;
                    for (int i = 0; i < iBands; i++)
                    {
                        dSum += dW[k, i] * dW[j, i];
                    }
                    dWWt[k, j] = dSum;
                }
            }
            for (int iIter = 0; iIter < 50; iIter++)
            {
                bool bClipped = false;
                for (int i = 0; i < iBands; i++)
                {
                    if (dRefls[i] < 0.0)
                    {
                        dRefls[i] = 0.0;
                        bClipped = true;
                    }
                    else if (dRefls[i] > 100.0)
                    {
                        dRefls[i] = 100.0;
                        bClipped = true;
                    }
                }
                if (!bClipped)
                {
                    break;
                }
                double[] dResidual = new double[3];
                for (int k = 0; k < 3; k++)
                {
                    double dSum = 0;
                    for (int i = 0; i < iBands; i++)
                    {
                        dSum += dW[k, i] * dRefls[i];
                    }
                    dResidual[k] = dTarget[k] - dSum;
                }
                double[] dMu = Solve((double[,])dWWt.Clone(), dResidual);
                for (int i = 0; i < iBands; i++)
                {
                    dRefls[i] += dW[0, i] * dMu[0] + dW[1, i] * dMu[1] + dW[2, i] * dMu[2];
                }
            }
            for (int i = 0; i < iBands; i++)
            {
                dRefls[i] = Math.Min(Math.Max(dRefls[i], 0.0), 100.0);
            }
            return dRefls;
        }

        // The density response that measures a colour: the filter (cyan = red filter, magenta, yellow) with the
        // highest density, or visual for neutral colours (lowest of the three at least 80 % of the highest) and for
        // colours without density. The argument is the application's colour data object (reflectances, L*a*b* or
        // densities read through its IsReflsAvailable/GetRefls, IsLabAvailable/GetLab/GetIllumObs,
        // GetDensityStatus, IsDensityAvailable/GetDensity(EDensityResponse) methods) or a reflectance array.
        public static EDensityResponse DetermineDensityResponse(object colorData)
        {
            if (colorData == null)
            {
                throw new ArgumentNullException("colorData");
            }
            double dC, dM, dY;
            double[] dRefls = colorData as double[];
            EDensityStatus eStatus = EDensityStatus.StatusT;
            object objStatus = Call(colorData, "GetDensityStatus");
            if (objStatus is EDensityStatus && (EDensityStatus)objStatus != EDensityStatus.eUnknown)
            {
                eStatus = (EDensityStatus)objStatus;
            }
            if (dRefls == null && true.Equals(Call(colorData, "IsReflsAvailable")))
            {
                dRefls = Call(colorData, "GetRefls") as double[];
            }
            if (dRefls == null && true.Equals(Call(colorData, "IsLabAvailable")))
            {
                object objLab = Call(colorData, "GetLab");
                object objIllumObs = Call(colorData, "GetIllumObs");
                if (objLab is CIELABCOORD && objIllumObs is EIllumObs)
                {
                    dRefls = LabToRefl((CIELABCOORD)objLab, (EIllumObs)objIllumObs);
                }
            }
            if (dRefls != null)
            {
                DENSITYSTRUCT density = ColorLib.ReflToDensities(dRefls, null, eStatus);
                dC = density.c;
                dM = density.m;
                dY = density.y;
            }
            else if (true.Equals(Call(colorData, "IsDensityAvailable")))
            {
                dC = Convert.ToDouble(Call(colorData, "GetDensity", EDensityResponse.Cyan));
                dM = Convert.ToDouble(Call(colorData, "GetDensity", EDensityResponse.Magenta));
                dY = Convert.ToDouble(Call(colorData, "GetDensity", EDensityResponse.Yellow));
            }
            else
            {
                return EDensityResponse.Visual;
            }

            double dHigh = Math.Max(dC, Math.Max(dM, dY));
            double dLow = Math.Min(dC, Math.Min(dM, dY));
            if (dHigh <= 0 || dLow >= 0.8 * dHigh)
            {
                return EDensityResponse.Visual;
            }
            if (dHigh == dC)
            {
                return EDensityResponse.Cyan;
            }
            return dHigh == dM ? EDensityResponse.Magenta : EDensityResponse.Yellow;
        }

        private static object Call(object obj, string strMethod, params object[] args)
        {
            Type[] types = new Type[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                types[i] = args[i].GetType();
            }
            MethodInfo method = obj.GetType().GetMethod(strMethod, BindingFlags.Public | BindingFlags.Instance, null, types, null);
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(obj, args);
            }
            catch (TargetInvocationException)
            {
                return null;
            }
        }

        // Gaussian elimination with partial pivoting.
        internal static double[] Solve(double[,] dA, double[] dB)
        {
            int iN = dB.Length;
            double[] dX = (double[])dB.Clone();
            for (int iCol = 0; iCol < iN; iCol++)
            {
                int iPivot = iCol;
                for (int iRow = iCol + 1; iRow < iN; iRow++)
                {
                    if (Math.Abs(dA[iRow, iCol]) > Math.Abs(dA[iPivot, iCol]))
                    {
                        iPivot = iRow;
                    }
                }
                if (Math.Abs(dA[iPivot, iCol]) < 1e-15)
                {
                    throw new ColorLibCalculationException("Singular system while estimating reflectances");
                }
                if (iPivot != iCol)
                {
                    for (int j = 0; j < iN; j++)
                    {
                        double dTmp = dA[iCol, j];
                        dA[iCol, j] = dA[iPivot, j];
                        dA[iPivot, j] = dTmp;
                    }
                    double dTmpB = dX[iCol];
                    dX[iCol] = dX[iPivot];
                    dX[iPivot] = dTmpB;
                }
                for (int iRow = iCol + 1; iRow < iN; iRow++)
                {
                    double dFactor = dA[iRow, iCol] / dA[iCol, iCol];
                    if (dFactor == 0)
                    {
                        continue;
                    }
                    for (int j = iCol; j < iN; j++)
                    {
                        dA[iRow, j] -= dFactor * dA[iCol, j];
                    }
                    dX[iRow] -= dFactor * dX[iCol];
                }
            }
            for (int iRow = iN - 1; iRow >= 0; iRow--)
            {
                double dSum = dX[iRow];
                for (int j = iRow + 1; j < iN; j++)
                {
                    dSum -= dA[iRow, j] * dX[j];
                }
                dX[iRow] = dSum / dA[iRow, iRow];
            }
            return dX;
        }
    }

    // Converts reflectances measured in one instrument calibration space (former XR, former GT, XRGA ...) into
    // another; bPolarized selects the transform for polarised (M3) measurements.
    public interface IXRCalSpaceTransform
    {
        double[] TransformSpectralData(double[] dRefls, ECalSpaceType fromCalSpace, ECalSpaceType toCalSpace, bool bPolarized);
    }

    [Serializable]
    public class ColorLibCalculationException : Exception
    {
        public ColorLibCalculationException()
        {
        }

        public ColorLibCalculationException(string strMessage) : base(strMessage)
        {
        }

        public ColorLibCalculationException(string strMessage, Exception innerException) : base(strMessage, innerException)
        {
        }
    }
}
