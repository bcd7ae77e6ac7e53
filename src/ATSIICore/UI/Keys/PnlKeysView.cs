namespace ATSIICore.UI.Keys
{
    using System.Drawing;
    using System.Windows.Forms;
    using AlraLio.UI;
    using AlraLio.UI.Scalable.Control;
    using AlraLio.UI.SeriesHolder;
    using AlraLio.UI.SeriesHolder.UI;

    /// <summary>
    /// User control that shows a keys series holder that looks like a series holder zones but that
    /// behaves like the basic one step selector
    /// </summary>
    public class PnlKeysView : ScalablePanel
    {
        private ButtonShifterLeft m_btnScrollLeft;
        private ButtonShifterRight m_btnScrollRight;
        private SeriesHolderUserControl m_KeysSelector;
        /// <summary>Occurs when a key is selected from the selector</summary>
        public event KeySelectedDelegate KeySelected;
        /// <summary>Occurs when the user clicks on the scroll to the left button</summary>
        public event KeysScrollLeftClickedDelegate KeysScrollLeftClicked;
        /// <summary>Occurs when the user clicks on the scroll to the right button</summary>
        public event KeysScrollRightClickedDelegate KeysScrollRightClicked;

        /// <summary>
        /// Constructor
        /// </summary>
        public PnlKeysView()
        {
            this.InitializeComponent();
            // InitializeComponent must run first: it creates the three children and applies their
            // resource sizes, which the centering math reads.
            this.CenterComponents();
        }

        /// <summary>public SeriesHolderUserControl SeriesHolderUserControl</summary>
        public SeriesHolderUserControl SeriesHolderUserControl
        {
            get
            {
                return this.m_KeysSelector;
            }
        }
        /// <summary>
        /// Centers the buttons verticaly
        /// </summary>
        public void CenterComponents()
        {
            // Only Y changes; X keeps the designer position. Example: panel height 60, button
            // height 40 gives Y = 10. A child taller than the panel gets a negative Y, and odd
            // differences round toward zero.
            this.m_btnScrollLeft.Location = new Point(this.m_btnScrollLeft.Location.X, (this.Height - this.m_btnScrollLeft.Height) / 2);
            this.m_btnScrollRight.Location = new Point(this.m_btnScrollRight.Location.X, (this.Height - this.m_btnScrollRight.Height) / 2);
            this.m_KeysSelector.Location = new Point(this.m_KeysSelector.Location.X, (this.Height - this.m_KeysSelector.Height) / 2);
        }


        /// <summary>Gets or sets The Height of the SeriesHolder</summary>
        public int SeriesHolderHeight
        {
            get
            {
                return this.m_KeysSelector.Height;
            }
            set
            {
                // Changing the height does not re-center the selector; call CenterComponents
                // afterwards to keep it vertically centered.
                this.m_KeysSelector.Height = value;
            }
        }

        /// <summary>
        /// Deselect the key from the key selector
        /// </summary>
        public virtual void Deselect()
        {
            this.m_KeysSelector.Deselect();
        }

        /// <summary>
        /// Plugs the control to the given business logic
        /// </summary>
        /// <param name="selectorBusinessLogic">Business Logic</param>
        public virtual void Plug(OneStepSelectorBusinessLogic selectorBusinessLogic)
        {
            // Only the two shift buttons are bound to the business logic; the keys selector is
            // driven through MoveKeysSelection and Deselect instead.
            this.m_btnScrollLeft.Plug(selectorBusinessLogic);
            this.m_btnScrollRight.Plug(selectorBusinessLogic);
        }

        /// <summary>Updates the status from the business logic</summary>
        public virtual void UpdateStatus()
        {
            // Refreshes only the two buttons bound in Plug, so Plug is expected to have run first.
            this.m_btnScrollLeft.UpdateStatus();
            this.m_btnScrollRight.UpdateStatus();
        }

        /// <summary>
        /// Moves the keys selection
        /// </summary>
        /// <param name="iStartIndex">Selection Start</param>
        /// <param name="iEndIndex">Selection End</param>
        public virtual void MoveKeysSelection(int iStartIndex, int iEndIndex)
        {
            // Both indices are passed to the selector unchanged, with no range check here.
            this.m_KeysSelector.ShowSelection(iStartIndex, iEndIndex);
        }

        /// <summary>
        /// Enables or Disables the Enable the KeysSelector
        /// </summary>
        /// <param name="bEnable">Enable or disable the SeriesHolder</param>
        public virtual void EnableKeysSelector(bool bEnable)
        {
            // Affects the selector only; the scroll buttons have their own enable methods.
            this.m_KeysSelector.Enabled = bEnable;
        }

        /// <summary>
        /// Enable or disable the scroll left button
        /// </summary>
        /// <param name="bEnable">Enable or disable the button</param>
        public virtual void EnableKeysScrollLeft(bool bEnable)
        {
            this.m_btnScrollLeft.Enabled = bEnable;
        }

        /// <summary>
        /// Enable or disable the scroll right button
        /// </summary>
        /// <param name="bEnable">Enable or disable the button</param>
        public virtual void EnableKeysScrollRight(bool bEnable)
        {
            this.m_btnScrollRight.Enabled = bEnable;
        }

        /// <summary>
        /// Initialize the key series holder
        /// </summary>
        /// <param name="iNumberOfZones">Number of Zones</param>
        /// <param name="selector">Business logic</param>
        /// <param name="iNumberOfZonesInSelection">Number of Zones In Selection</param>
        public void InitializeKeysSeriesHolder(int iNumberOfZones, SelectorBusinessLogic selector, int iNumberOfZonesInSelection)
        {
        }

        #region Event Handlers
        /// <summary>
        /// Raises the key selected event 
        /// </summary>
        private void OnKeySelection()
        {
            // Copying the event to a local first means a handler removed between the null check
            // and the call cannot cause a NullReferenceException.
            KeySelectedDelegate keySelectedDelegate = this.KeySelected;
            if (keySelectedDelegate != null)
            {
                keySelectedDelegate();
            }
        }

        /// <summary>
        /// Raises the keys scroll left clicked event and forwards it to any callers
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Event args</param>
        private void OnKeysScrollLeftClicked(object sender, System.EventArgs e)
        {
            // Same local-copy pattern as OnKeySelection.
            KeysScrollLeftClickedDelegate keysScrollLeftClickedDelegate = this.KeysScrollLeftClicked;
            if (keysScrollLeftClickedDelegate != null)
            {
                keysScrollLeftClickedDelegate();
            }
        }

        /// <summary>
        /// raises the keys scroll right clicked event and forwards it to any callers
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Event args</param>
        private void OnKeysScrollRightClicked(object sender, System.EventArgs e)
        {
            // Same local-copy pattern as OnKeySelection.
            KeysScrollRightClickedDelegate keysScrollRightClickedDelegate = this.KeysScrollRightClicked;
            if (keysScrollRightClickedDelegate != null)
            {
                keysScrollRightClickedDelegate();
            }
        }
        #endregion

        #region Properties
        /// <summary>Gets or sets wether the scroll left button is visible or not</summary>
        [System.ComponentModel.Category("Layout"), System.ComponentModel.DefaultValue(true), System.ComponentModel.Description("The visibility of the scroll left button"), System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public bool ScrollLeftButtonVisible
        {
            get
            {
                // Control.Visible reads false whenever a parent is hidden, so this can return
                // false after being set to true.
                return this.m_btnScrollLeft.Visible;
            }
            set
            {
                this.m_btnScrollLeft.Visible = value;
            }
        }
        /// <summary>Gets or sets wether the scroll right button is visible or not</summary>
        [System.ComponentModel.Category("Layout"), System.ComponentModel.DefaultValue(true), System.ComponentModel.Description("The visibility of the scroll right button"), System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public bool ScrollRightButtonVisible
        {
            get
            {
                return this.m_btnScrollRight.Visible;
            }
            set
            {
                this.m_btnScrollRight.Visible = value;
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Initialize the Components
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlKeysView));
            this.m_KeysSelector = new AlraLio.UI.SeriesHolder.UI.SeriesHolderUserControl();
            this.m_btnScrollLeft = new AlraLio.UI.SeriesHolder.UI.ButtonShifterLeft();
            this.m_btnScrollRight = new AlraLio.UI.SeriesHolder.UI.ButtonShifterRight();
            base.SuspendLayout();
            resources.ApplyResources(this.m_KeysSelector, "m_KeysSelector");
            this.m_KeysSelector.BackColor = System.Drawing.Color.Transparent;
            this.m_KeysSelector.BackGroundImageSelected = null;
            this.m_KeysSelector.BackGroundImageUnSelected = null;
            this.m_KeysSelector.IsASmallColorBar = false;
            this.m_KeysSelector.Name = "m_KeysSelector";
            this.m_KeysSelector.Selected = false;
            this.m_KeysSelector.eElementSelected += new AlraLio.UI.SeriesHolder.UI.SeriesHolderUserControl.ElementSelected(this.OnKeySelection);
            resources.ApplyResources(this.m_btnScrollLeft, "m_btnScrollLeft");
            this.m_btnScrollLeft.BackColor = System.Drawing.Color.Transparent;
            this.m_btnScrollLeft.Icon = null;
            this.m_btnScrollLeft.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnScrollLeft.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnScrollLeft.InActive = false;
            this.m_btnScrollLeft.Name = "m_btnScrollLeft";
            this.m_btnScrollLeft.Selected = false;
            this.m_btnScrollLeft.TextVerticalCentered = true;
            this.m_btnScrollLeft.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.m_btnScrollLeft.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            this.m_btnScrollLeft.AlraLioFontStyle = AlraLio.UI.EFontStyle.Normal;
            this.m_btnScrollLeft.AlraLioFontType = AlraLio.UI.EFontType.Primary;
            this.m_btnScrollLeft.Click += new System.EventHandler(this.OnKeysScrollLeftClicked);
            resources.ApplyResources(this.m_btnScrollRight, "m_btnScrollRight");
            this.m_btnScrollRight.BackColor = System.Drawing.Color.Transparent;
            this.m_btnScrollRight.Icon = null;
            this.m_btnScrollRight.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnScrollRight.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnScrollRight.InActive = false;
            this.m_btnScrollRight.Name = "m_btnScrollRight";
            this.m_btnScrollRight.Selected = false;
            this.m_btnScrollRight.TextVerticalCentered = true;
            this.m_btnScrollRight.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.m_btnScrollRight.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            this.m_btnScrollRight.AlraLioFontStyle = AlraLio.UI.EFontStyle.Normal;
            this.m_btnScrollRight.AlraLioFontType = AlraLio.UI.EFontType.Primary;
            this.m_btnScrollRight.Click += new System.EventHandler(this.OnKeysScrollRightClicked);
            base.Controls.Add(this.m_btnScrollRight);
            base.Controls.Add(this.m_btnScrollLeft);
            base.Controls.Add(this.m_KeysSelector);
            base.Name = "PnlKeysView";
            resources.ApplyResources(this, "$this");
            base.ResumeLayout(false);
        }
        #endregion

        /// <summary>Indicates that a key was selected</summary>
        public delegate void KeySelectedDelegate();
        /// <summary>Indicates that the user clicked on the scroll to the left button</summary>
        public delegate void KeysScrollLeftClickedDelegate();
        /// <summary>
        /// Indicates that the user clicked on the scroll to the right button
        /// </summary>
        public delegate void KeysScrollRightClickedDelegate();
    }

}
