using ColorBar;

namespace ATSIICore.OutputGenerator
{
    /// <summary>
    /// Interface for describing a class that can get color bar segements.
    /// </summary>
    public interface ISVFColorbarSegmentGetter
    {
        /// <summary>
        /// Returns all measured color bar segments of the given sheet as one array.
        /// </summary>
        MeasuredColorBarSegment[] GetMeasuredColorBarSegment(Sheets.Sheet sheet);
    }
}
