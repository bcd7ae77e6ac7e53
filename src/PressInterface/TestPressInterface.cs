/*
 * Checks PressSize through PressFactory on non-perfecting presses with zone width 30. Four zones
 * with alley 50 give 160, and equal widths give 120. Two zones or one zone count only the alley
 * width, giving 100 and 50.
 */
using NUnit.Framework;

namespace PressInterface
{
    [TestFixture]
    public class TestPressInterface
    {
        [Test]
        public void test_PressSize()
        {
            // The bottom flag and tumbler -1 are ignored for this type.
            Press p = PressFactory.Create("", "", EPressType.PRESS_NONPERFECTED, 4, 30, 50, 4, true, true, -1);
            Assert.AreEqual(160, p.PressSize);
        }

        [Test]
        public void test_PressSize_AlleyZoneWidthSame()
        {
            Press p = PressFactory.Create("", "", EPressType.PRESS_NONPERFECTED, 4, 30, 30, 4, true, true, -1);
            Assert.AreEqual(120, p.PressSize);
        }
        
        [Test]
        public void test_PressSize_2Zones()
        {
            Press p = PressFactory.Create("", "", EPressType.PRESS_NONPERFECTED, 4, 30, 50, 2, true, true, -1);
            Assert.AreEqual(100, p.PressSize);
        }

        [Test]
        public void test_PressSize_1Zone()
        {
            Press p = PressFactory.Create("", "", EPressType.PRESS_NONPERFECTED, 4, 30, 50, 1, true, true, -1);
            Assert.AreEqual(50, p.PressSize);
        }
    }
}
