/*
 * Produces target/tolerance (TarTol) rows for a target color and writes them to the current job's
 * database through DBTarTolDataSource objects. The abstract base holds the job settings and builds
 * default rows from default settings plus a TarTolTargetCalculator. One subclass copies rows
 * between current-job data sources; the other prefers rows already in the current job, then
 * template rows, then defaults. Data sources and the default-generation helper are created lazily
 * on first use and kept in fields, so one generator instance reuses them across calls. Every
 * database call runs inside the caller's SqlTransaction.
 */
using ATSIICore.DefaultSettings;
using ATSIICore.Targets;
using Handheld;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
    /// <summary>
    /// Shares the job settings and default TarTol generation with both subclasses; the
    /// default-generation helper is the only member created after construction.
    /// </summary>
    public abstract class DBTarTolGeneratorBase : ITarTolGenerator
    {
        EDensityStatus m_eDensityStatus;
        EIllumObs m_eIllObs;
        private readonly ECalSpaceType _calSpaceType;
        /// <summary>
        /// These private fields are assigned only in the constructor, so subclasses reach them only
        /// through the accessors below.
        /// </summary>
        TarTolDataSourceFactory m_tarTolFactory;
        DefaultSettingsDataSourceFactory m_defaultSettingsFactory;
        int m_iJobID;
        TarTolTargetCalculator m_tarTolTargetCalculator;
        /// <summary>
        /// Null until the first GenerateDefaultTarTol call, which builds it from a default-settings
        /// data source.
        /// </summary>
        DBTarTolGeneratorUtility m_ttGenUtility;

        #region ITarTolGenerator Members

        public abstract Boolean IsCopyFromTemplateAllowed();

        /// <summary>
        /// Updates the TarTol of the target color and stores it
        /// in the current job database.
        /// </summary>
        /// <param name="tc">TargetColor to update TarTol.</param>
        public abstract void UpdateTarTol(TargetColor tc, string templateColorName, EAttributeType eAttributeType,
                                          TargetColor paperColor, SqlTransaction sqlTrans);

        public abstract void UpdateTarTol(TargetColor tc, int iCurrentColorID, string templateColorName, EAttributeType eAttributeType,
                                          TargetColor paperColor, SqlTransaction sqlTrans);
                
        #endregion

        /// <summary>
        /// dCompensationFactorForDotGain is not kept as a field; it only configures the
        /// TarTolTargetCalculator used for default targets.
        /// </summary>
        public DBTarTolGeneratorBase(int iJobID, EDensityStatus eDensityStatus, EIllumObs eIllObs, double dCompensationFactorForDotGain, ECalSpaceType calSpaceType)
        {
            m_iJobID = iJobID;
            m_eDensityStatus = eDensityStatus;
            m_eIllObs = eIllObs;
            _calSpaceType = calSpaceType;
            m_tarTolFactory = new TarTolDataSourceFactory();
            m_defaultSettingsFactory = new DefaultSettingsDataSourceFactory();
            m_tarTolTargetCalculator = new TarTolTargetCalculator(dCompensationFactorForDotGain);
        }

        public virtual EDensityStatus GetEDensityStatus()
        {
            return m_eDensityStatus;
        }

        public virtual ECalSpaceType GetCalibrationSpaceType()
        {
            return _calSpaceType;
        }

        public virtual EIllumObs GetEIllumObs()
        {
            return m_eIllObs;
        }

        protected virtual TarTolDataSourceFactory GetTarTolDSFactory()
        {
            return m_tarTolFactory;
        }

        protected virtual int GetJobID()
        {
            return m_iJobID;
        }

        protected virtual List<TarTolData> GenerateDefaultTarTol(TargetColor tc, EAttributeType attr, TargetColor paperColor, SqlTransaction sqlTrans)
        {
            // Creating the utility lazily means a default-settings data source is made only when
            // defaults are needed, then reused for later colors on this instance.
            if (m_ttGenUtility == null)
            {
                var defaultSettingsDs = m_defaultSettingsFactory.CreateDefaultSettingsDataSource();
                m_ttGenUtility = new DBTarTolGeneratorUtility(defaultSettingsDs, m_tarTolTargetCalculator);
            }
            return m_ttGenUtility.GenerateDefaultTarTol(tc, attr, paperColor, sqlTrans);
        }

    }

    /// <summary>
    /// DBTarTolGeneratorCurrentToCurrent
    /// Generates the TarTol by copying TarTool data from the current job database.
    /// </summary>
    public class DBTarTolGeneratorCurrentToCurrent : DBTarTolGeneratorBase
    {
        /// <summary>
        /// Both data sources are created together on the first UpdateTarTol call; with the
        /// single-job constructor they point at the same job.
        /// </summary>
        DBTarTolDataSource m_ttFromDataSource;
        DBTarTolDataSource m_ttToDataSource;
        int m_iJobIDFrom;
        /// <summary>
        /// When false, loaded rows are not stored again, since source and destination are the same
        /// job and the rows were just read from it.
        /// </summary>
        Boolean m_bDestinationDifferent;

        /// <summary>
        /// Constructor: 
        /// Create to copy from current job to current job or current
        /// journal to current journal.
        /// </summary>
        /// <param name="iJobID">JobID for the current job.</param>
        /// <param name="eDensityStatus">EDensityStatus for the current job.</param>
        /// <param name="eIllumObs">EIllumObs for the current job.</param>
        /// <param name="calSpaceType">Calibration Type for the current job.</param>
        public DBTarTolGeneratorCurrentToCurrent(int iJobID, EDensityStatus eDensityStatus, EIllumObs eIllumObs, double dCompensationFactorForDotGain, ECalSpaceType calSpaceType)
            : base(iJobID, eDensityStatus, eIllumObs, dCompensationFactorForDotGain, calSpaceType)
        {
            // The source job equals the destination job, so a successful load leaves the
            // destination unchanged.
            m_bDestinationDifferent = false;
            m_iJobIDFrom = iJobID;
        }

        /// <summary>
        /// Constructor: 
        /// Create to copy from current job to current journal.
        /// </summary>
        public DBTarTolGeneratorCurrentToCurrent(int iJobID, int iJobIDFrom, EDensityStatus eDensityStatus, EIllumObs eIllumObs, double dCompensationFactorForDotGain, ECalSpaceType calSpaceType)
            : base(iJobID, eDensityStatus, eIllumObs, dCompensationFactorForDotGain, calSpaceType)
        {
            // A separate source job means every successfully loaded set is copied into the iJobID
            // database.
            m_bDestinationDifferent = true;
            m_iJobIDFrom = iJobIDFrom;
        }

        /// <summary>
        /// Rows come only from current-job databases, never from the template.
        /// </summary>
        public override bool IsCopyFromTemplateAllowed()
        {
            return false;
        }

        public virtual int GetJobFromID()
        {
            return m_iJobIDFrom;
        }

        public virtual Boolean IsDestinationDifferent()
        {
            return m_bDestinationDifferent;
        }

        public override void UpdateTarTol(TargetColor tc, string templateColorName, EAttributeType eAttributeType, TargetColor paperColor, SqlTransaction sqlTrans)
        {
            if (tc == null)
            {
                throw new ArgumentNullException("tc");
            }

            // If either data source is missing, both are rebuilt, keeping them paired to
            // GetJobFromID and GetJobID.
            if (m_ttFromDataSource == null || m_ttToDataSource == null)
            {
                m_ttFromDataSource = GetTarTolDSFactory().CreateCurrentTarTolDataSource(GetJobFromID());
                m_ttToDataSource = GetTarTolDSFactory().CreateCurrentTarTolDataSource(GetJobID());
            }

            List<TarTolData> data;
            try
            {
                // This overload passes no allow-missing flag, so a color with no rows in the
                // source job throws ApplicationException, which lands in the catch below.
                data = m_ttFromDataSource.LoadTarTolData(tc.ColorName, tc.ColorGroupName, eAttributeType, sqlTrans);

                // need to do this because two tar tols are now created during job initialization
                if (IsDestinationDifferent())
                {
                    m_ttToDataSource.StoreTarTolData(data, tc.ColorName, tc.ColorGroupName, eAttributeType, sqlTrans);
                }
            }
            catch
            {
                // Any exception in the try block ends here, whether the load found nothing or the
                // copy to the destination threw; defaults are then generated and stored in the
                // destination instead.
                data = this.GenerateDefaultTarTol(tc, eAttributeType, paperColor, sqlTrans);
                m_ttToDataSource.StoreTarTolData(data, tc.ColorName, tc.ColorGroupName, eAttributeType, sqlTrans);
            }
        }

        /// <summary>
        /// Same flow as the name-based overload, but rows written to the destination are keyed by
        /// iCurrentColorID, while the source is still read by the color's name and group.
        /// </summary>
        public override void UpdateTarTol(TargetColor tc, int iCurrentColorID, string templateColorName, EAttributeType eAttributeType, TargetColor paperColor, SqlTransaction sqlTrans)
        {
            if (tc == null)
            {
                throw new ArgumentNullException("tc");
            }

            if (m_ttFromDataSource == null || m_ttToDataSource == null)
            {
                m_ttFromDataSource = GetTarTolDSFactory().CreateCurrentTarTolDataSource(GetJobFromID());
                m_ttToDataSource = GetTarTolDSFactory().CreateCurrentTarTolDataSource(GetJobID());
            }

            List<TarTolData> data = null;
            try
            {
                data = m_ttFromDataSource.LoadTarTolData(tc.ColorName, tc.ColorGroupName, eAttributeType, sqlTrans);

                // need to do this because two tar tols are now created during job initialization
                if (IsDestinationDifferent())
                {
                    m_ttToDataSource.StoreTarTolData(data, iCurrentColorID, eAttributeType, sqlTrans);
                }
            }
            catch
            {
                // Storing by color ID sends the name and group parameters as DBNull for each
                // default row.
                data = GenerateDefaultTarTol(tc, eAttributeType, paperColor, sqlTrans);
                m_ttToDataSource.StoreTarTolData(data, iCurrentColorID, eAttributeType, sqlTrans);
            }
        }
    }

    /// <summary>
    /// DBTarTolGeneratorTemplateToCurrent
    /// Generates the TarTol by copying TarTool data from the template.
    /// </summary>
    public class DBTarTolGeneratorTemplateToCurrent : DBTarTolGeneratorBase
    {
        /// <summary>
        /// Read only through IsRenameRequired; the shorter constructor sets it to true.
        /// </summary>
        private readonly Boolean m_bShouldRename;
        DBTarTolDataSource m_currentTarTolDS;
        DBTarTolDataSource m_templateTarTolDS;

        /// <summary>
        /// Constructor: 
        /// Create to copy from template to current job.
        /// </summary>
        /// <param name="iJobID">JobID for the current job.</param>
        /// <param name="eDensityStatus">EDensityStatus for the current job.</param>
        /// <param name="eIllumObs">EIllumObs for the current job.</param>
        /// <param name="calSpaceType">Calibration Type for the current job.</param>
        public DBTarTolGeneratorTemplateToCurrent(int iJobID, EDensityStatus eDensityStatus, EIllumObs eIllumObs, double dCompensationFactorForDotGain, ECalSpaceType calSpaceType)
            : this(iJobID, eDensityStatus, eIllumObs, dCompensationFactorForDotGain, true, calSpaceType)
        {
        }

        public DBTarTolGeneratorTemplateToCurrent(int iJobID, EDensityStatus eDensityStatus, EIllumObs eIllumObs, double dCompensationFactorForDotGain, Boolean bShouldRename, ECalSpaceType calSpaceType)
            : base(iJobID, eDensityStatus, eIllumObs, dCompensationFactorForDotGain, calSpaceType)
        {
            m_bShouldRename = bShouldRename;
        }

        public Boolean IsRenameRequired()
        {
            return m_bShouldRename;
        }

        /// <summary>
        /// Allows the template as a source, which LoadTarTol uses when the current job has no rows
        /// for the color.
        /// </summary>
        public override bool IsCopyFromTemplateAllowed()
        {
            return true;
        }

        /// <summary>
        /// LoadTarTol must run first because it creates m_currentTarTolDS; on a fresh instance the
        /// field is null until then.
        /// </summary>
        public override void UpdateTarTol(TargetColor tc, string templateColorName, EAttributeType eAttributeType, TargetColor paperColor, SqlTransaction sqlTrans)
        {
            List<TarTolData> data = LoadTarTol(tc, templateColorName, eAttributeType, paperColor, sqlTrans);
            m_currentTarTolDS.StoreTarTolData(data, tc.ColorName, tc.ColorGroupName, eAttributeType, sqlTrans);
        }

        public override void UpdateTarTol(TargetColor tc, int iCurrentColorID, string templateColorName, EAttributeType eAttributeType, TargetColor paperColor, SqlTransaction sqlTrans)
        {
            List<TarTolData> data = LoadTarTol(tc, templateColorName, eAttributeType, paperColor, sqlTrans);
            m_currentTarTolDS.StoreTarTolData(data, iCurrentColorID, eAttributeType, sqlTrans);
        }

        /// <summary>
        /// Picks rows in a fixed priority: rows already in the current job for the color's name and
        /// group, else template rows for templateColorName in the color's group, else generated
        /// defaults. For example, a job color "Cyan" taken from template color "Process Cyan", with
        /// no current rows, loads the template's "Process Cyan" rows.
        /// </summary>
        private List<TarTolData> LoadTarTol(TargetColor tc, string templateColorName, EAttributeType eAttributeType, TargetColor paperColor, SqlTransaction sqlTrans)
        {
            if (tc == null)
            {
                throw new ArgumentNullException("tc");
            }

            if (templateColorName == null)
            {
                throw new ArgumentNullException("templateColorName");
            }

            // Each data source is created once per instance and reused for later colors.
            if (m_currentTarTolDS == null)
            {
                m_currentTarTolDS = GetTarTolDSFactory().CreateCurrentTarTolDataSource(GetJobID());
            }

            if (m_templateTarTolDS == null)
            {
                m_templateTarTolDS = GetTarTolDSFactory().CreateTemplateTarTolDataSource();
            }

            List<TarTolData> data;
            // DoesTarTolDataExist returns false on any query exception, so a failing lookup falls
            // through to the next source instead of throwing.
            if (m_currentTarTolDS.DoesTarTolDataExist(tc.ColorName, tc.ColorGroupName, eAttributeType, sqlTrans))
            {
                // Rows found in the current job are still returned, and UpdateTarTol passes them
                // to StoreTarTolData again.
                data = m_currentTarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, eAttributeType, sqlTrans);
            }
            else if (m_templateTarTolDS.DoesTarTolDataExist(templateColorName, tc.ColorGroupName, eAttributeType, sqlTrans))
            {
                // The template lookup uses templateColorName but keeps the target color's own
                // group name.
                data = m_templateTarTolDS.LoadTarTolData(templateColorName, tc.ColorGroupName, eAttributeType, sqlTrans);
            }
            else
            {
                // Defaults hold one row for each of D50_2, M2 and M0 that the color has data for,
                // so the list can be empty, in which case nothing is stored.
                data = GenerateDefaultTarTol(tc, eAttributeType, paperColor, sqlTrans);
            }
            return data;
        }
    }
}
