/*
 * Pairs a density status with paper info in a packed, sequential struct so the two form one block
 * of bytes; the constructor just copies both values.
 */
using System;
using System.Runtime.InteropServices;

using AlraLio.ColorEnumerations;

namespace ATSIICore.SpotMeasurement
{
    [Serializable()]
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct TMeasurementInfo
    {
        public EDensityStatus DensityStatus;
        public CapricornPaperInfo.TCapricornPaperInfo PaperInfo;

        public TMeasurementInfo(EDensityStatus densityStatus, CapricornPaperInfo.TCapricornPaperInfo paperInfo)
        {
            DensityStatus = densityStatus;
            PaperInfo = paperInfo;
        }
    }
}
