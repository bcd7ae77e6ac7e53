// Stand-in for the vendor library AlraLio.Utility.Calculators: rounding, truncating and min/max helpers.
using System;

namespace AlraLio.Utility.Calculators
{
    public static class MathEx
    {
        // Rounds half away from zero to the number of decimals.
        public static double Round(double dValue, int iDecimals)
        {
            if (double.IsNaN(dValue) || double.IsInfinity(dValue))
            {
                return dValue;
            }
            if (iDecimals < 0)
            {
                double dFactor = Math.Pow(10, -iDecimals);
                return Math.Round(dValue / dFactor, MidpointRounding.AwayFromZero) * dFactor;
            }
            if (iDecimals > 15)
            {
                iDecimals = 15;
            }
            return Math.Round(dValue, iDecimals, MidpointRounding.AwayFromZero);
        }

        // Cuts the value after the digits the multiplier keeps, e.g. (1.23456, 10000) -> 1.2345.
        public static double TruncateWithMultiplier(double dValue, int iMultiplier)
        {
            if (iMultiplier == 0)
            {
                throw new ArgumentException("The multiplier may not be 0.", "iMultiplier");
            }
            return Math.Truncate(dValue * iMultiplier) / iMultiplier;
        }

        public static IComparable Min(IComparable[] values)
        {
            return Extreme(values, -1);
        }

        public static IComparable Max(IComparable[] values)
        {
            return Extreme(values, 1);
        }

        private static IComparable Extreme(IComparable[] values, int iSign)
        {
            if (values == null || values.Length == 0)
            {
                throw new ArgumentException("At least one value is needed.", "values");
            }
            IComparable best = values[0];
            for (int i = 1; i < values.Length; i++)
            {
                if (values[i] != null && (best == null || values[i].CompareTo(best) * iSign > 0))
                {
                    best = values[i];
                }
            }
            return best;
        }
    }
}
