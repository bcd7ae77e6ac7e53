/*
 * Declares abstract operations for creating, uploading, loading and re-running jobs on top of a
 * base class with shared defaults. The base gives per-project flags that return fixed answers
 * unless overridden, and builds a default paper target in memory from inline readings.
 */
using ATSIICore.Jobs;
using ATSIICore.Measurement.Capricorn;
using ATSIICore.Targets;
using ATSIICore.Util;
using ATSIICore.Sheets;
using System.Collections.Generic;

namespace ATSIICore.JobLoading
{
    public abstract class JobLoader : JobLoaderBase
    {
        public abstract Job CreateJob(
            string strProjectName,
            string strNewProjectName,
            string strJobName,
            bool bIsAppDensityOnlyMode,
            AlraLio.Utility.Application.EApplicationType applicationType,
            IConfigurationSettings configurationSettings,
            IInstrumentOpticsType opticsType,
            PressToolOptionsFromIniFile pressToolIniFile,
            ATS2IniFile ats2INIFile );

        public abstract void UploadJob(
            Job templateJob,
            IConfigurationSettings configurationSettings,
            PressToolOptionsFromIniFile pressToolIniFile,
            ATS2IniFile ats2INIFile);

        public abstract Job LoadExistingJob(
            string strProject,
            string strJobName,
            bool bIsAppDensityOnlyMode,
            AlraLio.Utility.Application.EApplicationType applicationType,
            IConfigurationSettings configurationSettings,
            IInstrumentOpticsType opticsType,
            PressToolOptionsFromIniFile pressToolIniFile,
            ATS2IniFile ats2INIFile);

        /// <summary>
        /// Takes the source project and job as well as the project and job names used for the
        /// run-again copy.
        /// </summary>
        public abstract Job LoadRunAgainJob(
            string strProject,
            string strJobName,
            string strRunAgainInProjectName,
            string strRunAgainJobName,
            bool bIsAppDensityOnlyMode,
            AlraLio.Utility.Application.EApplicationType applicationType,
            IConfigurationSettings configurationSettings,
            IInstrumentOpticsType opticsType,
            PressToolOptionsFromIniFile pressToolIniFile,
            ATS2IniFile ats2INIFile);
    }

    public abstract class JobLoaderBase
    {
        /// <summary>
        /// Protected and not const, so a derived loader can read or reassign this default.
        /// </summary>
        protected double DEFAULT_SHEET_LENGTH = 279.0;

        /// <summary>
        /// Ignores the project argument and returns true for every project unless a derived loader
        /// overrides it.
        /// </summary>
        protected virtual bool LoadUseDensityOnlyDuringMakeReady(string strProject)
        {
            return true;
        }

        /// <summary>
        /// Also ignores the project and returns false unless overridden.
        /// </summary>
        protected virtual bool LoadAssumePaperBeforeColorBar(string strProject)
        {
            return false;
        }

        /// <summary>
        /// Builds the paper target without reading any stored data. A color group with a fixed name
        /// holds one ColorData made from the inline array.
        /// </summary>
        protected TargetColor GetMockDefaultPaper()
        {
            TemplateColorGroup templateColorGroup = new TemplateColorGroup();
            templateColorGroup.Name = "SomeLib";

            // The 31 readings go with D50 10-degree illuminant and observer, Status T density and
            // a neutral-only calibration space, and the other arguments are null or zero.
            ColorData defaultPaperColorData = new ColorData
            (new double[]
             {
            35.06, 62.8, 91.99, 104.89, 105.84, 102.0,
            97.88, 95.03, 92.88, 91.96, 91.24, 90.63,
            90.12, 89.64, 88.79, 88.94, 89.48, 89.57,
            89.52, 89.69, 89.93, 90.1, 90.3, 90.65,
            91.05, 91.42, 91.76, 92.07, 92.35, 92.64,
            92.92
             },
             AlraLio.ColorEnumerations.EIllumObs.D50_10Deg,
             AlraLio.ColorEnumerations.EDensityStatus.Status_T,
             AlraLio.ColorEnumerations.ECalSpaceType.NeutralCapONLY,
             null,
             0,
             null,
             null,
             null);

            // Wraps the single ColorData in a list and creates a paper named "DefaultPaper" with a
            // UV-cut density response.
            TargetColor defaultPaper = TargetColor.CreatePaper(
                "DefaultPaper",
                templateColorGroup,
                0,
                null,
                new List<ColorData> { defaultPaperColorData },
                AlraLio.ColorEnumerations.EDensityResponse.UVCut);

            return defaultPaper;
        }
    }
}
