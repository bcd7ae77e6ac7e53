/*
 * Factory and view contracts for the modal paper target editor. Unlike the ink editor, the factory
 * takes no arguments and SetTargetPaper always needs the supported measurement conditions.
 * SetEditableTarTols also takes an allowLabChange flag ahead of the three attribute-type lists.
 */
using System.Collections.Generic;
using Handheld;
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;
using AlraLio.UI.Scalable.Form;

namespace ATSIICore.UI
{
	public interface ITargetPaperEditorFactory
    {
        ITargetPaperEditorView CreateDlgTargetPaperEditor();
    }

    public interface ITargetPaperEditorView : System.Windows.Forms.IWin32Window, IKeyCallThrough
    {
        void SetTargetPaper(TargetPaper targetPaper, IList<DeviceMeasurementCondition> supportedMeasurementConditions);
        void SetFilterEditable(bool bEditable);
        void SetDensityVisibleControls(bool bIsDensityOnly);

        void UpdateTargetFromHandheldData(IList<HandheldData> handheldData);
        void SetOKButtonText(string text);
        System.Windows.Forms.DialogResult ShowDialog();

        void SetEditableTarTols(bool allowLabChange, List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes);
    }
}
