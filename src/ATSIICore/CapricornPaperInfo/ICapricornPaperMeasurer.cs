/*
 * Performs a paper measurement that returns a CapricornPaperMeasurement, with a separate call to
 * cancel it.
 */
namespace ATSIICore.CapricornPaperInfo
{
    public interface ICapricornPaperMeasurer
    {
        CapricornPaperMeasurement MeasurePaper();
        void CancelMeasurePaper();
    }
}
