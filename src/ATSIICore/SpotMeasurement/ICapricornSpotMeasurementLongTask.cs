/*
 * A long-running spot measurement task that exposes the measured reflectances, density, whether
 * the density is polarized, and the calibration space type.
 */
using ATSIICore.Measurement;

using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;

namespace ATSIICore.SpotMeasurement
{
    public interface ICapricornSpotMeasurementLongTask : GenericGUI.ILongTask
    {
        double[] GetSpotMeasurementReflectances();

        DENSITYSTRUCT GetMeasuredDensity();

        bool IsPolarizedDensity();

        ECalSpaceType GetCalSpaceType();
    }
}
