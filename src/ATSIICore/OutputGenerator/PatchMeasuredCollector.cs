using ColorBar;
using System;
using System.Collections.Generic;

namespace ATSIICore.OutputGenerator
{
    /// <summary>
    /// Contains MeasuredColorBarSegments and divides them into managed
    /// in, managed out, and Disabled.  This class also contains the logic determining
    /// to which segments a given PatchMeasured is applied.
    /// </summary>
    public class PatchMeasuredCollector
    {
        #region Instance Variables
        /// <summary>
        /// Each array is indexed by colour bar tier and holds exactly two segments, so a tier must
        /// be 0 or 1.
        /// </summary>
        private readonly MeasuredColorBarSegment[] _measuredIn;
        private readonly MeasuredColorBarSegment[] _managedOut;
        private readonly MeasuredColorBarSegment[] _disabledOut;
        private readonly List<int> _collectedPatchNumbers;
        #endregion

        #region Construction and Destruction

        public PatchMeasuredCollector()
        {
            _measuredIn = new MeasuredColorBarSegment[2];
            _managedOut = new MeasuredColorBarSegment[2];
            _disabledOut = new MeasuredColorBarSegment[2];
            _collectedPatchNumbers = new List<int>();
            // Every slot gets its own segment up front, so AddPatch and Clear never meet a null
            // entry.
            for (int i = 0; i < _measuredIn.Length; ++i)
            {
                _measuredIn[i] = new MeasuredColorBarSegment();
                _managedOut[i] = new MeasuredColorBarSegment();
                _disabledOut[i] = new MeasuredColorBarSegment();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns true if PatchMeasured with given patch number has b
        /// been already added.
        /// </summary>
        public bool HasPatch(int patchNumber)
        {
            // Linear search over every patch added so far; a patch number added twice is listed
            // twice.
            return _collectedPatchNumbers.Contains(patchNumber);
        }

        /// <summary>
        /// Empties the segments in place rather than replacing them, so arrays already returned by
        /// GetMeasuredColorBarSegment see the cleared state.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < _measuredIn.Length; ++i)
            {
                _measuredIn[i].Clear();
                _managedOut[i].Clear();
                _disabledOut[i].Clear();
            }
            _collectedPatchNumbers.Clear();
        }

        /// <summary>
        /// Add PatchMeasured tot hte colleciton of PatchMeasured of its
        /// managed status.
        /// </summary>
        /// <param name="patch">PatchMeasured to add.</param>
        /// <param name="tier">The tier of the colorbar the PatchMeasured is associated with.</param>
        /// <param name="managedStatus">the patch's managed status to check against each color bar's status.</param>
        public virtual void AddPatch(PatchMeasured patch, int tier, EPatchManagedStatus managedStatus)
        {
            // A status other than these three puts the patch in no segment, yet its number is
            // still recorded below, so HasPatch reports it.
            switch (managedStatus)
            {
                case EPatchManagedStatus.Enabled:
                    // A tier outside 0..1 throws IndexOutOfRangeException before the patch number
                    // is recorded.
                    _measuredIn[tier].AddPatchMeasured(patch);
                    break;
                case EPatchManagedStatus.ManagedOut:
                    _managedOut[tier].AddPatchMeasured(patch);
                    break;
                case EPatchManagedStatus.Disabled:
                    _disabledOut[tier].AddPatchMeasured(patch);
                    break;
            }

            _collectedPatchNumbers.Add(patch.PatchNumber);
        }

        /// <summary>
        /// Returns the internal array itself, so changes made by the caller reach this collector.
        /// </summary>
        public virtual MeasuredColorBarSegment[] GetMeasuredColorBarSegment(EPatchManagedStatus managedOutStatus)
        {
            switch (managedOutStatus)
            {
                case EPatchManagedStatus.Enabled:
                    return _measuredIn;
                case EPatchManagedStatus.ManagedOut:
                    return _managedOut;
                case EPatchManagedStatus.Disabled:
                    return _disabledOut;
                default:
                    throw new ApplicationException(string.Format("The EPatchManagedStatus of {0} is not supported", managedOutStatus));
            }
        }
        #endregion
    }
}
