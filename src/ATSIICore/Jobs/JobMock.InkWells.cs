/*
 * Adds a private constructor that builds the mock job on the ink wells the caller passes in. It
 * hands the base constructor fixed values, a mock press, mock colour bars and an INI file from a
 * testing factory. It then overwrites some fields with values of its own.
 */
using System.Collections.Generic;

using ATSIICore.Inks;
using ATSIICore.Sheets;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;
using ATSIICore.Profiling;
using ColorBar;
using PressInterface;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.IniFile;

namespace ATSIICore.Jobs
{
    public partial class JobMock
    {
        /// <summary>
        /// Builds the mock job on the given ink wells, with the mock press and colour bars.
        /// </summary>
        private JobMock(InkWellsInterface inkWells)
            : base(
                0,
                "JobMock",
                new AttributeTrackerMock(),
                inkWells,
                new PressMock(),
                960,
                EDensityStatus.eStatusT,
                EIllumObs.P0_2degree,
                EDeltaECalculation.CMC,
                false,
                true,
                true,
                new ColorBarDefinitionMock(),
                new ColorBarDefinitionMock(),
                new InkWellKeyStatusTracker(32, inkWells),
                TargetColor.CreateDefaultPaper(EIllumObs.P0_2degree, EDensityStatus.eStatusT),
                2d,
                1d,
                2d,
                1d,
                2d,
                1d,
                1,
                EVerbalColorType.LCH,
                1,
                new PressSheet(),
                new Dictionary<TPatchSignature, TargetColor>(),
                0,
                new ToleranceFactor(1),
                null,
                null,
                null,
                false,
                EStandardType.NONE,
                true,
                true,
                new ATS2IniFile(new TestingINIFileFactory()),
                ECalSpaceType.L_A_B_,
                false,
                false,
                EJobOriginType.StandardJob,
                DeviceMeasurementCondition.M0,
                DeviceMeasurementCondition.M0,
                false,
                "")
        {
            // These fields are set after the base constructor has run, so they hold these values
            // whatever the base constructor set in them.
            m_densityStatus = EDensityStatus.eStatusT;
            m_homeViewAttributeType = EAttributeType.ATTRIBUTE_DENSITY;
            m_bMinusPaper = false;
            // The job name field ends as "Demo", whatever the base constructor set it to.
            m_strJobName = "Demo";
            // The mock job itself is passed as both arguments, so the wrapper works on this job.
            m_tarTolsWrapper = new TarTolsWrapperMock(this, this);
        }
    }
}
