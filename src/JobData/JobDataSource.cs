/*
 * Turns a stored project into a press Job: single-sided, or perfecting when the press utility
 * reports a perfecting press. It loads the front colorbars, paper and ink target colors from a
 * color data source and fills the ink wells. It can shift the colorbars, then maps each colorbar
 * patch signature to a target color, from a per-side cache, the library, or inks synthesized by
 * CreateTargetColor. It copies press-tool INI settings into the project before building the job,
 * and repeats the same steps for the back side when the press is perfecting. Subclasses supply
 * project storage and profiling sources; the name-based overload loads the project, then delegates
 * to the project overload.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ATSIICore.Jobs;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.Application;
using ATSIICore.JobLoading;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Inks;
using ATSIICore.Notes;
using ColorBar;
using PressInterface;
using ATSIICore.Standards;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;
using ATSIICore.Util;
using ATSIICore.Profiling;
using ATSIICore.Measurement.Capricorn;

namespace JobData
{
    /// <summary>
    /// Base for project stores: subclasses implement persistence (load, store, rename, remove,
    /// list) and profiling sources, while this class owns job construction from a loaded project.
    /// </summary>
    public abstract class ProjectDataSource
    {
        /// <summary>
        /// Classifies a sheet side from its ink wells, bottom colorbar and paper color; job
        /// creation compares the result with EStandardType.G7 and also passes it to the job
        /// constructors.
        /// </summary>
        private readonly SheetSideStandardTypeDeterminer _standardTypeDeterminer;

        /// <summary>
        /// The three factories are created once per instance; the virtual Get*DataSourceFactory
        /// methods return them, and the Get*DataSource methods ask them for a new template data
        /// source on every call.
        /// </summary>
        private ColorBarDataSourceFactory _cbDSFactory;
        private ColorDataSourceFactory _colorDSFactory;
        private NotesDataSourceFactory _notesDSFactory;
        /// <summary>
        /// Read only by IsCapricorn and GetApplicationType, on each call, so the application type
        /// is never cached here.
        /// </summary>
        readonly IConfigurationSettings _configurationSettings;
        /// <summary>
        /// Supplies the delta E weights, dot gain compensation, minus-paper flag, G7 substrate and
        /// net profiler switches, colorbar alignment checks and measurement conditions copied into
        /// the project or job.
        /// </summary>
        protected readonly PressToolOptionsFromIniFile PressToolINIFile;
        /// <summary>
        /// Never read here except to pass it unchanged to the Job or JobPerfecting constructor.
        /// </summary>
        readonly ATS2IniFile _ats2INIFile;
        /// <summary>
        /// Gives the system default calibration space, passed to ProjectCalSpaceDeterminer as the
        /// fallback when the project's cal space type is worked out.
        /// </summary>
        readonly IDefaultSystemCalSpaceType _defaultSystemCalSpaceType;

        /// <summary>
        /// Of the three profiling hooks, only the target source is used here, and only when
        /// profiling is enabled; a null return is tolerated and leaves the job without a profiling
        /// target.
        /// </summary>
        protected abstract IProfilingOptionsDataSource GetProfilingOptionsDataSource();
        protected abstract IProfilingEnvironmentDataSource GetProfilingEnvironmentDataSource();
        protected abstract IProfilingTargetDataSource GetProfilingTargetDataSource();
        /// <summary>
        /// Storage operations left to subclasses; LoadProject is the one
        /// CreateJobFromProject(string, ...) depends on.
        /// </summary>
        public abstract Project LoadProject(string name);
        public abstract void RemoveProject(string name);
        public abstract ArrayList ListProjectNames();
        public abstract int RenameProject(string strCurrentName, string strNewName);
        public abstract void StoreProject(Project project);

        /// <summary>
        /// Stores the injected settings and builds the factories and the standard type determiner,
        /// so every member that reads them works after this constructor runs.
        /// </summary>
        protected ProjectDataSource(
            IConfigurationSettings configurationSettings,
            PressToolOptionsFromIniFile pressToolIniFile,
            ATS2IniFile ats2INIFile,
            IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
        {
            _configurationSettings = configurationSettings;
            PressToolINIFile = pressToolIniFile;
            _ats2INIFile = ats2INIFile;
            _defaultSystemCalSpaceType = defaultSystemCalSpaceType;

            // These factories back the virtual getters below; a subclass can override the getters
            // to supply different factories.
            _cbDSFactory = new ColorBarDataSourceFactory();
            _colorDSFactory = new ColorDataSourceFactory();
            _notesDSFactory = new NotesDataSourceFactory();
            // The determiner is chosen by a factory from the configuration settings, so its G7
            // classification can depend on configuration.
            _standardTypeDeterminer =
                new SheetSideStandardTypeDeterminerFactory().CreateSheetSideStandardTypeDeterminer(
                    configurationSettings);
        }

        /// <summary>
        /// Assigns nothing: all fields stay null, including the factories, configuration, INI files
        /// and determiner used by the non-abstract members.
        /// </summary>
        protected ProjectDataSource() {}

        /// <summary>
        /// Overridable so a subclass can substitute the factory used by GetColorBarDataSource.
        /// </summary>
        protected virtual ColorBarDataSourceFactory GetColorBarDataSourceFactory()
        {
            return _cbDSFactory;
        }

        /// <summary>
        /// Returns a newly created template data source on each call; CreateJobFromProject calls it
        /// once and reuses the result for both sides.
        /// </summary>
        protected virtual ColorBarDataSource GetColorBarDataSource()
        {
            return GetColorBarDataSourceFactory().CreateTemplateColorBarDataSource();
        }

        /// <summary>
        /// Overridable so a subclass can substitute the factory used by GetColorDataSource.
        /// </summary>
        protected virtual ColorDataSourceFactory GetColorDataSourceFactory()
        {
            return _colorDSFactory;
        }

        /// <summary>
        /// Builds a new template color data source for the given illuminant/observer, density
        /// status and application type on every call; the patch loops call it again for each cache
        /// miss rather than reusing colorDS.
        /// </summary>
        protected virtual ColorDataSource GetColorDataSource(EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
        {
            return GetColorDataSourceFactory().CreateTemplateColorDataSource(illumObs, densityStatus, applicationType );
        }

        /// <summary>
        /// Overridable so a subclass can substitute the factory used by GetNotesDataSource.
        /// </summary>
        protected virtual NotesDataSourceFactory GetNotesDataSourceFactory()
        {
            return _notesDSFactory;
        }

        /// <summary>
        /// Creates a new notes data source each call; job creation uses it to turn stored note
        /// texts into job notes.
        /// </summary>
        protected virtual NotesDataSource GetNotesDataSource()
        {
            return GetNotesDataSourceFactory().CreateTemplateNotesDataSource();
        }

        /// <summary>
        /// Looks up the paper color by color and group name only; the side flag and well location
        /// in ckAndLoc play no part in the lookup. A null result makes the caller throw.
        /// </summary>
        protected virtual TargetColor LoadPaperTargetColor(ColorDataSource colorDS, TColorKeyAndLocation ckAndLoc)
        {
            return colorDS.LoadTargetColor(ckAndLoc.m_ColorKey.ColorName, ckAndLoc.m_ColorKey.GroupName);
        }

        /// <summary>
        /// Same lookup as LoadPaperTargetColor, kept as a separate virtual so solids can be sourced
        /// differently; a null result makes the caller throw.
        /// </summary>
        protected virtual TargetColor LoadSolidTargetColor(ColorDataSource colorDS, TColorKeyAndLocation ckAndLoc)
        {
            return colorDS.LoadTargetColor(ckAndLoc.m_ColorKey.ColorName, ckAndLoc.m_ColorKey.GroupName);
        }

        /// <summary>
        /// Synthesizes a target color from the inks in the wells when the library has none for a
        /// patch. Ink well numbers in the signature are 1-based, so each is converted with
        /// StartLocation + IInkWellN - 1: with StartLocation 0 and IInkWell1 = 3 the ink comes from
        /// slot 2.
        /// </summary>
        protected virtual TargetColor CreateTargetColor(TPatchSignature tps, InkWellsInterface inkWells)
        {
            Ink firstInk, secondInk, thirdInk;
            // Only tint, two-ink overprint, three-ink solid gray and three-ink gray tint can be
            // synthesized; every other patch type falls to the default branch.
            switch (tps.PatchType)
            {
                // A single ink at ITintPercent1, carrying that ink's density response.
                case EPatchType.TINT:
                    // Same 1-based to slot conversion as the other branches; an empty or
                    // out-of-range slot is left to InkWellsInterface.GetInk.
                    firstInk = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell1 - 1);
                    return TargetColor.CreateTint(firstInk.InkUniqueName, firstInk.GetColorGroup(), firstInk.PLVersion, firstInk.PLGUID, firstInk.GetInkColorList(), 
                        tps.ITintPercent1, firstInk.DensityResponse);
                // Two solid inks overprinted, so no tint percentages are passed.
                case EPatchType.OVERPRINT:
                    firstInk = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell1 - 1);
                    secondInk = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell2 - 1);
                    return TargetColor.CreateOverprint(
                        firstInk.GetColorGroup(), firstInk.InkUniqueName, firstInk.GetColorGroup(), firstInk.PLVersion, firstInk.PLGUID, firstInk.GetInkColorList(),
                        secondInk.InkUniqueName, secondInk.GetColorGroup(), secondInk.PLVersion, secondInk.PLGUID, secondInk.GetInkColorList());
                // Three inks at solid coverage, using wells 1, 2 and 3 of the signature.
                case EPatchType.GRAYSOLID:
                    firstInk = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell1 - 1);
                    secondInk = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell2 - 1);
                    thirdInk = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell3 - 1);
                    return TargetColor.Create3ColorOverprint(firstInk.GetColorGroup(), firstInk.InkUniqueName, firstInk.GetColorGroup(), firstInk.PLVersion, firstInk.PLGUID,
                        firstInk.GetInkColorList(), secondInk.InkUniqueName, secondInk.GetColorGroup(), secondInk.PLVersion, secondInk.PLGUID, secondInk.GetInkColorList(),
                        thirdInk.InkUniqueName, thirdInk.GetColorGroup(), thirdInk.PLVersion, thirdInk.PLGUID, thirdInk.GetInkColorList());
                // Three inks, each at its own tint percentage from the signature, forming a gray
                // balance patch.
                case EPatchType.GRAYTINT:
                    firstInk = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell1 - 1);
                    secondInk = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell2 - 1);
                    thirdInk = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell3 - 1);
                    return TargetColor.CreateGrayBalance(firstInk.GetColorGroup(), firstInk.InkUniqueName, firstInk.GetColorGroup(), firstInk.PLVersion, firstInk.PLGUID,
                        firstInk.GetInkColorList(),
                        tps.ITintPercent1,
                        secondInk.InkUniqueName, secondInk.GetColorGroup(), secondInk.PLVersion, secondInk.PLGUID, secondInk.GetInkColorList(),
                        tps.ITintPercent2,
                        thirdInk.InkUniqueName, thirdInk.GetColorGroup(), thirdInk.PLVersion, thirdInk.PLGUID, thirdInk.GetInkColorList(),
                        tps.ITintPercent3);
                default:
                    // Reaching here aborts job creation, because callers do not catch this
                    // exception in the front patch loop.
                    throw new System.ApplicationException("Invalid request for TargetColor of [" + tps.PatchType + "] during the creation of Job.");
            }
        }

        /// <summary>
        /// Builds the job in a fixed order: colorbars, paper, ink wells, optional shift, key
        /// status, patch-to-target map, INI settings written into the project, profiling target,
        /// then the job object. The back side repeats these steps only for a perfecting press. The
        /// project passed in is modified, so callers see the updated weights, flags and cal space
        /// afterwards.
        /// </summary>
        public virtual Job CreateJobFromProject(Project project, string strNewProjectName, PressLoader pressLoader, bool bUseDensityOnlyWhenOKSheetNotSet, bool bIsAppDensityOnlyMode, bool bApplyColorbarShift, EApplicationType applicationType, IInstrumentOpticsType opticsType)
        {
            // Assigned in exactly one of the two branches below, then given color cert, colorbar
            // location and note data.
            Job newJob;
            // Set to true when the patch enumeration for that side yields a PAPER patch, then
            // handed to the job at the end.
            bool bPaperPatchExistsInColorBarFront = false;
            bool bPaperPatchExistsInColorBarBack = false;

            // Get the color data source
            ColorDataSource colorDS = GetColorDataSource(project.EIllObs, project.EDensityStatus, applicationType);

            // Get the ColorBar data source
            ColorBarDataSource cbDS = GetColorBarDataSource();

            // Get the press interface
            Press press = pressLoader.LoadPress(project.StrPress);

            // Get the press utility
            PressUtility pressUtil = new PressUtility( press, ApplicationOptions.MaximumNumberOfSupportedInkwells(press.GetPressType()), bIsAppDensityOnlyMode, new TestableApplicationOptions() );

            // Decide if this is perfected or not
            bool bIsPerfecting = pressUtil.IsPerfecting();

            // Get the number of ink wells
            int iNumTopInks = pressUtil.GetNumTopInkWells();
            // Sizes the back ink wells and bounds the back fill loop; only used when perfecting.
            int iNumBottomInks = pressUtil.GetNumBottomInkWells();

            // Every key status tracker here is sized by this zone count, on both sides.
            int iNumZones = press.ZoneCount;

            // Create the front colorbar
            ColorBarDefinition cbFrontBottom = null;
            // Either tier may stay null when the project names no colorbar for it; the shift and
            // enumeration steps receive the null.
            ColorBarDefinition cbFrontTop = null;

            // The true flag marks a front-side bar, matching the false used for the back bars.
            if (project.StrColorBarFrontBottom != null)
            {
                // Front bottom colorbar; the patches of a solid bar are generated before the
                // constraint check so the check sees them.
                cbFrontBottom = cbDS.LoadColorBarDefinition(project.StrColorBarFrontBottom, ATSIICore.EColorBarTier.BOTTOM, true);
                // A solid bar has one patch generated per zone from the press zone count and
                // width.
                GeneratePatchDefinitionsIfSolidColorbar(press.ZoneCount, press.ZoneWidth, cbFrontBottom);
                // Constraints are checked only for front bars, and only for the production
                // application type.
                CheckColorBarConstraints(cbFrontBottom, applicationType);
            }
            if (project.StrColorBarFrontTop != null)
            {
                cbFrontTop = cbDS.LoadColorBarDefinition(project.StrColorBarFrontTop, ATSIICore.EColorBarTier.TOP, true);
                GeneratePatchDefinitionsIfSolidColorbar(press.ZoneCount, press.ZoneWidth, cbFrontTop);
                // Same production check as the bottom bar; back bars later skip it.
                CheckColorBarConstraints(cbFrontTop, applicationType);
            }

            // Create a hashtable to store the retrieved color objects
            // this way a paper which could potentially be used in multiple
            // ink wells will only have to be retrieved by file (time intensive)
            // once per job.
            System.Collections.Hashtable hashTargetColorByKeys = new System.Collections.Hashtable();

            // Get Paper target color:
            string strPaperReflColName = project.StrPaperReflColName;
            // Both names must be present; either being null aborts job creation before any library
            // access.
            string strPaperReflLibName = project.StrPaperReflLibName;
            if ((strPaperReflColName == null) || (strPaperReflLibName == null))
            {
                // The resource key is the English message itself, so the displayed text comes from
                // the resource bundle.
                throw new System.ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Paper name or library name not loaded from project template."));
            }
            // The paper key carries the front flag but no well location, unlike the ink keys built
            // in the fill loop.
            TColorKeyAndLocation ckAndLoc = new TColorKeyAndLocation(new ATSIICore.ColorKey(strPaperReflColName, strPaperReflLibName), true);
            // The paper target is also passed to ColorKeyUtility, so paper patches are keyed from
            // it.
            TargetColor paperTargetColor = LoadPaperTargetColor(colorDS, ckAndLoc);

            // A paper that is missing from the library is fatal, because every later paper patch
            // depends on it.
            if (paperTargetColor == null)
            {
                throw new System.ApplicationException(
                    string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Could not find [{0}] in color library [{1}]."),
                    strPaperReflColName, strPaperReflLibName ) );
            }
            // Seeding the cache with the paper means a PAPER patch whose key matches is served
            // without another library read.
            hashTargetColorByKeys[ckAndLoc] = paperTargetColor;
            
            // Create the inkwells (retrieve ColorSpec objects based on ColorKeys)
            InkWellsInterface inkWells = new InkWellsInterface(pressUtil.GetStartLocationForInkWells(true), pressUtil.GetNumTopInkWells());

            // Fill the ink wells up:
            for (int iInk = 0; iInk < iNumTopInks; iInk++)
            {
                // Project arrays are 0-based by well, while wells are placed at iInk +
                // StartLocation; with StartLocation 1, iInk 0 goes to slot 1.
                string strColorLibName = project.ArrStrFrontColorLibraryNames[iInk];
                string strInkColorName = project.ArrStrFrontInkColorNames[iInk];
                // If either name is null, the well stays empty and no error is raised.
                if (strColorLibName != null && strInkColorName != null)
                {
                    // The key includes the well slot, so the same ink in two wells gets two cache
                    // entries.
                    ckAndLoc = new TColorKeyAndLocation(new ATSIICore.ColorKey(strInkColorName, strColorLibName), true, iInk + inkWells.StartLocation);
                    // A named ink that is missing from its library is fatal, unlike an unnamed
                    // well.
                    TargetColor tColorSpec = LoadSolidTargetColor(colorDS, ckAndLoc);

                    if (tColorSpec == null)
                    {
                        throw new System.ApplicationException(
                            string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Could not find target color [{0}] in color library [{1}]."),
                            strInkColorName, strColorLibName));
                    }
                    // Cached under its well-qualified key so a solid patch for this well can reuse
                    // it in the patch loop.
                    hashTargetColorByKeys[ckAndLoc] = tColorSpec;

                    // The Ink wraps the loaded target color, and CreateTargetColor later reads its
                    // names, group, version, GUID and color list.
                    inkWells.FillInk(new Ink(tColorSpec), iInk + inkWells.StartLocation);
                }
            }

            // Copies the project's per-well make-OK selections onto the front wells after they are
            // filled.
            inkWells.SetSelectedForMakeOK( project.ArrSelectedForMakeOKStatusesFront );

            //perform colorbar shift if the colorbars exist
            ColorBarShifterDriver cbShiftDriver = null;
            // The driver is created only here, inside the front branch; the back shift later
            // reuses it under the same flag, so it is never null when used.
            if ( bApplyColorbarShift )
            {
                // The shifter, signature utility and modifier factory are combined into one driver
                // shared by both sides.
                cbShiftDriver = new ColorBarShifterDriver( new ColorBarShifterLogic( new ColorBarShifter(), new TPatchSignatureUtility(), new ColorBarModifierFactory()) );
                // Shifts happen after the wells are filled because ShiftColorBar receives the
                // wells and their count.
                ShiftColorBars( cbShiftDriver, cbFrontBottom, cbFrontTop, inkWells, iNumTopInks );
            }

            // The tracker starts with every key enabled: 16 rows by iNumZones columns from
            // GetDefaultInkKeyStatusTracker.
            InkWellKeyStatusTracker kstFront = new InkWellKeyStatusTracker(iNumZones, inkWells);
            // The defaults replace whatever the tracker was constructed with, so project data has
            // no say in key status here.
            kstFront.SetInkKeyStatus( GetDefaultInkKeyStatusTracker(iNumZones));

            // Now we need to deal with the TargetColor objects in the Colorbars
            System.Collections.Generic.Dictionary<TPatchSignature, TargetColor> dTargetColorByPatchSig = new System.Collections.Generic.Dictionary<TPatchSignature, TargetColor>();

            // Create table for mapping the colorbars:
            System.Collections.IEnumerator enumerator = new PatchSignatureEnumerator( new ColorBarDefinition[] { cbFrontBottom, cbFrontTop }, inkWells );

            // Get ready to load the target color objects
            while (enumerator.MoveNext())
            {
                TPatchSignature tpsPatchSig = (TPatchSignature)enumerator.Current;

                // Only records presence; paper patches still go through the normal key lookup
                // below.
                if (tpsPatchSig.PatchType == EPatchType.PAPER)
                {
                    // This flag reaches the job through SetPaperPatchExistsInColorBars after
                    // construction.
                    bPaperPatchExistsInColorBarFront = true;
                }

                // Construct the ColorKey
                ColorKey ckPatch = ColorKeyUtility.GetColorKeyForPatch(tpsPatchSig, inkWells, paperTargetColor);

                // Construct the ColorKeyAndLoc
                ckAndLoc = new TColorKeyAndLocation(ckPatch, true, tpsPatchSig.IInkWell1 + inkWells.StartLocation - 1);
                // Resolved in order: cache, then library, then synthesized from inks.
                TargetColor tsTargetColorSpec;

                // Check the hash table for the ColorKey
                if (hashTargetColorByKeys.ContainsKey(ckAndLoc))
                {
                    // A cache hit avoids a library read; the location in the key uses the same
                    // slot formula as the fill loop (well 1 maps to StartLocation + 0).
                    tsTargetColorSpec = (TargetColor)hashTargetColorByKeys[ckAndLoc];
                }
                else
                {
                    // Front misses check HasTargetColor before loading; the back side instead
                    // catches exceptions from LoadTargetColor. Results of a miss are not added to
                    // the cache.
                    if (GetColorDataSource(project.EIllObs, project.EDensityStatus, applicationType).HasTargetColor(ckPatch.ColorName, ckPatch.GroupName))
                    {
                        // A second new data source is created for the load itself, separate from
                        // the one used for the check.
                        tsTargetColorSpec = GetColorDataSource(project.EIllObs, project.EDensityStatus, applicationType).LoadTargetColor(ckPatch.ColorName,
                            ckPatch.GroupName);
                    }
                    else
                    {
                        // Synthesis throws for patch types CreateTargetColor does not handle,
                        // ending job creation.
                        tsTargetColorSpec = CreateTargetColor(tpsPatchSig, inkWells);
                    }
                }
                // Dictionary.Add throws if the enumerator yields a signature equal to one already
                // added.
                dTargetColorByPatchSig.Add((TPatchSignature)enumerator.Current, tsTargetColorSpec);
            }

            // Construct the sheet
            PressSheet sheet = new PressSheet( project.eSheetAlignment, project.DSheetLength, project.dAlignmentOffsetMM );
            
            // The CMC and CIE94 weights, dot gain factor and minus-paper flag are always
            // overwritten from the INI file, replacing any project values.
            project.dLDeltaECMC = PressToolINIFile.GetKLValueForDeltaECMC();
            project.dCDeltaECMC = PressToolINIFile.GetKCValueForDeltaECMC();
            project.dKLDeltaECIE94 = PressToolINIFile.GetKLValueForDeltaECIE94();
            project.dKCDeltaECIE94 = PressToolINIFile.GetKCValueForDeltaECIE94();
            project.dCompensationFactorForDotGain = PressToolINIFile.GetCompensationFactorForDotGain();
            // The delta E method comes from the INI file only when the project leaves it
            // unspecified.
            if (project.EDeltaECalculation == EDeltaECalculation.DELTA_E_NOT_SPECIFIED)
            {
                project.EDeltaECalculation = PressToolINIFile.GetDeltaECalculation();
            }
            // For CIE2000 a weight of exactly 0 is treated as unset and filled from the INI file;
            // any non-zero project value is kept.
            if (project.dKLDeltaECIE2000 == 0)
            {
                project.dKLDeltaECIE2000 = PressToolINIFile.GetKLValueForDeltaECIE2000();
            }
            if (project.dKCDeltaECIE2000 == 0)
            {
                project.dKCDeltaECIE2000 = PressToolINIFile.GetKCValueForDeltaECIE2000();
            }
            if (project.dKHDeltaECIE2000 == 0)
            {
                project.dKHDeltaECIE2000 = PressToolINIFile.GetKHValueForDeltaECIE2000();
            }
            // Always taken from the INI file, then passed to the job as bMinusPaper.
            project.bMinusPaper = PressToolINIFile.IsUsingMinusPaperForDensity();

            // Load profiling target from Database
            ATSIICore.Profiling.ProfilingTargetItem profilingTargetItem = null;
            // When profiling is disabled or no source exists, the job receives a null profiling
            // target.
            if (ATSIICore.ApplicationOptions.IsProfilingEnabled())
            {
                IProfilingTargetDataSource profilingTargetDS = GetProfilingTargetDataSource();
                if (profilingTargetDS != null)
                {
                    // Looks up the target by the project's stored ID; the first argument is passed
                    // as null.
                    profilingTargetItem = profilingTargetDS.GetProfilingTargetByID(null, project.iProfilingTargetID);
                }
            }

            // Construct the job
            if (bIsPerfecting)
            {
                // Check to see if the press is really a perfecting press
                if (press as PressSuperPerfected == null)
                {
                    // The utility said perfecting but the loaded press is not a
                    // PressSuperPerfected, and the cast at job construction needs one.
                    throw new System.ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Could not load job: press type is perfected but press loaded is not a perfecting press class type."));
                }

                // Create the back colorbar
                ColorBarDefinition cbBackBottom = null;
                // The back bars mirror the front bars but pass false for the side and get no
                // constraint check.
                ColorBarDefinition cbBackTop = null;

                if (project.StrColorBarBackBottom != null)
                {
                    // The false flag marks a back-side bar.
                    cbBackBottom = cbDS.LoadColorBarDefinition(project.StrColorBarBackBottom, ATSIICore.EColorBarTier.BOTTOM, false);
                    GeneratePatchDefinitionsIfSolidColorbar(press.ZoneCount, press.ZoneWidth, cbBackBottom);
                }
                if (project.StrColorBarBackTop != null)
                {
                    cbBackTop = cbDS.LoadColorBarDefinition(project.StrColorBarBackTop, ATSIICore.EColorBarTier.TOP, false);
                    GeneratePatchDefinitionsIfSolidColorbar(press.ZoneCount, press.ZoneWidth, cbBackTop);
                }

                // Create a hashtable to store the retrieved color objects
                // this way a paper which could potentially be used in multiple
                // ink wells will only have to be retrieved by file (time intensive)
                // once per job.
                System.Collections.Hashtable hashTargetColorByKeysBack = new System.Collections.Hashtable();

                // Get Paper target color:
                string strPaperReflColNameBack = project.StrBackPaperReflColName;
                // The back paper has its own names in the project and its own null check.
                string strPaperReflLibNameBack = project.StrBackPaperReflLibName;
                // Either name being null aborts job creation, as on the front.
                if ((strPaperReflColNameBack == null) || (strPaperReflLibNameBack == null))
                {
                    throw new System.ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Paper name or library name not loaded from project template."));
                }
                // The back keys use false for the side, keeping them distinct from any front key
                // with the same color.
                TColorKeyAndLocation ckAndLocBack = new TColorKeyAndLocation(new ColorKey(strPaperReflColNameBack, strPaperReflLibNameBack), false);
                // The back paper is loaded from the same colorDS as the front.
                TargetColor paperTargetColorBack = LoadPaperTargetColor(colorDS, ckAndLocBack);

                // A missing back paper is fatal, with a slightly different message key from the
                // front.
                if (paperTargetColorBack == null)
                {
                    throw new System.ApplicationException(
                        string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Could not find [{0}] in library [{1}]."),
                        strPaperReflColNameBack, strPaperReflLibNameBack ));
                }
                // A separate back cache keeps back lookups from hitting front entries.
                hashTargetColorByKeysBack[ckAndLocBack] = paperTargetColorBack;
                    
                // Create the inkwells (retrieve ColorSpec objects based on ColorKeys)
                InkWellsInterface iwBack = new InkWellsInterface(pressUtil.GetStartLocationForInkWells(false), pressUtil.GetNumBottomInkWells());

                // Fill the ink wells up:
                for (int iInk = 0; iInk < iNumBottomInks; iInk++)
                {
                    // The back arrays are indexed from 0 up to the bottom well count, mirroring
                    // the front loop.
                    string strColorLibName = project.ArrStrBackColorLibraryNames[iInk];
                    string strInkColorName = project.ArrStrBackInkColorNames[iInk];
                    // A well with either name null stays empty, as on the front.
                    if (strColorLibName != null && strInkColorName != null)
                    {
                        // Back ink keys carry the side flag false plus the well slot.
                        ckAndLocBack = new TColorKeyAndLocation(new ColorKey(strInkColorName, strColorLibName), false, iInk + iwBack.StartLocation);
                        TargetColor tColorSpec = LoadSolidTargetColor(colorDS, ckAndLocBack);

                        if (tColorSpec == null)
                        {
                            throw new System.ApplicationException(
                                string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Could not find [{0}] in library [{1}]."),
                                strInkColorName, strColorLibName));
                        }
                        // Cached for reuse by back solid patches with the same key.
                        hashTargetColorByKeysBack[ckAndLocBack] = tColorSpec;

                        // Back wells are placed at iInk + iwBack.StartLocation, with the start
                        // location the press utility gives for the back.
                        iwBack.FillInk(new Ink(tColorSpec), iInk + iwBack.StartLocation);
                    }
                }

                // Applies the project's back-side make-OK selections.
                iwBack.SetSelectedForMakeOK( project.ArrSelectedForMakeOKStatusesBack );

                //perform colorbar shift if the colorbars exist
                if ( bApplyColorbarShift )
                {
                    // Reuses the driver created for the front; the same flag guards both calls, so
                    // it has been created.
                    ShiftColorBars( cbShiftDriver, cbBackBottom, cbBackTop, iwBack, iNumBottomInks );
                }

                // The back tracker gets the same all-enabled 16 by zone-count table as the front.
                InkWellKeyStatusTracker kstBack = new InkWellKeyStatusTracker(iNumZones, iwBack);
                kstBack.SetInkKeyStatus( GetDefaultInkKeyStatusTracker(iNumZones));
                
                // Now we need to deal with the TargetColor objects in the Colorbars
                System.Collections.Generic.Dictionary<TPatchSignature, TargetColor> dTargetColorByPatchSigBack = new System.Collections.Generic.Dictionary<TPatchSignature, TargetColor>();

                // Create table for mapping the colorbars:
                System.Collections.IEnumerator enumeratorBack = new PatchSignatureEnumerator( new ColorBarDefinition[] { cbBackBottom, cbBackTop }, iwBack );

                // Get ready to load the target color objects
                while (enumeratorBack.MoveNext())
                {
                    // The back enumeration covers the back bottom tier then the back top tier over
                    // the back wells.
                    TPatchSignature tpsPatchSig = (TPatchSignature)enumeratorBack.Current;

                    // Paper presence on the back is tracked separately from the front.
                    if (tpsPatchSig.PatchType == EPatchType.PAPER)
                    {
                        // Passed to the job through SetPaperPatchExistsInColorBarsBack after
                        // construction.
                        bPaperPatchExistsInColorBarBack = true;
                    }

                    // Construct the ColorKey
                    ColorKey ckPatch = ColorKeyUtility.GetColorKeyForPatch(tpsPatchSig, iwBack, paperTargetColorBack);

                    // Construct the ColorKeyAndLoc
                    ckAndLocBack = new TColorKeyAndLocation(ckPatch, false, tpsPatchSig.IInkWell1 + iwBack.StartLocation - 1);
                    TargetColor tsTargetColorSpec;

                    // Check the hash table for the ColorKey
                    if (hashTargetColorByKeysBack.ContainsKey(ckAndLocBack))
                    {
                        // A back cache hit skips the library.
                        tsTargetColorSpec = (TargetColor)hashTargetColorByKeysBack[ckAndLocBack];
                    }
                    else
                    {
                        // Any exception from the load, not just a missing color, falls back to
                        // synthesis; an exception thrown by CreateTargetColor inside the catch
                        // still propagates.
                        try
                        {
                            tsTargetColorSpec = GetColorDataSource(project.EIllObs, project.EDensityStatus, applicationType).LoadTargetColor(ckPatch.ColorName, ckPatch.GroupName);
                        }
                        catch
                        {
                            tsTargetColorSpec = CreateTargetColor(tpsPatchSig, iwBack);
                        }
                        // A null load result is also replaced by a synthesized color.
                        if (tsTargetColorSpec == null)
                        {
                            tsTargetColorSpec = CreateTargetColor(tpsPatchSig, iwBack);
                        }
                    }

                    // Adding a duplicate back signature throws, as on the front.
                    dTargetColorByPatchSigBack.Add((TPatchSignature)enumeratorBack.Current, tsTargetColorSpec);
                }

                // Computed from the project's targets with the system default as fallback and
                // stored on the project before it is passed to the job.
                project.CalSpaceType = ProjectCalSpaceDeterminer.DetermineCalSpaceTypeFromProjectTargets(
                                            project,
                                            colorDS,
                                            _defaultSystemCalSpaceType.GetDefaultSystemCalSpaceType());

                // Front substrate compensation needs both sides to be G7 and the INI switch on; &&
                // stops at the first false, so later calls are skipped.
                bool useG7JobSubstrateCompForTPMFrontSide = _standardTypeDeterminer.GetSheetSideStandardType(inkWells, cbFrontBottom, paperTargetColor) == EStandardType.G7 &&
                                                            _standardTypeDeterminer.GetSheetSideStandardType(iwBack, cbBackBottom, paperTargetColorBack) == EStandardType.G7 &&
                                                            PressToolINIFile.IsG7JobSubstrateCompEnabled();
                // Read once and passed to the JobPerfecting constructor below, whose arguments
                // carry both sides' wells, bars, trackers, papers, patch maps and tolerance
                // factors. Each standard type is computed again for its own argument.
                bool isNetProfilerEnabled = PressToolINIFile.IsNetProfilerEnabled();

                // Create the job for the press
                newJob = new JobPerfecting(
                    project.iJobID,                                                         // iJobID
                    strNewProjectName,                                                      // strProjectName
                    project.Tracker,                                                        // vcTracker
                    inkWells,                                                               // iwFront
                    iwBack,                                                                 // iwBack
                    (PressSuperPerfected)press,                                             // pSuperPerfect
                    project.DSheetLength,                                                   // dSheetLength
                    project.EDensityStatus,                                                 // eDensityStatus
                    project.EIllObs,                                                        // eIllumObs
                    project.EDeltaECalculation,                                             // eDeltaECalculation
                    bUseDensityOnlyWhenOKSheetNotSet,                                       // bUseDensityOnly
                    project.BReStateAllSheetOnOk,                                           // bProceedAutomatically
                    project.bMinusPaper,                                                    // bMinusPaper
                    cbFrontBottom,                                                          // cbFrontBottom
                    cbBackBottom,                                                           // cbBackBottom
                    cbFrontTop,                                                             // cbFrontTop
                    cbBackTop,                                                              // cbBackTop
                    kstFront,                                                               // keyStatusFront
                    kstBack,                                                                // keyStatusBack
                    paperTargetColor,                                                       // tColorProc
                    paperTargetColorBack,                                                   // tColorProcBack
                    project.dLDeltaECMC,                                                    // kl
                    project.dCDeltaECMC,                                                    // kc
                    project.dKLDeltaECIE94,                                                 // kL
                    project.dKCDeltaECIE94,                                                 // kC
                    project.dKLDeltaECIE2000,                                               // kLCIE2000,
                    project.dKCDeltaECIE2000,                                               // kCCIE2000,
                    project.dKHDeltaECIE2000,                                               // kHCIE2000,
                    project.eVerbalColor,                                                   // eVerbalColor,
                    project.dCompensationFactorForDotGain,                                  // dCompFactor
                    sheet,                                                                  // sheet
                    dTargetColorByPatchSig,                                                 // dTargetColorByPatchSig
                    dTargetColorByPatchSigBack,                                             // dTargetColorByPatchSigBack
                    project.iSheetSideIDFront,                                              // iSheetSideIDFront
                    project.iSheetSideIDBack,                                               // iSheetSideIDBack
                    new ToleranceFactor(project.dWideToleranceFactorFront),                 // toleranceFactorFront
                    new ToleranceFactor(project.dWideToleranceFactorBack),                  // toleranceFactorBack
                    profilingTargetItem,                                                    // profilingTarget
                    project.rProfilingEnvironment,                                          // profilingEnvironment
                    project.rProfilingOptions,                                              // profilingOptions
                    bIsAppDensityOnlyMode,
                    _standardTypeDeterminer.GetSheetSideStandardType(inkWells, cbFrontBottom, paperTargetColor),
                    _standardTypeDeterminer.GetSheetSideStandardType(iwBack, cbBackBottom, paperTargetColorBack),
                    PressToolINIFile.GetVerifyColorbarAlignmetInProductionMode(),
                    PressToolINIFile.GetVerifyColorbarAlignmetInMakeReadyMode(),
                    _ats2INIFile,
                    project.CalSpaceType,
                    useG7JobSubstrateCompForTPMFrontSide,
                    isNetProfilerEnabled,
                    project.JobOriginType,
                    PressToolINIFile.GetSystemColorimetricMeasurementCondition(),
                    PressToolINIFile.GetSystemDensitometricMeasurementCondition());

                ((JobPerfecting)newJob).SetBackSideColorBarLocation(project.EColorBarLocationBack);
                ((JobPerfecting)newJob).SetPaperPatchExistsInColorBarsBack(bPaperPatchExistsInColorBarBack);
            }
            else
            {
                // Same cal space determination as the perfecting branch, using only the shared
                // color data source.
                project.CalSpaceType = ProjectCalSpaceDeterminer.DetermineCalSpaceTypeFromProjectTargets(
                                            project,
                                            colorDS,
                                            _defaultSystemCalSpaceType.GetDefaultSystemCalSpaceType());

                // Single-sided jobs need only the front side to be G7, plus the INI switch.
                bool useG7JobSubstrateCompForTPMFrontSide = _standardTypeDeterminer.GetSheetSideStandardType(inkWells, cbFrontBottom, paperTargetColor) == EStandardType.G7 &&
                                                            PressToolINIFile.IsG7JobSubstrateCompEnabled();
                // Read once and passed to the Job constructor below, which takes front-side data
                // only.
                bool isNetProfilerEnabled = PressToolINIFile.IsNetProfilerEnabled();

                // Create the job
                newJob = new Job(
                    project.iJobID,                                                                       // iJobID
                    strNewProjectName,                                                                    // strProjectName
                    project.Tracker,                                                                      // vcTracker
                    inkWells,                                                                             // iw
                    press,                                                                                // press
                    project.DSheetLength,                                                                 // dSheetLength
                    project.EDensityStatus,                                                               // eDensityStatus
                    project.EIllObs,                                                                      // eIllumObs
                    project.EDeltaECalculation,                                                           // eDeltaECalculation
                    bUseDensityOnlyWhenOKSheetNotSet,                                                     // bUseDensityOnly
                    project.BReStateAllSheetOnOk,                                                         // bProceedAutomatically
                    project.bMinusPaper,                                                                  // bMinusPaper
                    cbFrontBottom,                                                                        // cbBottom
                    cbFrontTop,                                                                           // cbTop
                    kstFront,                                                                             // keyStatus
                    paperTargetColor,                                                                     // tColorProc
                    project.dLDeltaECMC,                                                                  // kl
                    project.dCDeltaECMC,                                                                  // kc
                    project.dKLDeltaECIE94,                                                               // kL
                    project.dKCDeltaECIE94,                                                               // kC
                    project.dKLDeltaECIE2000,                                                             // kLCIE2000
                    project.dKCDeltaECIE2000,                                                             // kCCIE2000
                    project.dKHDeltaECIE2000,                                                             // kHCIE2000
                    project.eVerbalColor,                                                                 // eVerbalColor
                    project.dCompensationFactorForDotGain,                                                // dCompFactor
                    sheet,                                                                                // sheet
                    dTargetColorByPatchSig,                                                               // dTargetColorByPatchSig
                    project.iSheetSideIDFront,                                                            // iSheetSideIDFront
                    new ToleranceFactor(project.dWideToleranceFactorFront),                               // toleranceFactorFront
                    profilingTargetItem,                                                                  // profilingTarget
                    project.rProfilingEnvironment,                                                        // profilingEnvironment
                    project.rProfilingOptions,                                                            // profilingOptions
                    bIsAppDensityOnlyMode,
                    _standardTypeDeterminer.GetSheetSideStandardType(inkWells, cbFrontBottom, paperTargetColor),
                    PressToolINIFile.GetVerifyColorbarAlignmetInProductionMode(),
                    PressToolINIFile.GetVerifyColorbarAlignmetInMakeReadyMode(),
                    _ats2INIFile,
                    project.CalSpaceType,
                    useG7JobSubstrateCompForTPMFrontSide,
                    isNetProfilerEnabled,
                    project.JobOriginType,
                    PressToolINIFile.GetSystemColorimetricMeasurementCondition(),
                    PressToolINIFile.GetSystemDensitometricMeasurementCondition(),
                    false,
                    "");
            }

            // Set color cert params
            newJob.ColorCertFilename = project.ColorCertFilename;
            // The color cert settings are copied for both kinds of job, after construction.
            newJob.ColorCertFile = project.ColorCertFile;
            newJob.ColorCertDotGainType = project.ColorCertDotGainType;
            newJob.ColorCertTolerancePriority = project.ColorCertTolerancePriority;
            newJob.ColorCertJobDetails = project.ColorCertJobDetails;
            newJob.ColorCertUseDynamicG7 = project.ColorCertUseDynamicG7;
            newJob.ColorCertMinimumEANScore = project.ColorCertMinimumEANScore;

            // The front colorbar location and paper flag are set on either kind of job; the back
            // equivalents were set only on JobPerfecting.
            newJob.SetFrontSideColorBarLocation(project.EColorBarLocationFront);
            // True only if the front enumeration produced a PAPER patch.
            newJob.SetPaperPatchExistsInColorBars(bPaperPatchExistsInColorBarFront);

            //load jobNotes stored in project onto job.
            NotesDataSource noteDS = GetNotesDataSource();
            // Each stored tag text is resolved to a job note through the notes data source; null
            // entries are skipped.
            foreach (string jobNoteText in project.ArrStrTags)
            {
                // What GetJobNoteByNoteText returns for unknown text is added as is.
                if (jobNoteText != null)
                    newJob.AddJobNote(noteDS.GetJobNoteByNoteText(jobNoteText));
            }
            return newJob;
        }

        /// <summary>
        /// Rejects a colorbar for production use when any segment exceeds the length limit or patch
        /// widths differ; other application types pass unchecked.
        /// </summary>
        static void CheckColorBarConstraints(ColorBarDefinition colorBarDefinition, EApplicationType applicationType)
        {
            // The limit is in millimetres, per the error message built from it.
            const double MAX_COLORBAR_SEGMENT_LENGTH = 1200;

            // Only production jobs are constrained.
            if (applicationType == EApplicationType.Production)
            {
                // Any segment over 1200 aborts job creation with the limit in the message.
                if (colorBarDefinition.ColorBarSegment.IsAnyColorbarSegmentTooLong(MAX_COLORBAR_SEGMENT_LENGTH))
                    throw new System.ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Color bar is longer than {0}mm"), MAX_COLORBAR_SEGMENT_LENGTH));

                // Any non-zero result from IsAnyPatchDifferentWidth is treated as inconsistent
                // widths.
                if (colorBarDefinition.ColorBarSegment.IsAnyPatchDifferentWidth() != 0)
                    throw new System.ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Color bar contains inconsistent patch widths."));
            }
        }

        /// <summary>
        /// Generates patch definitions for solid color bars if the color bar is a solid color bar
        /// </summary>
        /// <param name="numberZones"> number of ink zones of the press</param>
        /// <param name="zoneWidth"> width of ink zone of the press</param>
        /// <param name="colorbar"> solid color bar</param>
        public static void GeneratePatchDefinitionsIfSolidColorbar(int numberZones, double zoneWidth, ColorBarDefinition colorbar)
        {
            // A null bar or a non-solid bar is left untouched; for a solid bar the segment is cast
            // to ColorBarSegmentSolidBar, so a segment of another class throws
            // InvalidCastException.
            if (null != colorbar && colorbar.ColorbarType == EColorbarType.SolidBar)
            {
                ((ColorBarSegmentSolidBar)colorbar.ColorBarSegment).GeneratePatchDefinitionForEveryZone(numberZones, zoneWidth);
            }
        }

        /// <summary>
        /// Shifts each tier that exists, bottom (tier 1) before top (tier 2), against the same
        /// wells and count.
        /// </summary>
        static void ShiftColorBars( ColorBarShifterDriver cbsDriver, ColorBarDefinition tier1ColorBar, ColorBarDefinition tier2ColorBar, InkWellsInterface inkWells, int iNumOfInkWells ) 
        {
            // A side without a bottom bar still shifts its top bar.
            if ( tier1ColorBar != null )
            {                
                cbsDriver.ShiftColorBar( tier1ColorBar, inkWells, iNumOfInkWells );
            }

            // The top tier is shifted independently of whether a bottom tier existed.
            if ( tier2ColorBar != null )
            {
                cbsDriver.ShiftColorBar( tier2ColorBar, inkWells, iNumOfInkWells );	
            }
        }

        /// <summary>
        /// Shorthand that passes a sheet length of 0 and the StandardJob origin.
        /// </summary>
        public virtual Job CreateJobFromProject(string name, string strNewProjectName, PressLoader pressLoader, bool bUseDensityOnlyWhenOKSheetNotSet, bool bIsAppDensityOnlyMode, bool bApplyColorbarShift, EApplicationType applicationType, IInstrumentOpticsType opticsType)
        {
            // Note that the 0 overwrites the project's stored sheet length in the overload called
            // here.
            return CreateJobFromProject(name, strNewProjectName, pressLoader, bUseDensityOnlyWhenOKSheetNotSet, bIsAppDensityOnlyMode, bApplyColorbarShift, 0, applicationType, opticsType, EJobOriginType.StandardJob);
        }

        public virtual Job CreateJobFromProject(string name, string strNewProjectName, PressLoader pressLoader, bool bUseDensityOnlyWhenOKSheetNotSet, bool bIsAppDensityOnlyMode, bool bApplyColorbarShift, double dSheetLength, EApplicationType applicationType, IInstrumentOpticsType opticsType, EJobOriginType jobOriginType)
        {
            // Loading happens first, so a load failure in the subclass surfaces before any press
            // or color work.
            Project project = LoadProject(name);
            // Both values overwrite what the stored project held, and they reach the sheet and the
            // job through the project.
            project.DSheetLength = dSheetLength;
            // The origin type is passed on to the job constructors as project.JobOriginType.
            project.JobOriginType = jobOriginType;
            return CreateJobFromProject(project, strNewProjectName, pressLoader, bUseDensityOnlyWhenOKSheetNotSet, bIsAppDensityOnlyMode, bApplyColorbarShift, applicationType, opticsType);
        }

        /// <summary>
        /// Get inks keys status to save on jobs. Will set all the keys to enabled
        /// </summary>
        /// <returns> enabled status key table </returns>
        protected static EPatchManagedStatus[][] GetDefaultInkKeyStatusTracker(int iZoneCount)
        {
            // Need to change the type if we change the number of ink wells
            // each press has
            EPatchManagedStatus[][] tKeyStatus = new EPatchManagedStatus[16][];
            // Always 16 rows, one per possible ink well, whatever the press has; each row has
            // iZoneCount columns. Example: 24 zones gives 16 × 24 = 384 Enabled entries. Zero
            // zones gives 16 empty rows; a negative count throws OverflowException.
            for (int i = 0; i < tKeyStatus.Length; i++)
            {
                // Each row is a separate array, so changing one well's keys does not affect
                // another.
                tKeyStatus[i] = new EPatchManagedStatus[iZoneCount];
                for (int j = 0; j < iZoneCount; j++)
                {
                    // Every key starts Enabled; nothing here disables keys.
                    tKeyStatus[i][j] = EPatchManagedStatus.Enabled;
                }
            }
            // A new table is built on each call, so the front and back trackers receive separate
            // tables.
            return tKeyStatus;
        }

        protected bool IsCapricorn()
        {
            // True only when the configured application type is Capricorn.
            return _configurationSettings.GetApplicationType() == EApplicationType.Capricorn;
        }

        protected EApplicationType GetApplicationType()
        {
            // Reads through the configuration on each call rather than caching.
            return _configurationSettings.GetApplicationType();
        }
    }
}
