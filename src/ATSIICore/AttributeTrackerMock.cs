/*
 * An AttributeTracker whose options answer true for every pair, so each pair the constructor
 * visits is shown; pairs it never visits stay false.
 */
using ATSIICore.Util;
using ColorBar;

namespace ATSIICore
{
    public class AttributeTrackerMock : AttributeTracker
    {
        public AttributeTrackerMock()
            : base(new PressToolGraphOptionsMock())
        {
        }

        private class PressToolGraphOptionsMock : PressToolGraphOptions
        {
            public PressToolGraphOptionsMock() : base(null) { }

            public override bool ShowGraphFor(EAttributeType attributeType, EPatchType patchType)
            {
                return true;
            }
        }
    }
}
