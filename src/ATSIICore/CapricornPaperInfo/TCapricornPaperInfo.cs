/*
 * Holds one paper measurement in a sequentially laid out, 1-byte-packed value type: UV-excluded
 * and narrowband readings, three wideband LED values, factory and user-offset UV calibration
 * arrays, and the calibration space type. The constructor requires the array lengths that match
 * the marshalling sizes. The parameterless default struct skips that check and has null arrays.
 * Equality compares arrays element by element through Compare.ArrayOneDimension and compares
 * scalars with ==. The == and != operators use that same comparison.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;

namespace ATSIICore.CapricornPaperInfo
{
    /// <summary>
    /// With Pack = 1 the fields marshal in declaration order with no padding. Each ByValArray
    /// SizeConst must equal the length CheckArguments demands.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TCapricornPaperInfo
    {
        /// <summary>
        /// The arrays are stored as passed, not copied, so later changes to a caller's array show
        /// up in this struct.
        /// </summary>
        public TCapricornPaperInfo(double[] uvExcludedData
                                   , double[] narrowBandLEDData
                                   , double widebandBlueLED
                                   , double widebandGreenLED
                                   , double widebandRedLED
                                   , double[] factoryUVCalData
                                   , double[] userOffsetUVCalData
                                   , TMeasuredCalSpaceType measuredCalSpaceType
            )
        {

            // Validation runs before any field is assigned. A null array makes the Count access
            // throw NullReferenceException instead of ArgumentException.
            CheckArguments(uvExcludedData, narrowBandLEDData, factoryUVCalData, userOffsetUVCalData);



            PaperUVExcludedData = uvExcludedData;
            PaperNarrowbandLEDData = narrowBandLEDData;
            PaperWidebandBlueLEDData = widebandBlueLED;
            PaperWidebandGreenLEDData = widebandGreenLED;
            PaperWidebandRedLEDData = widebandRedLED;
            FactoryUVCalibrationData = factoryUVCalData;
            UserOffsetUVCalibrationData = userOffsetUVCalData;
            MeasuredCalSpaceType = measuredCalSpaceType;
        }

        public override bool Equals(object obj)
        {
            // Only a boxed TCapricornPaperInfo can match; null or any other type returns false.
            return (obj != null && (obj.GetType() == typeof (TCapricornPaperInfo)) && Equals((TCapricornPaperInfo) obj));
        }

        public bool Equals(TCapricornPaperInfo other)
        {
            // The checks run in this order and stop at the first field that differs.
            return Compare.ArrayOneDimension(other.PaperUVExcludedData, PaperUVExcludedData) &&
                   Compare.ArrayOneDimension(other.PaperNarrowbandLEDData, PaperNarrowbandLEDData) &&
                   other.PaperWidebandBlueLEDData == PaperWidebandBlueLEDData &&
                   other.PaperWidebandGreenLEDData == PaperWidebandGreenLEDData &&
                   other.PaperWidebandRedLEDData == PaperWidebandRedLEDData &&
                   other.MeasuredCalSpaceType == MeasuredCalSpaceType &&
                   Compare.ArrayOneDimension(other.FactoryUVCalibrationData, FactoryUVCalibrationData) &&
                   Compare.ArrayOneDimension(other.UserOffsetUVCalibrationData, UserOffsetUVCalibrationData);
        }

        public override int GetHashCode()
        {
            // Overflow wraps instead of throwing. Each step multiplies by 397 and XORs in the next
            // field, so a result of 1 becomes 397 ^ nextHash. A null array contributes 0.
            unchecked
            {
                int result = (PaperUVExcludedData != null ? PaperUVExcludedData.GetHashCode() : 0);
                result = (result*397) ^ (PaperNarrowbandLEDData != null ? PaperNarrowbandLEDData.GetHashCode() : 0);
                result = (result*397) ^ PaperWidebandBlueLEDData.GetHashCode();
                result = (result*397) ^ PaperWidebandGreenLEDData.GetHashCode();
                result = (result*397) ^ PaperWidebandRedLEDData.GetHashCode();
                result = (result*397) ^ MeasuredCalSpaceType.GetHashCode();
                result = (result*397) ^ (FactoryUVCalibrationData != null ? FactoryUVCalibrationData.GetHashCode() : 0);
                result = (result*397) ^
                         (UserOffsetUVCalibrationData != null ? UserOffsetUVCalibrationData.GetHashCode() : 0);
                return result;
            }
        }

        public static bool operator ==(TCapricornPaperInfo left, TCapricornPaperInfo right)
        {
            // Both operators route through the typed Equals, so == compares array contents rather
            // than struct bits.
            return left.Equals(right);
        }

        public static bool operator !=(TCapricornPaperInfo left, TCapricornPaperInfo right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// The required lengths are 31, 13, 16 and 16, checked in that order. For example, a
        /// 30-element uvExcludedData throws an ArgumentException naming that parameter before the
        /// other arrays are checked.
        /// </summary>
        private static void CheckArguments(ICollection<double> uvExcludedData
                                           , ICollection<double> narrowBandLEDData
                                           , ICollection<double> factoryUVCalData
                                           , ICollection<double> userOffsetUVCalData
            )
        {
            if (uvExcludedData.Count != 31)
            {
                throw new ArgumentException("invalid length", "uvExcludedData");
            }
            if (narrowBandLEDData.Count != 13)
            {
                throw new ArgumentException("invalid length", "narrowBandLEDData");
            }
            if (factoryUVCalData.Count != 16)
            {
                throw new ArgumentException("invalid length", "factoryUVCalData");
            }
            if (userOffsetUVCalData.Count != 16)
            {
                throw new ArgumentException("invalid length", "userOffsetUVCalData");
            }
        }

        #region Fields

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)] public Double[] PaperUVExcludedData;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)] public Double[] PaperNarrowbandLEDData;

        /// <summary>
        /// The three wideband LED values are single numbers; only the four spectral and calibration
        /// fields are arrays.
        /// </summary>
        public Double PaperWidebandBlueLEDData;

        public Double PaperWidebandGreenLEDData;

        public Double PaperWidebandRedLEDData;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public Double[] FactoryUVCalibrationData;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public Double[] UserOffsetUVCalibrationData;

        public TMeasuredCalSpaceType MeasuredCalSpaceType;

        #endregion
    }
}
