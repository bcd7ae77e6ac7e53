/*
 * Fills PostScan/SCTVInformation with one Ink element for each occupied, switched-on well among
 * the 16 starting at StartLocation. It gives each ink a Zone element for every CTV record whose
 * color name and group match that ink.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ATSIICore.Inks;
using ATSIICore.Jobs;

namespace ATSIICore.FileWriters
{
    internal class CTVWriterHelper
    {
        public static void WriteCTVInfo(Job job, XDocument xDoc, List<CTVDataForZone> ctvDataForZones)
        {
            XElement ele = xDoc.Element("PostScan").Element("SCTVInformation");
            var inkWells = job.GetInkWellsInterface();
            for (int i = inkWells.StartLocation; i < (16 + inkWells.StartLocation); i++)
            {
                WriteCTVInkNode(ctvDataForZones, inkWells, i, ele);
            }
        }

        private static void WriteCTVInkNode(List<CTVDataForZone> ctvDataForZones, InkWellsInterface inkWells, int i, XElement ctvInfoEle)
        {
            var inkCurrent = inkWells.GetInk(i);
            // A well counts only if it holds an ink and is turned on. Matched inks with no records
            // still get an Ink element with just InkName.
            if (inkCurrent != null && inkWells.IsTurnOn(i))
            {
                var inkElement = new XElement("Ink", new XElement("InkName", inkCurrent.InkUniqueName));
                WriteCTVZoneNode(ctvDataForZones.Where(ctv => (ctv.ColorName == inkCurrent.GetColorName() && ctv.ColorGroupName == inkCurrent.GetColorGroupName())), inkElement);
                ctvInfoEle.Add(inkElement);
            }
        }

        private static void WriteCTVZoneNode(IEnumerable<CTVDataForZone> ctvForInk, XElement inkNode)
        {
            foreach (var ctv in ctvForInk)
            {
                var data = new XElement("Zone");
                data.Add(new XElement("ZoneNum", ctv.ZoneNum));
                data.Add(new XElement("TintPercent", ctv.TintPercent));
                // The SCTV value is written with two decimals in the current culture.
                data.Add(new XElement("SCTV", ctv.CTV.ToString("f2")));
                inkNode.Add(data);
            }
        }
    }
}
