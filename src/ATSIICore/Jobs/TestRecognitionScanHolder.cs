/*
 * These tests set out RecognitionScanHolder's state rules. A lock patch index, an x position and a
 * non-automatic alignment must all be set, and a sheet must be scanned, before IsRecognitionSet
 * reports true. A scan records its sheet number even when the lock patch data is incomplete; once
 * recognition is complete, later scans leave the number alone. Deleting a sheet before the
 * recognition sheet shifts the stored number down by one, deleting a later sheet changes nothing,
 * and deleting the recognition sheet itself resets the holder.
 */
using NUnit.Framework;

namespace ATSIICore.Jobs
{
	[TestFixture]
	public class TestRecognitionScanHolder
	{
		private RecognitionScanHolder instance;
      
		[SetUp]
		public void SetUp()
		{
			instance = new RecognitionScanHolder();
		}

		[Test]
		public void test_constructor()
		{
			// These defaults mark unset values: uint.MaxValue for the index, -1 for the position,
			// int.MaxValue for the sheet number, and AutoAlignment.
			Assert.AreEqual(uint.MaxValue, instance.LockPatchIndex);
			Assert.AreEqual(-1, instance.LockPatchXPosition);
			Assert.AreEqual(int.MaxValue, instance.RecognitionScanSheetNumber);
			Assert.AreEqual(ColorBar.EAlignment.AutoAlignment, instance.Alignment);
		}

		[Test]
		public void test_isRecognitionSetNotYet()
		{
			Assert.IsFalse(instance.IsRecognitionSet());
		}

		[Test]
		public void test_isRecognitionSetOnlyIndex()
		{
			// One field alone is not enough; each of these three tests sets a single field and
			// expects false.
			instance.SetLockPatchIndex(4);
			Assert.IsFalse(instance.IsRecognitionSet());
		}

		[Test]
		public void test_isRecognitionSetOnlyPos()
		{
			instance.SetLockPatchXPosition(43.32);
			Assert.IsFalse(instance.IsRecognitionSet());
		}

		[Test]
		public void test_isRecognitionSetOnlyAlignment()
		{
			instance.SetColorbarAlignment(ColorBar.EAlignment.LeftAlignment);
			Assert.IsFalse(instance.IsRecognitionSet());
		}

		[Test]
		public void test_isRecognitionSetIndexPosButNotSheetID()
		{
			// All three lock patch fields set, with no sheet scanned, still gives false.
			instance.SetLockPatchIndex(3);
			instance.SetLockPatchXPosition(23.23);
			instance.SetColorbarAlignment(ColorBar.EAlignment.RightAlignment);
			Assert.IsFalse(instance.IsRecognitionSet());
		}

		[Test]
		public void test_isLockPatchSetYes()
		{
			instance.SetLockPatchIndex(3);
			instance.SetLockPatchXPosition(56.32);
			instance.SetColorbarAlignment(ColorBar.EAlignment.RightAlignment);

			instance.OnSheetScanned(4568);

			Assert.IsTrue(instance.IsRecognitionSet());
		}

		[Test]
		public void test_OnSheetScannedLockPatchInfoSet()
		{
			instance.SetLockPatchIndex(3);
			instance.SetLockPatchXPosition(56.32);
			instance.SetColorbarAlignment(ColorBar.EAlignment.RightAlignment);

			// The scan keeps the earlier setter values and adds sheet number 45.
			instance.OnSheetScanned(45);

			Assert.IsTrue(instance.IsRecognitionSet());
			Assert.AreEqual(3, instance.LockPatchIndex);
			Assert.AreEqual(56.32, instance.LockPatchXPosition);
			Assert.AreEqual(ColorBar.EAlignment.RightAlignment, instance.Alignment);
			Assert.AreEqual(45, instance.RecognitionScanSheetNumber);
		}

		[Test]
		public void test_OnSheetScannedNoLockPatchPosSet()
		{
			instance.SetLockPatchIndex(3);
			instance.SetColorbarAlignment(ColorBar.EAlignment.RightAlignment);

			// The sheet number is recorded even though the x position was never set, and
			// recognition stays false.
			instance.OnSheetScanned(45);

			Assert.IsFalse(instance.IsRecognitionSet());
			Assert.AreEqual(3, instance.LockPatchIndex);
			Assert.AreEqual(-1, instance.LockPatchXPosition);
			Assert.AreEqual(ColorBar.EAlignment.RightAlignment, instance.Alignment);
			Assert.AreEqual(45, instance.RecognitionScanSheetNumber);
		}

		[Test]
		public void test_OnSheetScannedNoLockPatchIndexSet()
		{
			instance.SetLockPatchXPosition(34.23);
			instance.SetColorbarAlignment(ColorBar.EAlignment.RightAlignment);

			instance.OnSheetScanned(45);

			Assert.IsFalse(instance.IsRecognitionSet());
			Assert.AreEqual(uint.MaxValue, instance.LockPatchIndex);
			Assert.AreEqual(34.23, instance.LockPatchXPosition);
			Assert.AreEqual(ColorBar.EAlignment.RightAlignment, instance.Alignment);
			Assert.AreEqual(45, instance.RecognitionScanSheetNumber);
		}

		[Test]
		public void test_OnSheetScannedNoAlignmentSet()
		{
			instance.SetLockPatchIndex(3);
			instance.SetLockPatchXPosition(34.23);

			// Alignment left at AutoAlignment counts as unset, so recognition stays false despite
			// the index, position and sheet.
			instance.OnSheetScanned(45);

			Assert.IsFalse(instance.IsRecognitionSet());
			Assert.AreEqual(3, instance.LockPatchIndex);
			Assert.AreEqual(34.23, instance.LockPatchXPosition);
			Assert.AreEqual(ColorBar.EAlignment.AutoAlignment, instance.Alignment);
			Assert.AreEqual(45, instance.RecognitionScanSheetNumber);
		}

		[Test]
		public void test_OnSheetScannedRecognitionSheetIDAlreadySet()
		{
			instance.SetLockPatchIndex(3);
			instance.SetLockPatchXPosition(56.32);
			instance.SetColorbarAlignment(ColorBar.EAlignment.LeftAlignment);

			instance.OnSheetScanned(45);

			Assert.IsTrue(instance.IsRecognitionSet());
			Assert.AreEqual(3, instance.LockPatchIndex);
			Assert.AreEqual(56.32, instance.LockPatchXPosition);
			Assert.AreEqual(ColorBar.EAlignment.LeftAlignment, instance.Alignment);
			Assert.AreEqual(45, instance.RecognitionScanSheetNumber);

			// A second scan after recognition is complete keeps sheet 45 rather than taking 46.
			instance.OnSheetScanned(46);

			Assert.IsTrue(instance.IsRecognitionSet());
			Assert.AreEqual(3, instance.LockPatchIndex);
			Assert.AreEqual(56.32, instance.LockPatchXPosition);
			Assert.AreEqual(ColorBar.EAlignment.LeftAlignment, instance.Alignment);
			Assert.AreEqual(45, instance.RecognitionScanSheetNumber);
		}

		[Test]
		public void test_OnSheetDeletedNoRecognitionScanSet()
		{
			// With no lock patch data, both the scan and the deletion of that sheet leave
			// recognition unset.
			instance.OnSheetScanned(45);

			Assert.IsFalse(instance.IsRecognitionSet());

			instance.OnSheetDeleted(45);

			Assert.IsFalse(instance.IsRecognitionSet());
		}

		[Test]
		public void test_OnSheetDeletedNotTheRecognitionScan()
		{
			instance.SetLockPatchIndex(3);
			instance.SetLockPatchXPosition(56.32);
			instance.SetColorbarAlignment(ColorBar.EAlignment.LeftAlignment);

			instance.OnSheetScanned(45);

			Assert.IsTrue(instance.IsRecognitionSet());
			Assert.AreEqual(3, instance.LockPatchIndex);
			Assert.AreEqual(56.32, instance.LockPatchXPosition);
			Assert.AreEqual(ColorBar.EAlignment.LeftAlignment, instance.Alignment);
			Assert.AreEqual(45, instance.RecognitionScanSheetNumber);

			// deleting sheet AFTER recognition scan (re-scan would also trigger this)
			instance.OnSheetDeleted(46);

			// Deleting sheet 46, which comes after the recognition sheet, leaves 45 unchanged.
			Assert.IsTrue(instance.IsRecognitionSet());
			Assert.AreEqual(3, instance.LockPatchIndex);
			Assert.AreEqual(56.32, instance.LockPatchXPosition);
			Assert.AreEqual(ColorBar.EAlignment.LeftAlignment, instance.Alignment);
			Assert.AreEqual(45, instance.RecognitionScanSheetNumber);

			// deleting sheet BEFORE recognition scan
			instance.OnSheetDeleted(13);

			// Deleting sheet 13, which comes before sheet 45, moves the stored number to 44. The
			// same deletion again gives 43, because each deletion below it moves it down by one.
			Assert.IsTrue(instance.IsRecognitionSet());
			Assert.AreEqual(3, instance.LockPatchIndex);
			Assert.AreEqual(56.32, instance.LockPatchXPosition);
			Assert.AreEqual(ColorBar.EAlignment.LeftAlignment, instance.Alignment);
			Assert.AreEqual(44, instance.RecognitionScanSheetNumber);

			// deleting sheet BEFORE recognition scan
			instance.OnSheetDeleted(13);

			Assert.IsTrue(instance.IsRecognitionSet());
			Assert.AreEqual(3, instance.LockPatchIndex);
			Assert.AreEqual(56.32, instance.LockPatchXPosition);
			Assert.AreEqual(ColorBar.EAlignment.LeftAlignment, instance.Alignment);
			Assert.AreEqual(43, instance.RecognitionScanSheetNumber);
		}

		[Test]
		public void test_OnSheetDeletedIsRecognitionScan()
		{
			instance.SetLockPatchIndex(3);
			instance.SetLockPatchXPosition(56.32);
			instance.SetColorbarAlignment(ColorBar.EAlignment.CenterAlignment);

			instance.OnSheetScanned(20);

			Assert.IsTrue(instance.IsRecognitionSet());
			Assert.AreEqual(3, instance.LockPatchIndex);
			Assert.AreEqual(56.32, instance.LockPatchXPosition);
			Assert.AreEqual(ColorBar.EAlignment.CenterAlignment, instance.Alignment);
			Assert.AreEqual(20, instance.RecognitionScanSheetNumber);

			// Deleting the recognition sheet itself clears recognition and restores the index,
			// position and sheet number to their constructor defaults. Alignment is not checked
			// afterwards.
			instance.OnSheetDeleted(20);

			Assert.IsFalse(instance.IsRecognitionSet());
			Assert.AreEqual(uint.MaxValue, instance.LockPatchIndex);
			Assert.AreEqual(-1, instance.LockPatchXPosition);
			Assert.AreEqual(int.MaxValue, instance.RecognitionScanSheetNumber);
		}
	}
}
