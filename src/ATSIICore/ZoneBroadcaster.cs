/*
 * Walks the zones of an IZoneContainer and raises one event per existing zone, carrying its number
 * and measured segments. It then raises one completion event with the sheet index and the min and
 * max printed zones.
 */
using System.Xml.Serialization;

namespace ATSIICore
{
    /// <summary>
    /// 
    /// this class will loop through the zones in an IZoneContainer object.  For each zone
    /// it will invoke a delegate sending out the zone number and mzone
    /// 
    /// </summary>
    public class ZoneBroadcaster
    {
        protected IZoneContainer m_ZoneContainer;
        private int m_iSheetIndex;

        public ZoneBroadcaster(IZoneContainer zones, int iSheetIndex)
        {
            m_ZoneContainer = zones;
            m_iSheetIndex = iSheetIndex;
        }

        public delegate void BroadcastZoneDelegate(int iZoneNumber, ColorBar.MeasuredColorBarSegment[] zone);
        public delegate void BroadcastMeasurementCompleteDelegate(int iSheetIndex, int iMinPrintedZone, int iMaxPrintedZone);
        public event BroadcastZoneDelegate eBroadcastZoneDelegate;
        public event BroadcastMeasurementCompleteDelegate eBroadcastMeasurementCompleteDelegate;
        public void Broadcast()
        {
            // With no container neither event is raised, not even the completion event.
            if (m_ZoneContainer == null)
            {
                return;
            }


            // Zone numbers run from 1 up to GetMaxPrintedZone inclusive, so a max of 5 checks
            // zones 1–5. Numbers below the min printed zone are still checked, and missing zones
            // are skipped.
            for (int i = 0; i < m_ZoneContainer.GetMaxPrintedZone(); i++)
            {
                if (this.eBroadcastZoneDelegate != null && m_ZoneContainer.ZoneExists(i + 1))
                {
                    this.eBroadcastZoneDelegate(i + 1, m_ZoneContainer.GetZone(i + 1));
                }
            }
            if (this.eBroadcastMeasurementCompleteDelegate != null)
            {
                this.eBroadcastMeasurementCompleteDelegate(this.m_iSheetIndex, m_ZoneContainer.GetMinPrintedZone(), m_ZoneContainer.GetMaxPrintedZone());
            }
        }
    }
}
