/*
 * Test tolerance wrapper that fills in missing targets and tolerances on demand. GetTarTol looks
 * the key up in the inherited map and, on a miss, adds an entry with fixed numbers before looking
 * again. Its factory is built with two ToleranceFactor(1.0) values and a fresh RetargetContext.
 */
using System;
using System.Linq;
using Rhino.Mocks;

using ATSIICore.TargetTolerance;
using ColorBar;

using AlraLio.ColorEnumerations;
using ATSIICore.Sheets;

namespace ATSIICore.Jobs
{
    /// <summary>
    /// TarTolsWrapperMock
    /// 
    /// wraps/extends the TarTolsWrapper class, used during unit tests
    /// 
    /// Methods:
    /// GetTarTol(TarTolKey tarTolKey)
    /// 
    /// </summary>
    public class TarTolsWrapperMock : TarTolsWrapper
    {
        public TarTolsWrapperMock(IJobSheetSide ijss, IJobInkWellsTracker jobInkWellsTracker)
            : base(ijss, new TarTolFactory(new ToleranceFactor(1.0), new ToleranceFactor(1.0), new RetargetContext()), jobInkWellsTracker)
        { }
        /// <summary>
        /// GetTarTol(TarTolKey)
        /// </summary>
        protected override TarTol GetTarTol(TarTolKey tarTolKey)
        {
            if (GetTarTolMap().Contains(tarTolKey))
                return (TarTol)GetTarTolMap()[tarTolKey];

            // Delta E attribute kinds (LAB, CMC, CIE94, CIE2000) get one fixed set of numbers and
            // every other attribute gets another. Both calls pass SOLID, 1 and
            // DeviceMeasurementCondition.M0.
            if (tarTolKey.m_attrType == EAttributeType.ATTRIBUTE_DELTAE_LAB ||
                tarTolKey.m_attrType == EAttributeType.ATTRIBUTE_DELTAE_CMC ||
                tarTolKey.m_attrType == EAttributeType.ATTRIBUTE_DELTAE_CIE94 ||
                tarTolKey.m_attrType == EAttributeType.ATTRIBUTE_DELTAE_CIE2000)
            {
                AddTarTol(tarTolKey, 0.0, 1.0, 3.0, true, GetTarTolMap(), ColorBar.EPatchType.SOLID, 1, DeviceMeasurementCondition.M0);
            }
            else
            {
                AddTarTol(tarTolKey, 1.0, 0.5, 0.75, true, GetTarTolMap(), ColorBar.EPatchType.SOLID, 1, DeviceMeasurementCondition.M0);
            }
            // The recursive call takes the lookup branch on its second pass, since AddTarTol was
            // given this same key and map.
            return GetTarTol(tarTolKey);
        }
    }
}
