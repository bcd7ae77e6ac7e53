using System;
using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
    /// <summary>
    /// Retarget target/tolerance of a solid whose defaults come from a parent target/tolerance: it starts from the
    /// parent's running-to-numbers target, takes its action and control tolerances from the parent, and while its ink
    /// well runs to the OK sheet it gives the parent's target of the zone; otherwise it runs to its own numbers target.
    /// A target the operator set for the ink key comes first.
    /// </summary>
    [Serializable]
    public class TarTolRetargetWithDefaults : TarTolRetarget
    {
        /// <summary>
        /// Tolerances are read from the parent on every call. The values passed to the base
        /// constructor are taken only once, at construction.
        /// </summary>
        private readonly TarTol _parentTarTol;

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
        }

        /// <summary>
        /// Runs inside the base-constructor argument list. A null parent therefore raises
        /// ArgumentNullException before any of the parent's getters are called on it.
        /// </summary>
        private static TarTol CheckParent(TarTol parentTarTol)
        {
            if (parentTarTol == null)
            {
                throw new ArgumentNullException("parentTarTol");
            }
            return parentTarTol;
        }

        public override double GetTarget(int iZoneOneBase, DeviceMeasurementCondition measCond)
        {
            // An operator key target wins even while running to the OK sheet. Otherwise the base
            // gives the key target if one is set, else this object's own running-to-numbers
            // target.
            if (!HasSpecificKeyTarget(iZoneOneBase) && RunningToOKSheet)
            {
                return _parentTarTol.GetTarget(iZoneOneBase, measCond);
            }
            return base.GetTarget(iZoneOneBase, measCond);
        }

        /// <summary>
        /// Overrides the action tolerance handed to the base at construction, so the parent always
        /// decides it.
        /// </summary>
        public override double GetActionToleranceMax(DeviceMeasurementCondition measCond)
        {
            return _parentTarTol.GetActionToleranceMax(measCond);
        }

        /// <summary>
        /// The control tolerance is likewise always taken from the parent.
        /// </summary>
        public override double GetControlToleranceMax(DeviceMeasurementCondition measCond)
        {
            return _parentTarTol.GetControlToleranceMax(measCond);
        }
    }
}
