/*
 * Reads and updates job records in a SQL Server database by calling stored procedures, mostly over
 * the open connection held in m_Connection and in several methods over the connection returned by
 * DataBaseConnectionSingleton. Methods that own their work begin a transaction, run the command,
 * commit, and on any exception roll back and rethrow, while overloads that take a SqlTransaction
 * enlist in the caller's transaction and leave commit or rollback to the caller. GetIJobInfo reads
 * the sheet side rows, then runs several per-job flag and measurement-condition queries inside the
 * same transaction and packs everything into the private JobInfo. Lock and unlock requests go
 * through LockUnlockJob, which turns a SqlException into a JobLockException filled from the
 * lock-holder row. Every data reader is closed in a finally block before the next command runs on
 * the connection.
 */
namespace ATSIICore.Jobs
{
  using System;
  using System.Data.SqlClient;
  using System.Data;
  using Targets;
  using AlraLio.ColorEnumerations;
  using AlraLio.Utility.DB;

  /// <summary>
  /// Database Job data source
  /// </summary>
  public class DBJobDataSource : IJobDataSource, IPerfecting
  {
    /// <summary>
    /// Passed as the timeout argument to the command helper by the two delete-by procedures only;
    /// every other command here uses whatever default the helper applies.
    /// </summary>
    private const int JOB_DELETE_TIMEOUT = 600;
    /// <summary>
    /// Most commands run on this connection, and nothing here opens, closes or disposes it, so its
    /// owner controls its lifetime.
    /// </summary>
    protected SqlConnection m_Connection;
    
    /// <summary>
    /// Leaves m_Connection null, so a derived type must assign an open connection before any method
    /// that uses the field is called.
    /// </summary>
    protected DBJobDataSource()
    {
    }
    
    /// <summary>
    /// A null connection throws ArgumentNullException and a connection that is not Open throws
    /// ArgumentException, so a constructed instance always starts with an open connection.
    /// </summary>
    public DBJobDataSource(SqlConnection connection)
    {
      if(connection == null)
      {
        throw new ArgumentNullException("connection");
      }

      m_Connection = connection;

      if(m_Connection.State != ConnectionState.Open)
      {
        throw new ArgumentException("A connection must be opened first before using the database.");
      }
    }

    /// <summary>
    /// The delete runs in its own transaction; any failure rolls back and rethrows the original
    /// exception, so nothing from a partial delete is committed.
    /// </summary>
    public void DeleteJob(string strProjectName, string strJobName)
    {
      SqlTransaction transaction = m_Connection.BeginTransaction();
      try
      {
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(m_Connection, "sp_DeleteJobByProjectAndName", JOB_DELETE_TIMEOUT);
        cmd.Parameters.AddWithValue("@pjName", strProjectName);
        cmd.Parameters.AddWithValue("@jbName", strJobName);
        cmd.Transaction = transaction;
        cmd.ExecuteNonQuery();
        transaction.Commit();
      }
      catch
      {
        transaction.Rollback();
        throw;
      }
    }

    /// <summary>
    /// Reads the flag from the first row only; if the procedure returns no row, Read returns false
    /// and the GetBoolean call throws instead of returning false.
    /// </summary>
    public bool GetScorecardServerLock(int jobID)
    {
      using (new ThreadSafeSql())
      {
        bool jbSCSlock = false;
        // keep connection open in case it was not opened.
        DataBaseConnectionSingleton.GetSqlConnection();
        // Runs on m_Connection without a transaction, so it sees only committed data unless the
        // connection already has an active transaction, which would make execution fail.
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(m_Connection, "sp_JobSCSLockSelect");
        cmd.Parameters.AddWithValue("@jbID", jobID);
        SqlDataReader reader= null;
        try
        {
          reader = cmd.ExecuteReader();
          reader.Read();
          jbSCSlock = reader.GetBoolean(reader.GetOrdinal("jbSCSLock"));
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }
        return jbSCSlock;
      }
    }

    /// <summary>
    /// The transaction is begun on the singleton connection while the command is built on
    /// m_Connection, so both must be the same open connection for the transaction assignment and
    /// execution to succeed.
    /// </summary>
    public void SetScorecardServerLock(int jobID, bool scServerLock)
    {
      SqlTransaction transaction = DataBaseConnectionSingleton.GetSqlConnection().BeginTransaction();
      try
      {
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(m_Connection, "sp_JobSCSLockUpdate");
        cmd.Parameters.AddWithValue("@jbID", jobID);
        cmd.Parameters.AddWithValue("@jbSCSLock", scServerLock);
        cmd.Transaction = transaction;
        cmd.ExecuteNonQuery();
        transaction.Commit();
      }
      catch (Exception)
      {
        transaction.Rollback();
        throw;
      }
    }

    /// <summary>
    /// Deletion goes by the job's ID through DeleteJob(int), not by its project and job names.
    /// </summary>
    public void DeleteJob(IJobInfoDB jobInfo)
    {
      DeleteJob(jobInfo.GetJobID());
    }

    /// <summary>
    /// Runs the three-argument overload in a private transaction and commits only after every
    /// follow-up query has succeeded; the not-found ApplicationException also triggers the
    /// rollback.
    /// </summary>
    public virtual IJobInfoDB GetIJobInfo(string strJobName, string strProjectName)
    {
      SqlTransaction transaction = m_Connection.BeginTransaction();
      IJobInfoDB jobInfo;
      try
      {
        jobInfo = GetIJobInfo(strJobName, strProjectName, transaction);
        transaction.Commit();
      }
      catch
      {
        transaction.Rollback();
        throw;
      }
      return jobInfo;
    }

    /// <summary>
    /// Expects sp_JobInformationSelect to return one row per sheet side with jbID, pssIsFront, ssID
    /// and ssStandardType. Only the first two rows are read, and the job ID is taken from the first
    /// row only.
    /// </summary>
    public virtual IJobInfoDB GetIJobInfo(string strJobName, string strProjectName, SqlTransaction sqlTrans)
    {
      using (new ThreadSafeSql())
      {
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, "sp_JobInformationSelect", sqlTrans);
        cmd.Parameters.AddWithValue("@jbName", strJobName);
        cmd.Parameters.AddWithValue("@pjName", strProjectName);
        int jobId;
        bool isG7SubstrateCompOn, isNetPRofilerOn;
        int[] sheetSideIDs;
        EStandardType[] standardTypes;
        EJobOriginType jobOriginType;
        DeviceMeasurementCondition colorimetricMeasCond, densMeasCond;
        SqlDataReader reader = cmd.ExecuteReader();
        try
        {
          // The values -1 and NONE stand for a side that the result set did not supply.
          int frontSheetSideId = -1;
          int backSheetSideId = -1;
          EStandardType frontSheetSideStandardType = EStandardType.NONE;
          EStandardType backSheetSideStandardType = EStandardType.NONE;
          // The first row is mandatory; when there is none, the job and project pair is reported
          // as not found.
          if (reader.Read())
          {
            jobId = reader.GetInt32(reader.GetOrdinal("jbID"));
            // The column is cast from GetValue, so a NULL pssIsFront throws InvalidCastException
            // rather than being read as false.
            if (((bool) reader.GetValue(reader.GetOrdinal("pssIsFront"))))
            {
              frontSheetSideId = reader.GetInt32(reader.GetOrdinal("ssID"));
              frontSheetSideStandardType = (EStandardType)reader.GetByte(reader.GetOrdinal("ssStandardType"));
            }
            else
            {
              backSheetSideId = reader.GetInt32(reader.GetOrdinal("ssID"));
              backSheetSideStandardType = (EStandardType)reader.GetByte(reader.GetOrdinal("ssStandardType"));
            }
          }
          else
          {
            throw new ApplicationException(string.Format("Job {0} - {1} was not found", strJobName, strProjectName));
          }

          // A second row is optional; a third or later row is never read.
          if (reader.Read())
          {
            if (((bool) reader.GetValue(reader.GetOrdinal("pssIsFront"))))
            {
              frontSheetSideId = reader.GetInt32(reader.GetOrdinal("ssID"));
                frontSheetSideStandardType = (EStandardType)reader.GetByte(reader.GetOrdinal("ssStandardType"));
            }
            else
            {
              backSheetSideId = reader.GetInt32(reader.GetOrdinal("ssID"));
                backSheetSideStandardType = (EStandardType)reader.GetByte(reader.GetOrdinal("ssStandardType"));
            }
            // With two rows the arrays are always ordered front then back, whatever the row order.
            // For example, rows (back, ssID 12) then (front, ssID 11) give {11, 12}. If both rows
            // claim to be front, the second overwrites the first and the back slot stays -1.
            sheetSideIDs = new int[] { frontSheetSideId, backSheetSideId };
            standardTypes = new EStandardType[] { frontSheetSideStandardType , backSheetSideStandardType };
          }
          else
          {
            sheetSideIDs = new int[] { frontSheetSideId};
            standardTypes = new EStandardType[] { frontSheetSideStandardType };
          }
        }
        finally
        {
          // The reader must be closed before the follow-up queries, because the connection cannot
          // run another command while this reader is open unless multiple active result sets are
          // enabled.
          if (reader != null)
            reader.Close();
        }

        // Each follow-up query runs on m_Connection inside sqlTrans. The substrate and
        // net-profiler lookups return false on any error, and the densitometric lookup can issue
        // an extra polarized-mode query.
        isG7SubstrateCompOn = GetG7SubstrateCompForAJob(jobId, sqlTrans);
        isNetPRofilerOn = GetNetProfilerForAJob(jobId, sqlTrans);
        jobOriginType = GetJobOriginType(jobId, sqlTrans);
        colorimetricMeasCond = GetColorimetricMeasCondForAjob(jobId, sqlTrans);
        densMeasCond = GetDensitometricMeasCondForAjob(jobId, sqlTrans);

        return new JobInfo(strJobName, strProjectName, jobId, sheetSideIDs, standardTypes,
          isG7SubstrateCompOn, isNetPRofilerOn, jobOriginType, colorimetricMeasCond, densMeasCond);
      }
    }

    /// <summary>
    /// Deletes by ID under the same command timeout as the name-based delete, with commit on
    /// success and rollback plus rethrow on failure.
    /// </summary>
    public virtual void DeleteJob(int iJobID)
    {
      SqlTransaction transaction = m_Connection.BeginTransaction();
      try
      {
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(m_Connection,"sp_DeleteJobByID", JOB_DELETE_TIMEOUT);
        cmd.Parameters.AddWithValue("@jbID", iJobID);
        cmd.Transaction = transaction;
        cmd.ExecuteNonQuery();
        transaction.Commit();
      }
      catch
      {
        transaction.Rollback();
        throw;
      }
    }

    /// <summary>
    /// Chooses sp_JobLock or sp_JobUnlock from bLock. Any SqlException, whatever its cause, is
    /// replaced by a JobLockException; every other exception is rethrown unchanged.
    /// </summary>
    private void LockUnlockJob(int iJobID, bool bLock, SqlTransaction transaction)
    {
      using (new ThreadSafeSql())
      {
        string strSPName;

        if (bLock)
        {
          strSPName = "sp_JobLock";
        }
        else
        {
          strSPName = "sp_JobUnlock";
        }

        try
        {
          SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, strSPName, transaction);
          cmd.Parameters.AddWithValue("@jljbID", iJobID);
          cmd.ExecuteNonQuery();
          return;
        }
        catch(Exception ex)
        {
          if(ex is SqlException)
          {
            // The lock-holder query runs on the same transaction right after the failure; if that
            // query throws, its exception propagates instead of the JobLockException.
            throw CreateJobLockException(iJobID, transaction);
          }

          throw;
        }
      }
    }

    /// <summary>
    /// Returns the exception even when sp_SelectJobLock yields no row, in which case its fields
    /// keep their defaults. HostName and Login are trimmed; JobName and Project are stored as read.
    /// </summary>
    private JobLockException CreateJobLockException(int iJobID, SqlTransaction transaction)
    {
      using (new ThreadSafeSql())
      {
        JobLockException exception = new JobLockException();
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, "sp_SelectJobLock", transaction);
        cmd.Parameters.AddWithValue("@jljbID", iJobID);
        SqlDataReader reader = cmd.ExecuteReader();
        try
        {
          if (reader.Read())
          {
            exception.HostName = reader.GetString(reader.GetOrdinal("hostname")).Trim();
            exception.Login = reader.GetString(reader.GetOrdinal("loginame")).Trim();
            exception.JobName = reader.GetString(reader.GetOrdinal("jbName"));
            exception.Project = reader.GetString(reader.GetOrdinal("pjName"));
          }
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }
        return exception;
      }

    }

    /// <summary>
    /// Starts from true and returns false only when prType is 0; for example, a single row with
    /// prType 2 gives true. Zero rows or more than one row throws ApplicationException, and
    /// GetInt16 requires the column to be a smallint.
    /// </summary>
    public virtual bool IsJobPerfecting(int iJobID, SqlTransaction transaction)
    {
      using (new ThreadSafeSql())
      {
        bool bRes = true;
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, "sp_GetPressType", transaction);
        cmd.Parameters.AddWithValue("@jbID", iJobID);
        SqlDataReader reader = cmd.ExecuteReader();
        try
        {
          if (reader.Read())
          {
            if (reader.GetInt16(reader.GetOrdinal("prType")) == 0)
            {
              bRes = false;
            }
          }
          else
          {
            throw new ApplicationException(string.Format("Could not find press for job id [{0}].", iJobID));
          }

          // A successful second read means more than one press is linked to the job, which is
          // treated as an error rather than picking one.
          if (reader.Read())
          {
            throw new ApplicationException(string.Format("Found many presses for job id [{0}].", iJobID));
          }
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }
        return bRes;
      }
    }

    /// <summary>
    /// Wraps the transactional overload in a private transaction so that even this read-only query
    /// commits or rolls back cleanly.
    /// </summary>
    public virtual bool IsJobPerfecting(int iJobID)
    {
      SqlTransaction transaction;

      transaction = m_Connection.BeginTransaction();
      bool bRes;
      
      try
      {
        bRes = IsJobPerfecting(iJobID, transaction);
        transaction.Commit();
      }
      catch
      {
        transaction.Rollback();
        throw;
      }

      return bRes;
    }

    /// <summary>
    /// Enlists in the caller's transaction; commit or rollback, and so when the lock takes effect,
    /// is left to the caller.
    /// </summary>
    public virtual void LockJob(IJobInfoDB job, SqlTransaction trans)
    {
      LockJob(job.GetJobID(), trans);
    }

    /// <summary>
    /// Same as LockJob, but clears the lock inside the caller's transaction.
    /// </summary>
    public virtual void UnlockJob(IJobInfoDB job, SqlTransaction trans)
    {
      UnlockJob(job.GetJobID(), trans);
    }

    /// <summary>
    /// Private ID-based overloads forward the caller's transaction to LockUnlockJob.
    /// </summary>
    private void LockJob(int jobID, SqlTransaction trans)
    {
      LockUnlockJob(jobID, true, trans);
    }

    private void UnlockJob(int jobID, SqlTransaction trans)
    {
      LockUnlockJob(jobID, false, trans);
    }

    /// <summary>
    /// Inserts one row for each well and zone cell whose status is not On, writing both indexes
    /// 1-based: arrInkWellKeysOnOff[0][2] set to Off inserts zone 3 of well 1. Inner arrays may
    /// differ in length, and a null inner array throws NullReferenceException. Nothing is committed
    /// here.
    /// </summary>
    public virtual void AddInkWellKeysOffStatus(SqlTransaction sqltrans, int iSheetSideID, EPatchManagedStatus[][] arrInkWellKeysOnOff)
    {
      if(arrInkWellKeysOnOff == null)
        throw new ArgumentNullException("arrInkWellKeysOnOff");

      // A single command object is reused for every inserted cell.
      SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, "sp_InkWellKeysOffStatusPerSheetSideInsert", sqltrans);
      for(int iInkWell = 0; iInkWell < arrInkWellKeysOnOff.Length; iInkWell++)
      {
        for(int iInkZone = 0; iInkZone < arrInkWellKeysOnOff[iInkWell].Length; iInkZone++)
        {
          if(arrInkWellKeysOnOff[iInkWell][iInkZone] != EPatchManagedStatus.On)
          {
            cmd.Parameters.AddWithValue("@iwksiwssID", iSheetSideID);
            cmd.Parameters.AddWithValue("@iwkszoNumber", (iInkZone + 1));
            cmd.Parameters.AddWithValue("@iwksiwNumber", (iInkWell + 1));
            cmd.ExecuteNonQuery();
            // AddWithValue appends to the collection, so without this clear the next cell would
            // add a second set of parameters with the same names.
            cmd.Parameters.Clear();
          }
        }

      }
    }

    /// <summary>
    /// Delegates to LockJob(int), which locks the job in its own transaction.
    /// </summary>
    public virtual void LockJob(IJobInfoDB job)
    {
      LockJob(job.GetJobID());
    }

    public virtual void UnlockJob(IJobInfoDB job)
    {
      UnlockJob(job.GetJobID());
    }

    /// <summary>
    /// A lock conflict surfaces as the JobLockException from LockUnlockJob, after the private
    /// transaction has been rolled back.
    /// </summary>
    public void LockJob(int jobID)
    {
      SqlTransaction transaction = m_Connection.BeginTransaction();
      try
      {
        LockJob(jobID, transaction);
        transaction.Commit();
      }
      catch
      {
        transaction.Rollback();
        throw;
      }
    }

    /// <summary>
    /// Mirrors LockJob(int), clearing the lock in a private transaction.
    /// </summary>
    public void UnlockJob(int jobID)
    {
      SqlTransaction transaction = m_Connection.BeginTransaction();
      try
      {
        UnlockJob(jobID, transaction);
        transaction.Commit();
      }
      catch
      {
        transaction.Rollback();
        throw;
      }
    }
    
    /// <summary>
    /// Builds a command bound to the caller's transaction on m_Connection and shares the reading
    /// logic with the no-transaction overload.
    /// </summary>
    public EJobOriginType GetJobOriginType(int iJobID, SqlTransaction sqlTrans)
    {
      SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, "sp_GetJobOriginType", sqlTrans);
      return GetJobOriginType(cmd, iJobID);
    }

    /// <summary>
    /// Returns StandardJob when no row comes back or the column is NULL; otherwise the column is
    /// read as a byte and cast to the enum.
    /// </summary>
    private static EJobOriginType GetJobOriginType(SqlCommand cmd, int iJobID)
    {
      using (new ThreadSafeSql())
      {
        cmd.Parameters.AddWithValue("@jbID", iJobID);
        EJobOriginType ojob = EJobOriginType.StandardJob;
        SqlDataReader reader = cmd.ExecuteReader();
        try
        {
          if (reader.Read())
          {
            int iIndex = reader.GetOrdinal("jbJobOriginType");
            if (!reader.IsDBNull(iIndex))
            {
              ojob = ((EJobOriginType)reader.GetByte(iIndex));
            }
          }
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }
        return ojob;
      }
    }

    /// <summary>
    /// Uses the singleton connection with no transaction, unlike the transactional overload, which
    /// uses m_Connection.
    /// </summary>
    public virtual EJobOriginType GetJobOriginType(int iJobID)
    {
      SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(DataBaseConnectionSingleton.GetSqlConnection(), "sp_GetJobOriginType");
      return GetJobOriginType(cmd, iJobID);
    }

    /// <summary>
    /// Returns false when no row comes back; unlike the static helpers further down, errors here
    /// propagate to the caller.
    /// </summary>
    public virtual bool IsJobDensityOnlyJob(int iJobID)
    {
      using (new ThreadSafeSql())
      {
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(DataBaseConnectionSingleton.GetSqlConnection(), "sp_GetIsJobDensityOnly");
        cmd.Parameters.AddWithValue("@jbID", iJobID);

        bool bRet = false;

        SqlDataReader reader = cmd.ExecuteReader();
        try
        {
          if (reader.Read())
          {
            bRet = reader.GetBoolean(reader.GetOrdinal("jbIsDensityOnly"));
          }
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }

        return bRet;
      }
    }

    public virtual bool IsJobDensityOnlyJob(IJobInfoDB job)
    {
      return IsJobDensityOnlyJob(job.GetJobID());
    }

    /// <summary>
    /// Same query as GetG7SubstrateCompForAJob, but on the singleton connection, without a
    /// transaction, and without swallowing errors.
    /// </summary>
    public virtual bool IsG7SubstrateCompJob(int iJobID)
    {
      using (new ThreadSafeSql())
      {
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(DataBaseConnectionSingleton.GetSqlConnection(), "sp_GetIsG7SubstrateComp");
        cmd.Parameters.AddWithValue("@jbID", iJobID);

        bool bRet = false;

        SqlDataReader reader = cmd.ExecuteReader();
        try
        {
          if (reader.Read())
          {
            bRet = reader.GetBoolean(reader.GetOrdinal("jbIsSubstrateComp"));
          }
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }

        return bRet;
      }
    }

    /// <summary>
    /// Same query as GetNetProfilerForAJob, but on the singleton connection, without a transaction,
    /// and without swallowing errors.
    /// </summary>
    public virtual bool IsNetProfilerJob(int iJobID)
    {
      using (new ThreadSafeSql())
      {
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(DataBaseConnectionSingleton.GetSqlConnection(), "sp_GetIsNetProfiler");
        cmd.Parameters.AddWithValue("@jbID", iJobID);

        bool bRet = false;

        SqlDataReader reader = cmd.ExecuteReader();
        try
        {
          if (reader.Read())
          {
            bRet = reader.GetBoolean(reader.GetOrdinal("jbIsNetProfiler"));
          }
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }

        return bRet;
      }
    }

    /// <summary>
    /// Defaults to M0 when no row or a NULL column comes back, which is the same rule as
    /// GetColorMeasCondModeJob, but this method runs on the singleton connection.
    /// </summary>
    public virtual DeviceMeasurementCondition GetJobColorimetricMeasurementCondition(int iJobID)
    {
      using (new ThreadSafeSql())
      {
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(DataBaseConnectionSingleton.GetSqlConnection(), "sp_GetJobColorimetricMeasCond");
        cmd.Parameters.AddWithValue("@jbID", iJobID);
        
        DeviceMeasurementCondition eConditionMode = DeviceMeasurementCondition.M0;

        SqlDataReader reader = cmd.ExecuteReader();
        try
        {
          if (reader.Read())
          {
            int iIndex = reader.GetOrdinal("jbColorMeasCond");
            if (!reader.IsDBNull(iIndex))
            {
              eConditionMode = ((DeviceMeasurementCondition)reader.GetByte(iIndex));
            }
          }
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }

        return eConditionMode;
      }
    }

    /// <summary>
    /// Returns the stored value as is, defaulting to M1; unlike GetDensitometricMeasCondForAjob it
    /// does not resolve ISBLEGACY through the polarized flag.
    /// </summary>
    public virtual DeviceMeasurementCondition GetJobDensitometricMeasurementCondition(int iJobID)
    {
      using (new ThreadSafeSql())
      {
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(DataBaseConnectionSingleton.GetSqlConnection(), "sp_GetJobDensitometricMeasCond");
        cmd.Parameters.AddWithValue("@jbID", iJobID);

        DeviceMeasurementCondition eMeasCondition = DeviceMeasurementCondition.M1;

        SqlDataReader reader = cmd.ExecuteReader();
        try
        {
          if (reader.Read())
          {
            int iIndex = reader.GetOrdinal("jbDensMeasCond");
            if (!reader.IsDBNull(iIndex))
              eMeasCondition = ((DeviceMeasurementCondition) reader.GetByte(iIndex));
          }
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }

        return eMeasCondition;
      }
    }

    /// <summary>
    /// The scalar is unboxed straight to double, so the column must be float; a missing row (null)
    /// or a NULL value throws. Negative values are clamped: -1.5 gives 0, while 250.0 is returned
    /// unchanged.
    /// </summary>
    public virtual double GetJobSheetLength(int iJobID)
    {
      SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(DataBaseConnectionSingleton.GetSqlConnection(), "sp_GetJobSheetLength");
      cmd.Parameters.AddWithValue("@jbID", iJobID);
      
      double dReturnValue = (double)cmd.ExecuteScalar();
      if (dReturnValue < 0)
        return 0;

      return dReturnValue;
    }

    /// <summary>
    /// Binds the query to the caller's transaction so that it can run while GetIJobInfo holds a
    /// transaction on m_Connection.
    /// </summary>
    public bool GetG7SubstrateCompForAJob(int iJobID, SqlTransaction sqlTrans)
    {
      SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, "sp_GetIsG7SubstrateComp", sqlTrans);
      return GetG7SubstrateCompJob(cmd, iJobID);
    }

    public static bool GetG7SubstrateCompJob(SqlCommand cmd, int iJobID)
    {
      using (new ThreadSafeSql())
      {
        cmd.Parameters.AddWithValue("@jbID", iJobID);
        bool isSubstrateCompOn = false;
        SqlDataReader reader = null;

        try
        {
          reader = cmd.ExecuteReader();
          if (reader.Read())
          {
            isSubstrateCompOn = reader.GetBoolean(reader.GetOrdinal("jbIsSubstrateComp"));
          }
        }
        catch
        {
          // Ignore if something wrong
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }

        return isSubstrateCompOn;
      }
    }

    /// <summary>
    /// The transactional counterpart to IsNetProfilerJob, used by GetIJobInfo.
    /// </summary>
    public bool GetNetProfilerForAJob(int iJobID, SqlTransaction sqlTrans)
    {
      SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, "sp_GetIsNetProfiler", sqlTrans);
      return GetNetProfilerJob(cmd, iJobID);
    }

    /// <summary>
    /// Same error-swallowing pattern as GetG7SubstrateCompJob: any failure reads as false.
    /// </summary>
    public static bool GetNetProfilerJob(SqlCommand cmd, int iJobID)
    {
      using (new ThreadSafeSql())
      {
        cmd.Parameters.AddWithValue("@jbID", iJobID);
        bool isNetProfileOn = false;
        SqlDataReader reader = null;

        try
        {
          reader = cmd.ExecuteReader();
          if (reader.Read())
          {
            isNetProfileOn = reader.GetBoolean(reader.GetOrdinal("jbIsNetProfiler"));
          }
        }
        catch
        {
          // Ignore if something wrong
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }

        return isNetProfileOn;
      }
    }


    /// <summary>
    /// Transaction-bound on m_Connection, used by GetIJobInfo.
    /// </summary>
    public DeviceMeasurementCondition GetColorimetricMeasCondForAjob(int iJobID, SqlTransaction sqlTrans)
    {
      SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, "sp_GetJobColorimetricMeasCond", sqlTrans);
      return GetColorMeasCondModeJob(cmd, iJobID);
    }

    /// <summary>
    /// Runs on m_Connection with no transaction, whereas GetJobColorimetricMeasurementCondition
    /// uses the singleton connection.
    /// </summary>
    public DeviceMeasurementCondition GetColorimetricMeasCondForAjob(int iJobID)
    {
      SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(m_Connection, "sp_GetJobColorimetricMeasCond");
      return GetColorMeasCondModeJob(cmd, iJobID);
    }

    /// <summary>
    /// Defaults to M0 when no row or a NULL column comes back, and lets errors propagate.
    /// </summary>
    private static DeviceMeasurementCondition GetColorMeasCondModeJob(SqlCommand cmd, int iJobID)
    {
      using (new ThreadSafeSql())
      {
        cmd.Parameters.AddWithValue("@jbID", iJobID);

        DeviceMeasurementCondition eConditionMode = DeviceMeasurementCondition.M0;

        SqlDataReader reader = cmd.ExecuteReader();
        try
        {
          if (reader.Read())
          {
            int iIndex = reader.GetOrdinal("jbColorMeasCond");
            if (!reader.IsDBNull(iIndex))
            {
              eConditionMode = ((DeviceMeasurementCondition)reader.GetByte(iIndex));
            }
          }
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }

        return eConditionMode;
      }
    }

    /// <summary>
    /// A stored value other than ISBLEGACY is returned directly, and a NULL column has already
    /// become M1. For ISBLEGACY, the polarized flag chooses between DensFromM2 (true) and M1
    /// (false), and JobInfo.IsPolarized later reads DensFromM2 back as true.
    /// </summary>
    public DeviceMeasurementCondition GetDensitometricMeasCondForAjob(int iJobID, SqlTransaction sqlTrans)
    {
      DeviceMeasurementCondition eConditionMode = GetDensitometricMeasCondForAjob(
        DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, "sp_GetJobDensitometricMeasCond", sqlTrans), iJobID);

      if (eConditionMode != DeviceMeasurementCondition.ISBLEGACY)
        return eConditionMode;

      if (!GetPolarizedModeForAjob(iJobID, sqlTrans))
        return DeviceMeasurementCondition.M1;

      return DeviceMeasurementCondition.DensFromM2;
    }

    /// <summary>
    /// Same resolution as the transactional overload, but both queries run on m_Connection without
    /// a transaction.
    /// </summary>
    public DeviceMeasurementCondition GetDensitometricMeasCondForAjob(int iJobID)
    {
      DeviceMeasurementCondition eConditionMode = GetDensitometricMeasCondForAjob(
        DBDataSourceHelper.CreateAndGetCommand(m_Connection, "sp_GetJobDensitometricMeasCond"), iJobID);

      if (eConditionMode != DeviceMeasurementCondition.ISBLEGACY)
        return eConditionMode;

      if (!GetPolarizedModeForAJob(iJobID))
        return DeviceMeasurementCondition.M1;

      return DeviceMeasurementCondition.DensFromM2;
    }

    /// <summary>
    /// Defaults to M1 when no row or a NULL column comes back; ISBLEGACY is returned raw for the
    /// public overloads to resolve.
    /// </summary>
    private static DeviceMeasurementCondition GetDensitometricMeasCondForAjob(SqlCommand cmd, int iJobID)
    {
      using (new ThreadSafeSql())
      {
        cmd.Parameters.AddWithValue("@jbID", iJobID);
        
        DeviceMeasurementCondition eConditionMode = DeviceMeasurementCondition.M1;

        SqlDataReader reader = cmd.ExecuteReader();
        try
        {
          if (reader.Read())
          {
            int iIndex = reader.GetOrdinal("jbDensMeasCond");
            if (!reader.IsDBNull(iIndex))
            {
              eConditionMode = ((DeviceMeasurementCondition)reader.GetByte(iIndex));
            }
          }
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }

        return eConditionMode;
      }
    }

    /// <summary>
    /// The transactional polarized lookup, used when resolving a legacy densitometric condition.
    /// </summary>
    public bool GetPolarizedModeForAjob(int iJobID, SqlTransaction sqlTrans)
    {
      SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, "sp_GetIsJobPolarized", sqlTrans);
      return GetPolarizedModeJob(cmd, iJobID);
    }

    public bool GetPolarizedModeForAJob(int iJobID)
    {
      SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(m_Connection, "sp_GetIsJobPolarized");
      return GetPolarizedModeJob(cmd, iJobID);
    }

    /// <summary>
    /// Any failure is swallowed and reads as not polarized, so a failing lookup turns a legacy job
    /// into M1.
    /// </summary>
    private static bool GetPolarizedModeJob(SqlCommand cmd, int iJobID)
    {
      using (new ThreadSafeSql())
      {
        cmd.Parameters.AddWithValue("@jbID", iJobID);
        bool isPolarized = false;
        SqlDataReader reader = null;

        try
        {
          reader = cmd.ExecuteReader();
          if (reader.Read())
          {
            isPolarized = reader.GetBoolean(reader.GetOrdinal("jbIsPolarized"));
          }
        }
        catch
        {
          // Ignore if something wrong
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }

        return isPolarized;
      }
    }

    /// <summary>
    /// Writes the polarized flag in its own transaction on the singleton connection, with rollback
    /// and rethrow on failure.
    /// </summary>
    public void SetPolarizedModeForAJob(int iJobID, bool bIsPolarized)
    {
      SqlConnection conn = DataBaseConnectionSingleton.GetSqlConnection();
      SqlTransaction transaction = conn.BeginTransaction();
      try
      {
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(conn, "sp_UpdateIsJobPolarized");
        cmd.Transaction = transaction;
        cmd.Parameters.AddWithValue("@jbID", iJobID);
        cmd.Parameters.AddWithValue("@jbIsPolarized", bIsPolarized);
        cmd.ExecuteNonQuery();
        transaction.Commit();
      }
      catch
      {
        transaction.Rollback();
        throw;
      }
    }

    /// <summary>
    /// Renames by job ID in its own transaction on the singleton connection.
    /// </summary>
    public void RenameJob(int iJobID, string newJobName)
    {
      SqlConnection conn = DataBaseConnectionSingleton.GetSqlConnection();
      SqlTransaction transaction = conn.BeginTransaction();
      try
      {
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(conn, "sp_JobRename");
        cmd.Transaction = transaction;
        cmd.Parameters.AddWithValue("@jbID", iJobID);
        cmd.Parameters.AddWithValue("@newJbName", newJobName);
        cmd.ExecuteNonQuery();
        transaction.Commit();
      }
      catch
      {
        transaction.Rollback();
        throw;
      }
    }

    /// <summary>
    /// Renames by current project name, so the new name is matched by whatever rules
    /// sp_ProjectRename applies.
    /// </summary>
    public void RenameProject(string projectName, string newProjectName)
    {
      SqlConnection conn = DataBaseConnectionSingleton.GetSqlConnection();
      SqlTransaction transaction = conn.BeginTransaction();
      try
      {
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(conn, "sp_ProjectRename");
        cmd.Transaction = transaction;
        cmd.Parameters.AddWithValue("@pjName", projectName);
        cmd.Parameters.AddWithValue("@newPjName", newProjectName);
        cmd.ExecuteNonQuery();
        transaction.Commit();
      }
      catch
      {
        transaction.Rollback();
        throw;
      }
    }

    /// <summary>
    /// Stores the enum as a byte, matching the byte read from ssStandardType in GetIJobInfo.
    /// </summary>
    public void SetStandardType(int iSheetSideID, EStandardType standardType)
    {
      SqlConnection conn = DataBaseConnectionSingleton.GetSqlConnection();
      SqlTransaction transaction = conn.BeginTransaction();
      try
      {
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(conn, "sp_UpdateSheetSidesStandardType");
        cmd.Transaction = transaction;
        cmd.Parameters.AddWithValue("@ssID", iSheetSideID);
        cmd.Parameters.AddWithValue("@ssStandardType", (byte)standardType);
        cmd.ExecuteNonQuery();
        transaction.Commit();
      }
      catch
      {
        transaction.Rollback();
        throw;
      }
    }

    /// <summary>
    /// The transaction is begun inside the try block, so a failure to begin leaves sqlTrans null
    /// and the null check skips the rollback.
    /// </summary>
    public void UpdateJobScoreJson(int iJobID, string jobScoreJson)
    {
      using (new ThreadSafeSql())
      {
        SqlTransaction sqlTrans = null;
        try
        {
          sqlTrans = m_Connection.BeginTransaction();

          SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(
            m_Connection, "sp_JobsUpdateJobScoreJson", sqlTrans);
          cmd.Parameters.AddWithValue("@jbID", iJobID);
          cmd.Parameters.AddWithValue("@jbScoresJson", jobScoreJson);
          cmd.ExecuteNonQuery();

          sqlTrans.Commit();
        }
        catch
        {
          if (sqlTrans != null)
            sqlTrans.Rollback();
          throw;
        }
      }
    }

    /// <summary>
    /// Returns null both when no row comes back and when the stored JSON is NULL, so callers cannot
    /// tell those cases apart.
    /// </summary>
    public string GetJobScoresJson(int iJobID)
    {
      using (new ThreadSafeSql())
      {
        SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(m_Connection, "sp_JobSelectJobScoresJson");
        cmd.Parameters.AddWithValue("@jbID", iJobID);

        string jobScoreJson = null;

        SqlDataReader reader = cmd.ExecuteReader();
        try
        {
          if (reader.Read())
          {
            var ordinal = reader.GetOrdinal("jbScoresJson");
            if (!reader.IsDBNull(ordinal))
              jobScoreJson = reader.GetString(ordinal);
          }
        }
        finally
        {
          if (reader != null)
            reader.Close();
        }

        return jobScoreJson;
      }
    }

    /// <summary>
    /// Uses the caller's transaction and neither commits nor rolls back; the transaction is set
    /// after the command is built because this helper overload takes none.
    /// </summary>
    public void SetStandardType(int iSheetSideID, EStandardType standardType, SqlTransaction sqlTrans)
    {
      SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommand(m_Connection, "sp_UpdateSheetSidesStandardType");
      cmd.Transaction = sqlTrans;
      cmd.Parameters.AddWithValue("@ssID", iSheetSideID);
      cmd.Parameters.AddWithValue("@ssStandardType", (byte)standardType);
      cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Snapshot of a job returned by GetIJobInfo. The arrays are stored and returned by reference,
    /// so changes a caller makes to them are visible to every holder, and the settable flags can
    /// change after construction.
    /// </summary>
    private class JobInfo : IJobInfoDB
    {
      private readonly int[] m_iSheetSideIDs;
      private readonly int m_iJobID;
      private readonly string m_strProjectName;
      private readonly string m_strJobName;
      private readonly EStandardType[] m_sheetSideStandardTypes;
      
      public JobInfo(string strJobName, string strProjectName, int iJobID, int[] iSheetSideIDs, EStandardType[] sheetSideStandardTypes,
        bool isG7SubstrateComp, bool isNetPRofilerEnabled, EJobOriginType jobOriginType, DeviceMeasurementCondition colorimetricMeasCond, DeviceMeasurementCondition densMeasCond)
      {
        m_strJobName = strJobName;
        m_strProjectName = strProjectName;
        m_iJobID = iJobID;
        m_iSheetSideIDs = iSheetSideIDs;
        m_sheetSideStandardTypes = sheetSideStandardTypes;

        IsG7SubstrateCompJob = isG7SubstrateComp;
        IsNetProfilerJob = isNetPRofilerEnabled;

        JobOriginType = jobOriginType;

        ColorimetricMeasurementCondition = colorimetricMeasCond;
        DensitometricMeasurementCondition = densMeasCond;
      }
  
      public string GetJobName()
      {
        return m_strJobName;
      }

      public string GetProjectName()
      {
        return m_strProjectName;
      }

      public int GetJobID()
      {
        return m_iJobID;
      }

      public int[] GetSheetSideIDs()
      {
        return m_iSheetSideIDs;
      }

      public EStandardType[] GetSheetSideStandardTypes()
      {
        return m_sheetSideStandardTypes;
      }

      /// <summary>
      /// Derived rather than stored, so setting DensitometricMeasurementCondition also changes this
      /// value.
      /// </summary>
      public bool IsPolarized
      {
        get { return DensitometricMeasurementCondition == DeviceMeasurementCondition.DensFromM2; }
      }
      
      public bool IsG7SubstrateCompJob { get; set; }
      public bool IsNetProfilerJob { get; set; }

      public DeviceMeasurementCondition ColorimetricMeasurementCondition { get; set;}

      public DeviceMeasurementCondition DensitometricMeasurementCondition { get; set;}

      /// <summary>
      /// Assigned only in the constructor.
      /// </summary>
      public EJobOriginType JobOriginType { get; }

      /// <summary>
      /// Always false for jobs read through this class.
      /// </summary>
      public bool IsRealPantoneLiveJob
      {
        get { return false; }
      }

    }

  }
}
