/*
 * Immutable holder for one patch row of a CBR log, filled once through the constructor and exposed
 * through read-only properties; CBRLogInputStream builds one for each accepted line. Nothing is
 * validated here, so values are whatever the parser produced, including PatchType MAX for an
 * unrecognized patch string.
 */
using System;

using AlraLio.ColorEnumerations;
using ColorStructs = AlraLio.ColorEnumerations.ColorStructs;

namespace ATSIICore.CBRLog
{
    public class CBRLogRecord
    {
        private int m_iPatchNumber;
        private double m_dStartPos;
        private double m_dMeasuredWidth;
        private double m_dExpectedWidth;
        private ColorBar.EPatchType m_ePatchType;
        /// <summary>
        /// Enabled and Valid come from integer log columns where any nonzero value means true.
        /// </summary>
        private bool m_bEnabled;
        private bool m_bValid;
        private ColorStructs.CIELCHCOORD m_lchExpected;
        private ColorStructs.CIELCHCOORD m_lchMeasured;

        public int PatchNumber
        {
            get { return m_iPatchNumber; }
        }

        public double StartPos
        {
            get { return m_dStartPos; }
        }

        public double MeasuredWidth
        {
            get { return m_dMeasuredWidth; }
        }

        public double ExpectedWidth
        {
            get { return m_dExpectedWidth; }
        }

        public ColorBar.EPatchType PatchType
        {
            get { return m_ePatchType; }
        }

        public Boolean Enabled
        {
            get { return m_bEnabled; }
        }

        public Boolean Valid
        {
            get { return m_bValid; }
        }

        public ColorStructs.CIELCHCOORD LChExpected
        {
            get { return m_lchExpected; }
        }

        public ColorStructs.CIELCHCOORD LChMeasured
        {
            get { return m_lchMeasured; }
        }

        /// <summary>
        /// Arguments map one-to-one onto fields in log column order: patch number, start position,
        /// measured width, expected width, patch type, enabled, valid, then expected and measured
        /// colour.
        /// </summary>
        public CBRLogRecord(
            int iPatchNumber,
            double dStartPos,
            double dMeasuredWidth,
            double dExpectedWidth,
            ColorBar.EPatchType ePatchType,
            Boolean bEnabled,
            Boolean bValid,
            ColorStructs.CIELCHCOORD lchExpected,
            ColorStructs.CIELCHCOORD lchMeasured
            )
        {
            m_iPatchNumber = iPatchNumber;
            m_dStartPos = dStartPos;
            m_dMeasuredWidth = dMeasuredWidth;
            m_dExpectedWidth = dExpectedWidth;
            m_ePatchType = ePatchType;
            m_bEnabled = bEnabled;
            m_bValid = bValid;
            m_lchExpected = lchExpected;
            m_lchMeasured = lchMeasured;
        }
    }
}
