/*
 * Packed struct for a spot measurement holding a single 31-value reflectance array and a position,
 * with value equality over both.
 */
using System;
using System.Runtime.InteropServices;

namespace ATSIICore.SpotMeasurement
{
    [Serializable()]
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct TSpotMeasurement
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
        public double[] measuredRefls;

        public double xPosMM;

        public TSpotMeasurement(double[] refls)
        {
            measuredRefls = refls;
            xPosMM = 0;
        }

        public TSpotMeasurement(double[] refls, double pos)
        {
            measuredRefls = refls;
            xPosMM = pos;
        }

        /// <summary>
        /// Equal when positions match exactly and the arrays are either both null or of the same
        /// length with the same elements; one null against one non-null is unequal.
        /// </summary>
        public override Boolean Equals(object obj)
        {
            // Any object that is not a TSpotMeasurement, null included, is unequal.
            if (!(obj is TSpotMeasurement))
                return false;

            TSpotMeasurement s2 = (TSpotMeasurement)obj;
            if (xPosMM != s2.xPosMM)
                return false;

            if (measuredRefls != null || s2.measuredRefls != null)
            {
                if (measuredRefls != null && s2.measuredRefls != null)
                {
                    if (measuredRefls.Length != s2.measuredRefls.Length)
                        return false;

                    for (int i = 0; i < measuredRefls.Length; i++)
                    {
                        if (measuredRefls[i] != s2.measuredRefls[i])
                            return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
    }
}
