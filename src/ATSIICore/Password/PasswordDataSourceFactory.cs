using System;
using System.Data.SqlClient;
using AlraLio.Utility.DB;

namespace ATSIICore.Password
{
    /// <summary>
    /// Creates the data source of the application password. The password is kept encrypted in the
    /// application database (the one opened before the user is authenticated, see DatabaseValidator).
    /// </summary>
    public class PasswordDataSourceFactory
    {
        /// <summary>
        /// Virtual, so a subclass can supply a different connection.
        /// </summary>
        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();
        }

        public virtual IPasswordDataSource CreatePasswordDataSource(SimpleEncryptionEmptyStringSupport encryption)
        {
            return new DBPasswordDataSource(GetConnection(), encryption);
        }

        /// <summary>
        /// The password in the database: sp_PasswordSelect returns the encrypted password (pwPassword, no row or null
        /// when none was set, which is the empty password); sp_PasswordUpdate stores it.
        /// </summary>
        private class DBPasswordDataSource : IPasswordDataSource
        {
            private readonly SqlConnection m_Connection;
            private readonly SimpleEncryptionEmptyStringSupport _encryption;

            public DBPasswordDataSource(SqlConnection connection, SimpleEncryptionEmptyStringSupport encryption)
            {
                if (connection == null)
                {
                    throw new ArgumentNullException("connection");
                }
                if (encryption == null)
                {
                    throw new ArgumentNullException("encryption");
                }
                m_Connection = connection;
                _encryption = encryption;
            }

            public void ChangePassword(string strPassword)
            {
                DBDataSourceHelper.ExecuteCommand(m_Connection, "sp_PasswordUpdate",
                    new string[] { "@pwPassword" }, new string[] { _encryption.Encrypt(strPassword) });
            }

            public bool ValidatePassword(string strPassword)
            {
                // Null compares as empty; ordinal, so every character and its case must match.
                return string.Equals(LoadPassword(), strPassword ?? string.Empty, StringComparison.Ordinal);
            }

            private string LoadPassword()
            {
                // Stays empty when there is no row or the value is null, and is then decrypted
                // like a stored value.
                string strEncrypted = string.Empty;
                using (new ThreadSafeSql())
                {
                    using (SqlDataReader reader = DBDataSourceHelper.ExecuteCommandAndGetReader(m_Connection, "sp_PasswordSelect"))
                    {
                        // Only the first row is read.
                        if (reader.Read() && reader["pwPassword"] != DBNull.Value)
                        {
                            // Surrounding whitespace is removed before decrypting.
                            strEncrypted = ((string)reader["pwPassword"]).Trim();
                        }
                    }
                }
                return _encryption.Decrypt(strEncrypted);
            }
        }
    }
}
