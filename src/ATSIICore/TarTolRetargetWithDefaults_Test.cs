/*
 * Unit tests for TarTolRetargetWithDefaults that record Rhino Mocks expectations on a parent
 * TarTol, the OK-sheet state, a tolerance factor and the per-inkwell OK-sheet state, then run the
 * code under test inside ReplayAndVerify. SetupImpl records the three parent reads expected around
 * construction and hands the construction to StoreConstructor. The tests check that a set running
 * target is read back and that tolerance maxima come from the parent. They also check that
 * GetTarget returns the parent's zone target when both OK-sheet flags are true, and the stored
 * running target when the inkwell flag is false.
 */
using AlraLio.ColorEnumerations;
using AlraLio.Utility.Rhino;
using Rhino.Mocks;
using ATSIICore.TargetTolerance;
using NUnit.Framework;

namespace ATSIICore
{
  [TestFixture]
  public class TestTarTolRetargetWithDefaults : MockTestClass
  {
    #region data members
    /// <summary>
    /// Inkwell number given to the constructor; the per-inkwell RunningToOKSheet expectations use
    /// the same value so the recorded calls match.
    /// </summary>
    private const int INKWELL_NUMBER = 1;
    private TarTol _parentTarTolMock;
    private OKSheetState _okSheetStateMock;
    private ToleranceFactor _toleranceFactorMock;
    private OKSheetInkWellState _okSheetInkWellStateMock;
    private TarTolRetargetWithDefaults _tarTolRetargetWithDefaults;
    #endregion

    #region setup
    protected override void SetupImpl()
    {
      _parentTarTolMock = this.Mocks.CreateMock<TarTol>();
      _okSheetStateMock = this.Mocks.CreateMock<OKSheetState>();
      _toleranceFactorMock = this.Mocks.CreateMock<ToleranceFactor>();
      _okSheetInkWellStateMock = this.Mocks.CreateMock<OKSheetInkWellState>();

      const double runningTarget = 4;
      // Each of these three parent reads is expected once from setup; the running target of 4 is
      // the value the NotSet test writes back unchanged.
      Expect.Call(_parentTarTolMock.GetRunningToNumbersTarget(default(DeviceMeasurementCondition))).Return(runningTarget);
      Expect.Call(_parentTarTolMock.GetActionToleranceMax(default(DeviceMeasurementCondition))).Return(5);
      Expect.Call(_parentTarTolMock.GetControlToleranceMax(default(DeviceMeasurementCondition))).Return(6);

      StoreConstructor(() =>
        _tarTolRetargetWithDefaults = new TarTolRetargetWithDefaults(_parentTarTolMock, _okSheetStateMock,
          _toleranceFactorMock, _okSheetInkWellStateMock, INKWELL_NUMBER, default(DeviceMeasurementCondition)));
    }
    #endregion

    #region unit tests
    [Test]
    public void Test_SetRunningToNumbersTarget_NotSet()
    {
      // Setting 4, equal to the setup running target, records no further expectations, so this
      // test has no assertion and rests only on the mock expectations.
      ReplayAndVerify(() => _tarTolRetargetWithDefaults.SetRunningToNumbersTarget(4, default(DeviceMeasurementCondition)));
    }

    [Test]
    public void Test_SetRunningToNumbersTarget_Set()
    {
      ReplayAndVerify(() =>  AssertSetRunningToNumbersTarget_Set());
    }

    private void AssertSetRunningToNumbersTarget_Set()
    {
      // 5 differs from the setup value of 4, so reading it back shows the new value is kept rather
      // than the parent's.
      const double expectedRunningTarget = 5;
      _tarTolRetargetWithDefaults.SetRunningToNumbersTarget(expectedRunningTarget, default(DeviceMeasurementCondition));
      Assert.AreEqual(expectedRunningTarget, _tarTolRetargetWithDefaults.GetRunningToNumbersTarget(default(DeviceMeasurementCondition)));
    }

    [Test]
    public void Test_ActionToleranceMax()
    {
      const double tolerance = 5.0;
      // This expectation comes on top of the one from setup, so the getter must call the parent
      // again instead of only returning the value it read earlier.
      Expect.Call(_parentTarTolMock.GetActionToleranceMax(default(DeviceMeasurementCondition))).Return(tolerance);
      ReplayAndVerify(() => Assert.AreEqual(tolerance,
        _tarTolRetargetWithDefaults.GetActionToleranceMax(default(DeviceMeasurementCondition))));
    }

    [Test]
    public void Test_ControlToleranceMax()
    {
      const double tolerance = 5.0;
      Expect.Call(_parentTarTolMock.GetControlToleranceMax(default(DeviceMeasurementCondition))).Return(tolerance);
      ReplayAndVerify(() => Assert.AreEqual(tolerance,
        _tarTolRetargetWithDefaults.GetControlToleranceMax(default(DeviceMeasurementCondition))));
    }

    [Test]
    public void test_GetTargetRunningToOkSheet()
    {
      const double target = 99.99;
      const int zone = 4;
      // With both OK-sheet flags true, GetTarget for zone 4 must pass the call on to the parent
      // and return its 99.99.
      Expect.Call(_okSheetStateMock.RunningToOKSheet).Return(true);
      Expect.Call(_okSheetInkWellStateMock.RunningToOKSheet(INKWELL_NUMBER)).Return(true);
      Expect.Call(_parentTarTolMock.GetTarget(zone, default(DeviceMeasurementCondition))).Return(target);
      ReplayAndVerify(() => { Assert.AreEqual(target, _tarTolRetargetWithDefaults.GetTarget(zone, default(DeviceMeasurementCondition))); });
    }

    [Test]
    public void test_GetTargetRunningToNumbers()
    {
      const int zone = 4;
      // Each flag is expected to be queried twice across the set and get calls. The inkwell flag
      // is false, so GetTarget returns the stored 5, and no parent GetTarget call is recorded.
      Expect.Call(_okSheetStateMock.RunningToOKSheet).Return(true).Repeat.Twice();
      Expect.Call(_okSheetInkWellStateMock.RunningToOKSheet(INKWELL_NUMBER)).Return(false).Repeat.Twice();

      ReplayAndVerify(() =>
      {
        const double runningTarget = 5;
        _tarTolRetargetWithDefaults.SetRunningToNumbersTarget(runningTarget, default(DeviceMeasurementCondition));
        Assert.AreEqual(runningTarget, _tarTolRetargetWithDefaults.GetTarget(zone, default(DeviceMeasurementCondition)));
      });
    }
    #endregion
  }
}
