/*
 * Reads the presses of one job through the sp_PressesSelect stored procedure, sending the job ID
 * fixed at construction with the requested press name. Listing, removing, renaming and the removal
 * check all throw NotImplementedException on this source, so callers can only read presses here.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using ATSIICore;

namespace PressLibrary.Data
{
    public class DBCurrentPressDataSource : DBPressDataSource
    {
        private int m_iJobID;

        internal DBCurrentPressDataSource(SqlConnection connection, int iJobID) :
            base(connection)
        {
            m_iJobID = iJobID;
        }

        protected override string GetStoredProcedureType()
        {
            return "";
        }

        public override ArrayList ListPressNames()
        {
            throw new NotImplementedException("This call is not implemented for the Current Database.");
        }

        protected override SqlDataReader CreateSelectReader(string strPressName)
        {
            // Both values go as strings, so for job 42 and press "P1" the procedure receives "42"
            // and "P1".
            return DBDataSourceHelper.ExecuteCommandAndGetReader(m_Connection, "sp_PressesSelect", new string[] { "@jbID", "@prName" }, new string[] { m_iJobID.ToString(), strPressName });
        }

        public override void RemovePress(string strPressName)
        {
            throw new NotImplementedException("This call is not implemented for the Current Database.");
        }

        public override int RenamePress(string strCurrentName, string strNewName)
        {
            throw new NotImplementedException("This call is not implemented for the Current Database.");
        }

        public override bool CanRemovePress(string name)
        {
            throw new NotImplementedException("This call is not implemented for the Current Database.");
        }
    }
}
