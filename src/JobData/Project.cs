using ATSIICore;
using ATSIICore.Jobs;
using ATSIICore.Profiling;
using ATSIICore.Util;
using AlraLio.ColorEnumerations;
using ColorBar;

namespace JobData
{
    /// <summary>
    /// A project (job template): the press, sheet, colour bars, inks and paper of both sides, the tags and the
    /// colour calculation settings a job is created from. Project data sources load and store it, and
    /// JobToProjectConverter makes one from a job.
    /// </summary>
    public class Project
    {
        /// <summary>Number of ink wells of a side kept in a project</summary>
        public const int MAX_INKS_PER_SIDE = 16;

        /// <summary>Number of job tags kept in a project</summary>
        public const int MAX_TAGS = 18;

        #region Construction -----------------------------------------------------------
        /// <summary>
        /// Project whose attribute tracker shows the graphs the press tool options ask for
        /// </summary>
        public Project(PressToolGraphOptions pressToolGraphOptions)
        {
            // The arrays are made first so that loaders can write ink wells 0..15 and tags 0..17
            // by index straight after construction.
            InitializeToDefaults();
            Tracker = new AttributeTracker(pressToolGraphOptions);
        }

        /// <summary>
        /// Project whose attribute tracker shows every optional graph (true) or none of them (false),
        /// whatever the press tool options say
        /// </summary>
        protected Project(bool bShowAllGraphs)
        {
            InitializeToDefaults();
            // Lets test projects and other subclasses show graphs without a press tool INI file.
            Tracker = new AttributeTracker(new FixedGraphOptions(bShowAllGraphs));
        }

        /// <summary>
        /// These are the values a loaded project keeps wherever the stored row leaves a column
        /// null.
        /// </summary>
        private void InitializeToDefaults()
        {
            ArrStrFrontInkColorNames = new string[MAX_INKS_PER_SIDE];
            ArrStrFrontColorLibraryNames = new string[MAX_INKS_PER_SIDE];
            FrontInkPLPaletteOIDs = new string[MAX_INKS_PER_SIDE];
            FrontInkPLGUIDs = new string[MAX_INKS_PER_SIDE];
            ArrStrBackInkColorNames = new string[MAX_INKS_PER_SIDE];
            ArrStrBackColorLibraryNames = new string[MAX_INKS_PER_SIDE];
            BackInkPLPaletteOIDs = new string[MAX_INKS_PER_SIDE];
            BackInkPLGUIDs = new string[MAX_INKS_PER_SIDE];
            ArrSelectedForMakeOKStatusesFront = new bool[MAX_INKS_PER_SIDE];
            ArrSelectedForMakeOKStatusesBack = new bool[MAX_INKS_PER_SIDE];
            // This goes through the ArrStrTags setter, which copies it into its own array of at
            // least MAX_TAGS slots.
            ArrStrTags = new string[MAX_TAGS];

            EColorBarLocationFront = EColorbarLocation.COLORBAR_TRAILING;
            EColorBarLocationBack = EColorbarLocation.COLORBAR_TRAILING;
            EDeltaECalculation = EDeltaECalculation.DELTA_E_NOT_SPECIFIED;
            // A factor of 1.0 is kept when the stored row has no value; the tests expect 1 for
            // such projects.
            dCompensationFactorForDotGain = 1.0;
            dWideToleranceFactorFront = 1.0;
            dWideToleranceFactorBack = 1.0;
            // Stays true when a stored row has no MinusPaper value.
            bMinusPaper = true;
            // -1 marks an id that is not stored.
            iJobID = -1;
            iSheetSideIDFront = -1;
            iSheetSideIDBack = -1;
            // -1 means no profiling target. The XML store writes no target name for it, and a load
            // sets a real id only when it finds a stored name.
            iProfilingTargetID = -1;
        }
        #endregion

        #region Press, sheet and colour bars -------------------------------------------
        public string StrName { get; set; }
        public string StrPress { get; set; }
        public double DSheetLength { get; set; }
        public EJobOriginType JobOriginType { get; set; }
        public ESheetAlignment eSheetAlignment;
        public double dAlignmentOffsetMM;

        public string StrColorBarFrontTop { get; set; }
        public string StrColorBarFrontBottom { get; set; }
        public string StrColorBarBackTop { get; set; }
        public string StrColorBarBackBottom { get; set; }
        public EColorbarLocation EColorBarLocationFront { get; set; }
        public EColorbarLocation EColorBarLocationBack { get; set; }
        public EAlignment EColorBarAlignmentFront { get; set; }
        public EAlignment EColorBarAlignmentBack { get; set; }

        /// <summary>DB ids of the job and of its sheet sides (-1 when not stored)</summary>
        public int iJobID;
        public int iSheetSideIDFront;
        public int iSheetSideIDBack;
        #endregion

        #region Paper and inks ---------------------------------------------------------
        public string StrPaperReflLibName { get; set; }
        public string StrPaperReflColName { get; set; }
        public string PaperReflPLPaletteOID { get; set; }
        public string PaperReflPLGUID { get; set; }
        public string StrBackPaperReflLibName { get; set; }
        public string StrBackPaperReflColName { get; set; }
        public string BackPaperReflPLPaletteOID { get; set; }
        public string BackPaperReflPLGUID { get; set; }

        /// <summary>Ink colour names and colour libraries per ink well; front is the top side, back the bottom side</summary>
        public string[] ArrStrFrontInkColorNames { get; set; }
        public string[] ArrStrFrontColorLibraryNames { get; set; }
        public string[] FrontInkPLPaletteOIDs { get; set; }
        public string[] FrontInkPLGUIDs { get; set; }
        public string[] ArrStrBackInkColorNames { get; set; }
        public string[] ArrStrBackColorLibraryNames { get; set; }
        public string[] BackInkPLPaletteOIDs { get; set; }
        public string[] BackInkPLGUIDs { get; set; }

        /// <summary>Ink wells selected for the make OK of each side</summary>
        public bool[] ArrSelectedForMakeOKStatusesFront { get; set; }
        public bool[] ArrSelectedForMakeOKStatusesBack { get; set; }

        /// <summary>
        /// The job tags; the project keeps MAX_TAGS slots (the data sources store that many) whatever number of
        /// job notes it is given
        /// </summary>
        public string[] ArrStrTags
        {
            get { return _arrStrTags; }
            set
            {
                // The copy is never shorter than MAX_TAGS and never shorter than the input. For
                // example, 5 job notes give 18 slots with the last 13 null, and 20 notes give 20
                // slots of which the data sources store only the first 18. A null array throws
                // NullReferenceException here, and later writes to the caller's array do not reach
                // the project.
                _arrStrTags = new string[System.Math.Max(MAX_TAGS, value.Length)];
                // CopyTo starts at slot 0 and always fits, because the new array is at least
                // value.Length long.
                value.CopyTo(_arrStrTags, 0);
            }
        }

        private string[] _arrStrTags;
        #endregion

        #region Measurement and colour calculation -------------------------------------
        public EIllumObs EIllObs { get; set; }
        public EDensityStatus EDensityStatus { get; set; }
        public ECalSpaceType CalSpaceType { get; set; }
        public EDeltaECalculation EDeltaECalculation { get; set; }
        public EVerbalColorType eVerbalColor;
        public AttributeTracker Tracker { get; set; }

        public bool BReStateAllSheetOnOk { get; set; }
        public bool BUseDensityOnlyDuringMakeReady { get; set; }
        public bool bAssumePaperBeforeFirstPatch;
        public bool bMinusPaper;

        public double dLDeltaECMC;
        public double dCDeltaECMC;
        public double dKLDeltaECIE94;
        public double dKCDeltaECIE94;
        public double dKLDeltaECIE2000;
        public double dKCDeltaECIE2000;
        public double dKHDeltaECIE2000;
        public double dCompensationFactorForDotGain;
        public double dWideToleranceFactorFront;
        public double dWideToleranceFactorBack;
        #endregion

        #region Profiling and ColorCert ------------------------------------------------
        public int iProfilingTargetID;
        /// <summary>
        /// Both stay null until profiling information is loaded or set; the XML store writes their
        /// columns only when they are not null.
        /// </summary>
        public ProfilingEnvironmentItem rProfilingEnvironment;
        public ProfilingOptionsItem rProfilingOptions;

        public string ColorCertFilename { get; set; }
        public byte[] ColorCertFile { get; set; }
        public int ColorCertDotGainType { get; set; }
        public string ColorCertTolerancePriority { get; set; }
        public string ColorCertJobDetails { get; set; }
        public bool ColorCertUseDynamicG7 { get; set; }
        public string ColorCertMinimumEANScore { get; set; }
        #endregion

        /// <summary>
        /// Graph options that show every optional graph or none, without a press tool INI file
        /// </summary>
        private class FixedGraphOptions : PressToolGraphOptions
        {
            private readonly bool _bShow;

            /// <summary>
            /// The base gets no INI file; ShowGraphFor is overridden so that every attribute and
            /// patch type gets the same answer.
            /// </summary>
            public FixedGraphOptions(bool bShow)
                : base(null)
            {
                _bShow = bShow;
            }

            public override bool ShowGraphFor(EAttributeType attributeType, EPatchType patchType)
            {
                return _bShow;
            }
        }
    }
}
