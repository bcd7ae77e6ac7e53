using System;
using System.Collections.Generic;
using System.Linq;
using ATSIICore.DefaultSettings;
using ATSIICore.Targets;
using Handheld;
using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
    /// <summary>
    /// Builds default TarTol rows from the default settings, one row per measurement condition for
    /// which the target colour has data.
    /// </summary>
    public class DBTarTolGeneratorUtility
    {
        private readonly IDBDefaultSettingsDataSource _defaultSettingsDS;
        private readonly TarTolTargetCalculator _tttCalc;

        public DBTarTolGeneratorUtility(IDBDefaultSettingsDataSource defaultSettingsDS, TarTolTargetCalculator tttCalc)
        {
            if (defaultSettingsDS == null)
            {
                throw new ArgumentNullException("defaultSettingsDS");
            }
            if (tttCalc == null)
            {
                throw new ArgumentNullException("tttCalc");
            }

            _defaultSettingsDS = defaultSettingsDS;
            _tttCalc = tttCalc;
        }
        
        /// <summary>
        /// Returns an empty list when the colour has data for none of D50_2, M2 or M0, or when
        /// every one of them throws.
        /// </summary>
        public virtual List<TarTolData> GenerateDefaultTarTol(TargetColor tc, EAttributeType attr, TargetColor paperColor, System.Data.SqlClient.SqlTransaction sqltrans)
        {
            if (tc == null)
            {
                throw new ArgumentNullException("tc");
            }

            // Creates Default TarTol Based on MeasCondition needs
            //    in Default Settings for the current EAttributeType
            // Standard Settings may not generate the correct supported ColorTypes
            // or the correct measurement conditions used by the target color so
            // we need to modify values used in standard settings
            
            var colormcc = paperColor != null ? paperColor.ColorimetricMeasurementCondition : tc.ColorimetricMeasurementCondition;
            // As with colormcc, the paper colour's condition wins whenever paperColor is non-null.
            var colordmc = paperColor != null ? paperColor.DensitometricMeasurementCondition : tc.DensitometricMeasurementCondition;
            
            DeviceMeasurementCondition mca = MeasurementConditionUtility.GetMeasurementConditionForAttributeType(attr, colormcc, colordmc);  

            // Get the DefaultTarTolData segregated by MeasurementCondition and use 
            // the one correspondent to target color measurement condition.
            List<TarTolData> dataSourceForSegregation = _defaultSettingsDS.LoadDefaultTargetTolerance(attr, tc.ColorType, sqltrans);

            TarTolData dataSource;
            // The default row for mca is preferred, otherwise the first row is used. An empty
            // default list makes First throw InvalidOperationException.
            if (dataSourceForSegregation.Exists(tt => tt.MeasurementCondition == mca))
            {
                dataSource = dataSourceForSegregation.First(tt => tt.MeasurementCondition == mca);
            }
            else
            {
                dataSource = dataSourceForSegregation.First();
            }

            dataSource.Target = _tttCalc.GetDefaultTarget(tc, attr, paperColor, mca);
            var data = new List<TarTolData>();

            // Generate Default TarTols for evAll because if there is colordata, we may
            // need to insert columns into tar tol db to match color data
            try
            {
                // Each condition is tried on its own, and an exception skips only that condition.
                // Tolerances come from the chosen default row, but the target is recomputed with
                // both condition arguments set to that same condition. The output order is D50_2,
                // M2, M0.
                if (tc.HasColorDataForColorType(DeviceMeasurementCondition.D50_2, tc.ColorType))
                {
                    data.Add(new TarTolData(dataSource.ActionTolerance, dataSource.ControlTolerance, _tttCalc.GetDefaultTarget(tc, attr, paperColor, MeasurementConditionUtility.GetMeasurementConditionForAttributeType(attr, DeviceMeasurementCondition.D50_2, DeviceMeasurementCondition.D50_2)), DeviceMeasurementCondition.D50_2));
                }
            }
            catch { }

            try
            {
                if (tc.HasColorDataForColorType(DeviceMeasurementCondition.M2, tc.ColorType))
                {
                    data.Add(new TarTolData(dataSource.ActionTolerance, dataSource.ControlTolerance, _tttCalc.GetDefaultTarget(tc, attr, paperColor, MeasurementConditionUtility.GetMeasurementConditionForAttributeType(attr, DeviceMeasurementCondition.M2, DeviceMeasurementCondition.M2)), DeviceMeasurementCondition.M2));
                }
            }
            catch { }

            try
            {
                if (tc.HasColorDataForColorType(DeviceMeasurementCondition.M0, tc.ColorType))
                {
                    data.Add(new TarTolData(dataSource.ActionTolerance, dataSource.ControlTolerance, _tttCalc.GetDefaultTarget(tc, attr, paperColor, MeasurementConditionUtility.GetMeasurementConditionForAttributeType(attr, DeviceMeasurementCondition.M0, DeviceMeasurementCondition.M0)), DeviceMeasurementCondition.M0));
                }
            }
            catch { }

            return data;
        }
    }
}
