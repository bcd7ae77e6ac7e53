/*
 * Factory and view contracts for the overprint target editors. One factory builds both the
 * two-color editor and the three-color editor, whose view contract mirrors this one but takes a
 * Target3ColorOverprint. Each view is loaded with its target, the supported conditions and the
 * editable attribute lists, and is then shown modally.
 */
using System.Collections.Generic;
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;

namespace ATSIICore.UI.Targets
{
    public interface ITargetOverprintFactory
    {
        ITargetOverprintEditorView CreateTargetOverprintEditor();
		ITargetThreeColorOverprintView CreateTarget3ColorOverprintEditor();
    }

	public interface ITargetOverprintEditorView : System.Windows.Forms.IWin32Window
	{
		void SetTargetOverprint(TargetOverprint targetOverprint, IList<DeviceMeasurementCondition> supportedMeasurementConditions);
		void SetDensityVisibleControls(bool bIsDensityOnly);
        void SetFilterEditable(bool bEditable);

        void SetEditableTarTols(List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes);
        void SetOKButtonText(string text);
        System.Windows.Forms.DialogResult ShowDialog();
    }
}
