/*
 * Factory and view contracts for the modal gray-balance target editor. Of the editor views, it
 * alone has SetG7VisibleControls and lacks SetFilterEditable. Like the overprint views, it does
 * not extend IKeyCallThrough.
 */
using System.Collections.Generic;
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;

namespace ATSIICore.UI.Targets
{
    public interface ITargetGrayBalanceFactory
    {
        ITargetGrayBalanceView CreateTargetGrayBalanceEditor();
    }

    public interface ITargetGrayBalanceView : System.Windows.Forms.IWin32Window
    {
        void SetTargetGrayBalance(TargetGrayBalance target, IList<DeviceMeasurementCondition> supportedMeasurementConditions);
        void SetDensityVisibleControls(bool bIsDensityOnly);
        void SetG7VisibleControls(bool showG7);
        void SetEditableTarTols(List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes);
        void SetOKButtonText(string text);
        System.Windows.Forms.DialogResult ShowDialog();
    }
}
