/*
 * Exposes a PaperMeasurementCompleted event. Its PaperMeasurementEvent delegate, declared below in
 * the ATSIICore namespace, passes along the measured paper.
 */
using AlraLio.Utility;

namespace ATSIICore.CapricornPaperInfo
{
    public interface IPaperMeasurementListener
    {
            event PaperMeasurementEvent PaperMeasurementCompleted;
    }
}

namespace ATSIICore
{
    public delegate void PaperMeasurementEvent(CapricornPaperMeasurement measuredPaper);
}
