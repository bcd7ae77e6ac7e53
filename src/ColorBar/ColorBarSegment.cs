/*
 * Keeps an ordered list of Patch objects that form a colour bar, where patches of type BREAK
 * divide the bar into strips, and answers questions in millimetres by summing patch widths from
 * the left. Helpers scan outward from a patch index to the nearest breaks to find that patch's
 * strip, its bounds and its size, and GetColorBarSegments splits the whole list at the breaks. The
 * width checks (uniform strips, minimum patch size, maximum strip length) all read the same list.
 * The length check stores where it failed in two fields that its companion queries return
 * afterwards, so it has to run first.
 */
using System.Linq;

namespace ColorBar
{
    [System.Serializable]
    public class ColorBarSegment :
        IColorBarSegment,
        System.ICloneable,
        System.Collections.IEnumerable,
        AlraLio.UI.SeriesHolder.Data.IWeightedObjectArrayList
    {
        /// <summary>
        /// Patch objects in bar order; BREAK patches sit in the list like any other entry and
        /// divide it into strips. Because this is an untyped ArrayList, every reader casts its
        /// elements to Patch.
        /// </summary>
        protected System.Collections.ArrayList m_Patches = new System.Collections.ArrayList();

        /// <summary>
        /// Width in millimetres below which IsAnyPatchTooShort reports a patch.
        /// </summary>
        private const double MinimumZoneControlPatchSize = 3;

        /// <summary>
        /// Written by IsAnyColorbarSegmentTooLong and read back by TooLongSegmentNumber and
        /// PatchNumberOfFirstPatchPastLengthLimit; they hold whatever the last scan left.
        /// </summary>
        private int _tooLongSegmentNumber;
        private int _tooLongFirstPatchIndex;

        public ColorBarSegment()
        {
        }

        public ColorBarSegment(Patch patchIn)
        {
            Add(patchIn);
        }

        private ColorBarSegment(System.Collections.ArrayList patches)
        {
            m_Patches = patches;
        }

        public object Clone()
        {
            // Each patch is cloned through Patch.Clone into a fresh segment;
            // DontDrawTheSelectionRectangle is not carried over and starts false.
            var segment = new ColorBarSegment();
            foreach (var item in m_Patches)
            {
                segment.Add((Patch)((Patch)item).Clone());
            }
            return segment;
        }

        public override bool Equals(object obj)
        {
            var segment = obj as ColorBarSegment;
            if (segment == null)
            {
                return false;
            }
            // Two segments are equal when their patch arrays compare equal through
            // Compare.ArrayOneDimension; a null or non-segment argument gives false.
            return AlraLio.Utility.Compare.ArrayOneDimension(m_Patches.ToArray(typeof(Patch)), segment.m_Patches.ToArray(typeof(Patch)));
        }

        public virtual void Sort(int iIndex, int iCount, System.Collections.IComparer comparer)
        {
            m_Patches.Sort(iIndex, iCount, comparer);
        }

        public virtual void Sort(System.Collections.IComparer comparer)
        {
            m_Patches.Sort(comparer);
        }

        public virtual System.Collections.ArrayList Patches
        {
            get { return m_Patches; }
            set { m_Patches = value; }
        }

        public System.Collections.Generic.IList<Patch> GetPatchList()
        {
            // Builds a new List on every call, so edits to the returned list do not reach this
            // segment.
            return m_Patches.Cast<Patch>().ToList();
        }

        public int PatchCount
        {
            get { return m_Patches.Count; }
        }

        /// <summary>
        /// returns the Patch at the patchIndex position in the list
        /// </summary>
        /// <param name="patchIndex"></param>
        /// <returns></returns>
        public virtual Patch GetPatch(int patchIndex)
        {
            try
            {
                // An out-of-range index throws from the list indexer; the exception is logged and
                // then rethrown unchanged.
                return GetPatchList()[patchIndex];
            }
            catch (System.Exception ex)
            {
                AlraLio.Utility.Logging.ATSIIScanLogger.LogException(ex);
                throw;
            }
        }

        public virtual void AddRange(ColorBarSegment cbSegment)
        {
            m_Patches.AddRange(cbSegment.Patches);
        }

        public virtual void Remove(Patch patch)
        {
            m_Patches.Remove(patch);
        }

        public virtual void Insert(int index, Patch patch)
        {
            m_Patches.Insert(index, patch);
        }

        public virtual int Count
        {
            get { return m_Patches.Count; }
        }

        public virtual void Add(Patch patch)
        {
            m_Patches.Add(patch);
        }

        public double WidthMM
        {
            get { return Patches.Cast<Patch>().Sum(p => p.WidthMM); }
        }

        public int GetPatchIndexInPosition(double dPosMM)
        {
            return GetPatchIndexInPosition(0, dPosMM);
        }

        /// <summary>
        /// Adds widths from iStartIndex onward and returns the first index whose right edge lies
        /// beyond dPosMM, so dPosMM is measured from that start patch's left edge. With widths
        /// 5,5,5 from index 0, a position of 7 gives 1, and exactly 5 also gives 1 because an edge
        /// belongs to the patch that starts there. A position at or past the end gives -1.
        /// </summary>
        public int GetPatchIndexInPosition(int iStartIndex, double dPosMM)
        {
            double dWidthMM = 0;
            for (int i = iStartIndex; i < Patches.Count; i++)
            {
                dWidthMM += ((Patch)Patches[i]).WidthMM;
                if (dWidthMM > dPosMM)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the left edge of iPatchIndex: index 0 gives 0, and an index past the end gives
        /// the full width.
        /// </summary>
        public double GetPatchPositionMM(int iPatchIndex)
        {
            double dWidthMM = 0;
            for (int i = 0; i < System.Math.Min(Patches.Count, iPatchIndex); i++)
            {
                dWidthMM += ((Patch)Patches[i]).WidthMM;
            }
            return dWidthMM;
        }

        /// <summary>
        /// Walks left from the patch before iPatchIndex, summing widths until it meets a BREAK,
        /// whose own width is left out. For A3, BREAK2, C4, D5 and index 3, it adds C's 4, stops at
        /// the break and returns 4.
        /// </summary>
        public double GetPatchPositionFromLastBreakMM(int iPatchIndex)
        {
            double dWidthMM = 0;
            for (int i = System.Math.Min(Patches.Count, iPatchIndex) - 1; i >= 0; i--)
            {
                var patch = (Patch)Patches[i];
                if (patch.Type == EPatchType.BREAK && i != iPatchIndex)
                {
                    break;
                }
                dWidthMM += patch.WidthMM;
            }
            return dWidthMM;
        }

        /// <summary>
        /// Returns the index of the nearest BREAK strictly left of iPatchIndex, or 0 when there is
        /// none, so a break at index 0 and no break at all give the same result.
        /// </summary>
        public int GetFirstBreakPatchOnTheLeftIndex(int iPatchIndex)
        {
            int index = System.Math.Min(Patches.Count, iPatchIndex) - 1;
            for (; index >= 0; index--)
            {
                if (((Patch)Patches[index]).Type == EPatchType.BREAK && index != iPatchIndex)
                {
                    break;
                }
            }

            if (index >= 0)
            {
                return index;
            }
            return 0;
        }

        /// <summary>
        /// Scans right from iPatchIndex, skipping that patch even if it is a BREAK, and returns the
        /// next BREAK's index, or Count when none follows.
        /// </summary>
        public int GetNextBreakPatchOrTheOneOnTheEnd(int iPatchIndex)
        {
            int index = iPatchIndex;
            for (; index < Patches.Count; index++)
            {
                if (((Patch)Patches[index]).Type == EPatchType.BREAK && index != iPatchIndex)
                {
                    break;
                }
            }

            return index;
        }

        public ColorBarSegment GetColorBarSegment(int iFromPatch, int iToPatch)
        {
            var colorBarSegment = new ColorBarSegment();
            for (int i = 0; i < m_Patches.Count; i++)
            {
                if (i >= iFromPatch && i <= iToPatch)
                {
                    colorBarSegment.Add((Patch)m_Patches[i]);
                }
            }
            return colorBarSegment;
        }

        public ColorBarSegment GetColorBarSegmentExceptBreakPatches(int iFromPatch, int iToPatch)
        {
            var colorBarSegment = new ColorBarSegment();
            for (int i = 0; i < m_Patches.Count; i++)
            {
                if (i >= iFromPatch && i <= iToPatch && ((Patch)m_Patches[i]).Type != EPatchType.BREAK)
                {
                    colorBarSegment.Add((Patch)m_Patches[i]);
                }
            }

            return colorBarSegment;
        }

        /// <summary>
        /// Return subset of bar from before (not including) break, and after (not including) break
        /// </summary>
        /// <param name="patchIndex"></param>
        /// <returns></returns>
        public ColorBarSegment GetColorBarSegmentForIndex(int patchIndex)
        {
            // The left bound is the left break itself (or 0), and the right bound is the next
            // break (or Count); the filter drops both breaks. For A,B,BREAK,C,D,BREAK,E and index
            // 3, the bounds are 2 and 5, which gives C,D.
            int firstBreakOnLeft = GetFirstBreakPatchOnTheLeftIndex(patchIndex);
            int nextBreakOnRight = GetNextBreakPatchOrTheOneOnTheEnd(patchIndex);

            return GetColorBarSegmentExceptBreakPatches(firstBreakOnLeft, nextBreakOnRight);
        }

        public System.Collections.Generic.IList<ColorBarSegment> GetColorBarSegments()
        {
            var bar = new ColorBarSegment();
            var bars = new System.Collections.Generic.List<ColorBarSegment>();

            System.Collections.ArrayList arrList = Patches;

            for (int i = 0; i < m_Patches.Count; i++)
            {
                var patch = (Patch)arrList[i];
                // Each BREAK closes the current strip, so a leading break or two adjacent breaks
                // add an empty segment. A trailing break adds none, because the last strip is kept
                // only when it is non-empty. A,BREAK,BREAK,B gives [A], [], [B].
                if (patch.Type == EPatchType.BREAK)
                {
                    bars.Add(bar);
                    bar = new ColorBarSegment();
                }
                else
                {
                    bar.Add(patch);
                }
            }

            if (bar.Count != 0)
            {
                bars.Add(bar);
            }

            return bars;
        }

        /// <summary>
        /// Returns color strip index by patch index.
        /// </summary>
        /// <param name="patchIndex">Current patch index in colobbar segments.</param>
        /// <returns>Color strip index.</returns>
        public int GetColorStripIndexForPatchIndex(int patchIndex)
        {
            int stripIndex = 0;

            // Counts BREAK patches from index 0 up to and including patchIndex. For A,BREAK,C,
            // index 0 gives 0 and indices 1 and 2 both give 1.
            for (int index = 0; index < m_Patches.Count; index++)
            {
                if (((Patch)Patches[index]).Type == EPatchType.BREAK)
                {
                    stripIndex++;
                }
                if (index >= patchIndex)
                {
                    break;
                }
            }

            return stripIndex;
        }

        /// <summary>
        /// Gets the Size in MM of the ColorBarSegment
        /// </summary>
        /// <returns></returns>
        public double GetSizeMM()
        {
            // On an empty list the range is 0 to -1, so the loop never runs and the size is 0.
            return GetSizeMM(0, Patches.Count - 1);
        }

        /// <summary>
        /// Gets the size in MM of the patches from iFromPatch to iToPatch
        /// </summary>
        /// <param name="iFromPatch"></param>
        /// <param name="iToPatch"></param>
        /// <returns></returns>
        public double GetSizeMM(int iFromPatch, int iToPatch)
        {
            double dWidthMM = 0;
            for (int i = iFromPatch; i <= iToPatch; i++)
            {
                dWidthMM += ((Patch)Patches[i]).WidthMM;
            }
            return dWidthMM;
        }

        public double GetSizeMMBeforeFirstBreakPatch()
        {
            if (Patches == null || Patches.Count < 1)
            {
                return 0;
            }
            // Stops at the first BREAK or MAGIC patch, whichever comes first.
            return Patches.Cast<object>().Select(t => (Patch)t).TakeWhile(derPatch => derPatch.Type != EPatchType.BREAK && (derPatch.Type != EPatchType.MAGIC)).Sum(derPatch => derPatch.WidthMM);
        }

        public double GetSizeMMOfSelectedSegment(int selectedPatchIndex)
        {
            if (Patches == null || Patches.Count < 1)
            {
                return 0;
            }
            if (selectedPatchIndex < 0)
            {
                selectedPatchIndex = 0;
            }
            // The range starts at the left break itself, so its width counts, and ends just before
            // the next break or at the last patch. For A3, BREAK2, C4, D5 and index 3, it sums
            // indices 1 to 3 and returns 11.
            return GetSizeMM(GetFirstBreakPatchOnTheLeftIndex(selectedPatchIndex), GetNextBreakPatchOrTheOneOnTheEnd(selectedPatchIndex) - 1);
        }

        public int IsAnyPatchDifferentWidth()
        {
            var derColor = Patches.Cast<Patch>().ToList();

            if (derColor.Count < 1)
            {
                return 0;
            }

            int patchIndex = 0;

            // Compares each patch with the first patch of its own strip, within 0.0001 mm. It
            // returns that patch's 1-based position, counting only non-break patches across all
            // strips; 0 means every strip is uniform. Strips of 5,5 and 4,6 give 4.
            foreach (var barSegment in GetColorBarSegments())
            {
                var patchList = barSegment.Patches.Cast<Patch>().ToList();
                foreach (var patch in patchList)
                {
                    ++patchIndex;
                    if (patch.Type != EPatchType.BREAK && System.Math.Abs(patch.WidthMM - patchList[0].WidthMM) > 0.0001)
                    {
                        return patchIndex;
                    }
                }
            }

            return 0;
        }

        public double FirstPatchWidth
        {
            get
            {
                var derColor = Patches.Cast<Patch>().ToList();

                if (derColor.Count >= 1)
                {
                    return derColor[0].WidthMM;
                }

                return 0;
            }
        }

        public bool DontDrawTheSelectionRectangle { get; set; }

        public double IsAnyPatchTooShort()
        {
            var derColor = Patches.Cast<Patch>().ToList();

            if (derColor.Count >= 1)
            {
                // Returns the width of the first patch narrower than MinimumZoneControlPatchSize,
                // or 0 when there is none.
                return derColor.Where(patch => patch.WidthMM < MinimumZoneControlPatchSize).Select(patch => patch.WidthMM).FirstOrDefault();
            }

            return 0;
        }

        public bool IsAnyColorbarSegmentTooLong(double zcMaxWidth)
        {
            // An empty segment returns before the fields are reset, so they keep the values of an
            // earlier scan.
            if (Patches == null || Patches.Count < 1)
            {
                return false;
            }
            _tooLongSegmentNumber = 0;
            _tooLongFirstPatchIndex = 0;
            double currentSegmentWidth = 0;
            // A BREAK starts a new strip; every other patch advances the 1-based patch count, but
            // MAGIC patches add no width. On the first overflow the fields point at that strip and
            // patch. With A10, BREAK, B8, C8 and a limit of 15, C brings the strip to 16, leaving
            // a patch count of 3 and a break count of 1.
            foreach (Patch patch in Patches.Cast<Patch>())
            {
                if (patch.Type == EPatchType.BREAK)
                {
                    _tooLongSegmentNumber++;
                    currentSegmentWidth = 0;
                }
                else
                {
                    if (patch.Type != EPatchType.MAGIC)
                    {
                        currentSegmentWidth += patch.WidthMM;
                    }
                    _tooLongFirstPatchIndex++;
                    if (currentSegmentWidth > zcMaxWidth)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public int PatchNumberOfFirstPatchPastLengthLimit(double zcMaxWidth)
        {
            return _tooLongFirstPatchIndex;
        }

        public int TooLongSegmentNumber(double zcMaxWidth)
        {
            // Adds 1 so the 0-based break count becomes a 1-based strip number; in the example
            // above this gives 2.
            return _tooLongSegmentNumber + 1;
        }

        public virtual void Reverse()
        {
            m_Patches.Reverse();

            // Now patch numbers are opposite of what they should be, so swap them.
            // This is the simplest implementation of doing that; writing the code
            // to do that directly would require knowing all the patch numbers which
            // would require the caller to iterate over the collection anyway.
            for (var i = 0; i < m_Patches.Count / 2; i++)
            {
                // Swaps mirrored pairs only, so with an odd count the middle patch keeps its
                // number.
                var tmp = ((Patch)m_Patches[i]).PatchNumber;
                ((Patch)m_Patches[i]).PatchNumber = ((Patch)m_Patches[m_Patches.Count - i - 1]).PatchNumber;
                ((Patch)m_Patches[m_Patches.Count - i - 1]).PatchNumber = tmp;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_Patches.GetEnumerator();
        }

        public bool IsPaperPatchPresent()
        {
            return Patches.Cast<Patch>().Any(patch => patch.Type == EPatchType.PAPER);
        }

        public bool IsSolidPatchPresent()
        {
            return Patches.Cast<Patch>().Any(patch => patch.Type == EPatchType.SOLID);
        }

        public double GetWidthOfWidestPatch()
        {
            // Ignores BREAK patches; DefaultIfEmpty makes an empty or break-only segment return 0
            // instead of throwing.
            return Patches.Cast<Patch>().Where(p => p.Type != EPatchType.BREAK).Select(p => p.WidthMM).DefaultIfEmpty().Max();
        }

        public System.Collections.ArrayList GetArrayList()
        {
            // Returns the live list, so changes made through it change this segment.
            return this.Patches;
        }
    }
}
