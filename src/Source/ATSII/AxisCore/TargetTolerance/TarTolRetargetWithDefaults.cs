using System;
using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
    /// <summary>
    /// Retarget target/tolerance of a solid whose defaults come from a parent target/tolerance: it starts from the
    /// parent's running-to-numbers target, takes its action and control tolerances from the parent, and while its ink
    /// well runs to the OK sheet it gives the parent's target of the zone; otherwise it runs to its own numbers target.
    /// </summary>
    [Serializable]
    public class TarTolRetargetWithDefaults : TarTolRetarget
    {
        private readonly TarTol _parentTarTol;
        private readonly OKSheetState _okSheetState;
        private readonly OKSheetInkWellState _okSheetInkWellState;
        private readonly int _iInkWellNumber;

        public TarTolRetargetWithDefaults(
            TarTol parentTarTol,
            OKSheetState okSheetState,
            ToleranceFactor wtFactor,
            OKSheetInkWellState okSheetInkWellState,
            int iInkWellNumber,
            DeviceMeasurementCondition measCond)
            : base(
                CheckParent(parentTarTol).GetRunningToNumbersTarget(measCond),
                parentTarTol.GetActionToleranceMax(measCond),
                parentTarTol.GetControlToleranceMax(measCond),
                okSheetState,
                wtFactor,
                okSheetInkWellState,
                iInkWellNumber,
                measCond)
        {
            _parentTarTol = parentTarTol;
            _okSheetState = okSheetState;
            _okSheetInkWellState = okSheetInkWellState;
            _iInkWellNumber = iInkWellNumber;
        }

        private static TarTol CheckParent(TarTol parentTarTol)
        {
            if (parentTarTol == null)
            {
                throw new ArgumentNullException("parentTarTol");
            }
            return parentTarTol;
        }

        /// <summary>
        /// True when the press runs to the OK sheet and the ink well of this colour does too.
        /// </summary>
        public override bool RunningToOKSheet
        {
            get { return _okSheetState.RunningToOKSheet && _okSheetInkWellState.RunningToOKSheet(_iInkWellNumber); }
        }

        public override double GetTarget(int iZoneOneBase, DeviceMeasurementCondition measCond)
        {
            if (RunningToOKSheet)
            {
                return _parentTarTol.GetTarget(iZoneOneBase, measCond);
            }
            return base.GetTarget(iZoneOneBase, measCond);
        }

        public override double GetActionToleranceMax(DeviceMeasurementCondition measCond)
        {
            return _parentTarTol.GetActionToleranceMax(measCond);
        }

        public override double GetControlToleranceMax(DeviceMeasurementCondition measCond)
        {
            return _parentTarTol.GetControlToleranceMax(measCond);
        }
    }
}
