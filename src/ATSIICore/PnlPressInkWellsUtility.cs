/*
 * Caches the ink colours of a press's top ink wells and its optional bottom ink wells.
 * ParsePressAndInkWells reads each InkWellsInterface's start location and used count, asks it for
 * the inks at those consecutive locations, and stores the arrays and start numbers. The virtual
 * getters then report these values. Before parsing has run, the getters return null or zero,
 * except the top count, which needs the top array to be set.
 */
using AlraLio.ColorContainer;
using ATSIICore;
using PressInterface;
using ATSIICore.Inks;

namespace ATSIICore
{
    public class PnlPressInkWellsUtility
    {
        protected Press m_Press = null;

        protected InkWellsInterface m_inkWellInterfaceTop = null;
        protected InkWellsInterface m_inkWellInterfaceBottom = null;

        /// <summary>
        /// Filled by ParsePressAndInkWells. The bottom array stays null as long as no bottom
        /// interface has been parsed.
        /// </summary>
        protected IColorContainer[] m_IColorContainerTop = null;
        protected IColorContainer[] m_IColorContainerBottom = null;

        protected int m_iStartInkWellTop = 0;
        protected int m_iStartInkWellBottom = 0;

        public virtual IColorContainer[] GetPressIColorContainerTop()
        {
            return m_IColorContainerTop;
        }
        //-------------------------------------------------------
        public virtual IColorContainer[] GetPressIColorContainerBottom()
        {
            return m_IColorContainerBottom;
        }
        //-------------------------------------------------------
        public virtual int GetPressInkWellAmountTop()
        {
            // Calls the virtual getter, so an override of GetPressIColorContainerTop also changes
            // this count. It expects the top array to be non-null.
            return this.GetPressIColorContainerTop().Length;
        }
        //-------------------------------------------------------
        public virtual int GetPressInkWellAmountBottom()
        {
            IColorContainer[] colorContainerBottom = this.GetPressIColorContainerBottom();
            // A press with no bottom side reports zero bottom wells.
            return (colorContainerBottom == null) ? 0 : colorContainerBottom.Length;
        }
        //-------------------------------------------------------
        public virtual int GetPressStartInkWellNumTop()
        {
            return m_iStartInkWellTop;
        }
        //-------------------------------------------------------
        public virtual int GetPressStartInkWellNumBottom()
        {
            return m_iStartInkWellBottom;
        }
        //-------------------------------------------------------
        private static IColorContainer[] SetupContainer(InkWellsInterface inkWellInterface, int iFirstInkUnitIndex, int iNumOfInkUnit)
        {
            // Requests consecutive locations starting at the first index; for start 3 and count 4
            // it asks for 3, 4, 5 and 6. A count of zero asks for none, and a negative count makes
            // the array allocation throw OverflowException.
            int[] iLocationsToGet = new int[iNumOfInkUnit];

            for (int i = 0; i < iNumOfInkUnit; i++)
            {
                iLocationsToGet[i] = i + iFirstInkUnitIndex;
            }
            return inkWellInterface.GetInks(iLocationsToGet);
        }
        //-------------------------------------------------------
        public virtual void ParsePressAndInkWells(InkWellsInterface inkWellInterfaceTop, InkWellsInterface inkWellInterfaceBottom)
        {
            // The top interface is required: it is dereferenced here without a null check.
            m_iStartInkWellTop = inkWellInterfaceTop.StartLocation;
            m_IColorContainerTop = SetupContainer(inkWellInterfaceTop, inkWellInterfaceTop.StartLocation, inkWellInterfaceTop.NumberOfInkWellUsed);

            m_inkWellInterfaceTop = inkWellInterfaceTop;
            m_inkWellInterfaceBottom = inkWellInterfaceBottom;

            // The bottom side is optional. When it is null, the bottom start number and container
            // keep their earlier values.
            if (inkWellInterfaceBottom != null)
            {
                m_iStartInkWellBottom = inkWellInterfaceBottom.StartLocation;
                m_IColorContainerBottom = SetupContainer(inkWellInterfaceBottom, inkWellInterfaceBottom.StartLocation, inkWellInterfaceBottom.NumberOfInkWellUsed);
            }
        }
        //-------------------------------------------------------
        public virtual InkWellsInterface InkWellInterfaceTop
        {
            get
            {
                return m_inkWellInterfaceTop;
            }
            // Replaces only the stored reference; the cached top colours and start number are not
            // refreshed.
            set
            {
                m_inkWellInterfaceTop = value;
            }
        }
        //-------------------------------------------------------
    }
}
