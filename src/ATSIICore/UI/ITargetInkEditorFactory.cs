/*
 * Factory and view contracts for the modal ink target editor. The factory builds the view from a
 * GenericGUI.Shower. The view takes the TargetInk, field visibility switches, editable attribute
 * lists and OK button text, and is shown modally through ShowDialog, which returns a DialogResult.
 */
using System.Collections.Generic;
using Handheld;
using ATSIICore;
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;
using AlraLio.UI.Scalable.Form;

namespace ATSIICore.UI
{
	public interface ITargetInkEditorFactory
    {
        ITargetInkEditorView CreateDlgTargetInkEditor(GenericGUI.Shower shower);
    }

    public interface ITargetInkEditorView : System.Windows.Forms.IWin32Window, IKeyCallThrough
    {
        void SetTargetInk(TargetInk targetInk);
        void SetTargetInk(TargetInk targetInk, IList<DeviceMeasurementCondition> supportedMeasurementConditions);
        void SetDensityVisibleControls(bool bIsDensityOnly);
        void SetFilterEditable(bool bEditable);
        void SetSaveAndCreateAnotherVisible(bool visible);
        void UpdateTargetFromHandheldData(IList<HandheldData> handheldDatas);
        void SetOKButtonText(string text);
        System.Windows.Forms.DialogResult ShowDialog();

        bool CreateAnotherTargetNext { get; }

        /// <summary>
        /// Takes three separate lists: the attribute types editable as target values, as action
        /// tolerances and as control tolerances.
        /// </summary>
        void SetEditableTarTols(List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes);
    }
}
