/*
 * Opens modal editor dialogs for ink, paper, gray balance, two-color overprint and three-color
 * overprint targets. Each Popup method has a factory create a view, then gives it the target and
 * the supported measurement conditions. It sets which target and tolerance attributes may be
 * edited and which controls are visible, shows the dialog and returns its result. Only the ink and
 * paper editors can take handheld measurements: when the caller allows it, a listener is
 * registered before the dialog opens and removed after it closes. The OK button reads Save only
 * when the shower was built for editors and at least one attribute list is non-empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ATSIICore.Targets;
using ATSIICore.UI.Targets;
using GenericGUI;
using Handheld;
using ATSIICore.Util;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using AlraLio.Utility.Logging;
using AlraLio.Utility.Threading;

namespace ATSIICore.UI
{
    public class TargetShower : Shower, ITargetShower
    {
        /// <summary>
        /// Set once at construction. It gates filter editing, the Save caption and the ink editor's
        /// save-and-create-another button.
        /// </summary>
        private readonly bool _isMadeForEditors;
        /// <summary>
        /// The parent control, used to run handheld callbacks on the thread that created it.
        /// </summary>
        private readonly ISynchronizeInvoke _syncInvoke;

        /// <summary>
        /// The ink and paper views are kept in fields, unlike the other editors, because the
        /// handheld callbacks must reach the open view.
        /// </summary>
        private ITargetInkEditorView _targetInkEditorView;
        private ITargetPaperEditorView _targetPaperEditorView;
        private readonly ITargetInkEditorFactory _targetInkEditorViewFactory;
        private readonly ITargetPaperEditorFactory _targetPaperEditorViewFactory;
        private readonly ITargetOverprintFactory _targetOverprintViewFactory;
        private readonly ITargetGrayBalanceFactory _targetGrayBalanceFactory;
        private readonly IHandheldEventHelper _handheldEventHelper;
        private readonly InstrumentOptions _instrumentOptions;
        private readonly ICurrentSystemCalSpaceType _currentSystemCalSpaceHolder;
        private readonly ICurrentMeasurementConditionHolder _currentMeasurementConditionHolder;
        private readonly ATS2IniFile _ats2INIFile;
        /// <summary>
        /// Copied from the ink editor after its dialog closes. The other editors leave it
        /// unchanged.
        /// </summary>
        protected bool ShouldCreateAnotherTargetNext;

        public TargetShower(Control parent, bool bMadeForEditors, ITargetInkEditorFactory targetInkEditorViewFactory, ITargetPaperEditorFactory targetPaperEditorViewFactory, ITargetOverprintFactory targetOverprintViewFactory, ITargetGrayBalanceFactory targetGrayBalanceFactory, IHandheldEventHelper handheldEventHelper, InstrumentOptions instrumentOptions, ICurrentSystemCalSpaceType currentSystemCalSpaceHolder, ICurrentMeasurementConditionHolder currentMeasurementConditionHolder, ATS2IniFile ats2INIFile) : base(parent)
        {
            _syncInvoke = parent;
            _isMadeForEditors = bMadeForEditors;
            _targetInkEditorViewFactory = targetInkEditorViewFactory;
            _targetPaperEditorViewFactory = targetPaperEditorViewFactory;
            _targetOverprintViewFactory = targetOverprintViewFactory;
            _targetGrayBalanceFactory = targetGrayBalanceFactory;
            _handheldEventHelper = handheldEventHelper;
            _instrumentOptions = instrumentOptions;
            _currentSystemCalSpaceHolder = currentSystemCalSpaceHolder;
            _ats2INIFile = ats2INIFile;
            _currentMeasurementConditionHolder = currentMeasurementConditionHolder;
        }

        #region ITargetShower Members

        public virtual DialogResult PopupTargetInkEditor(TargetInk targetInk, bool bAllowUpdateScan, bool allowSaveAndCreateAnother, List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes, IList<DeviceMeasurementCondition> supportedMeasurementConditions)
        {
            // A fresh view is created on each call, and it replaces the field that
            // OnHandheldInkEvent uses. It must therefore be assigned before the listener is
            // configured.
            _targetInkEditorView = _targetInkEditorViewFactory.CreateDlgTargetInkEditor(this);

            _targetInkEditorView.SetTargetInk(targetInk, supportedMeasurementConditions);
            _targetInkEditorView.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);

            var anythingEditable = IsAnythingEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            _targetInkEditorView.SetFilterEditable(_isMadeForEditors);
            // The button appears only when the shower is built for editors and the caller also
            // allows it.
            _targetInkEditorView.SetSaveAndCreateAnotherVisible(_isMadeForEditors && allowSaveAndCreateAnother);
            // For example, a shower built for editors whose three lists are all empty still shows
            // OK rather than Save.
            _targetInkEditorView.SetOKButtonText(GetOKButtonText(_isMadeForEditors && anythingEditable));
         
            // Registers OnHandheldInkEvent and OnHandheldErrorEvent. The same handler is removed
            // after the dialog closes, so the two calls must stay paired.
            if (bAllowUpdateScan)
            {
                _handheldEventHelper.ConfigureHandheldListener(OnHandheldInkEvent, OnHandheldErrorEvent,
                                                               _targetInkEditorView, _targetInkEditorView,
                                                               _instrumentOptions,
                                                               _currentSystemCalSpaceHolder, _currentMeasurementConditionHolder, _ats2INIFile);
            }

            _targetInkEditorView.SetDensityVisibleControls(ApplicationOptions.IsDensityOnly());

            // Blocks until the user closes the dialog. Handheld data can arrive and update the
            // view while it is open.
            var result = _targetInkEditorView.ShowDialog();

            // Read after the dialog closes, whatever its result, so the caller can decide whether
            // to create another target.
            ShouldCreateAnotherTargetNext = _targetInkEditorView.CreateAnotherTargetNext;

            // Removes the listener so later scans no longer reach the closed view.
            if (bAllowUpdateScan)
            {
                _handheldEventHelper.RemoveHandheldListener(OnHandheldInkEvent);
            }

            return result;
        }

        public virtual DialogResult PopupTargetPaperEditor(TargetPaper targetPaper, bool allowLabChange, bool allowUpdateScan, List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes, IList<DeviceMeasurementCondition> supportedMeasurementConditions)
        {
            // The paper editor is created without the shower as an argument, unlike the ink
            // editor.
            _targetPaperEditorView = _targetPaperEditorViewFactory.CreateDlgTargetPaperEditor();

            _targetPaperEditorView.SetTargetPaper(targetPaper, supportedMeasurementConditions);
            // Besides the three attribute lists, the paper editor also takes a separate flag for
            // whether Lab values may be changed.
            _targetPaperEditorView.SetEditableTarTols(allowLabChange, editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);

            _targetPaperEditorView.SetFilterEditable(_isMadeForEditors);

            var anythingEditable = IsAnythingEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            _targetPaperEditorView.SetOKButtonText(GetOKButtonText(_isMadeForEditors && anythingEditable));

            if (allowUpdateScan)
            {
                _handheldEventHelper.ConfigureHandheldListener(OnHandheldPaperEvent, OnHandheldErrorEvent,
                                                               _targetPaperEditorView, _targetPaperEditorView,
                                                               _instrumentOptions,
                                                               _currentSystemCalSpaceHolder, _currentMeasurementConditionHolder, _ats2INIFile);
            }
            _targetPaperEditorView.SetDensityVisibleControls(ApplicationOptions.IsDensityOnly());

            var result = _targetPaperEditorView.ShowDialog();
            if (allowUpdateScan)
            {
                // Removes the same handler that was registered above, so the paper view stops
                // receiving scans once closed.
                _handheldEventHelper.RemoveHandheldListener(OnHandheldPaperEvent);
            }

            return result;
        }

        public virtual DialogResult PopupTargetGrayBalanceEditor(TargetGrayBalance targetGrayBalance, List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes, IList<DeviceMeasurementCondition> supportedMeasurementConditions)
        {
            var targetGrayBalanceView = _targetGrayBalanceFactory.CreateTargetGrayBalanceEditor();

            targetGrayBalanceView.SetTargetGrayBalance(targetGrayBalance, supportedMeasurementConditions);
            // The G7 controls are shown only when the target colour's standard type is G7.
            targetGrayBalanceView.SetG7VisibleControls(targetGrayBalance.TargetColor.StandardType == EStandardType.G7);
            // The gray balance editor gets no handheld listener and no filter-editable setting.
            targetGrayBalanceView.SetDensityVisibleControls(ApplicationOptions.IsDensityOnly());

            var anythingEditable = IsAnythingEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            targetGrayBalanceView.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            targetGrayBalanceView.SetOKButtonText(GetOKButtonText(_isMadeForEditors && anythingEditable));

            return targetGrayBalanceView.ShowDialog();
        }

        public virtual DialogResult PopupTargetOverprintEditor(TargetOverprint targetOverprint, List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes, IList<DeviceMeasurementCondition> supportedMeasurementConditions)
        {
            var targetOverprintView = _targetOverprintViewFactory.CreateTargetOverprintEditor();

            targetOverprintView.SetTargetOverprint(targetOverprint, supportedMeasurementConditions);
            targetOverprintView.SetDensityVisibleControls(ApplicationOptions.IsDensityOnly());
            targetOverprintView.SetFilterEditable(_isMadeForEditors);

            var anythingEditable = IsAnythingEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            targetOverprintView.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            // Applies the same Save/OK rule as the other editors, with the operands in the other
            // order.
            targetOverprintView.SetOKButtonText(GetOKButtonText(anythingEditable && _isMadeForEditors));

            return targetOverprintView.ShowDialog();
        }

        public virtual DialogResult PopupTarget3ColorOverprintEditor(Target3ColorOverprint target3ColorOverprint, List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes, IList<DeviceMeasurementCondition> supportedMeasurementConditions)
        {
            // The three-color editor comes from the same factory as the two-color one.
            var target3ColorOverprintView = _targetOverprintViewFactory.CreateTarget3ColorOverprintEditor();

            target3ColorOverprintView.SetTarget3ColorOverprint(target3ColorOverprint, supportedMeasurementConditions);
            target3ColorOverprintView.SetDensityVisibleControls(ApplicationOptions.IsDensityOnly());
            target3ColorOverprintView.SetFilterEditable(_isMadeForEditors);

            var anythingEditable = IsAnythingEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            target3ColorOverprintView.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            target3ColorOverprintView.SetOKButtonText(GetOKButtonText(anythingEditable && _isMadeForEditors));

            var result = target3ColorOverprintView.ShowDialog();

            return result;
        }

        #endregion ITargetShower Members

        /// <summary>
        /// Called by the handheld helper. It passes the scanned data to the paper view through
        /// ExecuteOnCreateThread on the parent control, then returns true.
        /// </summary>
        private bool OnHandheldPaperEvent(EventHandheld e)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(_syncInvoke,
                                                           () => _targetPaperEditorView.
                                                                   UpdateTargetFromHandheldData(e.Data));
            return true;
        }

        /// <summary>
        /// Returns true when any of the three lists has an entry. For example, counts of 0, 0 and 2
        /// give true, and all zero gives false. The lists must be non-null.
        /// </summary>
        private bool IsAnythingEditable(ICollection<EAttributeType> targetTypes, ICollection<EAttributeType> actionToleranceTypes, ICollection<EAttributeType> controlToleranceTypes)
        {
            return targetTypes.Count > 0 || actionToleranceTypes.Count > 0 || controlToleranceTypes.Count > 0;
        }

        /// <summary>
        /// The argument is the combined condition the callers compute (built for editors and
        /// something editable), not the editors flag alone.
        /// </summary>
        private static string GetOKButtonText(bool madeForEditors)
        {
            return madeForEditors ? ResourceBundleATSIICore.GetResourceBundle().GetString("SAVE") : ResourceBundleATSIICore.GetResourceBundle().GetString("OK");
        }

        /// <summary>
        /// Same as the paper handler, but the scanned data goes to the ink view stored by
        /// PopupTargetInkEditor.
        /// </summary>
        private bool OnHandheldInkEvent(EventHandheld e)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(_syncInvoke,
                                                          () => _targetInkEditorView.UpdateTargetFromHandheldData(e.Data));
            return true;
        }

        /// <summary>
        /// Logs the handheld error and shows its message in a titled message box, both on the
        /// parent control's thread.
        /// </summary>
        private void OnHandheldErrorEvent(Exception handheldError)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(_syncInvoke, () =>
            {                
                AlraLio.Utility.Logging.ATSIIScanLogger.LogException(handheldError);

                PopupMessageBoxWithTitle(handheldError.Message,
                                         ResourceBundleATSIICore.GetResourceBundle().GetString("HandheldMeasurementError"));

            });        
        }
    }
}
