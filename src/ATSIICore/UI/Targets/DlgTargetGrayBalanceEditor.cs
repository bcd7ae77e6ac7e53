/*
 * Lets the gray balance panel edit the TarTolData entries of the target in place. Before the
 * target reaches the panel, the dialog snapshots the target, action and control values of every
 * entry in the target's ten tar/tol lists. When the dialog closes, those values are written back
 * unless DialogResult is OK. SetTargetGrayBalance must therefore be called before the dialog is
 * shown, and a second call takes a new snapshot.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;
using AlraLio.ColorEnumerations;
using AlraLio.UI;
using AlraLio.UI.TigerStudio;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.Utility;

namespace ATSIICore.UI.Targets
{
    /// <summary>
    /// Dialog editing the targets and tolerances of a gray balance target in the gray balance editor panel.
    /// The panel edits the target's values directly; OK keeps them, closing the dialog otherwise puts back
    /// the values the target had when it was set.
    /// </summary>
    public class DlgTargetGrayBalanceEditor : FrmTemplate, ITargetGrayBalanceView
    {
        private PnlGrayBalanceEditor _pnlGrayBalanceEditor;
        private BtnActionHighlighted _btnOK;
        private TargetGrayBalance _targetGrayBalance;
        /// <summary>
        /// Each entry pairs a TarTolData object with its values in the order target, action,
        /// control. RestoreOriginalValues reads them back in that same order.
        /// </summary>
        private readonly List<KeyValuePair<TarTolData, double[]>> _originalValues = new List<KeyValuePair<TarTolData, double[]>>();

        #region Constructors
        public DlgTargetGrayBalanceEditor()
        {
            InitializeComponent();

            AdjustFormToUsersResolution();
        }
        #endregion Constructors

        #region ITargetGrayBalanceView
        public void SetTargetGrayBalance(TargetGrayBalance target, IList<DeviceMeasurementCondition> supportedMeasurementConditions)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            _targetGrayBalance = target;
            // The snapshot is taken before the panel gets the target, so it holds the values from
            // before any edit.
            KeepOriginalValues();
            Text = target.TargetColor.ColorName;
            _pnlGrayBalanceEditor.SetTargetInk(target, supportedMeasurementConditions);
        }

        public void SetDensityVisibleControls(bool bIsDensityOnly)
        {
            _pnlGrayBalanceEditor.SetDensityVisibleControls(bIsDensityOnly);
        }

        public void SetG7VisibleControls(bool showG7)
        {
            _pnlGrayBalanceEditor.SetG7VisibleControls(showG7);
        }

        public void SetEditableTarTols(List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
        {
            _pnlGrayBalanceEditor.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
        }

        public void SetOKButtonText(string text)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
                _btnOK.Text = text;
            });
        }
        #endregion ITargetGrayBalanceView

        #region Private Methods
        /// <summary>
        /// The sizes fit together: client width 760 = 8 + 744 + 8, so the panel has an 8-pixel
        /// margin on each side. The panel ends at 40 + 518 = 558, and the button spans 566 to 606,
        /// leaving 8 pixels at the bottom of the 614-pixel client area.
        /// </summary>
        private void InitializeComponent()
        {
            _pnlGrayBalanceEditor = new PnlGrayBalanceEditor();
            _btnOK = new BtnActionHighlighted();
            SuspendLayout();

            _pnlGrayBalanceEditor.Name = "_pnlGrayBalanceEditor";
            _pnlGrayBalanceEditor.Location = new Point(8, 40);
            _pnlGrayBalanceEditor.Size = new Size(744, 518);
            _pnlGrayBalanceEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            _btnOK.Name = "_btnOK";
            _btnOK.Text = "OK";
            _btnOK.BackColor = Color.Transparent;
            _btnOK.ForeColor = Color.White;
            _btnOK.Location = new Point(592, 566);
            _btnOK.Size = new Size(160, 40);
            _btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btnOK.AlraLioFontSize = EFontSize.ENormal;
            _btnOK.AlraLioFontStyle = EFontStyle.EBold;
            _btnOK.AlraLioFontType = EFontType.ETigerStudio;
            _btnOK.Click += new EventHandler(OnOKClicked);

            AutoScaleMode = AutoScaleMode.None;
            CenterPanelVisible = true;
            CloseVisible = true;
            FormBorderStyle = FormBorderStyle.None;
            ClientSize = new Size(760, 614);
            Name = "DlgTargetGrayBalanceEditor";
            Controls.Add(_btnOK);
            Controls.Add(_pnlGrayBalanceEditor);
            ResumeLayout(false);
        }

        /// <summary>
        /// The target, action and control values of every target/tolerance of the gray balance.
        /// </summary>
        private void KeepOriginalValues()
        {
            // Clearing drops entries of an earlier target, so a restore never writes to objects
            // the dialog no longer edits.
            _originalValues.Clear();
            foreach (List<TarTolData> tarTols in GetTarTolLists())
            {
                // Null lists are skipped, so a gray balance without some of these lists still gets
                // a snapshot of the rest.
                if (tarTols == null)
                {
                    continue;
                }
                foreach (TarTolData tarTol in tarTols)
                {
                    _originalValues.Add(new KeyValuePair<TarTolData, double[]>(tarTol,
                        new double[] { tarTol.Target, tarTol.ActionTolerance, tarTol.ControlTolerance }));
                }
            }
        }

        private void RestoreOriginalValues()
        {
            foreach (KeyValuePair<TarTolData, double[]> original in _originalValues)
            {
                // Writes through the kept references, so the target object itself gets its earlier
                // values back.
                original.Key.Target = original.Value[0];
                original.Key.ActionTolerance = original.Value[1];
                original.Key.ControlTolerance = original.Value[2];
            }
        }

        private IEnumerable<List<TarTolData>> GetTarTolLists()
        {
            // The lists are read only when the enumeration is iterated, so _targetGrayBalance must
            // already be set.
            yield return _targetGrayBalance.GrayBalanceGrayBalanceTarTol;
            yield return _targetGrayBalance.GrayBalanceLTarTol;
            yield return _targetGrayBalance.GrayBalanceATarTol;
            yield return _targetGrayBalance.GrayBalanceBTarTol;
            yield return _targetGrayBalance.GrayBalanceDeltaETarTol;
            yield return _targetGrayBalance.GrayBalanceDensity1TarTol;
            yield return _targetGrayBalance.GrayBalanceDensity2TarTol;
            yield return _targetGrayBalance.GrayBalanceDensity3TarTol;
            yield return _targetGrayBalance.GrayBalanceNeutralDensityTarTol;
            yield return _targetGrayBalance.GrayBalanceDeltaEabTarTol;
        }

        private void OnOKClicked(object sender, EventArgs e)
        {
            // DialogResult is set before Close so OnFormClosed sees OK and keeps the edits.
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Any other close, such as the close button, restores the values. If no target was
            // ever set, there is nothing to restore.
            if (DialogResult != DialogResult.OK && _targetGrayBalance != null)
            {
                RestoreOriginalValues();
            }
            // The base call comes after the restore, so FormClosed subscribers see the restored
            // values.
            base.OnFormClosed(e);
        }
        #endregion Private Methods
    }
}
