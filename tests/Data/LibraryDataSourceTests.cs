/*
 * Checks that the generator filling one job's tar/tols from another job loads each color from the
 * source job and stores the result under the target job, or stores generated defaults when the
 * load throws. Generator overrides the factory and the default generation. Factory hands out a
 * JobTarTols for each job ID it is asked for. JobTarTols answers only Cyan and records every load
 * and store. All of them append to one shared log, so one assertion checks both what was read and
 * written and the order of the calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using AlraLio.ColorEnumerations;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;
using ColorBar;
using NUnit.Framework;

namespace ATSIICore.Tests.Data
{
    /// <summary>
    /// The tar/tol generator that fills a job's tar/tols from another current job: what it reads and stores through the
    /// tar/tol data sources its factory gives.
    /// </summary>
    [TestFixture]
    public class LibraryDataSourceTests
    {
        [Test]
        public void TarTolGenerator_CopiesTheSourceJobsTarTolsToTheJournalElseStoresGeneratedDefaults()
        {
            // One log shared by both generators, so the expected sequence also fixes the order of
            // calls across the two.
            var log = new List<string>();
            // Job 8 is filled from job 7, so loads should be logged under 7 and stores under 8.
            var journal = new Generator(log, 8, 7);
            // The one-job constructor: the test expects it to load from job 7 and store nothing,
            // which is the final "load 7 Cyan/Process" entry with no store after it.
            var sameJob = new Generator(log, 7);

            journal.Update(Color("Cyan"));
            // JobTarTols throws for any color but Cyan, so this call should fall back to
            // GenerateDefaultTarTol and store its 1.2 target.
            journal.Update(Color("Spot 123"));
            sameJob.Update(Color("Cyan"));

            // Trace: Cyan loads target 1.45 from job 7 and stores it under job 8. Spot 123 fails
            // to load, gets a default and stores 1.2. The same-job generator only loads.
            Assert.AreEqual(new[]
            {
                "load 7 Cyan/Process", "store 8 Cyan/Process 1.45",
                "load 7 Spot 123/Process", "default Spot 123", "store 8 Spot 123/Process 1.2",
                "load 7 Cyan/Process"
            }, log.ToArray());
        }

        private static TargetColor Color(string strName)
        {
            // The group name "Process" is what the log shows after the slash, and strName becomes
            // ColorName, which Update passes on.
            return new TargetColor(new List<ColorData>(), null, null, null, new TemplateColorGroup { Name = "Process" }, strName, EPatchType.SOLID,
                EDensityResponse.CYAN, 100, 0, 0, EStandardType.NONE);
        }

        // The generator with its factory's current-job tar/tol data sources keeping the calls, and default tar/tols of
        // 1.2 in place of those the default settings give.
        private class Generator : DBTarTolGeneratorCurrentToCurrent
        {
            private readonly List<string> _log;

            public Generator(List<string> log, int iJobID, int iJobIDFrom)
                : base(iJobID, iJobIDFrom, EDensityStatus.StatusT, EIllumObs.D50_2, 0.0, ECalSpaceType.UNKNOWN)
            {
                _log = log;
            }

            public Generator(List<string> log, int iJobID)
                : base(iJobID, EDensityStatus.StatusT, EIllumObs.D50_2, 0.0, ECalSpaceType.UNKNOWN)
            {
                _log = log;
            }

            public void Update(TargetColor color)
            {
                // The color's own name is used, with no paper color and no transaction.
                UpdateTarTol(color, color.ColorName, EAttributeType.ATTRIBUTE_DENSITY, null, null);
            }

            protected override TarTolDataSourceFactory GetTarTolDSFactory()
            {
                // A new Factory on each call, all writing to the same log.
                return new Factory(_log);
            }

            protected override List<TarTolData> GenerateDefaultTarTol(TargetColor tc, EAttributeType attr, TargetColor paperColor, SqlTransaction sqlTrans)
            {
                _log.Add("default " + tc.ColorName);
                // The target 1.2 differs from the loaded 1.45, so the log shows which path
                // produced a stored value.
                return new List<TarTolData> { new TarTolData(0.05, 0.1, 1.2, DeviceMeasurementCondition.M1) };
            }
        }

        private class Factory : TarTolDataSourceFactory
        {
            private readonly List<string> _log;

            public Factory(List<string> log)
            {
                _log = log;
            }

            public override DBTarTolDataSource CreateCurrentTarTolDataSource(int iJobID)
            {
                // The job ID given here is the one each log entry shows.
                return new JobTarTols(_log, iJobID);
            }
        }

        private class JobTarTols : DBTarTolDataSource
        {
            private readonly List<string> _log;
            private readonly int _iJobID;

            public JobTarTols(List<string> log, int iJobID)
            {
                _log = log;
                _iJobID = iJobID;
            }

            protected override string GetStoredProcedureType()
            {
                return "";
            }

            public override List<TarTolData> LoadTarTolData(string strColorName, string strColorGroup, EAttributeType eAttributeType, SqlTransaction sqlTrans)
            {
                _log.Add("load " + _iJobID + " " + strColorName + "/" + strColorGroup);
                // Only Cyan has tar/tols; throwing for every other name drives the generator into
                // its default path.
                if (strColorName != "Cyan")
                {
                    throw new ApplicationException("No tar/tols for " + strColorName);
                }
                return new List<TarTolData> { new TarTolData(0.03, 0.06, 1.45, DeviceMeasurementCondition.M1) };
            }

            public override void StoreTarTolData(List<TarTolData> ttd, string strColorName, string strColorGroup, EAttributeType eAttributeType, SqlTransaction sqlTrans)
            {
                // Only the first entry's target is logged; both loaded and default lists hold one
                // entry.
                _log.Add("store " + _iJobID + " " + strColorName + "/" + strColorGroup + " " + ttd[0].Target);
            }
        }
    }
}
