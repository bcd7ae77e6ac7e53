using ATSIICore.Targets;
using ATSIICore.DefaultSettings;
using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
    /// <summary>
    /// Interface for calculating target values 
    /// </summary>
    public interface ITarTolTargetCalculator
    {
        /// <summary> fills a full target with sane default target values when targettype is not given yet</summary>
        void UpdateTargetWithDefaultValuesWithDefaultPaper(Target target);

        /// <summary> fills a full target with sane default target values </summary>
        void UpdateTargetWithDefaultValues(Target target, TargetColor paperColor);

        /// <summary>
        /// updates a full target with sane default target values, if not already set. The values from other sources have priority
        /// </summary>
        /// <param name="target">The target to be updated</param>
        /// <param name="paperColor">The paper color to use</param>
        /// <param name="defaultSettingsDs">The defaultSettingDataSource to retrieve the tarolranz from</param>
        void UpdateTargetWithDefaultValuesAndTarTols(Target target, TargetColor paperColor, IDefaultSettingsDataSource defaultSettingsDs);

        /// <summary>
        /// Gets the correct target default value given a attribye type
        /// </summary>
        double GetDefaultTarget(TargetColor tc, EAttributeType attr, TargetColor paperColor, DeviceMeasurementCondition measCondition);
    }
}
