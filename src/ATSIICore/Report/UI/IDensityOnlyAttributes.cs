/*
 * Switches an attribute selection into or out of density-only mode.
 */
namespace ATSIICore.Report.UI
{
    public interface IDensityOnlyAttributes
    {
        void SetDensityOnly(bool bDensityOnly);
    }
}
