/*
 * Gets and sets TCapricornPaperInfo, and feeds a measured ColorData into
 * SetPaperReflsFromPaperMeasurement. It answers availability overall or for one side, and whether
 * a paper measurement is required.
 */
using ATSIICore.CapricornPaperInfo;

namespace ATSIICore
{
    public interface ICapricornPaperInfoContainer
    {
        TCapricornPaperInfo GetCapricornPaperInfo();
        void SetCapricornPaperInfo(TCapricornPaperInfo paperInfo);

        void SetPaperReflsFromPaperMeasurement(ColorData colorData);

        bool IsCapricornPaperInfoAvailable();

        bool IsCapricornPaperInfoAvailable(bool frontSide);

        bool IsPaperMeasurementRequired();
    }
}
