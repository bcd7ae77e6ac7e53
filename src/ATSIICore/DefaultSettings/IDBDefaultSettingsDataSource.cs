/*
 * Adds a transaction-aware overload for loading default target tolerances to the general settings
 * source.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using ATSIICore.TargetTolerance;

namespace ATSIICore.DefaultSettings {
    public interface IDBDefaultSettingsDataSource : IDefaultSettingsDataSource {
        List<TarTolData> LoadDefaultTargetTolerance(EAttributeType eAttributeType, ColorBar.EPatchType ePatchType, SqlTransaction sqltrans);
    }
}
