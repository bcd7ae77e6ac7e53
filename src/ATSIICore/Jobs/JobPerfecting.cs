/*
 * Two-sided (perfecting) job. The inherited Job state serves as the front side, and the fields
 * here hold the matching back-side state: ink wells, key tracker, colorbars, paper, target colors,
 * tolerance factor, standard type and more. m_bSheetSideFront selects the side: overrides without
 * a side argument route through it, while overloads taking a bool address a side explicitly and
 * leave the flag alone. SetSheetToFront, SetSheetToBack and ToggleSheetFrontBack move the flag, so
 * callers choose the side before using the side-less members.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AlraLio;
using AlraLio.XdsIII;
using AlraLio.XdsIII.DataSets.Job;
using AlraLio.ColorEnumerations;
using AlraLio.NonCoreColEnums;

using ATSIICore.Inks;
using ATSIICore.Profiling;
using ATSIICore.Sheets;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;
using ColorBar;

using PressInterface;
using ATSIICore.CapricornPaperInfo;

namespace ATSIICore.Jobs
{
	/// <summary>
	/// Marked [Serializable], so formatters that honor the attribute take the back-side fields
	/// along with the rest of the object.
	/// </summary>
	[Serializable()]
    public class JobPerfecting : Job
	{
        // Data Members:
        protected ColorBarDefinition[] m_colorBarDefinitionsBack = new ColorBarDefinition[2];
        protected InkWellsInterface m_inkWellsBack;
        protected InkWellKeyStatusTracker m_inkWellKeyStatusTrackerBack;
        protected EAttributeType m_homeViewAttributeTypeBottom;
        protected bool m_bSheetSideFront;
        /// <summary>
        /// The back colorbar location starts at the gripper and changes only through
        /// SetBackSideColorBarLocation; the front location comes from the base.
        /// </summary>
        protected EColorbarLocation m_eBackColorBarLocation = EColorbarLocation.COLORBAR_GRIPPER;

        /// <summary>
        /// Back paper color data used for measurement. The constructor first takes it from
        /// paperBack; later it is replaced by clones from measurements or from SetPaperBack.
        /// </summary>
        protected ColorData m_paperColorDataBack;     
        protected TargetColor m_paperBack;
        /// <summary>
        /// Starts false in the constructor and changes only through
        /// SetPaperPatchExistsInColorBars(Back); it is not derived from the back colorbars.
        /// </summary>
        protected bool m_bPaperPatchExistsInColorBarBack;
        protected ToleranceFactor m_toleranceFactorBack;
        private EStandardType m_standardTypeBack;
        protected Dictionary<TPatchSignature, TargetColor> m_hashTargetColorsBack;
        protected int m_iSheetSideIDBack;
        /// <summary>
        /// Built over m_colorBarDefinitionsBack and kept in step with it by SetColorBarDefinition
        /// and SetColorBarDefinitionsBack.
        /// </summary>
        protected JobSideValidPrintContrast m_validPrintContrastBack;
        private bool m_isManualTrackingEnabledBack;
        /// <summary>
        /// Readonly and created only in the public constructor, so the same holder serves the back
        /// side for the job's whole lifetime.
        /// </summary>
        private readonly RecognitionScanHolder recognitionScanHolderBack;
        private TCapricornPaperInfo m_capricornPaperInfoBack;
        /// <summary>
        /// Tells a back Capricorn info supplied through SetCapricornPaperInfo apart from the
        /// default object placed in m_capricornPaperInfoBack at construction.
        /// </summary>
        private bool m_isCapricornPaperInfoBackSet;

        // Method:
        public JobPerfecting(  
            int iJobID,
            string strJobName,
            AttributeTracker attributeTracker,
            InkWellsInterface inkWellsFront,
            InkWellsInterface inkWellsBack,
            PressSuperPerfected press,
            double dSheetLength,
            EDensityStatus densityStatus,
            EIllumObs illumObs,
            EDeltaECalculation deltaECalculation,
            bool bUseDensityOnlyWhenOKSheetNotSet,
            bool bReStateAllSheetOnOK,
            bool bMinusPaper,   
            ColorBarDefinition colorBarDefinitionFront,
            ColorBarDefinition colorBarDefinitionBack,
            ColorBarDefinition colorBarDefinitionFrontTop,
            ColorBarDefinition colorBarDefinitionBackTop,
            InkWellKeyStatusTracker statusTrackerFront,
            InkWellKeyStatusTracker statusTrackerBack,
            TargetColor paperFront,
            TargetColor paperBack,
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
            Dictionary<TPatchSignature, TargetColor> hashTargetColorsFront,
            Dictionary<TPatchSignature, TargetColor> hashTargetColorsBack,
            int iSheetSideIDFront,
            int iSheetSideIDBack,
            ToleranceFactor toleranceFactorFront,
            ToleranceFactor toleranceFactorBack,
            ProfilingTargetItem profilingTargetItem,
            ProfilingEnvironmentItem profilingEnvironmentItem,
            ProfilingOptionsItem profilingOptionsItem,
            bool bIsDensityJob,
            EStandardType standardTypeTop,
            EStandardType standardTypeBack,
            bool verifyColorbarAlignmetInProductionMode,
            bool verifyColorbarAlignmetInMakeReadyMode,
            ATS2IniFile ats2INIFile,
            ECalSpaceType calSpaceType,
            bool isG7SubstrateCompEnabled,
            bool isNetProfilerEnabled,
            EJobOriginType jobOriginType,
            DeviceMeasurementCondition colorimetricMeasCond,
            DeviceMeasurementCondition densitometricMeasCond
        ) : base(   iJobID,
                    strJobName,
                    attributeTracker,
                    inkWellsFront,
                    press,
                    dSheetLength,
                    densityStatus,
                    illumObs,
                    deltaECalculation,
                    bUseDensityOnlyWhenOKSheetNotSet,
                    bReStateAllSheetOnOK,
                    bMinusPaper,
                    colorBarDefinitionFront,
                    colorBarDefinitionFrontTop,
                    statusTrackerFront,
                    paperFront,
                    dLDeltaECMC,
                    dCDeltaECMC,
                    dLDeltaECIE94,
                    dCDeltaECIE94,
                    dLDeltaECIE2000,
                    dCDeltaECIE2000,
                    dHDeltaECIE2000,
                    verbalColorType,
                    dCompensationFactorForDotGain,
                    pressSheet,
                    hashTargetColorsFront,
                    iSheetSideIDFront,
                    toleranceFactorFront,
                    profilingTargetItem,
                    profilingEnvironmentItem,
                    profilingOptionsItem,
                    bIsDensityJob,
                    standardTypeTop,
                    verifyColorbarAlignmetInProductionMode,
                    verifyColorbarAlignmetInMakeReadyMode,
                    ats2INIFile,
                    calSpaceType,
                    isG7SubstrateCompEnabled,
                    isNetProfilerEnabled,
                    jobOriginType,
                    colorimetricMeasCond,
                    densitometricMeasCond,
                    false,
                    ""
                )
        {
            // Only the front-side arguments go to the base constructor, with false and an empty
            // string appended. Each back-side argument is stored here instead: colorbar slot 0
            // takes the main back bar and slot 1 the top one.
            m_inkWellsBack = inkWellsBack;
            m_inkWellKeyStatusTrackerBack = statusTrackerBack;
            m_colorBarDefinitionsBack[0] = colorBarDefinitionBack;
            m_colorBarDefinitionsBack[1] = colorBarDefinitionBackTop;
            m_paperBack = paperBack;
            m_bSheetSideFront = true;
            m_bPaperPatchExistsInColorBarBack = false;
            m_hashTargetColorsBack = hashTargetColorsBack;
            // Must follow the assignments above. SetPerfectingType reads the back ink wells and
            // back colorbar definitions, which would still be unset if this ran earlier.
            InitPerfectingType();
            // Created from the finished job, and replaces any sheet state mode the base
            // constructor set up.
            m_sheetStateMode = new SheetStateMode(this);
            m_iSheetSideIDBack = iSheetSideIDBack;
            m_validPrintContrastBack = new JobSideValidPrintContrast(m_colorBarDefinitionsBack);
            m_toleranceFactorBack = toleranceFactorBack;
            m_standardTypeBack = standardTypeBack;
            // The tar/tol factory receives the back tolerance factor here; the front factor is
            // passed to the base constructor instead.
            m_tarTolFactory.SetToleranceFactorBack(m_toleranceFactorBack);
            m_isManualTrackingEnabledBack = false;
            recognitionScanHolderBack = new RecognitionScanHolder();
            m_capricornPaperInfoBack = new TCapricornPaperInfo();
            m_isCapricornPaperInfoBackSet = false;

            // Picks the first ColorData in paperBack whose colorimetric condition matches the
            // job's ColorimetricMeasurementCondition and keeps a clone rather than the list entry.
            // First throws InvalidOperationException when no entry matches, and a null paperBack
            // throws NullReferenceException here.
            m_paperColorDataBack = (ColorData)paperBack.ColorDataList.First(cd => cd.ColorimetricMeasurementCondition == ColorimetricMeasurementCondition)
                .Clone();        
        }
        
        /// <summary>
        /// Leaves every back-side field at its default except the field initializers: two null
        /// colorbar slots and the gripper location. recognitionScanHolderBack stays null, since
        /// only the public constructor assigns it.
        /// </summary>
        protected JobPerfecting()
        { }

        public override JobSideValidPrintContrast GetValidPrintContrast()
		{
            // Side-less overrides like this one pass m_bSheetSideFront to the bool overload, so
            // the result depends on the side selected at call time.
            return GetValidPrintContrast(m_bSheetSideFront);
		}

        public JobSideValidPrintContrast GetValidPrintContrast(bool bIsFront)
        {
            if (bIsFront) return base.GetValidPrintContrast();
            return m_validPrintContrastBack;
        }

        public override TCapricornPaperInfo GetCapricornPaperInfo()
		{
		    // The front side delegates to the base. The back returns the stored object, which
		    // stays a default TCapricornPaperInfo until SetCapricornPaperInfo supplies one.
		    if (m_bSheetSideFront)
		    {
                return base.GetCapricornPaperInfo();
		    }
            return m_capricornPaperInfoBack;
		}
        public override ICapricornPaperInfoHolder GetCapricornPaperInfoHolder(bool bFront)
		{
		    if (bFront)
		    {
                return base.GetCapricornPaperInfoHolder(true);
		    }
		    // For the back, returns a holder around the stored info only once it has been set, and
		    // an empty holder otherwise, so callers can tell supplied info from the constructor
		    // default.
		    if (m_isCapricornPaperInfoBackSet)
		    {
		        return new CapricornPaperInfoHolder(m_capricornPaperInfoBack);
		    }
		    return new CapricornPaperInfoHolder();
		}
		public override void SetPaperReflsFromPaperMeasurement(ColorData paperColorData)
		{
            if (m_bSheetSideFront)
            {
                base.SetPaperReflsFromPaperMeasurement(paperColorData);
                return;
            }
            // A back-side measurement replaces the back paper data with a clone directly, without
            // the IsPaperUpdateAllowed check that SetPaperColorDataFromBeforeColorBarBack applies.
            m_paperColorDataBack = (ColorData)paperColorData.Clone();
		}
        public override void SetCapricornPaperInfo(TCapricornPaperInfo paperInfo)
        {
            if (m_bSheetSideFront)
            {
                base.SetCapricornPaperInfo(paperInfo);
                return;
            }
            // Routes to the two-argument overload so the back's "set" flag is raised in one place.
            SetCapricornPaperInfo(false, paperInfo);
        }
        public override void SetCapricornPaperInfo(bool isFront, TCapricornPaperInfo paperInfo)
        {
            if (isFront)
            {
                base.SetCapricornPaperInfo(true, paperInfo);
                return;
            }
            // Once set, this flag is never cleared in this class, so IsCapricornPaperInfoAvailable
            // stays true for the back from then on.
            m_isCapricornPaperInfoBackSet = true;
            m_capricornPaperInfoBack = paperInfo;
        }

        public override bool IsCapricornPaperInfoAvailable()
        {
            if (m_bSheetSideFront)
            {
                return base.IsCapricornPaperInfoAvailable();
            }
            return m_isCapricornPaperInfoBackSet;
        }

        public override bool IsCapricornPaperInfoAvailable(bool bFront)
        {
            if (bFront)
            {
                return base.IsCapricornPaperInfoAvailable();
            }
            return m_isCapricornPaperInfoBackSet;
        }

        public override ColorData GetPaperColorData()
        {
            return GetPaperColorData(m_bSheetSideFront);
        }

        public override ColorData GetPaperColorData(bool bFront)
        {
            if (bFront)
            {
                return base.GetPaperColorData();
            }
            // Returns the stored object itself, not a clone, so changes made by the caller affect
            // the back paper data.
            return m_paperColorDataBack;
        }

        public override void SetPaperColorDataFromBeforeColorBar(ColorData paperColorData)
        {
            if (m_bSheetSideFront)
            {
                base.SetPaperColorDataFromBeforeColorBar(paperColorData);
                return;
            }
            SetPaperColorDataFromBeforeColorBarBack(paperColorData);
        }
		public void SetPaperColorDataFromBeforeColorBarBack(ColorData paperColorDataBack)
		{
            // When IsPaperUpdateAllowed returns false, the call is ignored and the previous back
            // paper data stays.
            if (!IsPaperUpdateAllowed()) return;
			m_paperColorDataBack = (ColorData)paperColorDataBack.Clone();
		}

        public string GetPaperColorLibraryNameBack()
        {
            // Both back name getters read the back TargetColor, whatever side is currently
            // selected.
            return GetPaperBack().ColorGroupName;
        }

        public string GetPaperColorColorNameBack()
        {
            return GetPaperBack().ColorName;
        }

        public override TargetColor GetPaper()
        {
            if (m_bSheetSideFront) return GetPaperFront();
            return GetPaperBack();
        }
        public override TargetColor GetPaperFront()
        {
            // Calls base.GetPaper rather than GetPaper, because this class's GetPaper would route
            // back through the side flag.
            return base.GetPaper();
        }
        public override TargetColor GetPaperBack()
        {
            return m_paperBack;
        }
        public override void SetPaper(TargetColor tcPaper)
        {
            if (m_bSheetSideFront)
            {
                base.SetPaper(tcPaper);
                return;
            }
            SetPaperBack(tcPaper);
        }
        public virtual void SetPaper(TargetColor tcPaper, bool bIsFront)
        {
            if (bIsFront)
            {
                base.SetPaper(tcPaper);
                return;
            }
            SetPaperBack(tcPaper);
        }

        public override void SetPaperBack(TargetColor tcPaperBack)
        {
            m_paperBack = tcPaperBack;
            // Besides storing the target, derives back paper data from a clone of its
            // ColorDataFor(ColorimetricMeasurementCondition). That step goes through the
            // IsPaperUpdateAllowed gate, so the target can change while the paper data stays as it
            // was.
            SetPaperColorDataFromBeforeColorBarBack((ColorData)tcPaperBack.ColorDataFor(ColorimetricMeasurementCondition).Clone());
        }

        public override bool IsSheetFront()
        {
            if (m_bSheetSideFront) return true;
            return false;
        }

        public override void ToggleSheetFrontBack()
        {
            // Flips the side used by every side-less member; two calls return to the starting
            // side.
            m_bSheetSideFront = !m_bSheetSideFront;
        }

        public override bool IsPerfecting()
        {
            return true;
        }

        public EColorbarLocation GetBackSideColorBarLocation()
        {
            return m_eBackColorBarLocation;
        }

        public void SetBackSideColorBarLocation(EColorbarLocation cbLocation)
        {
            m_eBackColorBarLocation = cbLocation;
        }

        /// <summary>
        /// A non-virtual entry point used by the constructor that runs the overridable
        /// SetPerfectingType. A subclass override therefore runs before that subclass's own
        /// constructor body.
        /// </summary>
        public void InitPerfectingType()
        {
            SetPerfectingType();
        }

        public override void SetPerfectingType()
        {
            // The job is a super perfector when CommonOKSheetEvaluator finds that the front and
            // back ink wells and colorbar definitions meet the common OK sheet requirement;
            // otherwise it is plain perfecting.
            if (IsSuperPerfector())
            {
                m_jobPerfectingType = EJobPerfectingType.ESuperPerfector;
            }
            else
            {
                m_jobPerfectingType = EJobPerfectingType.EPerfecting;
            }
        }
        public virtual void SetCurrentMode(ESheetState sheetState, bool bFront)
        {
            // The side is passed straight to m_sheetStateMode; the current-side flag is not
            // consulted.
            if (!bFront)
            {
                m_sheetStateMode.SetCurrentMode(sheetState, false);
                return;
            }
            m_sheetStateMode.SetCurrentMode(sheetState, true);
        }
        public virtual ESheetState GetCurrentMode(bool bFront)
        {
            if (!bFront)
                return m_sheetStateMode.GetCurrentMode(false);
            return m_sheetStateMode.GetCurrentMode(true);
        }

        protected bool IsSuperPerfector()
        {
            return CommonOKSheetEvaluator
                .SatisfiesCommonOKSheetRequirement(_inkWells,
                    m_inkWellsBack, m_colorBarDefinitions,
                    m_colorBarDefinitionsBack);
        }

        public uint GetNumberOfColorbars(bool bFront)
        {
            if (bFront)
                return base.GetNumberOfColorbars();
            // Back slot 0 is always counted, and slot 1 adds one when present. For example, [bar,
            // null] gives 1 and [bar, top] gives 2.
            uint num = 1U;
            if (m_colorBarDefinitionsBack[1] != null)
            {
                ++num;
            }
            return num;
        }
        public override uint GetNumberOfColorbars()
        {
            return GetNumberOfColorbars(m_bSheetSideFront);
        }

        public override ColorBarDefinition GetColorBarDefinition(uint uiIndex)
        {
            if (m_bSheetSideFront)
            {
                return base.GetColorBarDefinition(uiIndex);
            }
            // Back indices follow the two-slot array: 0 is the main bar and 1 the top bar. Any
            // larger index throws IndexOutOfRangeException.
            return m_colorBarDefinitionsBack[uiIndex];
        }

        public override void SetPaperPatchExistsInColorBars(bool bPaperPatchExists)
        {
            if (m_bSheetSideFront)
            {
                base.SetPaperPatchExistsInColorBars(bPaperPatchExists);
                return;
            }
            SetPaperPatchExistsInColorBarsBack(bPaperPatchExists);
        }
        public void SetPaperPatchExistsInColorBarsBack(bool bPaperPatchExists)
        {
            m_bPaperPatchExistsInColorBarBack = bPaperPatchExists;
        }

        public bool DoesPaperPatchExistInColorBarsBack()
        {
            return m_bPaperPatchExistsInColorBarBack;
        }
        public override bool DoesPaperPatchExistInColorBars()
        {
            if (m_bSheetSideFront)
                return base.DoesPaperPatchExistInColorBars();
            return DoesPaperPatchExistInColorBarsBack();
        }

        public override bool DoesSolidPatchExistInColorBars()
        {
            if (m_bSheetSideFront)
                return base.DoesSolidPatchExistInColorBars();
            return DoesSolidPatchExistInColorBarsBack();
        }
        public virtual bool DoesSolidPatchExistInColorBarsBack()
        {
            // Only the first back colorbar is examined, not the top one.
            return GetColorBarDefinitionsBack()[0].IsSolidPatchPresent();
        }


        public override InkWellKeyStatusTracker GetInkWellKeyStatusTracker()
        {
            return GetInkWellKeyStatusTracker(m_bSheetSideFront);
        }

        public override InkWellKeyStatusTracker GetInkWellKeyStatusTracker(bool bFront)
        {
            if (bFront)
            {
                return base.GetInkWellKeyStatusTracker();
            }
            // The back tracker is the one passed to the constructor; this class has no setter for
            // it.
            return m_inkWellKeyStatusTrackerBack;
        }

        public bool IsTwoTieredColorBarBack()
        {
            // Two-tiered means both back slots are non-null.
            if (GetColorBarDefinitionsBack()[0] != null &&
                GetColorBarDefinitionsBack()[1] != null) return true;
            return false;
        }

        public override EColorbarLocation GetColorbarLocation()
        {
            return GetColorbarLocation(m_bSheetSideFront);
        }
        public override EColorbarLocation GetColorbarLocation(bool bFront)
        {
            // The front location comes from the inherited GetFrontSideColorBarLocation, and the
            // back location from m_eBackColorBarLocation.
            if (bFront) return GetFrontSideColorBarLocation();
            return GetBackSideColorBarLocation();
        }

		public override ColorBarDefinition[] GetColorBarDefinitions(bool bFront)
		{
            if (bFront) return base.GetColorBarDefinitions();
            return GetColorBarDefinitionsBack();
		}
		public override ColorBarDefinition[] GetColorBarDefinitions()
		{
			return GetColorBarDefinitions(m_bSheetSideFront);
		}
        public virtual ColorBarDefinition[] GetColorBarDefinitionsBack()
        {
            // Returns the field itself, so writes into the array bypass m_validPrintContrastBack.
            // SetColorBarDefinition(s) keeps both in step.
            return m_colorBarDefinitionsBack;
        }

        // GetAllColorBarDefinitions
        //
        // Sometimes it is necessary to iterate through all ColorBarDefinitions
        // @return Array of all ColorBarDefinitions mixed
        public override ColorBarDefinition[] GetAllColorBarDefinitions()
        {
            // The result length is the back length plus the front length. Front entries fill the
            // first slots, and back entries follow, read at the same indices the front loop used;
            // two of each gives [f0, f1, b0, b1].
            ColorBarDefinition[] cbds = new ColorBarDefinition[m_colorBarDefinitionsBack.Length + m_colorBarDefinitions.Length];
            int i = 0;
            for (int j = 0; j < m_colorBarDefinitions.Length; j++)
            {
                cbds[i] = m_colorBarDefinitions[j];
                i++;
            }
            for (int j = 0; j < m_colorBarDefinitions.Length; j++)
            {
                cbds[i] = m_colorBarDefinitionsBack[j];
                i++;
            }
			return cbds;
        }

        public override void SetColorBarDefinition(uint uiIndex, ColorBarDefinition cbd)
        {
            if (m_bSheetSideFront)
            {
                base.SetColorBarDefinition(uiIndex, cbd);
                return;
            }
            // A back update writes both the array slot and the print-contrast data so the two stay
            // aligned. An index past 1 throws before either one changes.
            m_colorBarDefinitionsBack[uiIndex] = cbd;
			m_validPrintContrastBack.SetColorBarDefinition(uiIndex, cbd);
        }

        public virtual void SetColorBarDefinitions(ColorBarDefinition[] cbds, bool bIsFront)
		{
            if (bIsFront)
            {
                base.SetColorBarDefinitions(cbds);
                return;
            }
            SetColorBarDefinitionsBack(cbds);
		}

        public override void SetColorBarDefinitions(ColorBarDefinition[] cbds)
        {
            SetColorBarDefinitions(cbds, m_bSheetSideFront);
        }

        public void SetColorBarDefinitionsBack(ColorBarDefinition[] cbds)
        {
            // Hands the back array and the new definitions to the inherited two-array
            // SetColorBarDefinitions. It then rebuilds the back print-contrast data from whatever
            // m_colorBarDefinitionsBack holds afterwards.
            SetColorBarDefinitions(m_colorBarDefinitionsBack, cbds);
            m_validPrintContrastBack.SetColorBarDefinitions(m_colorBarDefinitionsBack);
        }

        public override void SetSheetToFront()
        {
            m_bSheetSideFront = true;
        }

        public override void SetSheetToBack()
        {
            m_bSheetSideFront = false;
        }

        public Dictionary<TPatchSignature, TargetColor> GetTargetColorMapBack()
        {
            return m_hashTargetColorsBack;
        }

        public TargetColor[] GetTargetColorsBack()
        {
            // Returns a new array of the back dictionary's values in enumeration order. An empty
            // dictionary gives an empty array, and changing the array leaves the map untouched.
            TargetColor[] colors = new TargetColor[m_hashTargetColorsBack.Values.Count];
            m_hashTargetColorsBack.Values.CopyTo(colors, 0);
            return colors;
        }

        public override Dictionary<TPatchSignature, TargetColor> GetTargetColorMap()
        {
            // Unlike GetTargetColors, the map getters return the dictionaries themselves, so
            // changes made through them affect the job.
            if (m_bSheetSideFront)
            {
                return m_hashTargetColors;
            }
            return m_hashTargetColorsBack;
        }
        public override TargetColor[] GetTargetColors()
        {
            // The front side goes to GetTargetColors(true), which builds its array from
            // m_hashTargetColors directly rather than through a base method.
            if (m_bSheetSideFront) return GetTargetColors(true);
            return GetTargetColorsBack();
        }

        public virtual Dictionary<TPatchSignature, TargetColor> GetTargetColorMap(bool bFront)
        {
            if (bFront) return m_hashTargetColors;
            return GetTargetColorMapBack();            
        }
        public virtual TargetColor[] GetTargetColors(bool bFront)
        {
            if (bFront)
            {
                TargetColor[] colors = new TargetColor[m_hashTargetColors.Values.Count];
                m_hashTargetColors.Values.CopyTo(colors, 0);
                return colors;
            }
            return GetTargetColorsBack();
        }

        // per side ink wells
        public override InkWellsInterface GetInkWellsInterface()
        {
            return GetInkWellsInterface(m_bSheetSideFront);

        }
        public virtual InkWellsInterface GetInkWellsInterfaceBack()
        {
            return m_inkWellsBack;
        }
        public virtual InkWellsInterface GetInkWellsInterface(bool bFront)
        {
            if (bFront)
            {
                return base.GetInkWellsInterface();
            }
            return GetInkWellsInterfaceBack();
        }
        
        public override void SetInkWellsInterface(InkWellsInterface newInkWells)
        {
            if (m_bSheetSideFront)
            {
                base.SetInkWellsInterface(newInkWells);
                return;
            }
            // no action for back ( no shutdown in press interface )
            SetInkWellsInterfaceBack(newInkWells);
        }

        public void SetInkWellsInterface(InkWellsInterface inkWellsInterface, bool bIsFront)
        {
            if (bIsFront)
            {
                base.SetInkWellsInterface(inkWellsInterface);
                return;
            }
            SetInkWellsInterfaceBack(inkWellsInterface);
        }

        public void SetInkWellsInterfaceBack(InkWellsInterface newInkWells)
        {
            // Only replaces the reference; the perfecting type stays as last computed until
            // SetPerfectingType runs again.
            m_inkWellsBack = newInkWells;
        }

        public override int[] GetSheetSideIDs()
		{
			// Index 0 is always the front ID and index 1 the back ID, whatever the current side.
			int[] iResult = new int[ 2 ];
			iResult[0] = m_iSheetSideIDFront; 
			iResult[1] = m_iSheetSideIDBack;
			return iResult;
		}
		public override void SetSheetSideID( int iSheetSideID ) 
		{
			SetSheetSideID(iSheetSideID, m_bSheetSideFront);
		}
        public virtual void SetSheetSideID(int iSheetSideID, bool isTop)
        {
            // isTop true means the front side, which the base stores; false updates the back ID.
            if (isTop)
            {
                base.SetSheetSideID(iSheetSideID);
                return;
            }
			m_iSheetSideIDBack = iSheetSideID; 
		}

        public override bool IsJobMeasurable()
        {
            if (m_bSheetSideFront)
            {
                return base.IsJobMeasurable();
            }
            // The back side counts as measurable when its ink wells report at least one used ink.
            return GetInkWellsInterfaceBack().GetNumberOfUsedInks() > 0;
        }

        public override IWideToleranceFactor GetWideToleranceFactor()
        {
            return GetWideToleranceFactor(m_bSheetSideFront);
        }

        public virtual IWideToleranceFactor GetWideToleranceFactor(bool bSheetSide)
        {
            if (bSheetSide) return base.GetWideToleranceFactor();
            // The back ToleranceFactor object serves both as the wide tolerance factor here and as
            // the wide tolerance mode in GetWideToleranceMode.
            return m_toleranceFactorBack;
        }

        public override bool GetXYManualEnabled()
        {
            return GetXYManualEnabled(m_bSheetSideFront);
        }

        public bool GetXYManualEnabled(bool bSheetSide)
        {
            if (bSheetSide)
            {
                return base.GetXYManualEnabled();
            }
            // Back manual XY tracking starts disabled in the constructor and changes only when
            // SetXYManualEnabled is called for the back side.
            return m_isManualTrackingEnabledBack;
        }

        public override void SetXYManualEnabled(bool bEnabled)
        {
            SetXYManualEnabled(m_bSheetSideFront, bEnabled);
        }

        public void SetXYManualEnabled(bool bSheetSideFront, bool bEnabled)
        {
            if (bSheetSideFront)
            {
                base.SetXYManualEnabled(bEnabled);
                return;
            }
            m_isManualTrackingEnabledBack = bEnabled;
        }

        public override EStandardType[] GetSheetSideStandardTypes()
		{
			// base.CurrentSideStandardType skips this class's override, so slot 0 holds the front
			// type and slot 1 the back type whatever side is selected.
			return  new EStandardType[] {
				base.CurrentSideStandardType, SheetSideStandardTypeBack
			};
		}

        public override EStandardType CurrentSideStandardType
        {
            // Reads and writes go to whichever side m_bSheetSideFront selects; the front value is
            // held by the base property.
            get { return GetSideStandardType(m_bSheetSideFront); }
            set { SetSideStandardType(m_bSheetSideFront, value); }
        }

        public EStandardType SheetSideStandardTypeBack
        {
            get { return m_standardTypeBack; }
        }
        public virtual void SetSideStandardType(bool frontSide, EStandardType standardType)
        {
            if (frontSide)
            {
                base.CurrentSideStandardType = standardType;
                return;
            }
            m_standardTypeBack = standardType;
        }

        public virtual EStandardType GetSideStandardType(bool frontSide)
        {
            if (frontSide)
            {
                return base.CurrentSideStandardType;
            }
            return SheetSideStandardTypeBack;
        }

	    public override IWideToleranceMode GetWideToleranceMode()
	    {
	        return GetWideToleranceMode(m_bSheetSideFront);
	    }

	    public virtual IWideToleranceMode GetWideToleranceMode(bool bSheetSide)
	    {
	        if (bSheetSide) return base.GetWideToleranceMode();
	        return m_toleranceFactorBack;
	    }

        public override RecognitionScanHolder GetRecognitionScanHolder()
        {
            if (m_bSheetSideFront)
            {
                return base.GetRecognitionScanHolder();
            }
            // The back scan holder is the readonly one created in the constructor;
            // GetRecognitionScanHolderBack returns the same object regardless of the side flag.
            return recognitionScanHolderBack;
        }

        public RecognitionScanHolder GetRecognitionScanHolderBack()
        {
            return recognitionScanHolderBack;
        }
    }
}
