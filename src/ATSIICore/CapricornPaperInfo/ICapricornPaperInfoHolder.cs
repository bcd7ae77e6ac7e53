/*
 * Reports through HasPaperInfo whether paper info exists, and exposes that info as a read-only
 * TCapricornPaperInfo property.
 */
namespace ATSIICore.CapricornPaperInfo
{
    public interface ICapricornPaperInfoHolder
    {
        bool HasPaperInfo();

        TCapricornPaperInfo PaperInfo { get; }
    }
}
