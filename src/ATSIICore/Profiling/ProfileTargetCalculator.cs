/*
 * Works out how a number of patches is laid out on a profiling target. Patches per row come from
 * target width over patch width, rows per page from maximum height over patch height, and the last
 * row and last page take the remainders. Initialize must run before any member is read, because
 * the sizes are null until then. For example, 100 patches of 3 by 2 on a 50 by 10 target give 16
 * per row, 7 rows, 5 rows per page and 2 pages; page 1 holds 2 rows and 20 patches, and its last
 * row holds 4.
 */
using System;

namespace ATSIICore.Profiling
{
    public class SizeD
    {
        public double Width;
        public double Height;

        public SizeD()
        {
        }
        public SizeD(double width, double height)
        {
            Width = width;
            Height = height;
        }
    }
    public class ProfileTargetCalculator : IProfileTargetCalculator
    {
        private int m_patchCount;
        private SizeD m_targetSize;
        private SizeD m_patchSize;

        /// <summary>
        /// Gets the number of patches per row.
        /// </summary>
        /// <value>The number of patches per row.</value>
        public virtual int NumberOfPatchesPerRow
        {
            get
            {
                // Truncates, so a partial patch at the end of a row is dropped: 50 / 3 gives 16.
                return (int)(m_targetSize.Width / m_patchSize.Width);
            }
        }

        #region IProfileTargetCalculator Members

        public virtual int PageCount
        {
            get
            {
                // Rows per page is truncated the same way before the division, and a partial page
                // rounds up to a whole page.
                return (int)Math.Ceiling((double)RowCount / (int)(m_targetSize.Height / m_patchSize.Height));
            }
        }

        public virtual double PatchWidth
        {
            get { return m_patchSize.Width; }
        }

        public virtual double PatchHeight
        {
            get { return m_patchSize.Height; }
        }

        public int RowCount
        {
            get
            {
                return (int)Math.Ceiling((double)m_patchCount / NumberOfPatchesPerRow);
            }
        }

        public virtual double PageWidth
        {
            get { return m_targetSize.Width; }
        }

        public virtual int PatchCount
        {
            get { return m_patchCount; }
        }

        /// <summary>
        /// The maximum target height becomes the page height. The custom patch size is read only
        /// for the Custom aperture, and an aperture outside these four cases leaves the patch size
        /// at zero.
        /// </summary>
        public virtual void Initialize(int iNumberOfPatchesTotal, eApertureType apertureType, double dTargetLength, double dCustomPatchWidth, double dCustomPatchHeight, int IMaxTargetHeight)
        {
            m_patchCount = iNumberOfPatchesTotal;
            m_targetSize = new SizeD(dTargetLength, IMaxTargetHeight);
            m_patchSize = new SizeD();

            switch (apertureType)
            {
                case eApertureType.Small:
                    m_patchSize.Width = ProfileTargetPatch.DefaultPatchWidthSmall;
                    m_patchSize.Height = ProfileTargetPatch.DefaultPatchHeigthSmall;
                    break;
                case eApertureType.Medium:
                    m_patchSize.Width = ProfileTargetPatch.DefaultPatchWidthMedium;
                    m_patchSize.Height = ProfileTargetPatch.DefaultPatchHeightMedium;
                    break;
                case eApertureType.DP:
                    m_patchSize.Width = ProfileTargetPatch.DefaultPatchWidthDP;
                    m_patchSize.Height = ProfileTargetPatch.DefaultPatchHeightDP;
                    break;
                case eApertureType.Custom:
                    m_patchSize.Width = dCustomPatchWidth;
                    m_patchSize.Height = dCustomPatchHeight;
                    break;
            }
        }

        public virtual int RowsOnPage(int pageIndex)
        {
            // The last page takes the rows left after every earlier page has been filled. When
            // there is more than one page, RowsOnPage(0) is always a full page. pageIndex is not
            // range-checked.
            if (pageIndex == (this.PageCount - 1))
            {
                if (PageCount == 1)
                {
                    return this.RowCount;
                }
                else
                {
                    return (this.RowCount - RowsOnPage(0) * (this.PageCount - 1));
                }
            }
            else
            {
                return (int)(m_targetSize.Height / m_patchSize.Height);
            }
        }

        public virtual int PatchCountOnPage(int pageIndex)
        {
            int rowsOnPage = RowsOnPage(pageIndex);
            // Every row except the last on a page is full. The last row's count comes from
            // PatchCountOnRow, which shortens only the final row of the final page.
            return (NumberOfPatchesPerRow * (rowsOnPage - 1) + PatchCountOnRow(pageIndex, rowsOnPage - 1));
        }

        public virtual int PatchCountOnRow(int pageIndex, int rowIndex)
        {
            if ((pageIndex == (PageCount - 1)) && (rowIndex == RowsOnPage(pageIndex) - 1))
            {
                // A remainder of zero means the final row is full, for example 96 patches at 16
                // per row.
                int minPatchCount = PatchCount % NumberOfPatchesPerRow;
                if (minPatchCount > 0) { return minPatchCount; }
                else { return NumberOfPatchesPerRow; }
            }
            else
            {
                return NumberOfPatchesPerRow;
            }

        }



        #endregion IProfileTargetCalculator Members
    }
}
