/*
 * Test job built from fixed values. The public constructor supplies an InkWellsMock, and the
 * private constructor passes it to the Job base constructor along with a mock press, a mock
 * attribute tracker and two instances of the all-patch-type colorbar mock. After the base call it
 * overwrites a few protected fields, names the job and installs a TarTolsWrapperMock, so tolerance
 * lookups get default entries instead of stored ones.
 */
using System;
using System.Collections.Generic;
using RhinoMock = Rhino.Mocks.MockRepository;
using Rhino.Mocks;
using Rhino.Mocks.Constraints;
using Rhino.Mocks.Interfaces;

using ATSIICore;
using ATSIICore.Inks;
using ATSIICore.Sheets;
using ATSIICore.Targets;
using ColorBar;
using PressInterface;
using AlraLio;
using AlraLio.ColorEnumerations;
using ATSIICore.TargetTolerance;
using ATSIICore.Profiling;

using AlraLio.Utility.IniFile;

namespace ATSIICore.Jobs
{
    /// <summary>
    /// JobMockWithAllPatchType
    /// 
    /// This Mock Class has the Job Demo All Patch Type with 6 inks.  The colorbar is defined
    /// to have all the types of patch types.  To more clearly understand what this job looks like, see test
    /// case UMCS-1332 in Test Studio.
    /// </summary>
    public class JobMockWithAllPatchType : Job
    {
        // Constants
        protected const int NUM_INKWELLS = 6;

        // Main Constructor
        public JobMockWithAllPatchType()
            : this(new InkWellsMock()) 
        { }
        
        /// <summary>
        /// Takes the ink wells as a parameter so the same instance reaches both the base
        /// constructor and the InkWellKeyStatusTracker built here with 32 keys.
        /// </summary>
        private JobMockWithAllPatchType(InkWellsInterface inkWells)
            : base(
                0,
                "JobMockWithAllPatchType",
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
                new ColorBarDefinitionWithAllTypePatchMock(),
                new ColorBarDefinitionWithAllTypePatchMock(),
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
                ""
        )
        {
            m_densityStatus = EDensityStatus.eStatusT;
            m_homeViewAttributeType = EAttributeType.ATTRIBUTE_DENSITY;
            // These assignments run after the base constructor has consumed its arguments. In the
            // position where JobPerfecting passes bMinusPaper, this mock passes true, and this
            // line then leaves m_bMinusPaper false.
            m_bMinusPaper = false;
            m_strJobName = "Demo All Patch Type";
            // The job passes itself as both the IJobSheetSide and the IJobInkWellsTracker the
            // wrapper needs. This has to happen in the body, because C# does not allow this in a
            // constructor initializer's arguments.
            m_tarTolsWrapper = new TarTolsWrapperMock(this, this);
        }
   }
}
