/*
 * NUnit tests for ZoneLocator over four layouts of 10 zones. Each layout has inner zones 30 wide,
 * first and last zones equal to the alley width (30, 20, 40 or 120), and a press size of alley × 2
 * + 240. Each case passes one position per layout, in that order, and expects the same zone for
 * all four. Descending cases check that numbering mirrors, so zone z becomes 11 − z, while −1
 * marks a point past the press.
 */
using NUnit.Framework;
using ATSIICore.WideTolerance.UI;


namespace ATSIICore
{
	/// <summary>
	/// Summary description for TestZoneLocator.
	/// </summary>
	[TestFixture]
	public class TestZoneLocator
	{
		private ATSIICore.ZoneLocator target;

		[SetUp]
		public void SetUp()
		{
			target = new ATSIICore.ZoneLocator();
		}

		/// <summary>
		/// Layout: zone 1 covers 0 to 30, zones 2–9 cover 30 to 270, and zone 10 covers 270 to 300.
		/// </summary>
		private int FindZoneInEqualAlley(double dPatchCenterFromPressEdge, bool bAssending)
		{
			return target.FindZone(dPatchCenterFromPressEdge, 30, 30, 10, 300, bAssending, false);
		}

		private int FindZoneInSmallAlley(double dPatchCenterFromPressEdge, bool bAssending)
		{
			return target.FindZone(dPatchCenterFromPressEdge, 30, 20, 10, 280, bAssending, false);
		}

		private int FindZoneInSmallLargeAlley(double dPatchCenterFromPressEdge, bool bAssending)
		{
			return target.FindZone(dPatchCenterFromPressEdge, 30, 40, 10, 320, bAssending, false);
		}

		private int FindZoneInLargeLargeAlley(double dPatchCenterFromPressEdge, bool bAssending)
		{
			return target.FindZone(dPatchCenterFromPressEdge, 30, 120, 10, 480, bAssending, false);
		}

		private void AssertFindZone(double[] inputs, int expectedZoneNumber, bool bAscending)
		{
			Assert.AreEqual(expectedZoneNumber, this.FindZoneInEqualAlley(inputs[0], bAscending));
			Assert.AreEqual(expectedZoneNumber, this.FindZoneInSmallAlley(inputs[1], bAscending));
			Assert.AreEqual(expectedZoneNumber, this.FindZoneInSmallLargeAlley(inputs[2], bAscending));
			Assert.AreEqual(expectedZoneNumber, this.FindZoneInLargeLargeAlley(inputs[3], bAscending));
		}

		private void AssertFindZoneAssending(double[] inputs, int expectedZoneNumber)
		{
			this.AssertFindZone(inputs, expectedZoneNumber, true);
		}

		private void AssertFindZoneDescending(double[] inputs, int expectedZoneNumber)
		{
			this.AssertFindZone(inputs, expectedZoneNumber, false);
		}

		[Test]
		public void test_FindZone_InFirstAlley()
		{
			AssertFindZoneAssending(new double[] { 5, 5, 5, 5 }, 1);
			// 290 lies in ascending zone 10, which mirrors to 10 − 10 + 1 = 1.
			AssertFindZoneDescending(new double[] { 290, 270, 310, 470 }, 1);
		}

		[Test]
		public void test_FindZone_InLastAlley()
		{
			this.AssertFindZoneAssending(new double[] { 290, 270, 310, 470 }, 10);
			this.AssertFindZoneDescending(new double[] { 5, 5, 5, 5 }, 10);
		}

		[Test]
		public void test_FindZone_InMiddle()
		{
			AssertFindZoneAssending(new double[] { 140, 130, 150, 230 }, 5);
			// 140 − 30 = 110, and 110 / 30 truncates to 3, giving 3 + 2 = 5; descending gives 10 −
			// 5 + 1 = 6.
			AssertFindZoneDescending(new double[] { 140, 130, 150, 230 }, 6);
		}

		[Test]
		public void test_FindZone_Outside()
		{
			this.AssertFindZoneAssending(new double[] { 310, 290, 330, 490 }, -1);
			this.AssertFindZoneDescending(new double[] { 310, 290, 330, 490 }, -1);
		}

		[Test]
		public void test_FindZone_Middle_Border()
		{
			// 150 − 30 = 120 divides exactly by 30, so a zone's start position belongs to that
			// zone: 4 + 2 = 6.
			AssertFindZoneAssending(new double[] { 150, 140, 160, 240 }, 6);
			this.AssertFindZoneDescending(new double[] { 150, 140, 160, 240 }, 5);
		}

		[Test]
		public void test_FindZone_InsideBorderOfLastAlley()
		{
			AssertFindZoneAssending(new double[] { 270, 260, 280, 360 }, 10);
			AssertFindZoneDescending(new double[] { 30, 20, 40, 120 }, 9);
		}

		[Test]
		public void test_FindZone_OutsideBorderOfLastAlley()
		{
			this.AssertFindZoneAssending(new double[] { 300, 280, 320, 480 }, -1);
			// 300 equals the press size and is excluded, while 0 is ascending zone 1, which
			// mirrors to 10.
			AssertFindZoneDescending(new double[] { 0, 0, 0, 0 }, 10);
		}

		[Test]
		public void test_FindZone_InsideBorderOfFirstAlley()
		{
			AssertFindZoneAssending(new double[] { 0, 0, 0, 0 }, 1);
			this.AssertFindZoneDescending(new double[] { 270, 260, 280, 360 }, 1);
		}

		[Test]
		public void test_FindZone_OutsideBorderOfFirstAlley()
		{
			this.AssertFindZoneAssending(new double[] { 30, 20, 40, 120 }, 2);
			this.AssertFindZoneDescending(new double[] { 300, 280, 320, 480 }, -1);
		}

		[Test]
		public void test_FindZone_1Zone()
		{
			// With one zone the inner span is 30 × (1 − 2) = −30, and 35 is not below the press
			// size of 30, so no zone matches.
			Assert.AreEqual(-1, target.FindZone(35, 30, 30, 1, 30, true));
			Assert.AreEqual(-1, target.FindZone(35, 30, 30, 1, 30, false));
		}


		[Test]
		public void test_FindZoneStart_FirstZone()
		{
			Assert.AreEqual(0.0, target.FindZoneStart(1, 30, 50));
		}

		[Test]
		public void test_FindZoneStart()
		{
			Assert.AreEqual(50.0, target.FindZoneStart(2, 30, 50));
			// Zone 4 starts at 30 × (4 − 2) + 50 = 110.
			Assert.AreEqual(110.0, target.FindZoneStart(4, 30, 50));
		}
	}
}
