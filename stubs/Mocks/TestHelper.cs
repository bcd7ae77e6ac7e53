// Stand-in for the vendor library AlraLio.Utility.Rhino (its types in namespace AlraLio.Utility): event counting for fixtures.
using System;
using NUnit.Framework;

namespace AlraLio.Utility
{
    // Base of fixtures that count events with EventCatchers.
    public class TestHelper
    {
        protected void AssertEventCount(EventCatcher catcher, int iExpected)
        {
            int iCount = catcher == null ? 0 : catcher.updates;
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
