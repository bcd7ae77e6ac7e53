/*
 * Stores averaged values per zone as a two-level map from zone number to a map of color key and
 * attribute to value. Items are spread into it zone by zone. Readers check a zone with
 * HasZoneNumber before fetching its map, because the fetch throws for a missing zone. The class is
 * marked serializable, hence the typed dictionaries.
 */
using System;
using System.Collections.Generic;

namespace ATSIICore.Sheets
{
  #region ZoneAverages

  [Serializable]

  public class ZoneAverages
  {
    // Don't use Hashtable since the serialization of the hashtable doesn't work.
    // It doesn't Write out the key/valued pairs in the serialization
    readonly IDictionary<int, IDictionary<TColorKeyAndEAttribute, AverageCalculatedValue>> _zonesToHash;

    #region Constructors

    public ZoneAverages()
    {
      _zonesToHash = new Dictionary<int, IDictionary<TColorKeyAndEAttribute, AverageCalculatedValue>>();
    }

    #endregion Constructors

    #region Method
    
    public virtual void AddAveragedCalculationItems(ICollection<AveragedCalculationItem> averagedCalculationItems)
    {
      if (averagedCalculationItems == null)
        throw new ArgumentNullException("averagedCalculationItems");
      foreach (AveragedCalculationItem item in averagedCalculationItems)
      {
        AddAveragedCalculationItem(item);
      }
    }

    /// <summary>
    /// For each zone in the item's map, the zone entry is created if needed and the value is stored
    /// under the item's key. A later item with the same key overwrites that zone's value, and an
    /// item whose map has no zones adds nothing.
    /// </summary>
    public void AddAveragedCalculationItem(AveragedCalculationItem item)
    {
      if (item == null)
        throw new ArgumentNullException("item");

      TColorKeyAndEAttribute key = new TColorKeyAndEAttribute(item.ColorKey , item.EAttributeType );
      var zoneToAttributeMap = item.ZoneToAttributeMap;
      foreach (var i in zoneToAttributeMap.Keys)
      {
        if (!_zonesToHash.ContainsKey(i))
          _zonesToHash[i] = new Dictionary<TColorKeyAndEAttribute, AverageCalculatedValue>();
        _zonesToHash[i][key] = zoneToAttributeMap[i];
      }
    }

    /// <summary>
    /// Returns the stored inner dictionary, not a copy, so changes made through it affect this
    /// object.
    /// </summary>
    public virtual IDictionary<TColorKeyAndEAttribute, AverageCalculatedValue> GetHashtableForZoneNumber(int iZoneNumber)
    {
      if( !_zonesToHash.ContainsKey(iZoneNumber))
        throw new ApplicationException("Zone number not present.");
      return _zonesToHash[iZoneNumber];
    }

    public virtual bool HasZoneNumber(int iZoneNumber)
    {
      return _zonesToHash.ContainsKey(iZoneNumber);
    }

    /// <summary>
    /// Sums entries over all zones; for example, two zones holding 3 and 2 entries give 5, and a
    /// key present in several zones counts once per zone.
    /// </summary>
    public int Count
    {
      get
      {
        int totalCount = 0;
        foreach (var zoneHash1 in _zonesToHash.Values)
        {
          totalCount += zoneHash1.Count;
        }
        return totalCount;
      }
    }


    #endregion Method
  }

  #endregion ZoneAverages
}
