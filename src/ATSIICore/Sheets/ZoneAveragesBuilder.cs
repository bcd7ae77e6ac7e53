/*
 * ZoneAveragesBuilder is an overridable factory for empty ZoneAverages objects.
 * ZoneAveragesCreator collects per-zone records one at a time, grouping them into one averaged
 * calculation item per color name, group name and attribute. On request it turns all those items
 * into a new ZoneAverages, which it constructs directly rather than through the builder.
 */
using System.Collections.Generic;

namespace ATSIICore.Sheets
{
  #region ZoneAveragesBuilder

  public class ZoneAveragesBuilder
  {
    /// <summary>
    /// Virtual so a subclass can return a different ZoneAverages.
    /// </summary>
    public virtual ZoneAverages CreateZoneAverages()
    {
      return new ZoneAverages();
    }
  }

  #endregion ZoneAveragesBuilder

  #region ZoneAveragesCreator

  public class ZoneAveragesCreator
  {
    /// <summary>
    /// One item per distinct key; items are created on first use and never removed.
    /// </summary>
    private readonly Dictionary<TColorKeyAndEAttribute,AveragedCalculationItem> _colorKeyAndAttributeTypeToAvgCalcItems;

    #region Constructors

    public ZoneAveragesCreator()
    {
      _colorKeyAndAttributeTypeToAvgCalcItems = new Dictionary<TColorKeyAndEAttribute,AveragedCalculationItem>();
    }

    #endregion Constructors
    #region Methods

    /// <summary>
    /// Builds a fresh ZoneAverages from every item collected so far; the creator keeps its items,
    /// so a later call also includes earlier records.
    /// </summary>
    public ZoneAverages CreateZoneAverages()
    {
      ZoneAverages zoneAverages = new ZoneAverages();

      zoneAverages.AddAveragedCalculationItems(_colorKeyAndAttributeTypeToAvgCalcItems.Values);

      return zoneAverages;
    }

    /// <summary>
    /// The item for this color and attribute is created if needed, then receives the actual value
    /// as a calculated event for the zone.
    /// </summary>
    public void AddRecord(int iZoneNumber, EAttributeType attrType, string strColorName, string strColorGroupName, double dActual)
    {
      TColorKeyAndEAttribute key = AddAverageCalculationItemAndGetKey(strColorName, strColorGroupName, attrType);
      if (_colorKeyAndAttributeTypeToAvgCalcItems.ContainsKey(key))
        _colorKeyAndAttributeTypeToAvgCalcItems[key].NewCalculatedZoneEvent(iZoneNumber, new AverageCalculatedValue (dActual));
    }

    private TColorKeyAndEAttribute AddAverageCalculationItemAndGetKey(string strColorName, string strColorGroupName, EAttributeType attrType)
    {
      TColorKeyAndEAttribute colorKeyAndAttbType = new TColorKeyAndEAttribute(
       new ColorKey(strColorName, strColorGroupName), attrType);

      if (!_colorKeyAndAttributeTypeToAvgCalcItems.ContainsKey(colorKeyAndAttbType))
        _colorKeyAndAttributeTypeToAvgCalcItems[colorKeyAndAttbType] =
          new AveragedCalculationItem(colorKeyAndAttbType.AttrType, colorKeyAndAttbType.ColorKey);
      return colorKeyAndAttbType;
    }

    /// <summary>
    /// Like AddRecord but records a null event, so a zone without a value still creates the item
    /// for its key.
    /// </summary>
    public void AddNullRecord(int iZoneNumber, EAttributeType attrType, string strColorName, string strColorGroupName)
    {
      TColorKeyAndEAttribute key = AddAverageCalculationItemAndGetKey(strColorName, strColorGroupName, attrType);
      _colorKeyAndAttributeTypeToAvgCalcItems[key].NewCalculatedNullZoneEvent(iZoneNumber);
    }

    #endregion Methods
  }

  #endregion ZoneAveragesCreator
}
