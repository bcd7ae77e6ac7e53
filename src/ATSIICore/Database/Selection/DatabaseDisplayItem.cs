/*
 * Immutable record for one existing database in the selection list: the prefixed name shown to the
 * user, the real database name used to connect, and the display name without its prefix, which the
 * selection model compares against backup file names.
 */
namespace ATSIICore.Database.Selection
{
    public class DatabaseDisplayItem
    {
        private readonly string m_strDisplayName;
        private readonly string m_strDatabaseName;
        private readonly string m_strUnprefixedDisplayName;

        public DatabaseDisplayItem(string strDisplayName, string strDatabaseName, string strUnprefixedDisplayName)
        {
            m_strDisplayName = strDisplayName;
            m_strDatabaseName = strDatabaseName;
            m_strUnprefixedDisplayName = strUnprefixedDisplayName;
        }

        public string GetDisplayName()
        {
            return m_strDisplayName;
        }

        public string GetDatabaseName()
        {
            return m_strDatabaseName;
        }

        public string GetUnprefixedDisplayName()
        {
            return m_strUnprefixedDisplayName;
        }
    }
}
