using ATSIICore.Sheets;

// ReSharper disable once CheckNamespace
namespace ATSIICore.Sheets
{
    /// <summary>
    /// Interface describing the sheet sides
    /// </summary>
    public interface ICurrentJobSheetSide
    {
        /// <summary>
        /// True means front side. IJobSheetSide adds a perfecting query and toggling.
        /// </summary>
        bool IsSheetFront();
    }
}
