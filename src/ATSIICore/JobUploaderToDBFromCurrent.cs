/*
 * Uploads a copy of an already stored job as a new job, taking tolerances from the original job's
 * current data instead of the templates. The original ID is captured just before the base upload
 * replaces it, and both hooks read it during that upload. An overload also stores imported OK
 * sheets in the same transaction.
 */
using System.Data.SqlClient;
using ATSIICore.Jobs;
using ATSIICore.Inks;
using ATSIICore.ColorLibrary;
using ATSIICore.Sheets;
using ATSIICore.TargetTolerance;
using ATSIICore.Targets;
using ATSIICore.Util;
using JobData;
using PressLibrary.Data;
using ProjectLibrary;

namespace ATSIICore
{
    public class JobUploaderToDBFromCurrent : JobUploaderToDB
    {
        private int m_iInitialJobID;

		public JobUploaderToDBFromCurrent(IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, IDefaultSystemCalSpaceType defaultSystemCalSpaceType) : base(configurationSettings, pressToolIniFile, ats2INIFile, defaultSystemCalSpaceType)
		{
		}

        protected override void Upload(Job job, SqlTransaction sqlTrans)
        {
            // Must run before base.Upload, which overwrites job.JobID with the new ID.
            m_iInitialJobID = job.JobID;
            base.Upload(job, sqlTrans);
        }

        public void Upload(Job job, Sheet sheetOKFront, Sheet sheetOKBack)
        {
            SqlTransaction trans = Connection.BeginTransaction("UploadRunAgainTransaction");
            try
            {
                Upload(job, trans);
                IDBSheetsDataSource sheetsDataSource = SheetsDataSourceFactory.CreateDBSheetsDataSource();
                if (sheetOKFront != null)
                {
                    // Runs after the job upload, so the job passed here already carries the new
                    // ID. A failure here also rolls back the job itself.
                    sheetsDataSource.AddImportedOKSheet(trans, job, true, sheetOKFront);
				}
				if (sheetOKBack != null)
				{
					sheetsDataSource.AddImportedOKSheet(trans, job, false, sheetOKBack);
				}
				trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }

        protected override DBTarTolDataSource GetTarTolDataSourceToLoadFrom()
        {
            return TarTolFactory.CreateCurrentTarTolDataSource(m_iInitialJobID);
        }

        protected override ITarTolGenerator GetTarTolGenerator(Job job)
        {
            return new DBTarTolGeneratorCurrentToCurrent(job.JobID,
                m_iInitialJobID, job.GetDensityStatus(), job.GetIllumOBS(), job.GetCompensationFactorForDotGain(), job.GetCalibrationSpaceType());
        }
    }
}
