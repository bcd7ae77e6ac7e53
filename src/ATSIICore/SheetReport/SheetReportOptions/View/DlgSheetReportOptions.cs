/*
 * Builds the sheet report options dialog. It has a sheet number field, a top/bottom perfecting
 * pair, actual-mode and open-in-browser check boxes, and a scrolling two-column panel of attribute
 * check boxes. Each user action is passed on through an event. The attribute boxes instead write
 * straight into the dictionary given to InitSelectedAttributes. ShowAttributes runs after both
 * InitSelectedAttributes and SetDensityOnly, so the colorimetric boxes end up hidden whichever of
 * the two is called first. Closing the dialog raises OkButtonClicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.Report;
using ATSIICore.Report.UI;
using ATSIICore.Reporting.UI;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.Scalable.Form;

namespace ATSIICore.SheetReport.SheetReportOptions.View
{
    /// <summary>
    /// Sheet report options dialog: the sheet number, the perfecting side, actual or difference mode, whether the
    /// report is opened when generated, and the attributes of the report. Each change is raised to the
    /// SheetReportOptionsController; the attribute check boxes edit the map given to InitSelectedAttributes.
    /// The Close button raises OkButtonClicked.
    /// </summary>
    public class DlgSheetReportOptions : DlgTemplate, IDlgSheetReportOptions, ISheetReportOptionsView, IDensityOnlyAttributes
    {
        #region Events
        public event Action OkButtonClicked;
        public event Action<int> SheetNumberChanged;
        public event Action<bool> PerfectingSideChanged;
        public event Action OnOpenFileBrowserDelegate;
        public event Action<bool> OnActualModeDelegate;
        #endregion

        private const int LEFT = 24;
        private const int ROW_HEIGHT = 36;
        private const int ATTRIBUTE_WIDTH = 270;

        // attributes measured colorimetrically: hidden when the job has density data only
        private static readonly EAttributeType[] COLORIMETRIC_ATTRIBUTES =
        {
            EAttributeType.ATTRIBUTE_DELTAE_LAB,
            EAttributeType.ATTRIBUTE_DELTAE_CMC,
            EAttributeType.ATTRIBUTE_DELTAE_CIE94,
            EAttributeType.ATTRIBUTE_DELTAE_CIE2000,
            EAttributeType.ATTRIBUTE_BRIGHTNESS,
            EAttributeType.ATTRIBUTE_CTV,
            EAttributeType.ATTRIBUTE_G7_DELTAE_AB
        };

        private ScalableLabel _lblSheetNumber;
        private BtnNumericEditable _btnSheetNumber;
        private ScalableLabel _lblPerfecting;
        private ScalablePnl _pnlPerfecting;
        private BtnRadio _rdoTop;
        private BtnRadio _rdoBottom;
        private BtnCheckBox _cbxActualMode;
        private BtnCheckBox _cbxOpenFileInBrowser;
        private ScalablePnl _pnlAttributes;

        /// <summary>
        /// Maps each generated attribute check box back to its attribute type. OnAttributeClicked
        /// and ShowAttributes read it, and InitSelectedAttributes rebuilds it on every call.
        /// </summary>
        private readonly Dictionary<BtnCheckBox, EAttributeType> _attributeCheckBoxes = new Dictionary<BtnCheckBox, EAttributeType>();
        /// <summary>
        /// Holds the caller's dictionary itself, not a copy, so every click updates the caller's
        /// map in place.
        /// </summary>
        private Dictionary<EAttributeType, bool> _attributeTypeToSelectedStateMap = new Dictionary<EAttributeType, bool>();
        private bool _bDensityOnly;

        #region Constructors
        public DlgSheetReportOptions()
        {
            InitializeComponent();

            AdjustFormToUsersResolution();
        }
        #endregion Constructors

        #region IDlgSheetReportOptions
        /// <summary>
        /// The dialog implements IDensityOnlyAttributes itself, so callers reach SetDensityOnly
        /// through this property.
        /// </summary>
        public IDensityOnlyAttributes DensityOnlyAttributes
        {
            get
            {
                return this;
            }
        }

        public bool OpenFileInBrowser
        {
            get
            {
                return _cbxOpenFileInBrowser.Selected;
            }
            set
            {
                _cbxOpenFileInBrowser.Selected = value;
            }
        }

        public void SetSheetNumber(int iSheetNumber)
        {
            _btnSheetNumber.SetValue(iSheetNumber);
        }

        public void SetPerfectingVisible(bool bIsVisible)
        {
            _lblPerfecting.Visible = bIsVisible;
            _pnlPerfecting.Visible = bIsVisible;
        }

        public void SetPerfectingSheetSide(bool bIsFront)
        {
            _rdoTop.Selected = bIsFront;
            // Both radios are set from one flag so they never show the same state.
            _rdoBottom.Selected = !bIsFront;
        }

        public void SetActualMode(bool mode)
        {
            _cbxActualMode.Selected = mode;
        }

        /// <summary>
        /// Shows a check box for each attribute type of the map: an attribute that is not selected in the map
        /// cannot be chosen (it is not shown on this machine); toggling a check box sets its state in the map.
        /// </summary>
        public void InitSelectedAttributes(Dictionary<EAttributeType, bool> eAttributeTypeToSelectedStateMap)
        {
            if (eAttributeTypeToSelectedStateMap == null)
            {
                throw new ArgumentNullException("eAttributeTypeToSelectedStateMap");
            }
            _attributeTypeToSelectedStateMap = eAttributeTypeToSelectedStateMap;

            // Each old box is unhooked before it is disposed, so a stale box can no longer write
            // into the newly given map. The dictionary is cleared only after this loop, because
            // changing it while enumerating its keys would throw.
            foreach (BtnCheckBox cbx in _attributeCheckBoxes.Keys)
            {
                cbx.Click -= OnAttributeClicked;
                _pnlAttributes.Controls.Remove(cbx);
                cbx.Dispose();
            }
            _attributeCheckBoxes.Clear();

            int iIndex = 0;
            foreach (KeyValuePair<EAttributeType, bool> pair in eAttributeTypeToSelectedStateMap)
            {
                // Boxes fill two columns row by row. Index 0 goes to (0,0), 1 to (270,0), 2 to
                // (0,36) and 3 to (270,36). Each box is 260 wide, leaving a 10-pixel gap between
                // columns.
                BtnCheckBox cbx = CreateCheckBox("_cbx" + pair.Key, ResourceBundleEAttributeType.GetResourceBundle().GetString(pair.Key),
                    new Point((iIndex % 2) * ATTRIBUTE_WIDTH, (iIndex / 2) * ROW_HEIGHT), ATTRIBUTE_WIDTH - 10);
                // An entry that is false in the map is shown unchecked and disabled, so it cannot
                // be turned on here.
                cbx.Enabled = pair.Value;
                cbx.Selected = pair.Value;
                cbx.Click += OnAttributeClicked;
                _attributeCheckBoxes.Add(cbx, pair.Key);
                _pnlAttributes.Controls.Add(cbx);
                iIndex++;
            }
            // Applies the current density-only flag to the new boxes, since they are all created
            // visible.
            ShowAttributes();
        }
        #endregion IDlgSheetReportOptions

        #region IDensityOnlyAttributes
        public void SetDensityOnly(bool bDensityOnly)
        {
            _bDensityOnly = bDensityOnly;
            // Only visibility changes here; the map values of hidden boxes stay as they are.
            ShowAttributes();
        }
        #endregion IDensityOnlyAttributes

        #region Private Methods
        /// <summary>
        /// The attribute panel is 540 by 324, which fits nine rows of two. AutoScroll lets more
        /// than 18 attributes scroll. The dialog size adds the 24-pixel margins on both sides and
        /// 96 pixels below the panel, giving 588 by 606.
        /// </summary>
        private void InitializeComponent()
        {
            _lblSheetNumber = CreateLabel("_lblSheetNumber", GetString("SheetNumber"), 52);
            _btnSheetNumber = new BtnNumericEditable();
            _btnSheetNumber.Name = "_btnSheetNumber";
            _btnSheetNumber.DisplayValueAsInteger = true;
            _btnSheetNumber.SetMinValue(1);
            _btnSheetNumber.SetValue(1);
            _btnSheetNumber.PaintBorder = true;
            _btnSheetNumber.Location = new Point(LEFT + 200, 48);
            _btnSheetNumber.Size = new Size(100, 30);
            _btnSheetNumber.AlraLioFontSize = EFontSize.ENormal;
            _btnSheetNumber.eValueChanged += OnSheetNumberValueChanged;

            _lblPerfecting = CreateLabel("_lblPerfecting", GetString("Perfecting Side:"), 94);
            _rdoTop = new BtnRadio();
            _rdoTop.Name = "_rdoTop";
            _rdoTop.Text = GetString("Top");
            _rdoTop.Location = new Point(0, 0);
            _rdoTop.Size = new Size(120, 30);
            _rdoTop.AlraLioFontSize = EFontSize.ENormal;
            _rdoTop.Selected = true;
            _rdoTop.Click += OnPerfectingSideClicked;
            _rdoBottom = new BtnRadio();
            _rdoBottom.Name = "_rdoBottom";
            _rdoBottom.Text = GetString("Bottom");
            _rdoBottom.Location = new Point(130, 0);
            _rdoBottom.Size = new Size(120, 30);
            _rdoBottom.AlraLioFontSize = EFontSize.ENormal;
            _rdoBottom.Click += OnPerfectingSideClicked;
            _pnlPerfecting = new ScalablePnl();
            _pnlPerfecting.Name = "_pnlPerfecting";
            _pnlPerfecting.Location = new Point(LEFT + 200, 90);
            _pnlPerfecting.Size = new Size(260, 30);
            _pnlPerfecting.Controls.Add(_rdoTop);
            _pnlPerfecting.Controls.Add(_rdoBottom);

            _cbxActualMode = CreateCheckBox("_cbxActualMode", GetString("Actual"), new Point(LEFT, 136), 260);
            _cbxActualMode.Click += OnActualModeClicked;
            _cbxOpenFileInBrowser = CreateCheckBox("_cbxOpenFileInBrowser", GetString("Open File In Browser"), new Point(LEFT + ATTRIBUTE_WIDTH, 136), 260);
            _cbxOpenFileInBrowser.Click += OnOpenFileInBrowserClicked;

            _pnlAttributes = new ScalablePnl();
            _pnlAttributes.Name = "_pnlAttributes";
            _pnlAttributes.Location = new Point(LEFT, 186);
            _pnlAttributes.Size = new Size(2 * ATTRIBUTE_WIDTH, 9 * ROW_HEIGHT);
            _pnlAttributes.AutoScroll = true;

            SuspendLayout();
            TitleText = GetString("SHEET REPORT OPTIONS");
            Name = "DlgSheetReportOptions";
            CloseMode = true;
            CancelMode = true;
            SizeOfDialog = new Size(2 * ATTRIBUTE_WIDTH + 2 * LEFT, 186 + 9 * ROW_HEIGHT + 96);
            Controls.Add(_lblSheetNumber);
            Controls.Add(_btnSheetNumber);
            Controls.Add(_lblPerfecting);
            Controls.Add(_pnlPerfecting);
            Controls.Add(_cbxActualMode);
            Controls.Add(_cbxOpenFileInBrowser);
            Controls.Add(_pnlAttributes);
            eOnCloseEvent += FireOkButtonClicked;
            ResumeLayout(false);
            PerformLayout();
        }

        private static string GetString(string strKey)
        {
            return ResourceBundleReport.GetResourceBundle().GetString(strKey);
        }

        private static ScalableLabel CreateLabel(string strName, string strText, int iTop)
        {
            ScalableLabel lbl = new ScalableLabel();
            lbl.Name = strName;
            lbl.Text = strText;
            lbl.BackColor = Color.Transparent;
            lbl.AlraLioFontSize = EFontSize.ENormal;
            lbl.AlraLioFontStyle = EFontStyle.EBold;
            lbl.Location = new Point(LEFT, iTop);
            lbl.Size = new Size(190, 22);
            return lbl;
        }

        private static BtnCheckBox CreateCheckBox(string strName, string strText, Point location, int iWidth)
        {
            BtnCheckBox cbx = new BtnCheckBox();
            cbx.Name = strName;
            cbx.Text = strText;
            cbx.BackColor = Color.Transparent;
            cbx.AlraLioFontSize = EFontSize.ENormal;
            cbx.Location = location;
            cbx.Size = new Size(iWidth, 30);
            return cbx;
        }

        private void ShowAttributes()
        {
            foreach (KeyValuePair<BtnCheckBox, EAttributeType> pair in _attributeCheckBoxes)
            {
                // A box is hidden only when density-only is on and its type is in
                // COLORIMETRIC_ATTRIBUTES; otherwise it is shown.
                pair.Key.Visible = !(_bDensityOnly && Array.IndexOf(COLORIMETRIC_ATTRIBUTES, pair.Value) >= 0);
            }
        }

        private void OnAttributeClicked(object sender, EventArgs e)
        {
            BtnCheckBox cbx = (BtnCheckBox)sender;
            _attributeTypeToSelectedStateMap[_attributeCheckBoxes[cbx]] = cbx.Selected;
        }

        private void OnSheetNumberValueChanged(float fValue)
        {
            if (SheetNumberChanged != null)
            {
                // The numeric button reports a float, which is rounded to the nearest integer; for
                // example 2.6 becomes 3. Math.Round rounds halves to even, so 2.5 becomes 2.
                SheetNumberChanged((int)Math.Round(fValue));
            }
        }

        private void OnPerfectingSideClicked(object sender, EventArgs e)
        {
            if (PerfectingSideChanged != null)
            {
                // Passes true for the top side, read from the top radio after the click.
                PerfectingSideChanged(_rdoTop.Selected);
            }
        }

        private void OnActualModeClicked(object sender, EventArgs e)
        {
            if (OnActualModeDelegate != null)
            {
                OnActualModeDelegate(_cbxActualMode.Selected);
            }
        }

        private void OnOpenFileInBrowserClicked(object sender, EventArgs e)
        {
            if (OnOpenFileBrowserDelegate != null)
            {
                // This event carries no value; a handler can read the OpenFileInBrowser property
                // for the new state.
                OnOpenFileBrowserDelegate();
            }
        }

        private void FireOkButtonClicked()
        {
            if (OkButtonClicked != null)
            {
                OkButtonClicked();
            }
        }
        #endregion Private Methods
    }
}
