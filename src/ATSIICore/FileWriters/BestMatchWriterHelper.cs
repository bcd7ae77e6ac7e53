/*
 * Fills PostScan/BestMatchInformation with one Ink element for each occupied, switched-on well in
 * a run of 16 wells starting at the ink wells' StartLocation. Each Ink element holds a Zone
 * element for every best-match record whose color name and group match that ink.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ATSIICore.Inks;
using ATSIICore.Jobs;

namespace ATSIICore.FileWriters
{
    internal class BestMatchWriterHelper
    {
        public static void WriteBestMatchInfo(Job job, XDocument xDoc, List<BestMatchDataForZone> bestMatchDataForZones)
        {
            // The document must already contain PostScan/BestMatchInformation. Nothing here
            // catches a missing element.
            XElement ele = xDoc.Element("PostScan").Element("BestMatchInformation");
            var inkWells = job.GetInkWellsInterface();
            for (int i = inkWells.StartLocation; i < (16 + inkWells.StartLocation); i++)
            {
                WriteBMInkNode(bestMatchDataForZones, inkWells, i, ele);
            }
        }

        private static void WriteBMInkNode(List<BestMatchDataForZone> bestMatchDataForZones, InkWellsInterface inkWells, int i, XElement bestMatchInfoEle)
        {
            var inkCurrent = inkWells.GetInk(i);
            // Empty or switched-off wells are skipped. An active ink with no matching records
            // still gets an Ink element holding only InkName.
            if (inkCurrent != null && inkWells.IsTurnOn(i))
            {
                var inkElement = new XElement("Ink", new XElement("InkName", inkCurrent.InkUniqueName));
                WriteBMZoneNode(bestMatchDataForZones.Where(bm => (bm.ColorName == inkCurrent.GetColorName() && bm.ColorGroupName == inkCurrent.GetColorGroupName())), inkElement);
                bestMatchInfoEle.Add(inkElement);
            }
        }

        private static void WriteBMZoneNode(IEnumerable<BestMatchDataForZone> bestMatchForInk, XElement inkNode)
        {
            foreach (var best in bestMatchForInk)
            {
                var data = new XElement("Zone");
                data.Add(new XElement("ZoneNum", best.ZoneNum));
                data.Add(new XElement("RequiredDensity", best.RequiredDensity));
                data.Add(new XElement("DeltaE", best.DE));
                data.Add(new XElement("NewDeltaE", best.NewDE));
                // PercentChange is fixed to two decimals, while the other zone values use their
                // default string form.
                data.Add(new XElement("PercentChange", best.PercentDensityChange.ToString("f2")));
                inkNode.Add(data);
            }
        }
    }
}
