/*
 * Lists databases and restore files, and restores one by its short name.
 */
namespace ATSIICore.Database.Selection
{
    public interface IDatabaseRestorer
    {
        DatabaseDisplayItem[] GetDatabaseDisplayItems();
        string[] GetRestoreShortFileNames();
        string RestoreDatabase(string shortName);

        string GetConnectionDatabaseName();
    }
}
