/*
 * Extension helpers that wrap one TarTolData in a new single-item list and pick the first list
 * entry for a condition, the latter throwing InvalidOperationException when none matches.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
    public static class TarTolDataFactoryExt
    {
        public static List<TarTolData> PutIntoList(this TarTolData ttd)
        {
            return new List<TarTolData> { ttd };
        }

        public static TarTolData ForMeasCondition(
            this List<TarTolData> ttdList,
            DeviceMeasurementCondition measCond)
        {
            return ttdList.First(ttd => ttd.MeasurementCondition == measCond);
        }
    }
}
