using System;
using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
    /// <summary>
    /// Target/tolerance of a colour that may be retargeted (solids): its tolerances follow the wide/narrow factor,
    /// it runs to the OK sheet only while the press runs to the OK sheet and the ink well of the colour does too,
    /// and the targets the operator set for single ink keys take the place of the zone targets.
    /// </summary>
    [Serializable]
    public class TarTolRetarget : TarTolWideTolerance
    {
        private readonly OKSheetState m_okSheetState;
        private readonly OKSheetInkWellState m_okSheetInkWellState;
        private readonly int m_iInkWellNumber;
        /// <summary>
        /// Null means no operator key targets are set, so every zone falls back to the base zone
        /// target.
        /// </summary>
        private SpecificKeyTargets m_specificKeyTargets;

        public TarTolRetarget(
            double dDefaultTarget,
            double dActionTolerance,
            double dControlTolerance,
            OKSheetState okSheetState,
            ToleranceFactor wtFactor,
            OKSheetInkWellState okSheetInkWellState,
            int iInkWellNumber,
            DeviceMeasurementCondition measCond)
            : base(dDefaultTarget, dActionTolerance, dControlTolerance, okSheetState, wtFactor, measCond)
        {
            // The press state is kept here as well as in the base, so RunningToOKSheet can combine
            // it with the state of this colour's ink well.
            m_okSheetState = okSheetState;
            m_okSheetInkWellState = okSheetInkWellState;
            m_iInkWellNumber = iInkWellNumber;
        }

        /// <summary>
        /// True when the press runs to the OK sheet and the ink well of this colour does too.
        /// </summary>
        public override bool RunningToOKSheet
        {
            get { return m_okSheetState.RunningToOKSheet && m_okSheetInkWellState.RunningToOKSheet(m_iInkWellNumber); }
        }

        /// <summary>
        /// An operator target for the key replaces the zone target. The key number and the zone
        /// number are the same one-based index.
        /// </summary>
        public override double GetTarget(int iZoneOneBase, DeviceMeasurementCondition measCond)
        {
            if (HasSpecificKeyTarget(iZoneOneBase))
            {
                return m_specificKeyTargets.GetInkKeyTarget(iZoneOneBase);
            }
            return base.GetTarget(iZoneOneBase, measCond);
        }

        /// <summary>
        /// Replaces any earlier set. Passing null has the same effect as ClearSpecificKeyTargets.
        /// </summary>
        public void SetSpecificKeyTargets(SpecificKeyTargets specificKeyTargets)
        {
            m_specificKeyTargets = specificKeyTargets;
        }

        /// <summary>
        /// False while no key targets are set.
        /// </summary>
        public bool HasSpecificKeyTarget(int iKeyNumber)
        {
            return m_specificKeyTargets != null && m_specificKeyTargets.HasInkKeyTarget(iKeyNumber);
        }

        public void ClearSpecificKeyTargets()
        {
            m_specificKeyTargets = null;
        }
    }
}
