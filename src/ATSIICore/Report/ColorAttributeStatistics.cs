/*
 * Plain data holder for the summary of one color and one attribute. It identifies the color by
 * group, color name and number, attribute type and whether OK-sheet values apply, then holds
 * counts, tolerance, target, measured and delta figures and mean Lab values. It has no methods;
 * all fields are public and filled by whoever computes the statistics.
 */
using System;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using ATSIICore.Sheets;
using AlraLio.ColorLibIII;

namespace ATSIICore.Report
{
    #region ColorAttributeStatistics

    /// <summary>
    /// Color Attribute Statistics
    /// </summary>
    public class ColorAttributeStatistics
    {
        #region Variables

        public string groupName;
        public string colorName;
        public Int32 colorNumber;
        public EAttributeType attributeType;
        public bool usesOKSheet;
        public Int32 totalCount;
        public Int32 failCount;
        public double tolerance;
        public double meanTarget;
        public double maxMeasured;
        public double meanMeasured;
        public double meanDelta;
        public double maxDelta;

        public double meanDE;
        public double meanDL;
        public double meanDCH;

        /// <summary>
        /// Starts at 1000.0 rather than at zero like the other numeric fields.
        /// </summary>
        public double minMeasured = 1000.0;

        /// <summary>
        /// Both Lab means start at (0, 0, 0).
        /// </summary>
        public AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD meanMeasuredLab = new AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD(0.0, 0.0, 0.0);
        public AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD meanTargetLab = new AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD(0.0, 0.0, 0.0);

        #endregion Variables
    }

    #endregion ColorAttributeStatistics
}
