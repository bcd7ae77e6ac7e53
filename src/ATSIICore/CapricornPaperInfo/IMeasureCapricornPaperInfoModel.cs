/*
 * Model side of the paper-measurement dialog. It inherits the PaperMeasurementCompleted event and
 * exposes measure, cancel and close commands. It raises completion, error-with-message and
 * measure-request events, and DoMeasurePaper returns a bool for a given measurement.
 */
using AlraLio.Utility;

namespace ATSIICore.CapricornPaperInfo
{
    public interface IMeasureCapricornPaperInfoModel : IPaperMeasurementListener
    {
        void PerformMeasurePaperCommand();

        event GenericEventHandler MeasurePaperCompletedEvent;

        event GenericEventWithStringHandler MeasurePaperErrorEvent;

        event GenericEventHandler MeasureRequestFromModelEvent;

        void CancelMeasurePaperCommand();

        void CloseMeasurePaperCommand();

        bool DoMeasurePaper(CapricornPaperMeasurement paperMeasurement);
    }
}
