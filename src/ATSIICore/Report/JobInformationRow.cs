/*
 * Describes the header data for one job in a report: names, creation time, press, colour bar and
 * paper names, measurement conditions, a density status, an IDEParams object and a calibration
 * space type. IJobInformationRow exposes everything read-only. JobInformationRow stores the values
 * in plain fields, and its constructor fills every field except SheetCount. Most properties also
 * have public setters, so a row can be changed after it is built. IsWithinStandards and
 * CalSpaceType are read-only on the class as well.
 */
using System;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Report
{
    /// <summary>
    /// Read-only view of a job's header data; code that takes this interface cannot change the row.
    /// </summary>
    public interface IJobInformationRow 
    {
        string JobName
        {
            get;
        }

        bool IsPolarized
        {
            get;
        }

        bool IsWithinStandards
        {
            get;
        }

        bool IsSubstrateComp
        {
            get;
        }

        bool IsNetProfilerJob
        {
            get;
        }

        Jobs.EJobOriginType JobOriginType
        {
            get;
        }

        DeviceMeasurementCondition ColorimetricMeasurementCondition
        {
            get;
        }

        DeviceMeasurementCondition DensitometricMeasurementCondition
        {
            get;
        }

        /// <summary>
        /// Not part of the JobInformationRow constructor, so it stays 0 until the setter is called.
        /// </summary>
        int SheetCount
        {
            get;
        }

        string ProjectName
        {
            get;
        }

        DateTime CreationTime
        {
            get;
        }

        string PressName
        {
            get;
        }

        EDensityStatus DensityStatus
        {
            get;
        }

        string ColorBarNameTop
        {
            get;
        }

        string ColorBarNameBottom
        {
            get;
        }

        string PaperGroupName
        {
            get;
        }

        string PaperName
        {
            get;
        }

        bool IsSheetFront
        {
            get;
        }

        IDeltaEParameters IDEParams
        {
            get;
        }
        ECalSpaceType CalSpaceType
        {
            get;
        }

    }

    /// <summary>
    /// Plain holder whose constructor copies its arguments into fields through the property
    /// setters.
    /// </summary>
    public class JobInformationRow : IJobInformationRow
    {
        private string m_JobName;
        private bool m_bIsPolarized;
        private bool m_bIsSubstrateComp;
        private bool m_isNetProfilerJob;

        private string m_ProjectName;
        private DateTime m_CreationTime;
        private string m_PressName;
        private EDensityStatus m_DensityStatus;
        private string m_ColorBarNameTop;
        private string m_ColorBarNameBottom;
        private string m_PaperGroupName;
        private string m_PaperName;
        private bool m_IsSheetFront;
        private IDeltaEParameters m_iDEParams;
        /// <summary>
        /// Readonly and set to false in the constructor, so IsWithinStandards returns false on
        /// every instance.
        /// </summary>
        private readonly bool m_isWithinStandards;
        /// <summary>
        /// Readonly, so the calibration space type is fixed when the row is constructed and cannot
        /// change afterwards.
        /// </summary>
        private readonly ECalSpaceType _calSpaceType;
        /// <summary>
        /// Left at its default of 0 by the constructor; only the SheetCount setter changes it.
        /// </summary>
        private int m_SheetCount;
        private Jobs.EJobOriginType m_JobOriginType;
        /// <summary>
        /// Backs DensitometricMeasurementCondition, which the constructor fills from densMeasCond.
        /// </summary>
        private DeviceMeasurementCondition m_DensityCondition;
        /// <summary>
        /// Backs ColorimetricMeasurementCondition, which the constructor fills from colorMeasCond.
        /// </summary>
        private DeviceMeasurementCondition m_ColorCondition;

        #region Constructor

        public JobInformationRow (
            string strJobName,
            bool bIsPolarized,
            string strProjectName,
            DateTime dtCreation,
            bool bIsSubstrateComp,
            bool isNetProfilerJob,
            Jobs.EJobOriginType originType,
            DeviceMeasurementCondition colorMeasCond,
            DeviceMeasurementCondition densMeasCond,
            string strPressName,
            EDensityStatus densityStatus,
            string strCBTop,
            string strCBBottom,
            string strPaperGroupName,
            string strPaperName,
            bool bIsSheetFront,
            IDeltaEParameters iDEParams,
            ECalSpaceType calSpaceType)
        {
            // Assignments go through the property setters rather than the fields, except for the
            // two readonly fields at the end, which can only be set here.
            JobName = strJobName;
            IsPolarized = bIsPolarized;
            ProjectName = strProjectName;
            CreationTime = dtCreation;
            IsSubstrateComp = bIsSubstrateComp;
            IsNetProfilerJob = isNetProfilerJob;
            JobOriginType = originType;
            ColorimetricMeasurementCondition = colorMeasCond;
            DensitometricMeasurementCondition = densMeasCond;
            PressName = strPressName;
            DensityStatus = densityStatus;
            ColorBarNameTop = strCBTop;
            ColorBarNameBottom = strCBBottom;
            PaperGroupName = strPaperGroupName;
            PaperName = strPaperName;
            IsSheetFront = bIsSheetFront;
            IDEParams = iDEParams;
            // A fixed false, not taken from any parameter.
            m_isWithinStandards = false;
            _calSpaceType = calSpaceType;
        }

        #endregion

        #region Properties

        public string JobName
        {
            get { return m_JobName; }
            set { m_JobName = value; }
        }

        public string ProjectName
        {
            get { return m_ProjectName; }
            set { m_ProjectName = value; }
        }

        public DateTime CreationTime
        {
            get { return m_CreationTime; }
            set { m_CreationTime = value; }
        }

        public string PressName
        {
            get { return m_PressName; }
            set { m_PressName = value; }
        }

        public EDensityStatus DensityStatus
        {
            get { return m_DensityStatus; }
            set { m_DensityStatus = value; }
        }

        public string ColorBarNameTop
        {
            get { return m_ColorBarNameTop; }
            set { m_ColorBarNameTop = value; }
        }

        public string ColorBarNameBottom
        {
            get { return m_ColorBarNameBottom; }
            set { m_ColorBarNameBottom = value; }
        }

        public string PaperGroupName
        {
            get { return m_PaperGroupName; }
            set { m_PaperGroupName = value; }
        }

        public string PaperName
        {
            get { return m_PaperName; }
            set { m_PaperName = value; }
        }

        public bool IsSheetFront
        {
            get { return m_IsSheetFront; }
            set { m_IsSheetFront = value; }
        }

        public IDeltaEParameters IDEParams
        {
            get { return m_iDEParams; }
            set { m_iDEParams = value; }
        }

        public bool IsPolarized
        {
            get { return m_bIsPolarized; }
            set { m_bIsPolarized = value; }
        }

        /// <summary>
        /// Has no setter; the value comes from the readonly field and is false for every row.
        /// </summary>
        public bool IsWithinStandards
        {
            get { return m_isWithinStandards; }
        }

        /// <summary>
        /// Has no setter, so only the constructor determines this value.
        /// </summary>
        public ECalSpaceType CalSpaceType
        {
            get { return _calSpaceType; }
        }

        public bool IsSubstrateComp
        {
            get { return m_bIsSubstrateComp; }
            set { m_bIsSubstrateComp = value; }
        }

        public bool IsNetProfilerJob
        {
            get { return m_isNetProfilerJob; }
            set { m_isNetProfilerJob = value; }
        }

        public Jobs.EJobOriginType JobOriginType
        {
            get
            {
                return m_JobOriginType;
            }
            set
            {
                m_JobOriginType = value;
            }
        }

        public DeviceMeasurementCondition ColorimetricMeasurementCondition
        {
            get
            {
                return m_ColorCondition;
            }
            set
            {
                m_ColorCondition = value;
            }
        }

        public DeviceMeasurementCondition DensitometricMeasurementCondition
        {
            get
            {
                return m_DensityCondition;
            }
            set
            {
                m_DensityCondition = value;
            }
        }

        /// <summary>
        /// The only property not set by the constructor; callers must assign it after construction
        /// or it reads 0.
        /// </summary>
        public int SheetCount
        {
            get { return m_SheetCount; }
            set { m_SheetCount = value; }
        }

        #endregion
    }
}
