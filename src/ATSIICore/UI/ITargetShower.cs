/*
 * Pops up a modal editor for each target kind (ink, overprint, three-color overprint, gray balance
 * and paper) and returns that editor's DialogResult, plus a separate error message box. Every
 * popup takes the same three editable attribute-type lists and the supported measurement
 * conditions, which line up with the SetEditableTarTols and target-setting calls on the editor
 * views. Only the ink and paper popups take extra bool options.
 */
using System.Windows.Forms;
using ATSIICore.Targets;

using System;
using System.Collections.Generic;
using AlraLio.ColorEnumerations;

namespace ATSIICore.UI
{
	public interface ITargetShower
    {
        DialogResult PopupTargetInkEditor(TargetInk targetInk, bool bAllowUpdateScan, bool allowSaveAndCreateAnother,
            List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes,
            IList<DeviceMeasurementCondition> supportedMeasurementConditions);
        DialogResult PopupTargetOverprintEditor(TargetOverprint targetOverprint,List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes,
            IList<DeviceMeasurementCondition> supportedMeasurementConditions);
        DialogResult PopupTarget3ColorOverprintEditor(Target3ColorOverprint target3ColorOverprint, List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes,
            IList<DeviceMeasurementCondition> supportedMeasurementConditions);

        DialogResult PopupTargetGrayBalanceEditor(TargetGrayBalance targetGrayBalance, List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes,
            IList<DeviceMeasurementCondition> supportedMeasurementConditions);
        /// <summary>
        /// allowLabChange and allowUpdateScan are adjacent bools, so swapping them at a call site
        /// still compiles. allowLabChange matches the first parameter of
        /// ITargetPaperEditorView.SetEditableTarTols.
        /// </summary>
        DialogResult PopupTargetPaperEditor(TargetPaper targetPaper, bool allowLabChange, bool allowUpdateScan, List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes,
            IList<DeviceMeasurementCondition> supportedMeasurementConditions);    				

        void PopupErrorMessageBox(Exception ex);
    }
}
