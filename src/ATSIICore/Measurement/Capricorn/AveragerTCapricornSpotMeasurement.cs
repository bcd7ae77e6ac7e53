/*
 * Averages a list of Capricorn spot measurements into a single one. Each density channel, plain
 * and polarized, is summed and then divided by the count. The reflectance arrays are collected and
 * passed to Average.AverageArrayListofDoubleArrays. The calibration space type is kept only when
 * every input shares it.
 */
using System.Collections.Generic;
using ATSIICore.SpotMeasurement;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.Utility;

namespace ATSIICore.Measurement.Capricorn
{
    public class AveragerTCapricornSpotMeasurement
    {

        /// <summary>
        /// With two inputs whose v densities are 1.2 and 1.4, the sum is 2.6 and the result v is
        /// 2.6 / 2 = 1.3. An empty list gives 0.0 / 0 for each channel, which is NaN in C# double
        /// arithmetic, and the cal space type becomes Unknown.
        /// </summary>
        public virtual TCapricornSpotMeasurement AverageSpotMeasurements(List<TCapricornSpotMeasurement> measurements)
        {

            var vDensity = 0.0;
            var cDensity = 0.0;
            var mDensity = 0.0;
            var yDensity = 0.0;

            var vPolarizedDensitity = 0.0;
            var cPolarizedDensitity = 0.0;
            var mPolarizedDensitity = 0.0;
            var yPolarizedDensitity = 0.0;


            var numMeasurements = measurements.Count;

            // Both lists keep the input order, so the nth array in each list comes from the nth
            // measurement.
            var refls = new List<double[]>(numMeasurements);
            var polarizedRefls = new List<double[]>(numMeasurements);

            foreach (var ms in measurements)
            {
                vDensity += ms.MeasuredDensity.v;
                cDensity += ms.MeasuredDensity.c;
                mDensity += ms.MeasuredDensity.m;
                yDensity += ms.MeasuredDensity.y;

                vPolarizedDensitity += ms.MeasuredPolarizedDensity.v;
                cPolarizedDensitity += ms.MeasuredPolarizedDensity.c;
                mPolarizedDensitity += ms.MeasuredPolarizedDensity.m;
                yPolarizedDensitity += ms.MeasuredPolarizedDensity.y;

                refls.Add(ms.MeasuredRefls);
                polarizedRefls.Add(ms.MeasuredPolarizedRefls);
            }

            // The Count > 0 check stops measurements[0] from being read on an empty list. If even
            // one input differs from the first one's cal space type, the result is Unknown rather
            // than a majority value.
            return new TCapricornSpotMeasurement()
            {
                MeasuredDensity = new DENSITYSTRUCT(vDensity / numMeasurements, cDensity / numMeasurements, mDensity / numMeasurements, yDensity / numMeasurements),
                MeasuredPolarizedDensity = new DENSITYSTRUCT(vPolarizedDensitity / numMeasurements, cPolarizedDensitity / numMeasurements, mPolarizedDensitity / numMeasurements, yPolarizedDensitity / numMeasurements),
                MeasuredRefls = Average.AverageArrayListofDoubleArrays(refls),
                MeasuredPolarizedRefls = Average.AverageArrayListofDoubleArrays(polarizedRefls),
                MeasuredCalSpaceType = measurements.Count > 0 && measurements.TrueForAll(m => m.MeasuredCalSpaceType == measurements[0].MeasuredCalSpaceType) ? measurements[0].MeasuredCalSpaceType : AlraLio.ColorEnumerations.TMeasuredCalSpaceType.Unknown
            };
        }
    }
}
