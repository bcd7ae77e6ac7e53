/*
 * Wraps an ArrayList of PatchMeasured items, supporting adding, copying index ranges, sorting with
 * a caller's comparer and counting duds. The ICollection and enumeration members forward to that
 * list.
 */
namespace ColorBar
{
    public class MeasuredColorBarSegment : IMeasuredColorBarSegment, System.Collections.ICollection
    {
        private System.Collections.ArrayList m_alPatches;

        public MeasuredColorBarSegment()
        {
            m_alPatches = new System.Collections.ArrayList();
        }

        public void AddPatchMeasured(PatchMeasured pm)
        {
            m_alPatches.Add(pm);
        }

        public void AddRange(MeasuredColorBarSegment segment)
        {
            // The other segment is enumerated through its GetEnumerator, so its items are appended
            // in their current order.
            m_alPatches.AddRange(segment);
        }

        public void Sort(int iIndex, int iCount, System.Collections.IComparer comparer)
        {
            m_alPatches.Sort(iIndex, iCount, comparer);
        }

        /// <summary>
        /// Indices are inclusive at both ends; bounds outside the list simply match no items.
        /// </summary>
        public virtual MeasuredColorBarSegment GetMeasuredColorBarSegment(int iFromPatch, int iToPatch)
        {
            var measuredColorBarSegment = new MeasuredColorBarSegment();
            for (int i = 0; i < m_alPatches.Count; i++)
            {
                if (i >= iFromPatch && i <= iToPatch)
                {
                    measuredColorBarSegment.AddPatchMeasured((PatchMeasured)m_alPatches[i]);
                }
            }
            return measuredColorBarSegment;
        }

        public void Sort(System.Collections.IComparer comparer)
        {
            m_alPatches.Sort(comparer);
        }

        public virtual int Count
        {
            get { return m_alPatches.Count; }
        }

        public void Clear()
        {
            m_alPatches.Clear();
        }

        /// <summary>
        /// Use this check before the indexer, which throws for an index outside 0 to Count-1.
        /// </summary>
        public bool DoesPatchMeasuredExist(int iIndex)
        {
            if (iIndex >= 0 && iIndex < Count)
                return true;

            return false;
        }

        public PatchMeasured this[int iIndex]
        {
            get { return (PatchMeasured)m_alPatches[iIndex]; }
        }

        #region ICollection Members

        public bool IsSynchronized
        {
            get { return m_alPatches.IsSynchronized; }
        }

        public void CopyTo(System.Array array, int index)
        {
            m_alPatches.CopyTo(array, index);
        }

        public object SyncRoot
        {
            get { return m_alPatches.SyncRoot; }
        }

        #endregion

        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            return ((System.Collections.IEnumerable)m_alPatches).GetEnumerator();
        }

        #endregion

        #region IMeasuredColorBarSegment Members

        public void Remove(PatchMeasured patch)
        {
            m_alPatches.Remove(patch);
        }

        #endregion

        public virtual int GetNumberOfDuds()
        {
            int iNumberOfDuds = 0;

            // Each element is cast to PatchMeasured as it is enumerated.
            foreach (PatchMeasured pm in m_alPatches)
            {
                if (pm.IsDud)
                {
                    ++iNumberOfDuds;
                }
            }

            return iNumberOfDuds;
        }
    }
}
