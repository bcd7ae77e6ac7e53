/*
 * Reads one job's descriptive report information from SQL Server through a connection that is
 * already open. ReadJobInformationRow builds a select on JobInformationView for one job and one
 * press side and maps the first returned row into a JobInformationRow. A few nullable columns get
 * fallback values during that mapping. It then runs a second query on the Jobs table to fill in
 * SheetCount. GetJobInformationSelectString supplies the columns that the mapping reads by name,
 * and GetCalibrationStandard resolves the calibration space column, falling back to a legacy
 * value.
 */
using ATSIICore.Jobs;
using System;
using System.Data;
using System.Data.SqlClient;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.DB;

namespace ATSIICore.Report
{
    /// <summary>
    /// Every query runs on the single connection held in m_Connection. No code here opens, closes
    /// or disposes that connection, so the caller has to keep it open for as long as
    /// ReadJobInformationRow may be called.
    /// </summary>
    public class DBJobInformationDataSource
    {
        /// <summary> The database connection to get the job information from
        /// </summary>
        private SqlConnection m_Connection;

        /// <summary>
        /// The constructor for the JobInformationDataSource. The connection must be passed in so the
        /// constructor is the most efficient.
        /// </summary>
        public DBJobInformationDataSource(SqlConnection connection)
        {
            // The null check comes first because otherwise reading connection.State would throw a
            // NullReferenceException instead of the named ArgumentNullException.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // Only the Open state is accepted and states such as Closed or Broken are rejected,
            // because nothing in this class ever opens the connection itself.
            if (connection.State != ConnectionState.Open)
            {
                throw new ArgumentException(
                    "A connection must be opened first before using the database.");
            }

            m_Connection = connection;
        }

        /// <summary>
        /// This constructor leaves m_Connection unset, so derived classes that use it skip both of
        /// the public constructor's checks.
        /// </summary>
        protected DBJobInformationDataSource()
        {
        }

        /// <summary> Private helper method to issue a SQL query to get the job information
        /// </summary>
        private string GetJobInformationSelectString(int iJobID, bool bIsFront)
        {
            // The names in this list must match the names read by GetOrdinal in
            // ReadJobInformationRow and GetCalibrationStandard; dropping one makes GetOrdinal
            // throw IndexOutOfRangeException. bIsFront is written as 1 or 0, so job 42 on the
            // front side gives "... WHERE jbID = 42 AND pssIsFront = 1".
            return "SELECT pjName, jbName, jbIsPolarized, jbDateTime, jbJobOriginType, "
                   + "jbIsSubstrateComp, jbIsNetProfiler, jbColorMeasCond, jbDensMeasCond, "
                   + "pjDensityStatus, cbNameBottom, cbNameTop, prName, paperName, papergrName, "
                   + "pjDefaultDeltaECalc, pjLDeltaECMC, pjCDeltaECMC, pjKLDeltaECIE94, " +
                   "pjKCDeltaECIE94, pjKLDeltaECIE2000, pjKCDeltaECIE2000, pjKHDeltaECIE2000, " +
                   "pjCalSpaceType " +
                   "FROM JobInformationView WHERE jbID = " + iJobID +
                   " AND pssIsFront = " + (bIsFront == true ? 1 : 0);
        }

        /// <summary>
        /// Method to get the job information for a given print job
        /// </summary>
        /// <param name="iJobID">The jobID that the information is being requested for
        /// </param>
        /// <param name="bIsFront">This boolean indicates whether the report should contain
        /// information about front side attributes or back side attributes (meaningless if the job
        /// is not perfector)
        /// </param>
        /// <returns>Job information needed to generate the basic report
        /// </returns>
        public virtual IJobInformationRow ReadJobInformationRow(int iJobID, bool bIsFront)
        {
            // Both queries and all reads happen inside the ThreadSafeSql scope, which is disposed
            // when the method returns or throws.
            using (new ThreadSafeSql())
            {
                // jbIsPolarized is REALLY jbSubstrateIsPolarized because it is different for each
                // side... the dataset should have been named jbSubstrateIsPolarized, but it's
                // going to take too much work to change everything now.
                JobInformationRow jobRow = null;
                SqlCommand selectCommand =
                    new SqlCommand(GetJobInformationSelectString(iJobID,
                                                                 bIsFront),
                                   m_Connection);
                SqlDataReader reader = selectCommand.ExecuteReader();
                try
                {
                    // Only the first row is used. If the view has no row for this job and side,
                    // jobRow stays null, the sheet-count query is skipped and null is returned.
                    if (reader.Read())
                    {
                        // The following fields are nullable in the database and need to be
                        // specified here:
                        // cbNameTop
                        string cbNameTop = null;
                        // When cbNameTop is DBNull it is passed on as null rather than as an empty
                        // string.
                        object oCbNameTop = reader.GetValue(reader.GetOrdinal("cbNameTop"));
                        if (oCbNameTop != DBNull.Value)
                        {
                            cbNameTop = oCbNameTop.ToString();
                        }
                        bool isSubstratePolarized =
                            reader.GetBoolean(reader.GetOrdinal("jbIsPolarized"));
                        int jobOriginTypeOrdinal =
                            reader.GetOrdinal("jbJobOriginType");
                        byte jobOriginTypeByteValue;
                        // A NULL origin type becomes byte 0 before the cast, so the row gets the
                        // EJobOriginType member whose value is 0.
                        if (reader.IsDBNull(jobOriginTypeOrdinal))
                        {
                            jobOriginTypeByteValue = 0;
                        }
                        else
                        {
                            jobOriginTypeByteValue = reader.GetByte(jobOriginTypeOrdinal);
                        }
                        EJobOriginType jobOriginType = (EJobOriginType)jobOriginTypeByteValue;
                        bool isSubstrateCompensationEnabled =
                            reader.GetBoolean(reader.GetOrdinal("jbIsSubstrateComp"));
                        bool isNetProfilerEnabled =
                            reader.GetBoolean(reader.GetOrdinal("jbIsNetProfiler"));
                        // These two columns are read with GetByte, so they must be non-null
                        // tinyint values. Each byte is cast straight to DeviceMeasurementCondition
                        // without a range check.
                        DeviceMeasurementCondition colorMeasurementCondition =
                            (DeviceMeasurementCondition)reader.GetByte(
                                reader.GetOrdinal("jbColorMeasCond"));
                        DeviceMeasurementCondition densityMeasurementCondition =
                            (DeviceMeasurementCondition)
                            reader.GetByte(reader.GetOrdinal("jbDensMeasCond"));

                        // The arguments are positional and several are strings: jbName comes
                        // before pjName, cbNameTop before cbNameBottom, and papergrName before
                        // paperName, which is not the select's order. Swapping any two would not
                        // fail to compile. The GetValue results are unboxed directly, so
                        // jbDateTime and the Delta E factor columns must hold exactly the cast
                        // type; a NULL in any of them throws InvalidCastException.
                        jobRow = new JobInformationRow(
                            reader.GetString(reader.GetOrdinal("jbName")),
                            isSubstratePolarized,
                            reader.GetString(reader.GetOrdinal("pjName")),
                            (DateTime)reader.GetValue(reader.GetOrdinal("jbDateTime")),
                            isSubstrateCompensationEnabled,
                            isNetProfilerEnabled,
                            jobOriginType,
                            colorMeasurementCondition,
                            densityMeasurementCondition,
                            reader.GetString(reader.GetOrdinal("prName")),
                            (EDensityStatus)reader.GetInt32(
                                reader.GetOrdinal("pjDensityStatus")),
                            cbNameTop,
                            reader.GetString(reader.GetOrdinal("cbNameBottom")),
                            reader.GetString(reader.GetOrdinal("papergrName")),
                            reader.GetString(reader.GetOrdinal("paperName")),
                            bIsFront,
                            new DeltaEParameters(
                                (EDeltaECalculation)reader.GetValue(
                                    reader.GetOrdinal("pjDefaultDeltaECalc")),
                                (double)reader.GetValue(reader.GetOrdinal("pjLDeltaECMC")),
                                (double)reader.GetValue(reader.GetOrdinal("pjCDeltaECMC")),
                                (double)reader.GetValue(reader.GetOrdinal("pjKLDeltaECIE94")),
                                (double)reader.GetValue(reader.GetOrdinal("pjKCDeltaECIE94")),
                                (double)reader.GetValue(reader.GetOrdinal("pjKLDeltaECIE2000")),
                                (double)reader.GetValue(reader.GetOrdinal("pjKCDeltaECIE2000")),
                                (double)reader.GetValue(reader.GetOrdinal("pjKHDeltaECIE2000"))),
                            GetCalibrationStandard(reader));
                        // The first reader is closed before the second command runs, because a
                        // connection allows only one open SqlDataReader unless MARS is enabled.
                        // Setting it to null keeps the finally block from closing it again if the
                        // second ExecuteReader throws.
                        reader.Close();
                        reader = null;

                        // SheetCount stays 0 when the Jobs table has no row for this job.
                        int iSheetCount = 0;
                        SqlCommand cmdGetSheetNumber =
                            new SqlCommand(
                                "SELECT jbCurrentSheetNum from ATSII.dbo.Jobs WHERE jbID = " + iJobID,
                                m_Connection);
                        reader = cmdGetSheetNumber.ExecuteReader();
                        if (reader.Read())
                        {
                            // The value is unboxed as int, so jbCurrentSheetNum must be a non-null
                            // int column.
                            iSheetCount = (int)reader.GetValue(reader.GetOrdinal("jbCurrentSheetNum"));
                        }
                        jobRow.SheetCount = iSheetCount;
                    }
                }
                finally
                {
                    // reader is null here only when the first reader was closed and
                    // cmdGetSheetNumber.ExecuteReader then threw.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
                return jobRow;
            }
        }

        /// <summary>
        /// The method reads pjCalSpaceType from whatever row the reader is on. A non-null value is
        /// read as a byte and cast to ECalSpaceType; NULL falls back to
        /// CalSpaceTypeUtility.GetLegacyCalSpace().
        /// </summary>
        private static ECalSpaceType GetCalibrationStandard(IDataRecord reader)
        {
            var calibrationStandardOrdinal = reader.GetOrdinal("pjCalSpaceType");
            if (!reader.IsDBNull(calibrationStandardOrdinal))
            {
                return (ECalSpaceType)reader.GetByte(calibrationStandardOrdinal);
            }
            return CalSpaceTypeUtility.GetLegacyCalSpace();
        }
    }
}
