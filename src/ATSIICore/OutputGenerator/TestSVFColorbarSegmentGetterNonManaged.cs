/*
 * Tests SVFColorbarSegmentGetterNonManaged against a strict mock collector that returns prepared
 * two-zone arrays for Enabled and ManagedOut. In the first test nothing is managed out, and the
 * enabled patches must come back as they are. In the second, two managed-out patches in zone 0
 * must be appended after the enabled ones, each through one Clone(true) call. That call returns
 * the same mock, so AreSame can check the order.
 */
using ColorBar;
using NUnit.Framework;
using Rhino.Mocks;
using AlraLio.Utility.Rhino;

namespace ATSIICore.OutputGenerator
{
	[TestFixture]
	public class TestSVFColorbarSegmentGetterNonManaged : MockTestClass
	{
		private PatchMeasuredCollector _patchMeasuredCollectorMock;
		private SVFColorbarSegmentGetterNonManaged _svfColorbarSegmentGetterNonManaged;
		private PatchMeasured _patchMeasured1Mock;
		private PatchMeasured _patchMeasured2Mock;
		private PatchMeasured _patchMeasured3Mock;
		private PatchMeasured _patchMeasured4Mock;

		protected override void SetupImpl()
		{
			_patchMeasuredCollectorMock = Mocks.CreateMock<PatchMeasuredCollector>();
			_svfColorbarSegmentGetterNonManaged = new SVFColorbarSegmentGetterNonManaged(_patchMeasuredCollectorMock);

			_patchMeasured1Mock = Mocks.CreateMock<PatchMeasured>();
			_patchMeasured2Mock = Mocks.CreateMock<PatchMeasured>();
			_patchMeasured3Mock = Mocks.CreateMock<PatchMeasured>();
			_patchMeasured4Mock = Mocks.CreateMock<PatchMeasured>();
		}

		[Test]
		public void Test_GetMeasuredColorBarSegment_NoneManagedOut()
		{
			var patchesNotManaged = new MeasuredColorBarSegment[2];
			patchesNotManaged[0] = new MeasuredColorBarSegment();
			patchesNotManaged[1] = new MeasuredColorBarSegment();
			// The segments are filled after the expectation is recorded; Return keeps the array
			// reference, so the patches added next are what the getter sees at replay.
			Expect.Call(_patchMeasuredCollectorMock.GetMeasuredColorBarSegment(EPatchManagedStatus.Enabled)).
				Return(patchesNotManaged);
			patchesNotManaged[0].AddPatchMeasured(_patchMeasured1Mock);
			patchesNotManaged[0].AddPatchMeasured(_patchMeasured2Mock);

			var patchesManagedOut = new MeasuredColorBarSegment[2];
			patchesManagedOut[0] = new MeasuredColorBarSegment();
			patchesManagedOut[1] = new MeasuredColorBarSegment();
			// Only Enabled and ManagedOut are expected on the strict mock, so the test also fails
			// if the getter asks for any other status.
			Expect.Call(_patchMeasuredCollectorMock.GetMeasuredColorBarSegment(EPatchManagedStatus.ManagedOut)).
				Return(patchesManagedOut);
				
			ReplayAndVerify(delegate
			{
				// A null sheet is passed because the getter never reads it.
				var result = _svfColorbarSegmentGetterNonManaged.GetMeasuredColorBarSegment(null);

				// The result length comes from the two-zone Enabled array.
				Assert.AreEqual(2, result.Length);
				Assert.AreEqual(2, result[0].Count);
				Assert.AreSame(_patchMeasured1Mock, result[0][0]);
				Assert.AreSame(_patchMeasured2Mock, result[0][1]);
				// Zone 1 has nothing under either status and must stay empty.
				Assert.AreEqual(0, result[1].Count);
			});
		}

		[Test]
		public void Test_GetMeasuredColorBarSegment_SomeManagedOut()
		{
			var patchesNotManaged = new MeasuredColorBarSegment[2];
			patchesNotManaged[0] = new MeasuredColorBarSegment();
			patchesNotManaged[1] = new MeasuredColorBarSegment();
			Expect.Call(_patchMeasuredCollectorMock.GetMeasuredColorBarSegment(EPatchManagedStatus.Enabled)).
				Return(patchesNotManaged);
			patchesNotManaged[0].AddPatchMeasured(_patchMeasured1Mock);
			patchesNotManaged[0].AddPatchMeasured(_patchMeasured2Mock);

			var patchesManagedOut = new MeasuredColorBarSegment[2];
			patchesManagedOut[0] = new MeasuredColorBarSegment();
			patchesManagedOut[1] = new MeasuredColorBarSegment();
			Expect.Call(_patchMeasuredCollectorMock.GetMeasuredColorBarSegment(EPatchManagedStatus.ManagedOut)).
				Return(patchesManagedOut);
			patchesManagedOut[0].AddPatchMeasured(_patchMeasured3Mock);
			patchesManagedOut[0].AddPatchMeasured(_patchMeasured4Mock);

			// Each managed-out patch must be cloned exactly once with true; returning the mock
			// itself lets the order checks below use AreSame.
			Expect.Call(_patchMeasured3Mock.Clone(true)).Return(_patchMeasured3Mock);
			Expect.Call(_patchMeasured4Mock.Clone(true)).Return(_patchMeasured4Mock);

			ReplayAndVerify(delegate
			{
				var result = _svfColorbarSegmentGetterNonManaged.GetMeasuredColorBarSegment(null);

				Assert.AreEqual(2, result.Length);
				// Four entries: the two enabled patches first, then the two managed-out ones in
				// their collector order.
				Assert.AreEqual(4, result[0].Count);
				Assert.AreSame(_patchMeasured1Mock, result[0][0]);
				Assert.AreSame(_patchMeasured2Mock, result[0][1]);
				Assert.AreSame(_patchMeasured3Mock, result[0][2]);
				Assert.AreSame(_patchMeasured4Mock, result[0][3]);
				Assert.AreEqual(0, result[1].Count);
			});
		}
	}
}
