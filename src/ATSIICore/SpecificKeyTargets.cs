using System;
using System.Collections.Generic;

namespace ATSIICore
{
    /// <summary>
    /// Density targets the operator set for single ink keys (zones) of a colour, by key number (one based);
    /// a key set again keeps the last target.
    /// </summary>
    [Serializable]
    public class SpecificKeyTargets
    {
        private readonly SortedDictionary<int, double> _keyTargets = new SortedDictionary<int, double>();

        public void AddInkKeyTarget(int iKeyNumber, double dTarget)
        {
            _keyTargets[iKeyNumber] = dTarget;
        }

        public bool HasInkKeyTarget(int iKeyNumber)
        {
            return _keyTargets.ContainsKey(iKeyNumber);
        }

        public double GetInkKeyTarget(int iKeyNumber)
        {
            return _keyTargets[iKeyNumber];
        }
    }
}
