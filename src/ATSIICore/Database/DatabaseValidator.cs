/*
 * Classifies an attempt to use a database as an invalid database, valid access or invalid access.
 * It first tries to open the database, and only if that succeeds does it check the password
 * through the shared authentication helper with the parent form. The overloads without a
 * connection string read it from the INI settings for the configured application type, and the
 * parameterless overload passes a null password.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using AlraLio.Utility.Application;
using AlraLio.Utility.IniFile;

namespace ATSIICore.Database
{
    public class DatabaseValidator
    {
        private readonly Form                 m_frmParent;
        private readonly INIFileFactory       _iniFileFactory;
        private readonly EApplicationType     _applicationType;            
        
        public DatabaseValidator(Form frmParent, INIFileFactory iniFileFactory, EApplicationType       applicationType)
        {
            m_frmParent = frmParent;
            _iniFileFactory = iniFileFactory;
            _applicationType = applicationType;
        }

        public EDatabaseState Validate(string strPassword)
        {
            return Validate(strPassword, ATSIIAppsHelper.GetDatabaseConnectionString(_iniFileFactory, _applicationType));
        }

        public EDatabaseState Validate(string strPassword, string strConnectionString)
        {
            SqlConnection dbConnection = null;

            try
            {
                try
                {
                    // Any exception while opening becomes INVALID_DATABASE, so the caller never
                    // learns why the open failed and no authentication is tried.
                    dbConnection = ATSIIAppsHelper.InitDatabase(strConnectionString, false);
                }
                catch
                {
                    return EDatabaseState.INVALID_DATABASE;
                }

                if (ATSIIAppsHelper.Authenticate(strPassword, m_frmParent))
                    return EDatabaseState.VALID_ACCESS;
                else
                    return EDatabaseState.INVALID_ACCESS;
            }

            finally
            {
                // Runs on every return, including the INVALID_DATABASE one, where the connection
                // was never assigned and is still null.
                if (dbConnection != null)
                {
                    dbConnection.Dispose();
                }
            }
        }        

        public EDatabaseState Validate()
        {
            return Validate(null);
        }
    }
}
