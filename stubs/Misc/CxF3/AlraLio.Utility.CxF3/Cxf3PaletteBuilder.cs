// Stand-in for the vendor library AlraLio.Utility.CxF3 (Cxf3PaletteBuilder): the unique colour specifications of a
// palette (calibration space, spectral or not, illuminant/observer, measurement condition, NetProfiler corrected)
// and their CxF3 ColorSpecifications in the Resources of a CxF3 document.
using System;
using System.Collections.Generic;
using AlraLio.ColorEnumerations;
using com.colorexchangeformat.v3;

namespace AlraLio.Utility.CxF3
{
    public static class Cxf3PaletteBuilder
    {
        // Illuminants of EIllumObs in its order; each one comes with the 2 degree then the 10 degree observer.
        private static readonly string[] s_strIlluminants = { "A", "C", "D50", "D65", "F2", "F7", "F11", "F12", "D75" };

        public class UniqueColorSpecification
        {
            public UniqueColorSpecification(int iId, ECalSpaceType calSpaceType, bool bHasRefls, EIllumObs illumObs,
                DeviceMeasurementCondition measurementCondition, bool bIsNetProfiled)
            {
                Id = iId;
                CalSpaceType = calSpaceType;
                HasRefls = bHasRefls;
                IllumObs = illumObs;
                MeasurementCondition = measurementCondition;
                IsNetProfiled = bIsNetProfiled;
            }

            // The Id the ColorValues name in their ColorSpecification attribute.
            public int Id { get; }

            public ECalSpaceType CalSpaceType { get; }

            public bool HasRefls { get; }

            public EIllumObs IllumObs { get; }

            public DeviceMeasurementCondition MeasurementCondition { get; }

            // The instrument data are corrected to the NetProfiler reference of the instrument.
            public bool IsNetProfiled { get; }
        }

        // Adds a ColorSpecification for every unique specification to the ColorSpecificationCollection of the resources.
        public static void AddCxfSpecs(Resources cxfResources, IEnumerable<UniqueColorSpecification> colorSpecs)
        {
            if (cxfResources == null)
            {
                throw new ArgumentNullException("cxfResources");
            }
            if (colorSpecs == null)
            {
                throw new ArgumentNullException("colorSpecs");
            }

            foreach (var spec in colorSpecs)
            {
                var iIllumObs = (int)spec.IllumObs;
                if (iIllumObs < 0 || iIllumObs / 2 >= s_strIlluminants.Length)
                {
                    throw new ArgumentException(string.Format("Illuminant/observer [{0}] has no CxF3 ColorSpecification.", spec.IllumObs));
                }

                string strDeviceIllumination;
                string strDeviceFilter;
                GetDeviceIlluminationAndFilter(spec.MeasurementCondition, out strDeviceIllumination, out strDeviceFilter);

                cxfResources.ColorSpecificationCollection.Add(new ColorSpecification
                {
                    Id = spec.Id.ToString(),
                    Illuminant = s_strIlluminants[iIllumObs / 2],
                    Observer = iIllumObs % 2 == 0 ? "2_Degree" : "10_Degree",
                    Method = "E308",
                    MeasurementType = spec.HasRefls ? "Spectrum_Reflectance" : "Colorimetric_Reflectance",
                    IlluminationAngle = 45,
                    MeasurementAngle = 0,
                    CalibrationStandard = GetCalibrationStandard(spec.CalSpaceType),
                    DeviceIllumination = strDeviceIllumination,
                    DeviceFilter = strDeviceFilter,
                    DeviceCalibration = spec.IsNetProfiled ? "NetProfiler" : null,
                });
            }
        }

        // The CxF3 CalibrationStandard of the calibration space; none for an unknown space.
        private static string GetCalibrationStandard(ECalSpaceType calSpaceType)
        {
            switch (calSpaceType)
            {
                case ECalSpaceType.FormerGT:
                    return "GMDI";
                case ECalSpaceType.FormerXR:
                    return "XRDI";
                case ECalSpaceType.XRGA:
                    return "XRGA";
                case ECalSpaceType.Reference:
                    return "Reference";
                default:
                    return null;
            }
        }

        // ISO 13655 measurement conditions as the CxF3 device illumination and filter.
        private static void GetDeviceIlluminationAndFilter(DeviceMeasurementCondition measurementCondition,
            out string strDeviceIllumination, out string strDeviceFilter)
        {
            switch (measurementCondition)
            {
                case DeviceMeasurementCondition.M0:
                    strDeviceIllumination = "M0_Incandescent";
                    strDeviceFilter = "Filter_None";
                    break;
                case DeviceMeasurementCondition.M1:
                case DeviceMeasurementCondition.M1PartsUnpolarizedFree:
                    strDeviceIllumination = "M1_Part1";
                    strDeviceFilter = "Filter_None";
                    break;
                case DeviceMeasurementCondition.M1PartsUnpolarizedTrapped:
                    strDeviceIllumination = "M1_Part2";
                    strDeviceFilter = "Filter_None";
                    break;
                case DeviceMeasurementCondition.M2:
                    strDeviceIllumination = "M2_UVExcluded";
                    strDeviceFilter = "Filter_UVExcluded";
                    break;
                case DeviceMeasurementCondition.M3:
                    strDeviceIllumination = "M2_UVExcluded";
                    strDeviceFilter = "Filter_Polarizing";
                    break;
                case DeviceMeasurementCondition.D65Normal:
                    strDeviceIllumination = "M0_Incandescent";
                    strDeviceFilter = "Filter_D65";
                    break;
                default:
                    strDeviceIllumination = "Unknown";
                    strDeviceFilter = "Filter_Custom";
                    break;
            }
        }
    }
}
