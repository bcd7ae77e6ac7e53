/*
 * View contract for the modal three-color overprint editor, which ITargetOverprintFactory creates.
 * It has the same members as ITargetOverprintEditorView except for the target type, though its
 * parameter keeps the name targetOverprint.
 */
using System.Collections.Generic;
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;

namespace ATSIICore.UI.Targets
{
    public interface ITargetThreeColorOverprintView : System.Windows.Forms.IWin32Window
    {
        void SetTarget3ColorOverprint(Target3ColorOverprint targetOverprint, IList<DeviceMeasurementCondition> supportedMeasurementConditions);
        void SetDensityVisibleControls(bool bIsDensityOnly);
        void SetFilterEditable(bool bEditable);

        void SetEditableTarTols(List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes);
        void SetOKButtonText(string text);
        System.Windows.Forms.DialogResult ShowDialog();
    }
}
