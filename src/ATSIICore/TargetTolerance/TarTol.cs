/*
 * Holds the target and tolerances for one measured attribute, keyed by measurement condition, and
 * decides on each call whether a target comes from per-zone OK sheet values or from the stored
 * numeric target. The list of TarTolData entries is the only store for numbers: each getter and
 * setter looks its entry up by condition and throws ApplicationException when none matches.
 * Whether OK sheet values are used is read from the shared OKSheetState on every call, so changing
 * that state elsewhere changes what GetTarget and GetMaxTarget return without touching this
 * object. Zone targets only take part once SetOKTargets has supplied a map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
    [Serializable]
    public class TarTol
    {
        /// <summary>
        /// Keeps the caller's list itself rather than a copy, and marks every listed condition as
        /// having a valid target. Two entries with the same condition make Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public TarTol(List<TarTolData> tarTolData, OKSheetState okSheetState)
        {
            m_OKSheetState = okSheetState;
            m_tarTolData = tarTolData;
            m_hasValidTarget = new Dictionary<DeviceMeasurementCondition, bool>();
            foreach (var ttd in tarTolData)
            {
                m_hasValidTarget.Add(ttd.MeasurementCondition, true);
            }
        }
        /// <summary>
        /// Single-condition form that wraps one new TarTolData in a list; the parameters are
        /// reordered on the way, since TarTolData takes action and control tolerance before the
        /// target.
        /// </summary>
        public TarTol(
            double dDefaultTarget,
            double dActionTolerance,
            double dControlTolerance,
            OKSheetState okSheetState,
            DeviceMeasurementCondition meascond)
            : this(
            new List<TarTolData>() {new TarTolData(dActionTolerance, dControlTolerance, dDefaultTarget, meascond)},
            okSheetState)
        {
        }

        /// <summary>
        /// Leaves all fields null, so base members that read the list, dictionary or state throw
        /// NullReferenceException unless a subclass overrides them.
        /// </summary>
        protected TarTol()
        {}
        
        /// <summary>
        /// Stores the given map object itself; it is read again on each later GetTarget call, so
        /// later changes the caller makes to it show up here.
        /// </summary>
        public void SetOKTargets(IntToObjectMap dTargetVals)
        {
            m_darrOKSheetTargets = dTargetVals;
        }
        
        /// <summary>
        /// With the OK sheet running and a map set, a zone in the map yields element 0 of its
        /// double array, e.g. zone 3 mapped to [1.42, ...] gives 1.42. A missing zone, or a value
        /// that is not a double array (the catch swallows the cast error), falls through to the
        /// numeric target for measCond. When not running to the OK sheet, or no map is set, the
        /// numeric target is returned directly.
        /// </summary>
        public virtual double GetTarget(int iZoneOneBase, DeviceMeasurementCondition measCond)
        {
            if (RunningToOKSheet && m_darrOKSheetTargets != null)
            {
                try
                {
                    if (m_darrOKSheetTargets.Contains(iZoneOneBase))
                    {
                        return (((double[])(m_darrOKSheetTargets[iZoneOneBase]))[0]);
                    }
                }
                catch
                {
                }
            }
            else
            {
                return (GetRunningToNumbersTarget(measCond));
            }
            return (GetRunningToNumbersTarget(measCond));
        }

        /// <summary>
        /// When running to the OK sheet measCond is ignored and the largest element 0 over all
        /// zones is returned, starting from 0: targets 1.2 and 1.5 give 1.5, while no map, an empty
        /// map or only negative values give 0. Unlike GetTarget, a value that is not a double array
        /// throws here.
        /// </summary>
        public virtual double GetMaxTarget(DeviceMeasurementCondition measCond)
        {
            if (!RunningToOKSheet)
            {
                return (GetRunningToNumbersTarget(measCond));
            }
            double dMaxTarget = 0;
            if ((m_darrOKSheetTargets != null) && (m_darrOKSheetTargets.Values != null))
            {
                foreach (var value in m_darrOKSheetTargets.Values)
                {
                    if (((double[])value)[0] > dMaxTarget)
                    {
                        dMaxTarget = ((double[])value)[0];
                    }
                }
            }
            return (dMaxTarget);
        }
        
        /// <summary>
        /// Adds the condition if it is new, so a flag can exist for a condition that has no
        /// TarTolData entry.
        /// </summary>
        public virtual void SetHasValidTarget(bool isValid, DeviceMeasurementCondition measCond)
        {
            m_hasValidTarget[measCond] = isValid;
        }
                
        /// <summary>
        /// Throws KeyNotFoundException for a condition that was neither in the constructor list nor
        /// set through SetHasValidTarget.
        /// </summary>
        public virtual bool HasValidTarget(DeviceMeasurementCondition measCond)
        {
            return m_hasValidTarget[measCond];
        }
        
        public virtual bool RunningToOKSheet
        {
            get
            {
                return (m_OKSheetState.RunningToOKSheet);
            }
        }

        public override string ToString()
        {
            throw new NotImplementedException("deprecated");
        }

        /// <summary>
        /// Linear scan that makes lookups fail with a message naming the condition instead of the
        /// InvalidOperationException First would throw.
        /// </summary>
        void CheckMeasCondExists(DeviceMeasurementCondition measCond)
        {
            if (!m_tarTolData.Any(tt => tt.MeasurementCondition == measCond))
                throw new ApplicationException("No tartol for measurement condition: " + measCond);
        }

        /// <summary>
        /// Returns the stored entry itself, so setting its properties changes this TarTol.
        /// </summary>
        public TarTolData TarTolDataForMeasurementCondition(DeviceMeasurementCondition measCond)
        {
            CheckMeasCondExists(measCond);
            return m_tarTolData.First(tt => tt.MeasurementCondition == measCond);
        }

        public virtual double GetRunningToNumbersTarget(DeviceMeasurementCondition measCond)
        {
            return TarTolDataForMeasurementCondition(measCond).Target;
        }

        protected virtual double GetActionTolerance(DeviceMeasurementCondition measCond)
        {
            return TarTolDataForMeasurementCondition(measCond).ActionTolerance;
        }

        protected virtual double GetControlTolerance(DeviceMeasurementCondition measCond)
        {
            return TarTolDataForMeasurementCondition(measCond).ControlTolerance;
        }
        
        public virtual double GetActionToleranceMax(DeviceMeasurementCondition measCond)
        {
            return GetActionTolerance(measCond);
        }
        
        public virtual double GetActionToleranceMin(DeviceMeasurementCondition measCond)
        {
            return -GetActionTolerance(measCond);
        }
        
        /// <summary>
        /// With the base Max and Min this is (t - (-t)) / 2 = t, e.g. tolerance 0.5 gives 0.5; a
        /// subclass overriding Max or Min gets half its own span.
        /// </summary>
        public virtual double GetActionToleranceDelta(DeviceMeasurementCondition measCond)
        {
            return (GetActionToleranceMax(measCond) - GetActionToleranceMin(measCond)) / 2.0;
        }
        
        public virtual double GetControlToleranceMax(DeviceMeasurementCondition measCond)
        {
            return GetControlTolerance(measCond);
        }

        public virtual double GetControlToleranceMin(DeviceMeasurementCondition measCond)
        {
            return -GetControlTolerance(measCond);
        }

        public virtual double GetControlToleranceDelta(DeviceMeasurementCondition measCond)
        {
            return (GetControlToleranceMax(measCond) - GetControlToleranceMin(measCond)) / 2.0;
        }

        /// <summary>
        /// Builds a new list holding the same TarTolData instances: adding or removing entries
        /// leaves this object alone, but setting a property on an entry changes it.
        /// </summary>
        public virtual List<TarTolData> GetTarTolDataClone()
        {
            return m_tarTolData.Select(tt => tt).ToList();
        }

        public virtual void SetRunningToNumbersTarget(double dDefaultTarget, DeviceMeasurementCondition measCond)
        {
            TarTolDataForMeasurementCondition(measCond).Target = dDefaultTarget;
        }

        /// <summary>
        /// Three separate lookups, each throwing if measCond has no entry; values then pass through
        /// the rounding setters of TarTolData.
        /// </summary>
        internal virtual void SetDefaultTarTol(double dDefaultTarget, double dActionTolerance, double dControlTolerance, DeviceMeasurementCondition measCond)
        {
            TarTolDataForMeasurementCondition(measCond).ActionTolerance = dActionTolerance;
            TarTolDataForMeasurementCondition(measCond).ControlTolerance = dControlTolerance;
            TarTolDataForMeasurementCondition(measCond).Target = dDefaultTarget;
        }

        private IntToObjectMap m_darrOKSheetTargets;
        private readonly List<TarTolData> m_tarTolData = null;
        private readonly OKSheetState m_OKSheetState;
        private readonly Dictionary<DeviceMeasurementCondition, bool> m_hasValidTarget;
    }
}
