/*
 * Turns Capricorn paper and spot measurements into ColorData. The optics type decides which
 * density set is used: non-polarized uses the UV-included or measured density, and polarized uses
 * the polarized density. Both methods map the measured cal space type through
 * MeasuredCalSpaceTypeUtility. Any other optics type raises ApplicationException.
 */
using System;
using ATSIICore.SpotMeasurement;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;

namespace ATSIICore.Measurement.Capricorn
{
    public class CapricornColorDataHelper : ICapricornColorDataHelper
    {
        /// <summary>
        /// Both supported branches pass PaperReflsM0 as the spectral data, so only the density
        /// values and the last condition argument change with the optics type.
        /// </summary>
        public ColorData CreateColorDataFromPaperMeasurement(
            CapricornPaperMeasurement measurement,
            EIllumObs illumObs,
            EDensityStatus densityStatus,
            EOpticsType instrumentOpticsType)
        {
            if (instrumentOpticsType == EOpticsType.NON_POLARIZED)
            {

                // In the non-polarized case both condition arguments are M0.
                return new ColorData(measurement.MeasurementData.PaperReflsM0,
                                     measurement.MeasurementData.DensityUVIncluded.v,
                                     measurement.MeasurementData.DensityUVIncluded.c,
                                     measurement.MeasurementData.DensityUVIncluded.m,
                                     measurement.MeasurementData.DensityUVIncluded.y,
                                     illumObs,
                                     densityStatus,
                                     MeasuredCalSpaceTypeUtility.GetCalSpaceType(measurement.MeasurementData.MeasuredCalSpaceType),
                                     DeviceMeasurementCondition.M0, DeviceMeasurementCondition.M0);
            }

            // polarized
            if (instrumentOpticsType == EOpticsType.POLARIZED)
            {

                // Here the first condition stays M0 and the second becomes POLARIZED, alongside
                // the polarized densities.
                return new ColorData(measurement.MeasurementData.PaperReflsM0,
                                     measurement.MeasurementData.DensityPolarized.v,
                                     measurement.MeasurementData.DensityPolarized.c,
                                     measurement.MeasurementData.DensityPolarized.m,
                                     measurement.MeasurementData.DensityPolarized.y,
                                     illumObs,
                                     densityStatus,
                                     MeasuredCalSpaceTypeUtility.GetCalSpaceType(measurement.MeasurementData.MeasuredCalSpaceType),
                                     DeviceMeasurementCondition.M0,
                                     DeviceMeasurementCondition.POLARIZED);
            }

            // Only reached for optics values other than NON_POLARIZED and POLARIZED; the message
            // names the value that was passed.
            throw new System.ApplicationException(string.Format("Optics Type [{0}] is not supported", instrumentOpticsType));
        }

        /// <summary>
        /// Chooses one of four ColorData shapes from two inputs. Optics type picks the density set
        /// and condition, and isDensityOnly picks the density-only constructor, which takes no
        /// spectrum and no illumObs.
        /// </summary>
        public ColorData CreateColorDataFromSpotMeasurement(TCapricornSpotMeasurement spotMeasurement,
            bool isDensityOnly,
            EOpticsType opticsType,
            EDensityStatus densityStatus,
            EIllumObs illumObs)
        {
            ColorData color;
            if (opticsType == EOpticsType.NON_POLARIZED)
            {
                if (isDensityOnly)
                {
                    // The density-only form takes a single condition, M0 here.
                    color = new ColorData(
                        spotMeasurement.MeasuredDensity.v,
                        spotMeasurement.MeasuredDensity.c,
                        spotMeasurement.MeasuredDensity.m,
                        spotMeasurement.MeasuredDensity.y,
                        densityStatus,
                        MeasuredCalSpaceTypeUtility.GetCalSpaceType(spotMeasurement.MeasuredCalSpaceType),
                        DeviceMeasurementCondition.M0);
                }
                else
                {
                    // Spectrum plus densities, with M0 for both conditions.
                    color = new ColorData(
                        spotMeasurement.MeasuredRefls,
                        spotMeasurement.MeasuredDensity.v,
                        spotMeasurement.MeasuredDensity.c,
                        spotMeasurement.MeasuredDensity.m,
                        spotMeasurement.MeasuredDensity.y,
                        illumObs,
                        densityStatus,
                        MeasuredCalSpaceTypeUtility.GetCalSpaceType(spotMeasurement.MeasuredCalSpaceType),
                        DeviceMeasurementCondition.M0, DeviceMeasurementCondition.M0);
                }
            }
            else
            {
                if (opticsType == EOpticsType.POLARIZED)
                {
                    if (isDensityOnly)
                    {
                        // Density-only with the polarized densities and a single POLARIZED
                        // condition.
                        color = new ColorData(
                               spotMeasurement.MeasuredPolarizedDensity.v,
                               spotMeasurement.MeasuredPolarizedDensity.c,
                               spotMeasurement.MeasuredPolarizedDensity.m,
                               spotMeasurement.MeasuredPolarizedDensity.y,
                               densityStatus,
                                MeasuredCalSpaceTypeUtility.GetCalSpaceType(spotMeasurement.MeasuredCalSpaceType),
                               DeviceMeasurementCondition.POLARIZED);
                    }
                    else
                    {
                        // The spectral data is MeasuredRefls in this branch too, not
                        // MeasuredPolarizedRefls. The first condition is M0 and the second is
                        // POLARIZED.
                        color = new ColorData(
                            spotMeasurement.MeasuredRefls,
                            spotMeasurement.MeasuredPolarizedDensity.v,
                            spotMeasurement.MeasuredPolarizedDensity.c,
                            spotMeasurement.MeasuredPolarizedDensity.m,
                            spotMeasurement.MeasuredPolarizedDensity.y,
                            illumObs,
                            densityStatus,
                            MeasuredCalSpaceTypeUtility.GetCalSpaceType(spotMeasurement.MeasuredCalSpaceType),
                            DeviceMeasurementCondition.M0,
                            DeviceMeasurementCondition.POLARIZED);
                    }
                }
                else
                {
                    // This throws even when isDensityOnly is true, because the optics check comes
                    // first.
                    throw new System.ApplicationException(string.Format("Optics Type [{0}] is not supported", opticsType));
                }
            }
            return color;
        }
    }
}
