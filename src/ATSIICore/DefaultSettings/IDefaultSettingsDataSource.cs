/*
 * Loads and stores application-wide defaults. These cover tint percentages, gray balance
 * percentages for each gray balance type, target tolerances for each attribute and patch type, and
 * the default delta E calculation.
 */
using System.Collections.Generic;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;
using AlraLio.ColorEnumerations;

namespace ATSIICore.DefaultSettings {
    public interface IDefaultSettingsDataSource {
        int[] LoadDefaultTintPercents();

        void StoreDefaultTintPercents(int[] arrPercents);

        GrayBalanceTintValues LoadDefaultGrayBalancePercents(EGrayBalanceType eGrayBalanceType);
        void StoreDefaultGrayBalancePercents(GrayBalanceTintValues tGrayBalanceTintValues, EGrayBalanceType eGrayBalanceType);

        List<TarTolData> LoadDefaultTargetTolerance(EAttributeType eAttributeType, ColorBar.EPatchType ePatchType);
        /// <summary>
        /// Returns one tolerance for a single measurement condition instead of a list.
        /// </summary>
        TarTolData LoadDefaultTargetTolerance(EAttributeType eAttributeType, ColorBar.EPatchType ePatchType, DeviceMeasurementCondition mc);
        /// <summary>
        /// Limits the load to the measurement conditions passed in.
        /// </summary>
        List<TarTolData> LoadDefaultTargetToleranceList(EAttributeType eAttributeType, ColorBar.EPatchType ePatchType, IList<DeviceMeasurementCondition> availableMeasConds);
        void StoreDefaultTargetTolerance(TarTolData tarTolData, EAttributeType eAttributeType, ColorBar.EPatchType ePatchType);

        EDeltaECalculation DefaultDeltaECalculation { get; set; }
    }
}
