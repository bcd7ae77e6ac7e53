using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;


using AlraLio.Utility.Application;

using ATSII.ContinuousMeasurement;

using ColorBar;
using PressInterface;

using AlraLio.ColorEnumerations;

using ATSIICore.Inks;
using ATSIICore.Sheets;
using ATSIICore.TargetTolerance;
using ATSIICore.Notes;
using ATSIICore.Targets;
using ATSIICore.Profiling;
using ATSIICore.CapricornPaperInfo;


namespace ATSIICore.Jobs
{
    //============================================================================
    //
    // CLASS: Job
    //
    //============================================================================
    [Serializable]
    public class Job : Profile.IJobProfileInfo, IJobDensityInformation, IDeltaEParameters, IJobColorSettings, IJobInkWellsTracker, IJobSheetLength, Sheets.IJobSheetSide, Sheets.ICurrentJobSheetSide, IJobPerfectingType, IPaperRefls, IPaperHolder, IJobInfo, IJobInfoDB, IJobMeasurable, IJobPress, IMeasurementAlignmentDetectionSettings, ICapricornPaperInfo, ITaskScanErrorDetectionSettings
    {
        #region Data Members
        protected int m_iSheetSideIDFront;

        protected int m_iJobID;

        protected InkWellsInterface _inkWells;
        protected PressInterface.Press m_press;

        protected bool m_bPressSheetAlignmentSet;

        protected EJobPerfectingType m_jobPerfectingType;

        // sheet's operation mode
        protected SheetStateMode m_sheetStateMode;

        // stores the sheet which contains all the patches from the sheet measured
        protected SheetsModel m_sheetsModelVisitor;

        protected TarTolsWrapper m_tarTolsWrapper;
        protected ToleranceFactor m_toleranceFactor;
        protected EAttributeType m_homeViewAttributeType;

        protected String m_strProject;
        protected string m_originalProjectLibName;
        protected Dictionary<string, string> m_originalInkToCCMap;
        protected String m_strJobName;

        protected PressSheet m_pressSheet = new PressSheet();

        protected bool m_bMinusPaper;
        protected EDensityStatus m_densityStatus;
        protected ECalSpaceType m_calSpaceType;
        protected EIllumObs m_illumObs;
        protected EDeltaECalculation m_deltaECalculation;

        protected AttributeTracker m_attributeTracker;

        protected bool m_bUseDensityOnlyWhenOKSheetNotSet;
        protected bool m_bReStateAllSheetOnOK;

        protected InkWellKeyStatusTracker m_inkWellKeyStatusTracker;

        protected ColorData m_paperColorData;
        protected TargetColor m_paper;
        protected bool m_bUsePaperBeforeFirstPatch;
        protected bool m_bPaperPatchExistsInColorBar;
        protected double m_dLDeltaECMC;
        protected double m_dCDeltaECMC;
        protected double m_dLDeltaECIE94;
        protected double m_dCDeltaECIE94;
        protected double m_dHDeltaECIE94;
        protected double m_dKL;
        protected double m_dKC;
        protected double m_dKH;
        protected String m_visualCheckupMinimumEANScore;
        protected double m_dCompensationFactorForDotGain;
        protected ColorBarDefinition[] m_colorBarDefinitions = new ColorBarDefinition[2];

        protected EColorbarLocation m_eFrontColorBarLocation = EColorbarLocation.COLORBAR_GRIPPER;
        protected JobSideValidPrintContrast m_validPrintContrast;
        protected TarTolFactory m_tarTolFactory;

        protected EVerbalColorType m_eVerbalColorType = EVerbalColorType.LCH;
        protected ArrayList m_alJobNotes;
        protected Dictionary<TPatchSignature, TargetColor> m_hashTargetColors;

        private bool m_bXYManualTrackingEnabled;

        // associated target Info
        protected ProfilingTargetItem m_rProfilingTargetItem;
        protected ProfilingEnvironmentItem m_rProfilingEnvironmentItem;
        protected ProfilingOptionsItem m_rProfilingOptionsItem;

        private readonly bool m_bIsDensityJob;
        private EStandardType m_jobStandardType;
        private bool m_bIsPaperUpdateAllowed;
        private bool m_bVerifyColorbarAlignmentProductionMode;
        private bool m_bVerifyColorbarAlignmentMakeReadyMode;
        private readonly RecognitionScanHolder recognitionScanHolder;

        private CapricornPaperInfo.TCapricornPaperInfo m_capricornPaperInfo;
        private bool m_isCapricornPaperInfoSet;
        private bool m_isG7SubstrateCompEnabled;
        private bool m_isNetProfilerEnabled;
        private bool m_isJobLocked;

        #endregion

        #region Contructor
        //--------------------------------------------------------------------------
        //
        // 		Method	:	Job Constructor
        //
        // DESCRIPTION
        //
        //   This method is the Contructor for a job on the home view
        //
        // ARGUMENT/S
        //
        //   The job's identity, ink, color bar, tolerance and measurement settings
        //
        // RETURN VALUE
        //
        //   None
        //
        //--------------------------------------------------------------------------
        public Job(
            int iJobID,
            string strProject,
            AttributeTracker attributeTracker,
            InkWellsInterface inkWells,
            PressInterface.Press press,
            double dSheetLength,
            EDensityStatus densityStatus,
            EIllumObs illumObs,
            EDeltaECalculation deltaECalculation,
            bool bUseDensityOnlyWhenOkSheetNotSet,
            bool bReStateAllSheetOnOK,
            bool bMinusPaper,
            ColorBarDefinition colorBarDefinitionBottom,
            ColorBarDefinition colorBarDefinitionTop,
            InkWellKeyStatusTracker inkWellKeyStatusTracker,
            TargetColor paper,
            double dLDeltaECMC,
            double dCDeltaECMC,
            double dLDeltaECIE94,
            double dCDeltaECIE94,
            double dLDeltaECIE2000,
            double dCDeltaECIE2000,
            double dHDeltaECIE2000,
            EVerbalColorType verbalColorType,
            double dCompensationFactorForDotGain,
            PressSheet pressSheet,
            Dictionary<TPatchSignature, TargetColor> hashTargetColors,
            int iSheetSideID,
            ToleranceFactor toleranceFactor,
            ProfilingTargetItem profilingTargetItem,
            ProfilingEnvironmentItem profilingEnvironmentItem,
            ProfilingOptionsItem profilingOptionsItem,
            bool bIsDensityJob,
            EStandardType jobStandardType,
            bool verifyColorbarAlignmetInProductionMode,
            bool verifyColorbarAlignmetInMakeReadyMode,
            ATS2IniFile ats2INIFile,
            ECalSpaceType calSpaceType,
            bool isG7SubstrateCompEnabled,
            bool isNetProfilerEnabled,
            EJobOriginType jobOriginType,
            DeviceMeasurementCondition colorimetricMeasCond,
            DeviceMeasurementCondition densitometricMeasCond,
            bool isJobLocked = false,
            string originalProjectLibName = "")
        {
            // set the ID
            m_iJobID = iJobID;

            // we do not set the Perfecting Type to perfected until we are on the back side
            // if we are not perfecting we never switch to the other side
            // otherwise we are in ENotPerfected mode
            m_jobPerfectingType = EJobPerfectingType.ENotPerfected;

            _inkWells = inkWells;
            m_colorBarDefinitions[0] = colorBarDefinitionBottom;
            m_colorBarDefinitions[1] = colorBarDefinitionTop;

            // store the press
            m_press = press;

            m_pressSheet = pressSheet;
            InitializeSheetLength(dSheetLength);

            // the read density type
            m_densityStatus = densityStatus;

            // calibration space type
            m_calSpaceType = calSpaceType;

            // the Illumination type
            m_illumObs = illumObs;

            m_deltaECalculation = deltaECalculation;

            m_attributeTracker = attributeTracker;

            m_bUseDensityOnlyWhenOKSheetNotSet = bUseDensityOnlyWhenOkSheetNotSet;
            m_bReStateAllSheetOnOK = bReStateAllSheetOnOK;

            // store whether we are using minus paper or not
            m_bMinusPaper = bMinusPaper;

            // store the name of the job
            m_strProject = strProject;

            m_inkWellKeyStatusTracker = inkWellKeyStatusTracker;

            // store the tolerance information
            m_toleranceFactor = toleranceFactor;

            m_tarTolFactory = new TarTolFactory(toleranceFactor, null, new RetargetContext());
            SetTarTolsWrapper(new TarTolsWrapper(this, m_tarTolFactory, this));

            m_sheetStateMode = new SheetStateMode(this);
            m_sheetsModelVisitor = new SheetsModel(this, ATSII.ContinuousMeasurement.CMModeStateFactory.CreateCMModeState(ats2INIFile));

            // store the paper information
            m_paper = paper;

            m_bUsePaperBeforeFirstPatch = false;

            m_alJobNotes = new ArrayList();

            m_bPaperPatchExistsInColorBar = false;

            m_dLDeltaECMC = dLDeltaECMC;
            m_dCDeltaECMC = dCDeltaECMC;
            m_dLDeltaECIE94 = dLDeltaECIE94;
            m_dCDeltaECIE94 = dCDeltaECIE94;
            m_dKL = dLDeltaECIE2000;
            m_dKC = dCDeltaECIE2000;
            m_dKH = dHDeltaECIE2000;

            // this is the compensation factor for how much to adjust dot gain percent when
            // minus paper is being used
            m_dCompensationFactorForDotGain = dCompensationFactorForDotGain;

            // set the type of verbal color
            m_eVerbalColorType = verbalColorType;

            // the hashtable of target colors
            m_hashTargetColors = hashTargetColors;

            m_iSheetSideIDFront = iSheetSideID;
            m_validPrintContrast = new JobSideValidPrintContrast(m_colorBarDefinitions);

            // initialize new profiling items
            m_rProfilingTargetItem = profilingTargetItem;
            m_rProfilingEnvironmentItem = profilingEnvironmentItem;
            m_rProfilingOptionsItem = profilingOptionsItem;

            // By default, tracking is set off
            m_bXYManualTrackingEnabled = false;
            m_bIsDensityJob = bIsDensityJob;
            m_jobStandardType = jobStandardType;

            m_bIsPaperUpdateAllowed = true;

            m_bVerifyColorbarAlignmentProductionMode = verifyColorbarAlignmetInProductionMode;
            m_bVerifyColorbarAlignmentMakeReadyMode = verifyColorbarAlignmetInMakeReadyMode;

            m_isG7SubstrateCompEnabled = isG7SubstrateCompEnabled;
            m_isNetProfilerEnabled = isNetProfilerEnabled;

            VerifyTaskScanInProductionMode = true;
            VerifyTaskScanInMakeReadyMode = true;

            m_isJobLocked = isJobLocked;
            m_originalProjectLibName = originalProjectLibName;

            JobOriginType = jobOriginType;

            ColorimetricMeasurementCondition = colorimetricMeasCond;
            DensitometricMeasurementCondition = densitometricMeasCond;
            if (paper.HasColorDataFor(colorimetricMeasCond))
            {
                m_paperColorData = (ColorData)paper.ColorDataList.First(cd => cd.ColorimetricMeasurementCondition == ColorimetricMeasurementCondition).Clone();
            }
            else
            {
                m_paperColorData = (ColorData)paper.ColorDataList.First().Clone();
                ColorimetricMeasurementCondition = m_paperColorData.ColorimetricMeasurementCondition;
                DensitometricMeasurementCondition = m_paperColorData.DensitometricMeasurementCondition;
            }
            recognitionScanHolder = new RecognitionScanHolder();

            m_capricornPaperInfo = default(CapricornPaperInfo.TCapricornPaperInfo);
            m_isCapricornPaperInfoSet = false;

            IsJobNewlyOpened = true;
            m_sheetsModelVisitor.eSheetsModelBroadcastSheetAddedDelegate += OnSheetAdded;
        }



        //		Note:
        //		Do not remove protected Job constructor. It is essential for serialization
        protected Job() { }

        public bool ScorecardServerJobLocked
        {
            get { return m_isJobLocked; }
            set { m_isJobLocked = value; }
        }

        public string OriginalProjectLibraryName
        {
            get { return m_originalProjectLibName; }
            set { m_originalProjectLibName = value; }
        }

        public Dictionary<string, string> OriginalInkToCCMap
        {
            get { return m_originalInkToCCMap; }
            set { m_originalInkToCCMap = value; }
        }

        #endregion

        #region Association method
        public virtual JobSideValidPrintContrast GetValidPrintContrast()
        {
            return m_validPrintContrast;
        }

        public virtual ProfilingTargetItem ProfilingTarget
        {
            get { return m_rProfilingTargetItem; }
            set { m_rProfilingTargetItem = value; }

        }

        public ProfilingEnvironmentItem ProfilingEnvironment
        {
            get { return m_rProfilingEnvironmentItem; }
            set { m_rProfilingEnvironmentItem = value; }
        }

        public ProfilingOptionsItem ProfilingOptions
        {
            get { return m_rProfilingOptionsItem; }
            set { m_rProfilingOptionsItem = value; }
        }
        #endregion

        #region xym tracking mode

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetXYManualEnabled
        //
        // DESCRIPTION
        //	Returns whether the XYManual mode is enabled.
        //
        //
        //--------------------------------------------------------------------------
        public virtual bool GetXYManualEnabled()
        {
            return m_bXYManualTrackingEnabled;
        }

        public virtual EStandardType CurrentSideStandardType
        {
            get { return m_jobStandardType; }
            set { m_jobStandardType = value; }
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetDensityStatus
        //
        // DESCRIPTION
        //
        //   This method returns the Density type, T or A.
        //
        // ARGUMENT/S
        //	void
        //
        // RETURN VALUE
        //	EDensityStatus : the Density Type
        //
        //--------------------------------------------------------------------------
        public virtual EDensityStatus GetDensityStatus()
        {
            return m_densityStatus;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetIllumOBS
        //
        // DESCRIPTION
        //
        //   This method returns the illumination type E,F,G,H
        //
        // ARGUMENT/S
        //	void
        //
        // RETURN VALUE
        //
        //	EIllumObs : the Illumination Type
        //
        //--------------------------------------------------------------------------
        public virtual EIllumObs GetIllumOBS()
        {
            return m_illumObs;
        }
        
        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetCalibrationSpaceType
        //
        // DESCRIPTION
        //
        //   This method returns the calibration space type, A or M.
        //
        // ARGUMENT/S
        //	void
        //
        // RETURN VALUE
        //	ECalSpaceType: the Calibration Space Type
        //--------------------------------------------------------------------------
        public virtual ECalSpaceType GetCalibrationSpaceType()
        {
            return m_calSpaceType;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetDefaultDeltaECalulation()
        //
        // DESCRIPTION
        //
        //   This method returns the Delta E calculation settings.  Either DE, LAB or CMC.
        //
        // ARGUMENT/S
        //	EDeltaECalculation
        //
        //--------------------------------------------------------------------------
        public virtual EDeltaECalculation GetDefaultDeltaECalculation()
        {
            return m_deltaECalculation;
        }

        public void InitializeSheetLength(double sheetLength)
        {
            SetSheetLength(sheetLength);
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	SetSheetLength
        //
        // DESCRIPTION
        //	This method sets the sheet length
        //
        //
        //--------------------------------------------------------------------------
        public virtual void SetSheetLength(double dSheetLength)
        {
            GetPressSheet().SetSheetWidth(dSheetLength);
        }


        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetSheetLength
        //
        // DESCRIPTION
        //
        //	This method gets the sheet length (here in mm)
        //
        // ARGUMENT/S
        //	None
        //
        // RETURN VALUE
        //	double - value of the sheet length in millimeters
        //
        //
        //--------------------------------------------------------------------------
        public double GetSheetLength()
        {
            return GetPressSheet().GetSheetWidth();
        }

        public virtual ColorData GetPaperColorData()
        {
            return m_paperColorData;
        }

        public virtual ColorData GetPaperColorData(bool bFront)
        {
            return m_paperColorData;
        }

        public virtual void SetIsPaperUpdateAllowed(bool bIsPaperUpdateAllowed)
        {
            m_bIsPaperUpdateAllowed = bIsPaperUpdateAllowed;
        }

        protected bool IsPaperUpdateAllowed()
        {
            return m_bIsPaperUpdateAllowed;
        }

        public virtual void SetPaperColorDataFromBeforeColorBar(ColorData paperColorData)
        {
            if (!IsPaperUpdateAllowed())
            {
                return;
            }
            m_paperColorData = (ColorData)paperColorData.Clone();
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	UsePaperBeforeFirstPatch
        //
        // DESCRIPTION
        //	This method returns a Boolean value representing if paper is to be used before the first patch
        //	in many matching algorithms such as Density Match.
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	boolean indicating if paper is to be used before the first patch
        //--------------------------------------------------------------------------
        public bool UsePaperBeforeFirstPatch()
        {
            return m_bUsePaperBeforeFirstPatch;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	SetUsePaperBeforeFirstPatch
        //
        // DESCRIPTION
        //	This method sets if paper is to be used before the first patch
        //	in many matching algorithms such as Density Match.
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //--------------------------------------------------------------------------
        public void SetUsePaperBeforeFirstPatch(bool bUsePaperBeforeFirstPatch)
        {
            m_bUsePaperBeforeFirstPatch = bUsePaperBeforeFirstPatch;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetPaper
        //
        // DESCRIPTION
        //	This method returns the paper target color
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	TargetColor : the paper target color
        //
        //
        //--------------------------------------------------------------------------
        public virtual TargetColor GetPaper(bool bFront)
        {
            if (bFront)
            {
                return GetPaperFront();
            }
            else
            {
                return GetPaperBack();
            }
        }

        public virtual TargetColor GetPaperFront()
        {
            return GetPaper();
        }
        public virtual TargetColor GetPaper()
        {
            return m_paper;
        }

        public virtual TargetColor GetPaperBack()
        {
            return null;
        }

        public virtual void SetPaper(TargetColor tcPaper)
        {
            m_paper = tcPaper;
            SetPaperColorDataFromBeforeColorBar((ColorData)tcPaper.ColorDataFor(ColorimetricMeasurementCondition).Clone());
        }

        public virtual void SetPaperBack(TargetColor tcPaper)
        {
            throw new ApplicationException("Cannot Set the the Back/Bottom Paper target color for a non-perfecting job.");
        }
        public virtual CapricornPaperInfo.TCapricornPaperInfo GetCapricornPaperInfo()
        {
            return m_capricornPaperInfo;
        }

        public virtual ICapricornPaperInfoHolder GetCapricornPaperInfoHolder(bool bFront)
        {
            return m_isCapricornPaperInfoSet ? new CapricornPaperInfoHolder(m_capricornPaperInfo) : new CapricornPaperInfoHolder();
        }

        public virtual void SetPaperReflsFromPaperMeasurement(ColorData paperColorData)
        {
            m_paperColorData = (ColorData)paperColorData.Clone();
        }

        public virtual void SetCapricornPaperInfo(CapricornPaperInfo.TCapricornPaperInfo paperInfo)
        {
            SetCapricornPaperInfo(true /*Same for both sides and Single-side*/, paperInfo);
        }

        public virtual void SetCapricornPaperInfo(bool isFront, CapricornPaperInfo.TCapricornPaperInfo paperInfo)
        {
            m_isCapricornPaperInfoSet = true;
            m_capricornPaperInfo = paperInfo;
        }

        public virtual bool IsCapricornPaperInfoAvailable()
        {
            return m_isCapricornPaperInfoSet;
        }

        public virtual bool IsCapricornPaperInfoAvailable(bool bFront)
        {
            return m_isCapricornPaperInfoSet;
        }

        public virtual bool IsSheetFront()
        {
            return true;
        }

        public virtual void ToggleSheetFrontBack()
        {
            // do nothing for single sheet side jobs
            return;
        }

        public virtual bool IsPerfecting()
        {
            return false;
        }
        #endregion
        #region Jobinterface

        public virtual PressInterface.Press Press { get { return m_press; } set { m_press = value; } }
        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetWideToleranceFactor
        //
        // DESCRIPTION
        //	This method returns the wide tolerance factor for the job
        //
        //
        //--------------------------------------------------------------------------
        public virtual IWideToleranceFactor GetWideToleranceFactor()
        {
            return m_toleranceFactor;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetWideToleranceMode
        //
        // DESCRIPTION
        //	This method returns the wide tolerance mode for the job
        //
        //
        //--------------------------------------------------------------------------
        public virtual IWideToleranceMode GetWideToleranceMode()
        {
            return m_toleranceFactor;
        }


        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetJobNotes
        //
        // DESCRIPTION
        //	This method returns the job notes in an array
        //
        //
        //--------------------------------------------------------------------------
        public virtual Note[] GetJobNotes()
        {
            // make an array of the size equal to the job notes
            Note[] jobNotes = new Note[m_alJobNotes.Count];

            for (int i = 0; i < jobNotes.Length; i++)
            {
                jobNotes[i] = (Note)m_alJobNotes[i];
            }

            return jobNotes;
        }
        public virtual void AddJobNote(Note note)
        {
            m_alJobNotes.Add(note);
        }

        public void RemoveJobNote(Note note)
        {
            m_alJobNotes.Remove(note);
        }


        //--------------------------------------------------------------------------
        //
        // 		Method	:	SetPressSheetAlignment
        //
        // DESCRIPTION
        //	This method sets the alignment of the job sheet
        //
        // ARGUMENT/S
        //	TESheetAlignment sheetAlign : (Center, longEdgeDrive, LongEdgeNonDrive,.....)
        //	double dAlignOffsetMM	    : Offset in MM
        //
        // RETURN VALUE
        //	None
        //
        //
        //--------------------------------------------------------------------------
        public virtual void SetPressSheetAlignment(ESheetAlignment sheetAlign, double dAlignOffsetMM)
        {
            GetPressSheet().SetPressSheetAlignment(sheetAlign, dAlignOffsetMM);
            m_bPressSheetAlignmentSet = true;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	IsPressSheetAlignmentSet
        //
        // DESCRIPTION
        //	This method s the ESheet Alignment flag which indicates whether the sheet
        //  alignment has been set or whether the usere has already chosen this option
        //
        // ARGUMENT/S
        //	None
        //
        // RETURN VALUE
        //	true, if the SheetAlignment is already set
        //
        //--------------------------------------------------------------------------
        public bool IsPressSheetAlignmentSet()
        {
            return m_bPressSheetAlignmentSet;
        }

        public EColorbarLocation GetFrontSideColorBarLocation()
        {
            return m_eFrontColorBarLocation;
        }

        public void SetFrontSideColorBarLocation(EColorbarLocation cbLocation)
        {
            m_eFrontColorBarLocation = cbLocation;
        }


        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetPaperColorLibraryName
        //
        // DESCRIPTION
        //	This method gets the name of the library holding the paper color
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	String : paper color library name
        //--------------------------------------------------------------------------
        public string GetPaperColorLibraryName()
        {
            return (GetPaper().ColorGroupName);
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetPaperColorColorName
        //
        // DESCRIPTION
        //	This method gets the name of the color inside the selected color library
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	String : paper color name
        //
        //--------------------------------------------------------------------------
        public string GetPaperColorColorName()
        {
            return GetPaper().ColorName;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetJobName
        //
        // DESCRIPTION
        //	This method gets the job name.
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	String : job name
        //
        //--------------------------------------------------------------------------
        public virtual string GetJobName()
        {
            return m_strJobName;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	SetJobName
        //
        // DESCRIPTION
        //	This method sets the job name for displaying by the job manager module.
        //
        // ARGUMENT/S
        //	String : job name
        //
        // RETURN VALUE
        //	None.
        //
        //--------------------------------------------------------------------------
        public void SetJobName(String strJobName)
        {
            m_strJobName = strJobName;
        }
        //--------------------------------------------------------------------------
        //
        // 	Method	:	DoesPaperPatchExistInColorBars
        //
        // DESCRIPTION
        //	This method gets a flag indicating if one of the color bars is on paper.
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //
        //	boolean - true if color bar is on paper else false
        //
        //--------------------------------------------------------------------------
        public virtual bool DoesPaperPatchExistInColorBars()
        {
            return m_bPaperPatchExistsInColorBar;
        }

        //------------------------------------------------------------------------------------
        //
        // 	Method	:	DoesSolidPatchExistInColorBars
        //
        // DESCRIPTION
        //	This method gets a flag indicating if the first color bar has a solid patch.
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //
        //	boolean - true if solid patch is present in the first color bar, else false
        //
        //------------------------------------------------------------------------------------
        public virtual bool DoesSolidPatchExistInColorBars()
        {
            return GetColorBarDefinitions()[0].IsSolidPatchPresent();
        }

        //------------------------------------------------------------------------------------
        //
        // 	Method	:	SetPaperPatchExistsInColorBars
        //
        // DESCRIPTION
        //	This method set the flag paper patch exists in color bars
        //
        // ARGUMENT/S
        //  boolean bPaperPatchExists which is true when paper patch exists in at least one
        //  of the color bars and false otherwise
        //
        // RETURN VALUE
        //
        //
        //------------------------------------------------------------------------------------
        public virtual void SetPaperPatchExistsInColorBars(bool bPaperPatchExists)
        {
            m_bPaperPatchExistsInColorBar = bPaperPatchExists;
        }





        //--------------------------------------------------------------------------
        //
        // 	Method	:	UsingMinusPaper
        //
        // DESCRIPTION
        //	This method gets the UsingMinusPaper flag for the job.
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //
        //	boolean - true if UsingMinusPaper is ON else false
        //
        //--------------------------------------------------------------------------
        public bool UsingMinusPaper()
        {
            return m_bMinusPaper;
        }

        //--------------------------------------------------------------------------
        //
        // 	Method	:	SetUsingMinusPaper
        //
        // DESCRIPTION
        //	This method sets the UsingMinusPaper flag for the job.
        //
        // ARGUMENT/S
        //	boolean MinusPaperEnabled
        //
        // RETURN VALUE
        //
        //	None
        //
        //--------------------------------------------------------------------------
        public void SetUsingMinusPaper(bool value)
        {
            m_bMinusPaper = value;
        }

        public string Project
        {
            get { return m_strProject; }
            set { m_strProject = value; }
        }


        //--------------------------------------------------------------------------
        //
        // 	Method	:	GetProjectName
        //
        // DESCRIPTION
        //	This method gets the Project for the job
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //
        //	String - the Project
        //
        //--------------------------------------------------------------------------
        public virtual string GetProjectName()
        {
            return Project;
        }

        public virtual void SetPerfectingType()
        {
            // this function is implemented differently for perfected jobs..
            return;
        }

        public virtual SortedList GetAllTurnedOnInkWellsAndUniqueNames()
        {
            return (_inkWells.GetAllTurnedOnInkWellsAndUniqueNames());
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetInkWellKeyStatusTracker
        //
        // DESCRIPTION
        //	This method gets the container ufor tracking ink key status
        //
        // ARGUMENT/S
        //	bIsFront - true if front, false if back
        //
        // RETURN VALUE
        //	InkWellKeyStatusTracker if exists, or null if not
        //
        //--------------------------------------------------------------------------
        public virtual InkWellKeyStatusTracker GetInkWellKeyStatusTracker(bool bIsFront)
        {
            return m_inkWellKeyStatusTracker;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetColorbarLocation
        //
        // DESCRIPTION
        //	This method returns the location where the color bar is located on the
        //  sheet relative to the press.
        //
        // RETURN VALUE
        //	EColorbarLocation
        //
        //--------------------------------------------------------------------------
        public virtual EColorbarLocation GetColorbarLocation()
        {
            return GetFrontSideColorBarLocation();
        }

        public virtual EColorbarLocation GetColorbarLocation(Boolean bFront)
        {
            return GetFrontSideColorBarLocation();
        }

        public virtual Dictionary<TPatchSignature, TargetColor> GetTargetColorMap()
        {
            return m_hashTargetColors;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetTargetColors
        //
        // DESCRIPTION
        //	This method returns the TargetColor.  If we are perfected, we
        //  return the combined list of both frotn and back sides.
        //
        // RETURN VALUE
        //	TargetColor []
        //
        //--------------------------------------------------------------------------
        public virtual TargetColor[] GetTargetColors()
        {
            // we are a single sided job..
            TargetColor[] tcArray = new TargetColor[m_hashTargetColors.Values.Count];
            m_hashTargetColors.Values.CopyTo(tcArray, 0);

            return tcArray;
        }

        public bool IsRealPantoneLiveJob => GetTargetColors().Any(m => m.IsRealPantoneLive());
        public virtual uint GetNumberOfColorbars()
        {
            //We have Color bar #1 in all cases
            uint cbCount = 1;
            if (GetColorBarDefinition(1) != null)
                //Color bar #2 will be set if there are two tiered or isolated color bar
                cbCount += 1;
            return cbCount;
        }
        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetJobPerfectingType
        //
        // DESCRIPTION
        //  This method gets the Perfecting Type.
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	EJobPerfectingType
        //
        //--------------------------------------------------------------------------

        public EJobPerfectingType GetJobPerfectingType()
        {
            return this.m_jobPerfectingType;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetTarTolsWrapper
        //
        // DESCRIPTION
        //	This method returns the Tar Tols wrapper
        //
        // RETURN VALUE
        //	TarTolWrapper
        //
        //--------------------------------------------------------------------------
        public virtual TarTolsWrapper GetTarTolsWrapper()
        {
            return m_tarTolsWrapper;
        }

        public void SetTarTolsWrapper(TarTolsWrapper ttWrapper)
        {
            if (ttWrapper == null)
            {
                throw new ArgumentNullException(nameof(ttWrapper));
            }
            m_tarTolsWrapper = ttWrapper;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetPressSheet
        //
        // DESCRIPTION
        //
        //   This method returns the press sheet
        //
        // ARGUMENT/S
        //	None
        //
        // RETURN VALUE
        //
        //	PressSheet
        //
        //--------------------------------------------------------------------------
        public virtual PressSheet GetPressSheet()
        {
            return m_pressSheet;
        }


        //--------------------------------------------------------------------------
        //
        // 		Method	:	SetSheetToFront
        //
        // DESCRIPTION
        //	This method set the sheet's side to front
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //
        //	None
        //
        //--------------------------------------------------------------------------
        public virtual void SetSheetToFront()
        {
            // do nothing for non-perfect jobs
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	SetSheetToBack
        //
        // DESCRIPTION
        //	This method set the sheet's side to back
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //
        //	None
        //
        //--------------------------------------------------------------------------
        public virtual void SetSheetToBack()
        {
            // do nothing for non-perfect jobs
        }


        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetColorBarDefinition()
        //
        // DESCRIPTION
        //	Returns the requested cb definition
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //
        //	ColorBarDefinition
        //
        //--------------------------------------------------------------------------
        public virtual ColorBarDefinition GetColorBarDefinition(uint uiIndex)
        {
            // storage protection - sometime Top not set if bottom is set
            if (m_colorBarDefinitions[uiIndex] != null)
                return m_colorBarDefinitions[uiIndex];

            return null;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetColorBarDefinitions()
        //
        // DESCRIPTION
        //	Returns the colorbar defintions array.
        //
        // ARGUMENT/S
        //  None
        //
        // RETURN VALUE
        //
        //	ColorBarDefinition []
        //
        //--------------------------------------------------------------------------
        public virtual ColorBarDefinition[] GetColorBarDefinitions()
        {
            return m_colorBarDefinitions; // just return the one for the side in front
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetColorBarDefinitions()	( overloaded )
        //
        // DESCRIPTION
        //	Returns the colorbar defintions array.
        //
        // ARGUMENT/S
        //	bool indicating if it's for the front side.
        //
        // RETURN VALUE
        //
        //	ColorBarDefinition []
        //
        //--------------------------------------------------------------------------
        public virtual ColorBarDefinition[] GetColorBarDefinitions(bool bIsFront)
        {
            return GetColorBarDefinitions();
        }

        public virtual ColorBarDefinition[] GetAllColorBarDefinitions()
        {
            // just return the one for the side in front
            return GetColorBarDefinitions();
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	SetColorBarDefinition()
        //
        // DESCRIPTION
        //	Sets the colorbar definition at the given index.
        //
        // ARGUMENT/S
        //  uint index of the colorbar definition.
        //	ColorBarDefinition the new colorbar definition.
        // RETURN VALUE
        //
        //	void
        //
        //--------------------------------------------------------------------------
        public virtual void SetColorBarDefinition(uint uiIndex, ColorBarDefinition cbd)
        {
            // storage protection - sometime Top not set if bottom is set
            m_colorBarDefinitions[uiIndex] = cbd;
            m_validPrintContrast.SetColorBarDefinition(uiIndex, cbd);
        }


        //--------------------------------------------------------------------------
        //
        // 		Method	:	SetColorBarDefinitions()	overloaded
        //
        // DESCRIPTION
        //	sets both colorbar definitions at least same time.
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //
        //	None
        //
        //--------------------------------------------------------------------------
        protected static void SetColorBarDefinitions(
            ColorBarDefinition[] current,
            ColorBarDefinition[] update)
        {
            if (current != null)
            {
                if (current.Length != update.Length)
                {
                    throw new ArgumentException("Invalid cbd update length");
                }

                for (int i = 0; i < update.Length; ++i)
                {
                    current[i] = update[i];
                }
            }
        }

        public virtual void SetColorBarDefinitions(ColorBarDefinition[] cbds)
        {
            SetColorBarDefinitions(m_colorBarDefinitions, cbds);
            // update the validprint contrast holder also
            m_validPrintContrast.SetColorBarDefinitions(m_colorBarDefinitions);
        }


        //--------------------------------------------------------------------------
        //
        // 		Method	:	IsTwoTieredColorBar()
        //
        // DESCRIPTION
        //	return true if CB has two tiers.
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //
        //	boolean, true - if both tiers exist
        //
        //--------------------------------------------------------------------------
        public bool IsTwoTieredColorBar()
        {
            if (GetColorBarDefinition(0) != null && GetColorBarDefinition(1) != null)
            {
                return true;
            }

            return false;
        }

        public EAttributeType HomeViewAttributeType
        {
            get { return m_homeViewAttributeType; }
        }

        public virtual SheetsModel GetSheetsModelVisitor()
        {
            return m_sheetsModelVisitor;
        }

        public AttributeTracker GetAttributeTracker()
        {
            return m_attributeTracker;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	UseDensityOnlyWhenOKSheetNotSet
        //
        // DESCRIPTION
        //	This method gets the flag for using density only when OK sheet is not set
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	boolean
        //
        //--------------------------------------------------------------------------

        public bool UseDensityOnlyWhenOKSheetNotSet()
        {
            return m_bUseDensityOnlyWhenOKSheetNotSet;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	ReStateAllSheetOnOK
        //
        // DESCRIPTION
        //	This method gets the flag for re matching all the sheets when color is
        //  selected or the illumination is changed
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	boolean
        //
        //--------------------------------------------------------------------------

        public bool ReStateAllSheetOnOK()
        {
            return m_bReStateAllSheetOnOK;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetVerbalColorType
        //
        // DESCRIPTION
        //	This method gets the type of verbal color eg lab or cmy or lch etc
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	EVerbalColorType. Find the list in the file ColorEnumerations.cs
        //--------------------------------------------------------------------------
        public EVerbalColorType GetVerbalColorType()
        {
            return m_eVerbalColorType;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetLDeltaECMC
        //
        // DESCRIPTION
        //	This method gets weighting factor L for DeltaE in CMC
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	double
        //--------------------------------------------------------------------------
        public double GetLDeltaECMC()
        {
            return m_dLDeltaECMC;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetCDeltaECMC
        //
        // DESCRIPTION
        //	This method gets weighting factor C for DeltaE in CMC
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	double
        //--------------------------------------------------------------------------
        public double GetCDeltaECMC()
        {
            return m_dCDeltaECMC;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetLDeltaECIE94
        //
        // DESCRIPTION
        //	This method gets weighting factor L for DeltaE in CIE94
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	double
        //--------------------------------------------------------------------------
        public double GetLDeltaECIE94()
        {
            return m_dLDeltaECIE94;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetCDeltaECIE94
        //
        // DESCRIPTION
        //	This method gets weighting factor C for DeltaE in CIE94
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	double
        //--------------------------------------------------------------------------
        public double GetCDeltaECIE94()
        {
            return m_dCDeltaECIE94;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetKL
        //
        // DESCRIPTION
        //	This method gets parametric weighting factor L for DeltaE2000
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	double
        //--------------------------------------------------------------------------
        public double GetKL()
        {
            return m_dKL;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetKC
        //
        // DESCRIPTION
        //	This method gets parametric weighting factor C for DeltaE2000
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	double
        //--------------------------------------------------------------------------
        public double GetKC()
        {
            return m_dKC;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetKH
        //
        // DESCRIPTION
        //	This method gets parametric weighting factor H for DeltaE2000
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	double
        //--------------------------------------------------------------------------
        public double GetKH()
        {
            return m_dKH;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	SetKL
        //
        // DESCRIPTION
        //	This method sets parametric weighting factor L for DeltaE2000
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //
        //--------------------------------------------------------------------------
        public void SetKL(double KL)
        {
            m_dKL = KL;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	SetKC
        //
        // DESCRIPTION
        //	This method sets parametric weighting factor C for DeltaE2000
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //
        //--------------------------------------------------------------------------
        public void SetKC(double KC)
        {
            m_dKC = KC;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	SetKH
        //
        // DESCRIPTION
        //	This method sets parametric weighting factor H for DeltaE2000
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //
        //--------------------------------------------------------------------------
        public void SetKH(double KH)
        {
            m_dKH = KH;
        }

        public double GetCompensationFactorForDotGain()
        {
            return m_dCompensationFactorForDotGain;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetSheetSideIDs
        //
        // DESCRIPTION
        //	This method gets the sheet side ids that correspond to this job.  For single
        //  sided jobs this will be a single sheetside, for perfecting/duplex jobs, this
        //  will have an id for front, and back..
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	int[]
        //
        //--------------------------------------------------------------------------
        public virtual int[] GetSheetSideIDs()
        {
            return new int[] { m_iSheetSideIDFront };
        }

        public virtual EStandardType[] GetSheetSideStandardTypes()
        {
            return new EStandardType[] { CurrentSideStandardType };
        }

        public virtual bool DensityOnlyJob => m_bIsDensityJob;
        public bool IsPolarized => DensitometricMeasurementCondition == DeviceMeasurementCondition.NarCom_D50_Pol;
        public EJobOriginType JobOriginType { get; }

        public bool IsG7SubstrateCompJob
        {
            get { return m_isG7SubstrateCompEnabled; }
            set { m_isG7SubstrateCompEnabled = value; }
        }


        public bool IsNetProfilerJob
        {
            get { return m_isNetProfilerEnabled; }
            set { m_isNetProfilerEnabled = value; }
        }

        public virtual DeviceMeasurementCondition ColorimetricMeasurementCondition { get; set; }
        public virtual DeviceMeasurementCondition DensitometricMeasurementCondition { get; set; }

        public virtual void SetSheetSideID(int iSheetSideID)
        {
            m_iSheetSideIDFront = iSheetSideID;
        }

        public virtual int JobID { get => m_iJobID; set => m_iJobID = value; }

        public int GetJobID()
        {
            return JobID;
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	SetCurrentMode
        //
        // DESCRIPTION
        //	This method sets the ESheetState for the sheet
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	None
        //
        //--------------------------------------------------------------------------
        public virtual void SetCurrentMode(ESheetState sheetState)
        {
            m_sheetStateMode.SetCurrentMode(sheetState);
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetCurrentMode
        //
        // DESCRIPTION
        //	This method gets the ESheetState for the sheet
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	ESheetState
        //
        //--------------------------------------------------------------------------
        public virtual ESheetState GetCurrentMode()
        {
            return m_sheetStateMode.GetCurrentMode();
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	GetSheetStateMode
        //
        // DESCRIPTION
        //	This method returns the state mod changer object.  All "set" state mode
        //  calls should be dones using this object.  As this object does the correct
        //  number of stat changes.
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	StateStateMode
        //
        //--------------------------------------------------------------------------
        public virtual SheetStateMode GetSheetStateMode()
        {
            return m_sheetStateMode;
        }

        private string CreateUniqueNameWithoutInkNumbers(string input)
        {
            List<string> elements = new List<string>();

            char[] splitters = { '(', ')', '_', '%' };

            foreach (string name in input.Split('+'))
            {
                string[] namesegments = name.Split(splitters, StringSplitOptions.RemoveEmptyEntries);

                string element = namesegments[0];
                if (namesegments.Length > 2)
                {
                    element += namesegments[2];
                }

                elements.Add(element);
            }

            //Sort the elements, then use them to form a key
            elements.Sort();

            string key = string.Empty;
            foreach (string element in elements)
            {
                key += element;
            }

            return key;
        }

        //
        // Save the current tar tols.
        // Currently only supporting overprint, gray and tint types of color.
        //
        public TarTolsWrapper SaveTarTols()
        {
            TarTolsWrapper oldTarTols = GetTarTolsWrapper();
            TargetColor[] tcArray = GetTargetColors();
            EAttributeType[] attrArray = new EAttributeType[]
            {
                EAttributeType.ATTRIBUTE_L,
                EAttributeType.ATTRIBUTE_A,
                EAttributeType.ATTRIBUTE_B,
                EAttributeType.ATTRIBUTE_DELTAE_LAB,
                EAttributeType.ATTRIBUTE_DELTAE_CMC,
                EAttributeType.ATTRIBUTE_DELTAE_CIE94,
                EAttributeType.ATTRIBUTE_DELTAE_CIE2000,
                EAttributeType.ATTRIBUTE_DOT_GAIN,
                EAttributeType.ATTRIBUTE_CTV,
                EAttributeType.ATTRIBUTE_G7_DELTAE_AB,
                EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY,
                EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY
            };

            TarTolsWrapper newTTWrapper = new TarTolsWrapper(this, new TarTolFactory(new ToleranceFactor(1d), new ToleranceFactor(1d), new RetargetContext()), this);

            foreach (TargetColor target in tcArray)
            {
                if (target.ColorType == ColorBar.EPatchType.OVERPRINT ||
                    target.ColorType == ColorBar.EPatchType.GRAYSOLID ||
                    target.ColorType == ColorBar.EPatchType.GRAYTINT ||
                    target.ColorType == ColorBar.EPatchType.TINT)
                {
                    string name = target.GetColorName();
                    ColorBar.EPatchType type = target.ColorType;
                    int inkwell = GetInkWellsInterface().GetInkWellNumber(name);

                    foreach (EAttributeType attrType in attrArray)
                    {
                        if (oldTarTols.HasTarTol(target.ColorName, attrType))
                        {
                            DeviceMeasurementCondition measCond =
                                Handheld.MeasurementConditionUtility.GetMeasurementConditionForAttributeType(attrType, ColorimetricMeasurementCondition, DensitometricMeasurementCondition);

                            TarTol oldTarTol = oldTarTols.GetTarTol(target.ColorName, attrType);

                            double target1 = oldTarTol.GetTarget(0, measCond);
                            double action = oldTarTol.GetActionToleranceMax(measCond);
                            double control = oldTarTol.GetControlToleranceMax(measCond);
                            string key = CreateUniqueNameWithoutInkNumbers(target.ColorName);
                            newTTWrapper.AddTarTol(key, attrType, target1, action, control, type, inkwell, measCond);
                        }
                    }
                }
            }

            return newTTWrapper;

        }

        //
        // Update TarTols to replace inkwells
        // Currently only supporting overprint, gray and tint types of color.
        // We have no way to find out which TarTol belongs to a modified target color for XYM job,
        // so we can only update the current TarTols directly.
        public void FixTarTolsAfterInkReorder(TarTolsWrapper savedTarTols)
        {
            TarTolsWrapper oldTarTols = GetTarTolsWrapper();
            TargetColor[] tcArray = GetTargetColors();
            List<TarTolData> dataList = new List<TarTolData>();

            TarTolDataSourceFactory factory = new TarTolDataSourceFactory();

            DBTarTolDataSource tolDB = factory.CreateCurrentTarTolDataSource(JobID);

            EAttributeType[] attrArray = new EAttributeType[]
            {
                EAttributeType.ATTRIBUTE_L,
                EAttributeType.ATTRIBUTE_A,
                EAttributeType.ATTRIBUTE_B,
                EAttributeType.ATTRIBUTE_DELTAE_LAB,
                EAttributeType.ATTRIBUTE_DELTAE_CMC,
                EAttributeType.ATTRIBUTE_DELTAE_CIE94,
                EAttributeType.ATTRIBUTE_DELTAE_CIE2000,
                EAttributeType.ATTRIBUTE_DOT_GAIN,
                EAttributeType.ATTRIBUTE_CTV,
                EAttributeType.ATTRIBUTE_G7_DELTAE_AB,
                EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY,
                EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY
            };

            foreach (TargetColor target in tcArray)
            {
                if (target.ColorType == ColorBar.EPatchType.OVERPRINT ||
                    target.ColorType == ColorBar.EPatchType.GRAYSOLID ||
                    target.ColorType == ColorBar.EPatchType.GRAYTINT ||
                    target.ColorType == ColorBar.EPatchType.TINT)
                {
                    foreach (EAttributeType attrType in attrArray)
                    {
                        if (oldTarTols.HasTarTol(target.ColorName, attrType))
                        {
                            DeviceMeasurementCondition measCond =
                                Handheld.MeasurementConditionUtility.GetMeasurementConditionForAttributeType(attrType, ColorimetricMeasurementCondition, DensitometricMeasurementCondition);
                            string key = CreateUniqueNameWithoutInkNumbers(target.ColorName);

                            if (savedTarTols.HasTarTol(key, attrType))
                            {
                                TarTol savedTarTol = savedTarTols.GetTarTol(key, attrType);
                                double target1 = savedTarTol.GetTarget(0, measCond);
                                double action = savedTarTol.GetActionToleranceMax(measCond);
                                double control = savedTarTol.GetControlToleranceMax(measCond);

                                dataList.Clear();

                                dataList.Add(new TarTolData(action, control, target1, measCond));
                                oldTarTols.UpdateExistingTarTol(target.ColorName, attrType, target1, action, control, true, measCond);
                                tolDB.StoreTarTolData(dataList, target.ColorName, target.ColorGroupName, attrType);
                            }
                        }
                    }
                }
            }
        }

        //--------------------------------------------------------------------------
        //
        // 		Method	:	IsJobMeasurable()	( Overriden )
        //
        // DESCRIPTION
        //	This method query suer interface , built by subclassing job object ( Profile objects ) to determine
        //  if measurements, are allowed.
        //
        // ARGUMENT/S
        //
        // RETURN VALUE
        //	bool : Measurable or not measurable.
        //
        //--------------------------------------------------------------------------
        public virtual bool IsJobMeasurable()
        {
            // Most basic case. No inks? Sorry.
            if (GetInkWellsInterface().GetNumberOfUsedInks() > 0)
            {
                return true;
            }

            return false;
        }

        public bool IsProfileMeasurable()
        {
            if (ProfilingTarget == null)
            {
                return (false);
            }

            return (true);
        }

        //
        // Inkwell Interface
        //
        public virtual InkWellsInterface GetInkWellsInterface()
        {
            return _inkWells;
        }

        public virtual void SetInkWellsInterface(InkWellsInterface newInkWells)
        {
            // calls duplicate this.  We'll leave in the setter if we need to differentiate later
            _inkWells = newInkWells;
        }

        public virtual InkWellKeyStatusTracker GetInkWellKeyStatusTracker()
        {
            return m_inkWellKeyStatusTracker;
        }

        //--------------------------------------------------------------------------
        //
        // 	Method	:	SetXYManualEnabled
        //
        // DESCRIPTION
        //	Enable/disable the XYManual mode. Turning on this mode will also mean
        //	that XYManual will not be switched off on Sheet finish.
        //
        //
        //--------------------------------------------------------------------------
        public virtual void SetXYManualEnabled(Boolean bEnabled)
        {
            m_bXYManualTrackingEnabled = bEnabled;
        }

        public bool VerifyAlignmentInProductionMode
        {
            get { return m_bVerifyColorbarAlignmentProductionMode; }
            set { m_bVerifyColorbarAlignmentProductionMode = value; }
        }

        public bool VerifyAlignmentInMakeReadyMode
        {
            get { return m_bVerifyColorbarAlignmentMakeReadyMode; }
            set { m_bVerifyColorbarAlignmentMakeReadyMode = value; }
        }

        public bool VerifyTaskScanInProductionMode { get; set; }
        public bool VerifyTaskScanInMakeReadyMode { get; set; }



        #region Color Certificate specific data

        public string ColorCertFilename { get; set; }
        public byte[] ColorCertFile { get; set; }
        public int ColorCertDotGainType { get; set; }
        public string ColorCertTolerancePriority { get; set; }
        public string ColorCertJobDetails { get; set; }
        public bool ColorCertUseDynamicG7 { get; set; }
        public string ColorCertMinimumEANScore { get; set; }

        #endregion Color Certificate specific data

        public virtual RecognitionScanHolder GetRecognitionScanHolder()
        {
            return recognitionScanHolder;
        }

        private void OnSheetAdded()
        {
            GetRecognitionScanHolder().OnSheetScanned(m_sheetsModelVisitor.GetNumOfElement());
        }

        public bool IsJobDefaultJob()
        {
            return m_iJobID == 0;
        }

        public bool IsPaperMeasurementRequired()
        {

            switch (ApplicationOptions.ApplicationType)
            {
                case EApplicationType.INTELLITRAX:
                    return IsIntellitraxPaperMeasurementRequired();
                case EApplicationType.COLORFLOW:
                    return true;
                case EApplicationType.CAPRICORN:
                    bool isOnlineWithExactOrAutoScan = ATSIIAppsHelper.IsAutoScan() || Connection.Exact.ExactUtility.IsM0M1Compliant();
                    return !(isOnlineWithExactOrAutoScan || DensitometricMeasurementCondition == DeviceMeasurementCondition.Status_M0_M1);
            }
            return false;
        }

        public bool IsJobNewlyOpened { get; set; }

        private bool IsIntellitraxPaperMeasurementRequired()
        {
            if (!IsG7SubstrateCompJob)
                return false;

            if (DoesPaperPatchExistInColorBars())
                return false;

            bool inkReflsExists = _inkWells.GetAllUsedInks().SelectMany(ink => ink.GetInkColorList()).Any(cd => cd.IsReflsAvailable());
            bool paperReflsExists = m_paperColorData.IsReflsAvailable();

            return GetSheetsModelVisitor().IsEmpty() && inkReflsExists && paperReflsExists;
        }

        public bool ContainsMaxDensityInks()
        {
            return GetInkWellsInterface().GetAllInks().Where(ink => ink != null).Any(ink => ink.DensityResponse == EDensityResponse.Density_Response_9);
        }
        #endregion


    }
}
