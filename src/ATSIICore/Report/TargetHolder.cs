/*
 * Keeps one colour and attribute pair's action and control tolerances, fixed at creation, plus
 * every target reported for it. CreateTarTolData then produces a TarTolData with the mean target
 * and a default measurement condition.
 */
using System.Collections.Generic;
using ATSIICore.TargetTolerance;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Report
{
    internal class TargetHolder
    {
        private readonly double _action;
        private readonly double _control;
        private List<double> _targets;

        public TargetHolder(double action, double control)
        {
            _action = action;
            _control = control;
            _targets = new List<double>();
        }

        public void AddTarget(double target)
        {
            _targets.Add(target);
        }

        public TarTolData CreateTarTolData()
        {
            double sum = 0.0;
            foreach (var target in _targets)
            {
                sum += target;
            }

            // An empty target list would give 0/0, which is NaN for doubles. JobColorResults
            // always adds a target right after creating a holder, so its holders never reach that
            // case.
            return new TarTolData(_action, _control, sum / _targets.Count, default(DeviceMeasurementCondition));
        }
    }
}
