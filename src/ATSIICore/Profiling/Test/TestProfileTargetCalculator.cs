/*
 * Tests for ProfileTargetCalculator: each case calls Initialize on the instance from Setup, then
 * checks the patch width, the row and page counts, and the per-page and per-row patch counts it
 * reports.
 */
using NUnit.Framework;

namespace ATSIICore.Profiling.Test
{
	[TestFixture]
	public class TestProfileTargetCalculator
	{
		private ProfileTargetCalculator target = null;

		[SetUp]
		public void Setup()
		{
			target = new ProfileTargetCalculator();
		}

		[TearDown]
		public void Teardown()
		{
		}

		#region Testing methods

		[Test]
		public void test_PatchWidth()
		{
			// Preset apertures expect their ProfileTargetPatch default width even though 0.0 is
			// passed; only Custom takes the passed width, with 88.0 giving 88.
			target.Initialize(0,
				eApertureType.Small, 0.0, 0.0, 0.0, 0);

			Assert.AreEqual(ProfileTargetPatch.DefaultPatchWidthSmall,
				target.PatchWidth);

			target.Initialize(0,
				eApertureType.Medium, 0.0, 0.0, 0.0, 0);
			Assert.AreEqual(ProfileTargetPatch.DefaultPatchWidthMedium,
				target.PatchWidth);

			target.Initialize(0,
				eApertureType.DP, 0.0, 0.0, 0.0, 0);
			Assert.AreEqual(ProfileTargetPatch.DefaultPatchWidthDP,
				target.PatchWidth);

			target.Initialize(0,
				eApertureType.Custom, 0.0, 88.0, 0.0, 0);
			Assert.AreEqual(88, target.PatchWidth);
		}

		[Test]
		public void test_NumberOfPatchesPerRow()
		{
			// The expected 66 is 1000.0 / 15.0 = 66.7 rounded down.
			target.Initialize(0,
				eApertureType.Custom, 1000.0, 15.0, 0.0, 0);

			Assert.AreEqual(66, target.NumberOfPatchesPerRow);
		}

		[Test]
		public void test_PageCount()
		{
			target.Initialize(4000,
				eApertureType.Custom, 1000.0, 5.0, 8.0, 40);
			Assert.AreEqual(4, target.PageCount);


			// One patch under 4000 still needs 4 pages, and one over (4001) needs a fifth.
			target.Initialize(3999,
				eApertureType.Custom, 1000.0, 5.0, 8.0, 40);
			Assert.AreEqual(4, target.PageCount);

			target.Initialize(4001,
				eApertureType.Custom, 1000.0, 5.0, 8.0, 40);
			Assert.AreEqual(5, target.PageCount);
		}

		[Test]
		public void test_RowCount()
		{
			target.Initialize(4000,
				eApertureType.Custom, 1000.0, 5.0, 8.0, 40);
			Assert.AreEqual(20, target.RowCount);
		}

		[Test]
		public void test_RowsOnPage()
		{
			// The expected values fit 5 patches a row, ceil(34 / 5) = 7 rows and 3 rows a page,
			// giving pages of 3, 3 and 1 rows.
			target.Initialize(34,
				eApertureType.Custom, 25.0, 5.0, 8.0, 24);
			Assert.AreEqual(3, target.PageCount);
			Assert.AreEqual(7, target.RowCount);

			Assert.AreEqual(3, target.RowsOnPage(0));
			Assert.AreEqual(3, target.RowsOnPage(1));
			Assert.AreEqual(1, target.RowsOnPage(2));


			// 20 patches a row make 2 rows, which fit on one page.
			target.Initialize(40,
				eApertureType.Custom, 100.0, 5.0, 5.0, 80);
			Assert.AreEqual(1, target.PageCount);
			Assert.AreEqual(2, target.RowCount);
			Assert.AreEqual(2, target.RowsOnPage(0));


			// 10 patches a row give 20 rows; at 8 rows a page, that leaves 4 rows on the third
			// page.
			target.Initialize(200,
				eApertureType.Custom, 100.0, 10.0, 10.0, 80);
			Assert.AreEqual(3, target.PageCount);
			Assert.AreEqual(20, target.RowCount);
			Assert.AreEqual(8, target.RowsOnPage(0));
			Assert.AreEqual(8, target.RowsOnPage(1));
			Assert.AreEqual(4, target.RowsOnPage(2));
		}

		[Test]
		public void test_PatchCountOnPage()
		{
			// Pages of 3 rows by 5 hold 15 patches each, and the last page gets 34 - 30 = 4.
			target.Initialize(34,
				eApertureType.Custom, 25.0, 5.0, 8.0, 24);
			Assert.AreEqual(15, target.PatchCountOnPage(0));
			Assert.AreEqual(15, target.PatchCountOnPage(1));
			Assert.AreEqual(4, target.PatchCountOnPage(2));

			target.Initialize(35,
				eApertureType.Custom, 25.0, 5.0, 8.0, 24);
			Assert.AreEqual(15, target.PatchCountOnPage(0));
			Assert.AreEqual(15, target.PatchCountOnPage(1));
			Assert.AreEqual(5, target.PatchCountOnPage(2));
		}

		[Test]
		public void test_PatchCountOnRow()
		{
			// 39 patches leave 9 on page 2: a full row of 5, then 4. The 4 at (2, 1) shows that
			// the first argument is the page.
			target.Initialize(39,
				eApertureType.Custom, 25.0, 5.0, 8.0, 24);
			Assert.AreEqual(5, target.PatchCountOnRow(0, 0));
			Assert.AreEqual(5, target.PatchCountOnRow(0, 2));
			Assert.AreEqual(5, target.PatchCountOnRow(1, 2));
			Assert.AreEqual(5, target.PatchCountOnRow(2, 0));
			Assert.AreEqual(5, target.PatchCountOnRow(2, 0));
			Assert.AreEqual(4, target.PatchCountOnRow(2, 1));

			// 35 patches leave page 2 with exactly one row of 5.
			target.Initialize(35,
				eApertureType.Custom, 25.0, 5.0, 8.0, 24);
			Assert.AreEqual(5, target.PatchCountOnRow(0, 0));
			Assert.AreEqual(5, target.PatchCountOnRow(0, 2));
			Assert.AreEqual(5, target.PatchCountOnRow(1, 2));
			Assert.AreEqual(5, target.PatchCountOnRow(2, 0));
			Assert.AreEqual(5, target.PatchCountOnRow(2, 0));
		}

		#endregion
	}
}
