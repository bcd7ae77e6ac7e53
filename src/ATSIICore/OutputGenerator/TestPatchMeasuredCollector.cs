/*
 * NUnit tests for PatchMeasuredCollector that use strict Rhino mock patches. Eight patches are
 * added across zones 0 and 1 with mixed managed statuses. For each status,
 * GetMeasuredColorBarSegment must return one segment per zone holding that status's patches in
 * insertion order. HasPatch must report exactly the patch numbers added, and Clear must empty
 * every segment while keeping the zone count. test_Clear sets no expectations and does not go
 * through ReplayAndVerify.
 */
using System;
using ColorBar;
using NUnit.Framework;
using Rhino.Mocks;
using AlraLio.Utility.Rhino;

namespace ATSIICore.OutputGenerator
{
	[TestFixture]
	public class TestPatchMeasuredCollector : MockTestClass
	{
		private PatchMeasuredCollector _target;

		private PatchMeasured _measuredPatch1;
		private PatchMeasured _measuredPatch2;
		private PatchMeasured _measuredPatch3;
		private PatchMeasured _measuredPatch4;
		private PatchMeasured _measuredPatch5;
		private PatchMeasured _measuredPatch6;
		private PatchMeasured _measuredPatch7;
		private PatchMeasured _measuredPatch8;

		protected override void SetupImpl()
		{
			_measuredPatch1 = Mocks.CreateMock<PatchMeasured>();
			_measuredPatch2 = Mocks.CreateMock<PatchMeasured>();
			_measuredPatch3 = Mocks.CreateMock<PatchMeasured>();
			_measuredPatch4 = Mocks.CreateMock<PatchMeasured>();
			_measuredPatch5 = Mocks.CreateMock<PatchMeasured>();
			_measuredPatch6 = Mocks.CreateMock<PatchMeasured>();
			_measuredPatch7 = Mocks.CreateMock<PatchMeasured>();
			_measuredPatch8 = Mocks.CreateMock<PatchMeasured>();
			
			_target = new PatchMeasuredCollector();
		}

		/// <summary>
		/// Recorded in the same order as SetupAddPatches adds them (7 comes before 4), so the
		/// collector is expected to read PatchNumber once per added patch. Each mock returns the
		/// number in its field name, which HasPatch checks later.
		/// </summary>
		private void ExpectAddPatches()
		{
			Expect.Call(_measuredPatch1.PatchNumber).Return(1);
			Expect.Call(_measuredPatch2.PatchNumber).Return(2);
			Expect.Call(_measuredPatch3.PatchNumber).Return(3);
			Expect.Call(_measuredPatch7.PatchNumber).Return(7);
			Expect.Call(_measuredPatch4.PatchNumber).Return(4);
			Expect.Call(_measuredPatch5.PatchNumber).Return(5);
			Expect.Call(_measuredPatch6.PatchNumber).Return(6);
			Expect.Call(_measuredPatch8.PatchNumber).Return(8);
		}

		[Test]
		public void test_AddPatch()
		{
			ExpectAddPatches();

			base.ReplayAndVerify(delegate
				{
					// Before any AddPatch, no number from 0 to 9 may be reported.
					AssertNoPatchNumbersCollected();

					SetupAddPatches();

					// Enabled patches exist only in zone 0 (1 then 4), but the array still has two
					// entries: zone 1 shows up empty because other statuses used it.
					var managedIn = _target.GetMeasuredColorBarSegment(EPatchManagedStatus.Enabled);
					Assert.AreEqual( 2, managedIn.Length );
					Assert.AreEqual( 2, managedIn[0].Count );
					Assert.AreEqual( 0, managedIn[1].Count );
					Assert.AreSame( _measuredPatch1, managedIn[0][0] );
					Assert.AreSame( _measuredPatch4, managedIn[0][1] );

					// Zone 0 keeps 2 before 3 and zone 1 keeps 5 before 6, matching the AddPatch
					// order.
					var managedOut = _target.GetMeasuredColorBarSegment(EPatchManagedStatus.ManagedOut);
					Assert.AreEqual( 2, managedOut.Length );
					Assert.AreEqual( 2, managedOut[0].Count );
					Assert.AreEqual( 2, managedOut[1].Count );
					Assert.AreSame( _measuredPatch2, managedOut[0][0] );
					Assert.AreSame( _measuredPatch3, managedOut[0][1] );
					Assert.AreSame( _measuredPatch5, managedOut[1][0] );
					Assert.AreSame( _measuredPatch6, managedOut[1][1] );

					// Each zone has one Disabled patch: 7 in zone 0 and 8 in zone 1.
					var managedNone = _target.GetMeasuredColorBarSegment(EPatchManagedStatus.Disabled);
					Assert.AreEqual( 2, managedNone.Length );
					Assert.AreEqual( 1, managedNone[0].Count );
					Assert.AreEqual( 1, managedNone[1].Count );
				Assert.AreSame( _measuredPatch7, managedNone[0][0] );
				Assert.AreSame( _measuredPatch8, managedNone[1][0] );

					// Numbers 1 to 8 are found whatever their status, while 0 and 9, just outside
					// the added range, are not.
					Assert.IsFalse( _target.HasPatch(0) );
					Assert.IsTrue( _target.HasPatch(1) );
					Assert.IsTrue( _target.HasPatch(2) );
					Assert.IsTrue( _target.HasPatch(3) );
					Assert.IsTrue( _target.HasPatch(4) );
					Assert.IsTrue( _target.HasPatch(5) );
					Assert.IsTrue( _target.HasPatch(6) );
					Assert.IsTrue( _target.HasPatch(7) );
					Assert.IsTrue( _target.HasPatch(8) );
					Assert.IsFalse( _target.HasPatch(9) );
				});
		}

		/// <summary>
		/// Zone 0 gets 1 Enabled, 2 and 3 ManagedOut, 7 Disabled and 4 Enabled; zone 1 gets 5 and 6
		/// ManagedOut and 8 Disabled.
		/// </summary>
		private void SetupAddPatches()
		{
			_target.AddPatch(_measuredPatch1, 0, EPatchManagedStatus.Enabled);
			_target.AddPatch(_measuredPatch2, 0, EPatchManagedStatus.ManagedOut);
			_target.AddPatch(_measuredPatch3, 0, EPatchManagedStatus.ManagedOut);
			_target.AddPatch(_measuredPatch7, 0, EPatchManagedStatus.Disabled);
			_target.AddPatch(_measuredPatch4, 0, EPatchManagedStatus.Enabled);
			_target.AddPatch(_measuredPatch5, 1, EPatchManagedStatus.ManagedOut);
			_target.AddPatch(_measuredPatch6, 1, EPatchManagedStatus.ManagedOut);
			_target.AddPatch(_measuredPatch8, 1, EPatchManagedStatus.Disabled);
		}

		[Test]
		public void test_Clear()
		{
			SetupAddPatches();

			// After Clear each status still returns two zones, now all empty.
			_target.Clear();

			var managedIn = _target.GetMeasuredColorBarSegment(EPatchManagedStatus.Enabled);
			Assert.AreEqual(2, managedIn.Length);
			Assert.AreEqual(0, managedIn[0].Count);
			Assert.AreEqual(0, managedIn[1].Count);
			var managedOut = _target.GetMeasuredColorBarSegment(EPatchManagedStatus.ManagedOut);
			Assert.AreEqual(2, managedOut.Length);
			Assert.AreEqual(0, managedOut[0].Count);
			Assert.AreEqual(0, managedOut[1].Count);
			var managedNone = _target.GetMeasuredColorBarSegment(EPatchManagedStatus.Disabled);
			Assert.AreEqual(2, managedNone.Length);
			Assert.AreEqual(0, managedNone[0].Count);
			Assert.AreEqual(0, managedNone[1].Count);

			AssertNoPatchNumbersCollected();
		}

		/// <summary>
		/// Covers 0 to 9, one beyond each end of the added numbers 1 to 8.
		/// </summary>
		private void AssertNoPatchNumbersCollected()
		{
			Assert.IsFalse( _target.HasPatch(0) );
			Assert.IsFalse( _target.HasPatch(1) );
			Assert.IsFalse( _target.HasPatch(2) );
			Assert.IsFalse( _target.HasPatch(3) );
			Assert.IsFalse( _target.HasPatch(4) );
			Assert.IsFalse( _target.HasPatch(5) );
			Assert.IsFalse( _target.HasPatch(6) );
			Assert.IsFalse( _target.HasPatch(7) );
			Assert.IsFalse( _target.HasPatch(8) );
			Assert.IsFalse( _target.HasPatch(9) );
		}
	}
}
