using System.Text;
using System.Data.SqlClient;
using AlraLio.Utility.DB;
using ATSIICore.Sheets;

namespace ATSIICore.Calculations
{
    /// <summary>
    /// This class performs a hack that will override TrappingZoneAverage values from the uploaded sheet.  
    /// Updating engine to understand the Trappings is not feasible at the current time.  
    /// So instead we update the just saved sheet after it has been saved at the scan level. 
    /// </summary>
    public class OverrideTrappingZoneAverages
    {
        /// <summary>
        /// The connection comes from DataBaseConnectionSingleton and is never closed or disposed by
        /// this class.
        /// </summary>
        private readonly SqlConnection _connection;

        public OverrideTrappingZoneAverages()
        {
            _connection = DataBaseConnectionSingleton.GetSqlConnection();
        }

        /// <summary>
        /// Finds the values to override and overrides them for the sheet passed in
        /// </summary>
        /// <param name="sheet">sheet matched by its scanning time in the Sheets table</param>
        public void ChangeTrappingZoneAverages(Sheet sheet)
        {
            using (new ThreadSafeSql())
            {
                // With no zone averages there is nothing to override, so the query is skipped. The
                // ThreadSafeSql scope is still disposed on this early return.
                if (!sheet.HasZoneAverages)
                {
                    return;
                }

                // Scanning date is unique per sheet.
                var dateTime = sheet.CreationTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
                // Rows with a null zaTrapping are filtered out here, so GetDecimal below never
                // meets a DBNull.
                using (var updateCommand = new SqlCommand(
                        "select z.zoNumber, za.zaTrapping, co.coName, co.cogrName " +
                        "from Zones as z " +
                        "inner join Sheets as sh on sh.shID = z.zoshID " +
                        "inner join ZoneAverages as za on za.zazoID = z.zoID " +
                        "inner join Colors as co on co.coid = za.zacoID " +
                        "where sh.shScanningDateTime = @scanningDateTime and za.zaTrapping is not null",
                        _connection))
                {
                    // The creation time is sent as text to the millisecond and must equal
                    // sh.shScanningDateTime for any row to match.
                    updateCommand.Parameters.AddWithValue("@scanningDateTime", dateTime);
                    // Zero matching rows leaves the sheet unchanged.
                    using (var updateReader = updateCommand.ExecuteReader())
                    {
                        while (updateReader.Read())
                        {
                            var zoNum = updateReader.GetInt32(updateReader.GetOrdinal("zoNumber"));
                            // Read as decimal and converted to double when stored as the actual
                            // value.
                            var trappingValue = updateReader.GetDecimal(updateReader.GetOrdinal("zaTrapping"));
                            var colorName = updateReader.GetString(updateReader.GetOrdinal("coName"));
                            var colorGroup = updateReader.GetString(updateReader.GetOrdinal("cogrName"));

                            // The override is applied only to zones the sheet holds. Zones missing
                            // from ZoneAverages are skipped.
                            var coleAttribute = new TColorKeyAndEAttribute(new ColorKey(colorName, colorGroup), EAttributeType.ATTRIBUTE_TRAPPING);

                            // Empty slot with notes will not be in the zoneAverages object
                            if (sheet.ZoneAverages.HasZoneNumber(zoNum))
                                sheet.ZoneAverages.GetHashtableForZoneNumber(zoNum)[coleAttribute].ActualValue = new TAverageCalculatedValue((double)trappingValue);
                        }
                    }
                }
            }
        }
    }
}
