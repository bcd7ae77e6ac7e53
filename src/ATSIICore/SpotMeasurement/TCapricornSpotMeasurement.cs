/*
 * Maps the instrument's binary spot-measurement reply onto managed fields: with sequential layout
 * and 1-byte packing, the field order and the two fixed 31-element arrays define the byte layout
 * that the long task sizes and deserializes. Each constructor leaves both densities and the
 * calibration space at their defaults. Equality compares every field, with arrays compared by
 * content.
 */
using System;
using System.Runtime.InteropServices;
using AlraLio.ColorEnumerations;
using ColorStructs = AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.Utility;

namespace ATSIICore.SpotMeasurement
{
    /// <summary>
    /// Holds results from the spot measurement command for a Capricorn.
    /// This structure must match the firmware structure for ReflectanceSpotMeasurement
    /// </summary>
    [Serializable()]
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct TCapricornSpotMeasurement
    {
        /// <summary>
        /// The layout reserves exactly 31 doubles for each array; moving, adding or resizing any
        /// field changes the byte layout and the expected reply size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
        public double[] MeasuredRefls;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
        public double[] MeasuredPolarizedRefls;
        public ColorStructs.DENSITYSTRUCT MeasuredDensity;
        public ColorStructs.DENSITYSTRUCT MeasuredPolarizedDensity;
        public double XPosMM;
        public TMeasuredCalSpaceType MeasuredCalSpaceType;

        public TCapricornSpotMeasurement(double[] refls)
        {
            MeasuredRefls = refls;
            MeasuredPolarizedRefls = null;
            XPosMM = 0;
            MeasuredDensity = new ColorStructs.DENSITYSTRUCT();
            MeasuredPolarizedDensity = new ColorStructs.DENSITYSTRUCT();
            MeasuredCalSpaceType = default(TMeasuredCalSpaceType);
        }

        public TCapricornSpotMeasurement(double[] refls, double[] polarizedRefls)
        {
            MeasuredRefls = refls;
            MeasuredPolarizedRefls = polarizedRefls;
            XPosMM = 0;
            MeasuredDensity = new ColorStructs.DENSITYSTRUCT();
            MeasuredPolarizedDensity = new ColorStructs.DENSITYSTRUCT();
            MeasuredCalSpaceType = default(TMeasuredCalSpaceType);
        }

        public TCapricornSpotMeasurement(double[] refls, double pos)
        {
            MeasuredRefls = refls;
            MeasuredPolarizedRefls = null;
            XPosMM = pos;
            MeasuredDensity = new ColorStructs.DENSITYSTRUCT();
            MeasuredPolarizedDensity = new ColorStructs.DENSITYSTRUCT();
            MeasuredCalSpaceType = default(TMeasuredCalSpaceType);
        }

        public TCapricornSpotMeasurement(double[] refls, double[] polarizedRefls, double pos)
        {
            MeasuredRefls = refls;
            MeasuredPolarizedRefls = polarizedRefls;
            XPosMM = pos;
            MeasuredDensity = new ColorStructs.DENSITYSTRUCT();
            MeasuredPolarizedDensity = new ColorStructs.DENSITYSTRUCT();
            MeasuredCalSpaceType = default(TMeasuredCalSpaceType);
        }

        /// <summary>
        /// Scalar and struct fields are checked before the arrays, so a mismatch there returns
        /// without walking the arrays; arrays with different references but equal contents count as
        /// equal.
        /// </summary>
        public bool Equals(TCapricornSpotMeasurement other)
        {
            if (XPosMM != other.XPosMM)
            {
                return false;
            }
            if (!MeasuredDensity.Equals(other.MeasuredDensity))
            {
                return false;
            }
            if (!MeasuredPolarizedDensity.Equals(other.MeasuredPolarizedDensity))
            {
                return false;
            }
            if (!MeasuredCalSpaceType.Equals(other.MeasuredCalSpaceType))
            {
                return false;
            }
            return AreArraysEqual(MeasuredRefls, other.MeasuredRefls) && AreArraysEqual(MeasuredPolarizedRefls, other.MeasuredPolarizedRefls);
        }
        
        /// <summary>
        /// Both null is equal and one null is not; the reference check settles identical arrays,
        /// then length and each element are compared with !=, so e.g. separate arrays {1,2,3} and
        /// {1,2,3} are equal while {1,2} against {1,2,3} fails on length.
        /// </summary>
        private static bool AreArraysEqual(double[] first, double[] second)
        {
            if (first == null)
            {
                return second == null;
            }
            if (first.Equals(second))
            {
                return true;
            }
            if (second == null)
            {
                return false;
            }

            if (first.Length != second.Length)
            {
                return false;
            }

            for (int i = 0; i < first.Length; i++)
            {
                if (first[i] != second[i])
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            if( obj == null )
            {
                return false;
            }

            // Requires the exact struct type, so null or a boxed value of any other type is
            // unequal.
            if (obj.GetType() != typeof(TCapricornSpotMeasurement))
            {
                return false;
            }
            return Equals((TCapricornSpotMeasurement) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the arrays' reference hash codes and XPosMM with the factor 397 inside
                // unchecked, so multiplication overflow wraps; densities and calibration space are
                // not included.
                return ((((MeasuredRefls != null ? MeasuredRefls.GetHashCode() : 0) * 397) ^ (MeasuredPolarizedRefls != null ? MeasuredPolarizedRefls.GetHashCode() : 0)) * 397) ^ XPosMM.GetHashCode();
            }
        }
    }
}
