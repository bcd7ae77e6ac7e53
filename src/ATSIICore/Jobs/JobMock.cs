using System;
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
    /// JobMock
    /// 
    /// This Object is a Job populated for the test case UMCS-2239.  Job is populated with 5 colors:
    /// 0  FREE-0-0  R=254  G=  0  B=  0
    /// 1  FREE-0-2  R=  0  G=254  B=  0
    /// 2  FREE-0-1  R=  0  G=  0  B=254
    /// 3  FREE-0-3  R=254  G=254  B=  0
    /// 4  FREE-0-0         R=254  G=  0  B=  0
    /// 
    /// </summary>
    public partial class JobMock : Job
    {
        // Constants
        protected const int NUM_INKWELLS = 5;

        // Main Constructor
        public JobMock()
            : this(new InkWellsMock())
        { }
    }
}
