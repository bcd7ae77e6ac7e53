/*
 * Loads one target's details together with print-contrast validation and the separate
 * colorMeasCond and densMeasCond conditions; edit requests and G7 imports surface as events.
 */
using AlraLio.ColorEnumerations;
using AlraLio.UI;

namespace ATSIICore.UI
{
	public interface ITarTolDetailsController
    {
        event ModifyTarget eModifyTarget;
        event ModifiedTarget eModifiedSelectedTarget;
        event ImportG7Tolerances eImportG7Tolerances;
        void LoadTarTolDetails(ATSIICore.Targets.Target target,IValidPrintContrast validPrintContrast, DeviceMeasurementCondition colorMeasCond, DeviceMeasurementCondition densMeasCond);
    }
}
