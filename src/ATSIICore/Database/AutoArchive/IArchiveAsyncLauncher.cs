/*
 * Starts automatic archiving only when the implementation decides it is needed.
 */
namespace ATSIICore.Database.AutoArchive
{
    public interface IArchiveAsyncLauncher
    {
        void StartAutoArchiveIfNeeded();
    }
}
