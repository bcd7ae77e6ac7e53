/*
 * Builds a JobData.Project from a Jobs.Job by copying the job's press, paper, color bar, ink,
 * tolerance, measurement, color certification and profiling settings field by field. Perfecting
 * jobs also fill the back-side fields, while for other jobs those fields keep whatever the new
 * Project holds. Ink arrays become parallel name and library arrays, with null entries where a
 * well is empty. The graph options given to the constructor are passed to every Project that
 * Convert creates.
 */
using System;
using ATSIICore.Inks;
using ATSIICore.Util;

namespace ATSIICore
{
    public class JobToProjectConverter
    {
        /// <summary>
        /// Passed to each Project constructor in Convert and not read anywhere else.
        /// </summary>
        private readonly PressToolGraphOptions _pressToolGraphOptions;

        /// <summary>
        /// JobToProjectConverter constructor
        /// </summary>
        public JobToProjectConverter(PressToolGraphOptions pressToolGraphOptions)
        {
            _pressToolGraphOptions = pressToolGraphOptions;
        }

        public JobData.Project Convert(Jobs.Job job)
        {
            JobData.Project project = new JobData.Project(_pressToolGraphOptions);
            project.StrName = job.Project;
            project.StrPress = job.Press.GetPressName();
            project.DSheetLength = job.GetSheetLength();
            project.JobOriginType = job.JobOriginType;
            project.StrPaperReflLibName = job.GetPaperColorLibraryName();
            project.StrPaperReflColName = job.GetPaperColorColorName();
            project.EColorBarLocationFront = job.GetColorbarLocation();

            // Back-side settings are reached only through the JobPerfecting type, so a plain Job
            // contributes front-side data only.
            if (job is Jobs.JobPerfecting)
            {
                project.StrBackPaperReflLibName = ((Jobs.JobPerfecting)job).GetPaperColorLibraryNameBack();
                project.StrBackPaperReflColName = ((Jobs.JobPerfecting)job).GetPaperColorColorNameBack();
                project.ArrStrBackInkColorNames = ExtractColorNamesFromInks(((Jobs.JobPerfecting) job).GetInkWellsInterfaceBack().GetAllInks());
                project.ArrStrBackColorLibraryNames = ExtractColorGroupsFromInks(((Jobs.JobPerfecting)job).GetInkWellsInterfaceBack().GetAllInks());
                // Color bar definition 0 is stored as the bottom bar and, for two-tiered bars,
                // definition 1 as the top bar; the front side below uses the same layout.
                project.StrColorBarBackBottom = ((Jobs.JobPerfecting) job).GetColorBarDefinitionsBack()[0].Name;
                project.EColorBarAlignmentBack = ((Jobs.JobPerfecting)job).GetRecognitionScanHolderBack().Alignment;
                // The two-tier check is made on the job as a whole, so it governs both sides.
                if (job.IsTwoTieredColorBar())
                {
                    project.StrColorBarBackTop = ((Jobs.JobPerfecting)job).GetColorBarDefinitionsBack()[1].Name;
                }
                project.EColorBarLocationBack = ((Jobs.JobPerfecting)job).GetBackSideColorBarLocation();
            }

            SetWideTolerance(job, project);

            project.StrColorBarFrontBottom = job.GetColorBarDefinition(0).Name;
            if (job.IsTwoTieredColorBar())
            {
                project.StrColorBarFrontTop = job.GetColorBarDefinition(1).Name;
            }

            project.dAlignmentOffsetMM = job.GetPressSheet().GetAlignmentOffsetMM();
            project.eSheetAlignment = job.GetPressSheet().GetPressSheetAlignment();
            project.EColorBarAlignmentFront = job.GetRecognitionScanHolder().Alignment;
            project.ArrStrFrontInkColorNames = ExtractColorNamesFromInks(job.GetInkWellsInterface().GetAllInks());
            project.ArrStrFrontColorLibraryNames = ExtractColorGroupsFromInks(job.GetInkWellsInterface().GetAllInks());
            Notes.Note[] aJobNotes = job.GetJobNotes();
            // Each job note becomes one tag from its ToString text, and the tags keep the order of
            // the notes.
            project.ArrStrTags = new string[aJobNotes.Length];
            for (int iIndex = 0; iIndex < aJobNotes.Length; iIndex++)
            {
                project.ArrStrTags[iIndex] = aJobNotes[iIndex].ToString();
            }
            project.BReStateAllSheetOnOk = job.ReStateAllSheetOnOK();
            project.EIllObs = job.GetIllumOBS();
            project.EDeltaECalculation = job.GetDefaultDeltaECalculation();
            project.EDensityStatus = job.GetDensityStatus();
            project.BUseDensityOnlyDuringMakeReady = job.UseDensityOnlyWhenOKSheetNotSet();
            project.Tracker = job.GetAttributeTracker();
            project.bAssumePaperBeforeFirstPatch = job.UsePaperBeforeFirstPatch();
            project.bMinusPaper = job.UsingMinusPaper();
            project.dLDeltaECMC = job.GetLDeltaECMC();
            project.dCDeltaECMC = job.GetCDeltaECMC();
            project.dKLDeltaECIE94 = job.GetLDeltaECIE94();
            project.dKCDeltaECIE94 = job.GetCDeltaECIE94();
            project.dKLDeltaECIE2000 = job.GetKL();
            project.dKCDeltaECIE2000 = job.GetKC();
            project.dCompensationFactorForDotGain = job.GetCompensationFactorForDotGain();
            project.eVerbalColor = job.GetVerbalColorType();
            project.CalSpaceType = job.GetCalibrationSpaceType();
            project.ColorCertFilename = job.ColorCertFilename;
            project.ColorCertFile = job.ColorCertFile;
            project.ColorCertDotGainType = job.ColorCertDotGainType;
            project.ColorCertTolerancePriority = job.ColorCertTolerancePriority;
            project.ColorCertJobDetails = job.ColorCertJobDetails;
            project.ColorCertUseDynamicG7 = job.ColorCertUseDynamicG7;
            project.ColorCertMinimumEANScore = job.ColorCertMinimumEANScore;
            if (job.ProfilingTarget != null)
            {
                project.iProfilingTargetID = job.ProfilingTarget.ID;
            }
            else
            {
                // A value of -1 stands for a job without a profiling target.
                project.iProfilingTargetID = -1;
            }
            project.rProfilingEnvironment = job.ProfilingEnvironment;
            project.rProfilingOptions = job.ProfilingOptions;
            SetMakeOKStatuses(job, project);
            return project;
        }

        private static void SetMakeOKStatuses(Jobs.Job job, JobData.Project project)
        {
            if (job is Jobs.JobPerfecting)
            {
                // For perfecting jobs the boolean picks the side: true gives the front ink wells
                // and false the back.
                project.ArrSelectedForMakeOKStatusesFront = ((Jobs.JobPerfecting)job).GetInkWellsInterface(true).GetSelectedMakeOKInkStatuses();
                project.ArrSelectedForMakeOKStatusesBack = ((Jobs.JobPerfecting)job).GetInkWellsInterface(false).GetSelectedMakeOKInkStatuses();
            }
            else
            {
                project.ArrSelectedForMakeOKStatusesFront = job.GetInkWellsInterface().GetSelectedMakeOKInkStatuses();
            }
        }

        private static void SetWideTolerance(Jobs.Job job, JobData.Project project)
        {
            if (job is Jobs.JobPerfecting)
            {
                // Uses the same choice as SetMakeOKStatuses, true for front and false for back;
                // non-perfecting jobs set only the front factor.
                project.dWideToleranceFactorFront = ((Jobs.JobPerfecting)job).GetWideToleranceFactor(true).GetWideTolerance();
                project.dWideToleranceFactorBack = ((Jobs.JobPerfecting)job).GetWideToleranceFactor(false).GetWideTolerance();
            }
            else
            {
                project.dWideToleranceFactorFront = job.GetWideToleranceFactor().GetWideTolerance();
            }
        }

        /// <summary>
        /// Returns an array as long as the ink array, with null wherever a well holds no ink, so
        /// positions still line up; for example, inks {A, null, C} give {group of A, null, group of
        /// C}.
        /// </summary>
        private static string[] ExtractColorGroupsFromInks(Ink[] inks)
        {
            string[] results = new string[inks.Length];
            for (int index = 0; index < inks.Length; index++)
            {
                if (inks[index] != null)
                {
                    results[index] = inks[index].GetColorGroupName();
                }
            }
            return results;
        }

        private static string[] ExtractColorNamesFromInks(Ink[] inks)
        {
            string[] results = new string[inks.Length];
            for (int index = 0; index < inks.Length; index++)
            {
                if (inks[index] != null)
                {
                    // Names come from InkUniqueName while groups come from GetColorGroupName, so
                    // the two arrays pair each ink's unique name with its color group at the same
                    // index.
                    results[index] = inks[index].InkUniqueName;
                }
            }
            return results;
        }
    }
}
