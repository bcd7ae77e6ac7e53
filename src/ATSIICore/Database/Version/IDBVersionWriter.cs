/*
 * Writes the schema version and the start version, each optionally inside a caller's
 * SqlTransaction, and runs a shrink script.
 */
using System.Data.SqlClient;

namespace ATSIICore.Database.Version
{
    public interface IDBVersionWriter
    {
        void WriteVersion(int iVersion);
        void WriteVersion(int iVersion, SqlTransaction sqlTrans);

        void SetDefaultStartDatabaseVersion();
        void SetStartDatabaseVersion(int iStartDatabaseVersion);
        void SetStartDatabaseVersion(int iStartDatabaseVersion, SqlTransaction sqlTrans);
        void RunShrinkDatabaseScript();
    }
}
