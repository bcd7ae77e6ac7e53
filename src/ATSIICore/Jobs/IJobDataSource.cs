using ATSIICore.Targets;

namespace ATSIICore.Jobs
{
   /// <summary>
   /// Jobs are addressed by IJobInfoDB, by int id, or by project and job name. Argument order
   /// differs: GetIJobInfo takes the job name first, but DeleteJob(string, string) takes the
   /// project name first. Both are plain strings, so a swap still compiles. SetScorecardServerLock
   /// uses a bool to both lock and unlock.
   /// </summary>
   public interface IJobDataSource
   {
      /// <summary>
      /// Locks a job
      /// </summary>
      void LockJob(IJobInfoDB job);
      /// <summary>
      /// Unlock a job
      /// </summary>
      void UnlockJob(IJobInfoDB job);
      /// <summary>
      /// Locks a job
      /// </summary>
      void LockJob(int jobID);
      /// <summary>
      /// Unlock a job
      /// </summary>
      void UnlockJob(int jobID);
      /// <summary>
      /// Removes a job
      /// </summary>
      void DeleteJob(IJobInfoDB job);
      /// <summary>
      /// Remove a job
      /// </summary>
      void DeleteJob(int jobID);
		/// <summary>
		/// Gets a job for a given job name and project name
		/// </summary>
		/// <param name="strJobName">job name</param>
		/// <param name="strProjectName">project name</param>
		/// <returns>job of type IJobInfoDB or null if none exist</returns>
		IJobInfoDB GetIJobInfo(string strJobName, string strProjectName);
		/// <summary>
		/// Removes a job
		/// </summary>
		/// <param name="strProjectName">project name</param>
		/// <param name="strJobName">job name</param>
		void DeleteJob(string strProjectName, string strJobName);
      /// <summary>
      /// Checks to see if job uses Color or Density Device. Used to seed the ESensor when we open a job.
      /// </summary>
      /// <returns>true if only Density Targets</returns>
      bool IsJobDensityOnlyJob(IJobInfoDB job);

      /// <summary>
      /// Gets Polarized Boolean from the DB.
      /// </summary>
      /// <param name="iJobID">Job ID</param>
      /// <returns>Boolean if Job is Polarized</returns>
      bool GetPolarizedModeForAJob(int iJobID);

      /// <summary>
      /// Sets Polarized Boolean in the DB.
      /// </summary>
      /// <param name="iJobID">Job ID</param>
      /// <param name="bIsPolarized">Value to set Job to </param>
      void SetPolarizedModeForAJob(int iJobID, bool bIsPolarized);

		/// <summary>
		/// Updates the job name in DB with the new name passed as parameter.
		/// </summary>
		/// <param name="iJobID">Job ID</param>
		/// <param name="newJobName">The new name of the job.</param>
		void RenameJob(int iJobID, string newJobName);

      /// <summary>
      /// Updates the project name in DB with the new name passed as parameter.
      /// </summary>
      /// <param name="projectName">The current name of the project.</param>
      /// <param name="newProjectName">The new name of the job.</param>
      void RenameProject(string projectName, string newProjectName);

      /// <summary>
      /// Sets one sheet side's standard type by its side id, the kind of id listed by
      /// IJobInfoDB.GetSheetSideIDs.
      /// </summary>
      void SetStandardType(int iSheetSideID, EStandardType standardType);

        /// <summary>
        /// Get Job Json Score
        /// </summary>
        string GetJobScoresJson(int iJobID);

        /// <summary>
        /// Update Job Json Score
        /// </summary>
        /// <param name="iJobID">The job id</param>
        /// <param name="jobScoreJson">The new Job Score data</param>
        void UpdateJobScoreJson(int iJobID, string jobScoreJson);

        /// <summary>
        /// Sets the given job's lock for the Scorecard server
        /// </summary>
        /// <param name="jobID"> The id of the job to lock / unlock</param>
        /// <param name="scServerLock"> Whether to lock (true) or unlock (false) the job </param>
        void SetScorecardServerLock(int jobID, bool scServerLock);

        /// <summary>
        /// Gets the lock status of the given job
        /// </summary>
        /// <param name="jobID"> The job to get the lock status of </param>
        /// <returns> True if the given job is scorecard-server-locked </returns>
        bool GetScorecardServerLock(int jobID);
        }
}
