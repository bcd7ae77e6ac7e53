using System;
using System.Runtime.InteropServices;
using ATSIICore.CapricornPaperInfo;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;

namespace ATSIICore.Measurement.Capricorn
{
    /// <summary>
    /// Paper measurement returned by the Capricorn instrument (packed as the Capricorn DLL exports it): the paper
    /// reflectances in M0, M1 and M3 (31 bands, 400 to 700 nm), the paper densities with UV included and polarized,
    /// the calibration space of the measurement and the paper information used for optical brightener compensation.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TCapricornPaperMeasurement
    {
        /// <summary>
        /// Field order, types and the fixed 31-element array sizes set the byte layout, with no
        /// padding under Pack = 1. Reordering or resizing a field breaks reading the native data.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)] public Double[] PaperReflsM0;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)] public Double[] PaperReflsM1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)] public Double[] PaperReflsM3;

        public DENSITYSTRUCT DensityUVIncluded;

        public DENSITYSTRUCT DensityPolarized;

        public TMeasuredCalSpaceType MeasuredCalSpaceType;

        public TCapricornPaperInfo PaperInfo;
    }
}
