/*
 * Rebuilds one sheet's zone averages from the items held by an averaged calculation item holder,
 * using the builder to create the ZoneAverages object. SetSheet must be called first, or updating
 * throws. When the holder returns null, the sheet keeps its previous zone averages; otherwise they
 * are replaced with a new object.
 */
using System;

namespace ATSIICore.Sheets
{
  #region ZoneAveragesUpdater

  public class ZoneAveragesUpdater
    : IZoneAveragesUpdater
  {
    private Sheet m_sheet;
    private readonly AverageCalculatedItemHolder m_averageCalculatedItemHolder;
    private readonly ZoneAveragesBuilder m_zoneAveragesBuilder;

    public ZoneAveragesUpdater(
      AverageCalculatedItemHolder averageCalculatedItemHolder,
      ZoneAveragesBuilder zoneAveragesBuilder)
    {
      m_averageCalculatedItemHolder = averageCalculatedItemHolder;
      m_zoneAveragesBuilder = zoneAveragesBuilder;
    }

    public void SetSheet(Sheet sheet)
    {
      m_sheet = sheet;
    }

    public void UpdateZoneAverages(int iMinPrintedZone, int iMaxPrintedZone)
    {
      if (m_sheet == null)
        throw new ApplicationException("No Sheet was set");

      var averagedCalculationItems = m_averageCalculatedItemHolder.GetAveragedCalculationItems();

      if (averagedCalculationItems != null)
      {
        ZoneAverages zoneAverages = m_zoneAveragesBuilder.CreateZoneAverages();

        zoneAverages.AddAveragedCalculationItems(averagedCalculationItems);

        m_sheet.ZoneAverages = zoneAverages;
      }
    }
  }

  #endregion ZoneAveragesUpdater
}
