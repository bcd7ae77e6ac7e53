/*
 * Checks the order in which MeasurementCompleteBroadcaster raises its events for one completed
 * measurement: pre-calculation, the calculation handlers, post-calculation and finalization. One
 * calculation handler throws. The expected list shows that the error event receives that exception
 * before the next calculation handler runs, and that post-calculation and finalization still
 * follow.
 */
using System;
using System.Collections.Generic;
using ATSIICore.Jobs;
using NUnit.Framework;

namespace ATSIICore.Tests.Domain
{
    /// <summary>The measurement-complete pipeline of a job's sheets.</summary>
    [TestFixture]
    public class MeasurementCompleteTests
    {
        [Test]
        public void OnMeasurementComplete_OneCalculationFails_ReportsItAndRunsTheRestInOrder()
        {
            MeasurementCompleteBroadcaster broadcaster = new JobMock().GetSheetsModelVisitor().MeasurementCompleteBroadcaster;
            List<string> listCalls = new List<string>();
            broadcaster.eBroadcastMeasurementCompletePreCalculation += () => listCalls.Add("pre");
            // This handler is added first and throws, and the handler added after it must still be
            // called.
            broadcaster.eBroadcastMeasurementCompleteCalculation += (iMin, iMax) => { throw new InvalidOperationException("calc"); };
            broadcaster.eBroadcastMeasurementCompleteCalculation += (iMin, iMax) => listCalls.Add("calc " + iMin + "-" + iMax);
            broadcaster.eBroadcastMeasurementCompleteCalculationError += ex => listCalls.Add("error " + ex.Message);
            broadcaster.eBroadcastMeasurementCompletePostCalculation += (iMin, iMax) => listCalls.Add("post");
            broadcaster.eBroadcastMeasurementCompleteFinalization += () => listCalls.Add("final");

            // The 3 and 17 reach the calculation handlers unchanged as their two arguments, as the
            // entry "calc 3-17" shows.
            broadcaster.OnMeasurementComplete(3, 17);

            // "error calc" comes before "calc 3-17", so the failure is reported right away rather
            // than after all handlers have run.
            Assert.AreEqual(new[] { "pre", "error calc", "calc 3-17", "post", "final" }, listCalls);
        }
    }
}
