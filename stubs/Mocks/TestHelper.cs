// Stand-in for the vendor library AlraLio.Utility.Rhino (its types in namespace AlraLio.Utility): event counting for fixtures.
using System;
using NUnit.Framework;

namespace AlraLio.Utility
{
    // Base of fixtures that count events with EventCatchers.
    public class TestHelper
    {
        // Checks the number of events the catcher got since the last check, then starts counting anew (so a
        // fixture's TearDown can check that no event came unchecked).
        protected void AssertEventCount(EventCatcher catcher, int iExpected)
        {
            int iCount = catcher == null ? 0 : catcher.updates;
            if (catcher != null)
            {
                catcher.updates = 0;
            }
            Assert.AreEqual(iExpected, iCount, "number of events caught");
        }
    }

    // Counts the events it is subscribed to; derived catchers add handlers of other signatures that count in updates.
    public class EventCatcher
    {
        protected internal int updates;

        public void Catch(object sender, EventArgs e)
        {
            updates++;
        }
    }
}
