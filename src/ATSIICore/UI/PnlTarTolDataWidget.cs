/*
 * Shows a target value and two tolerance values in three numeric edit buttons and keeps them in
 * step with one bound TarTolData object. SetTarTolData binds the first element of a list and loads
 * the buttons. After that, edits and the public setters write straight into that same object,
 * which GetTarTolData hands back. Every value is capped at 999.99. The action and control
 * tolerance handlers call each other so that the stored action tolerance does not stay above the
 * control tolerance. Each stored tolerance change raises its own event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AlraLio.UI;
using AlraLio.UI.Scalable;
using AlraLio.UI.Scalable.Control;

using ATSIICore;
using ATSIICore.TargetTolerance;

namespace ATSIICore.UI
{
	/// <summary>
	/// The PnlTarTolDataWidget object displays Target Tolerance data in 
	/// three editable numeric buttons.
	/// It can return the TarTolData object, and it can initialize
	/// to a given TarTolData.
	/// </summary>
	public class PnlTarTolDataWidget : ScalablePanel
	{
        /// <summary>
        /// Delegate to Action Tolerance Modified 
        /// </summary>
        /// <param name="fActionTolerance"></param>
        public delegate void ActionToleranceModified(float fActionTolerance);
        /// <summary>
        /// Event to indicate the Action Tolerance value change
        /// </summary>
        public event ActionToleranceModified eActionToleranceModified;
        /// <summary>
        /// Control Tolerance 
        /// </summary>
        /// <param name="fControlTolerance"></param>
        public delegate void ControlToleranceModified(float fControlTolerance);
        /// <summary>
        /// Event to indicate the Control Tolerance value change
        /// </summary>
        public event ControlToleranceModified eControlToleranceModified;

        /// <summary>
        /// The three buttons are created and given their value-changed handlers in
        /// InitializeComponent, so every property and method below needs the constructor to have
        /// run first.
        /// </summary>
        private BtnNumericEditable m_btnTarget;
        private BtnNumericEditable m_btnActionTolerance;
        private BtnNumericEditable m_btnControlTolerance;
        /// <summary>
        /// Null until SetTarTolData is called. The handlers skip all data updates while it is null,
        /// and GetTarTolData throws.
        /// </summary>
        private TarTolData m_tarTolData;
        /// <summary>
        /// The basic call used to create an empty PnlTarTolDataWidget
        /// </summary>
        public PnlTarTolDataWidget()
        {
			// Builds the child buttons. The properties dereference these buttons, so this must
			// come before any other use of the panel.
			InitializeComponent();
        }

        /// <summary>
        /// Limits values of 1000 or more to 999.99
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public float TruncateValue(float f)
        {
            // Only the upper end is capped, so 1000 or 1500.5 becomes 999.99 while 999.995 passes
            // through. Negative values also pass unchanged, and so does NaN, because NaN >= 1000
            // is false.
            if (f >= 1000)
            {
                return 999.99f;
            }
            else
            {
                return f;
            }
        }

        /// <summary>
        /// Sets the tarTolData
        /// </summary>
        /// <param name="tarTolData">A data set containing target, control tolerance,
        /// and action tolerance.</param>
        public void SetTarTolData(List<TarTolData> tarTolData)
        {
            // Only a null list is rejected. An empty list fails at the index with the list's own
            // out-of-range exception, and any elements after the first are ignored.
            if (tarTolData == null)
                throw new ArgumentNullException("tarTolData");
            m_tarTolData = tarTolData[0];

            // A zero minimum goes on the two tolerance buttons before their values are loaded. The
            // target button gets no minimum here.
            m_btnActionTolerance.SetMinValue(0);
            m_btnControlTolerance.SetMinValue(0);
            
            // The stored doubles are cast to float and capped for display only. A stored 1200
            // shows as 999.99 but stays 1200 in m_tarTolData until an edit writes back.
            m_btnTarget.SetValue(TruncateValue((float)m_tarTolData.Target));
            m_btnActionTolerance.SetValue(TruncateValue((float)m_tarTolData.ActionTolerance));
            m_btnControlTolerance.SetValue(TruncateValue((float)m_tarTolData.ControlTolerance));
        }

        /// <summary>
        /// returns the tarTolData
        /// </summary>
        /// <returns>A data set containing target, control tolerance,
        /// and action tolerance.</returns>
        public TarTolData GetTarTolData()
        {
            // Returns the bound object itself, so the caller sees every edit made through the
            // buttons.
            if (m_tarTolData == null)
                throw new ApplicationException("No TarTolData was set.");
            return m_tarTolData;
        }

        [Description("Whether or not the Target edit button is visible.")]
        [Category("Custom")]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool TargetVisible
        {
            get { return m_btnTarget.Visible; }
            set { m_btnTarget.Visible = value; }
        }


        /// <summary>
        /// This maps to the button's Enabled state. ControlToleranceEditable and
        /// ActionToleranceEditable map to the button's Editable property instead.
        /// </summary>
        [Description("Whether or not the Target edit button is editable.")]
        [Category("Custom")]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool TargetEditable
        {
            get { return m_btnTarget.Enabled; }
            set { m_btnTarget.Enabled = value; }
        }

        [Description("Whether or not the Action Tolerance edit button is visible.")]
        [Category("Custom")]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool ActionToleranceVisible
        {
            get { return m_btnActionTolerance.Visible; }
            set { m_btnActionTolerance.Visible = value; }
        }

        [Description("Whether or not the Control Tolerance edit button is visible.")]
        [Category("Custom")]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool ControlToleranceVisible
        {
            get { return m_btnControlTolerance.Visible; }
            set { m_btnControlTolerance.Visible = value; }
        }


        /// <summary>
        /// The border color of the target edit button.
        /// </summary>
        [Description("The Border color of the target")]
        [Category("Layout")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [ReadOnly(false)]
        public System.Drawing.Color BorderColorTarget
        {
            get { return this.m_btnTarget.BorderColor; }
            set { this.m_btnTarget.BorderColor = value; }
        }

        /// <summary>
        /// Tells if we should paint the border of the target
        /// </summary>
        [Description("Tells if we should paint the border of the target")]
        [Category("Layout")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [ReadOnly(false)]
        public bool PaintBorderTarget
        {
            get { return this.m_btnTarget.PaintBorder; }
            set { this.m_btnTarget.PaintBorder = value; }
        }

        /// <summary>
        /// Tells if we should paint the border of the ControlTolerance
        /// </summary>
        [Description("Tells if we should paint the border of the ControlTolerance")]
        [Category("Layout")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [ReadOnly(false)]
        public bool PaintBorderControlTolerance
        {
            get { return this.m_btnControlTolerance.PaintBorder; }
            set { this.m_btnControlTolerance.PaintBorder = value; }
        }

        /// <summary>
        /// Tells if we should paint the border of the ActionTolerance
        /// </summary>
        [Description("Tells if we should paint the border of the ActionTolerance")]
        [Category("Layout")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [ReadOnly(false)]
        public bool PaintBorderActionTolerance
        {
            get { return this.m_btnActionTolerance.PaintBorder; }
            set { this.m_btnActionTolerance.PaintBorder = value; }
        }

        /// <summary>
        /// Whether the control tolerance is editable or not
        /// </summary>
        [Description("Whether or not the Control Tolerance is Editable")]
        [Category("Layout")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [ReadOnly(false)]
        public bool ControlToleranceEditable
        {
            // ActionToleranceChanged reads this flag. When it is false, an action tolerance above
            // the control tolerance is pulled down rather than raising the control tolerance.
            get { return this.m_btnControlTolerance.Editable; }
            set { this.m_btnControlTolerance.Editable = value; }
        }

        /// <summary>
        /// Whether the Action tolerance is editable or not
        /// </summary>
        [Description("Whether or not the Action Tolerance is Editable")]
        [Category("Layout")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [ReadOnly(false)]
        public bool ActionToleranceEditable
        {
            get { return this.m_btnActionTolerance.Editable; }
            set { this.m_btnActionTolerance.Editable = value; }
        }

        /// <summary>
        /// Layout, text and most state come from the class's resource file. Each button block ends
        /// by subscribing the matching handler to that button's value-changed event.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PnlTarTolDataWidget));
            this.m_btnTarget = new AlraLio.UI.Scalable.Control.BtnNumericEditable();
            this.m_btnActionTolerance = new AlraLio.UI.Scalable.Control.BtnNumericEditable();
            this.m_btnControlTolerance = new AlraLio.UI.Scalable.Control.BtnNumericEditable();
            this.SuspendLayout();
            // 
            // m_btnTarget
            // 
            this.m_btnTarget.AccessibleDescription = resources.GetString("m_btnTarget.AccessibleDescription");
            this.m_btnTarget.AccessibleName = resources.GetString("m_btnTarget.AccessibleName");
            this.m_btnTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnTarget.Anchor")));
            this.m_btnTarget.BackColor = System.Drawing.Color.Transparent;
            this.m_btnTarget.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnTarget.BackgroundImage")));
            this.m_btnTarget.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(185)))), ((int)(((byte)(40)))));
            this.m_btnTarget.DisplayValueAsInteger = false;
            this.m_btnTarget.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnTarget.Dock")));
            this.m_btnTarget.Editable = true;
            this.m_btnTarget.Enabled = ((bool)(resources.GetObject("m_btnTarget.Enabled")));
            this.m_btnTarget.Font = ((System.Drawing.Font)(resources.GetObject("m_btnTarget.Font")));
            this.m_btnTarget.Icon = null;
            this.m_btnTarget.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnTarget.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnTarget.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnTarget.ImeMode")));
            this.m_btnTarget.InActive = false;
            this.m_btnTarget.Location = ((System.Drawing.Point)(resources.GetObject("m_btnTarget.Location")));
            this.m_btnTarget.Name = "m_btnTarget";
            this.m_btnTarget.NegativeMode = false;
            this.m_btnTarget.PaintBorder = true;
            this.m_btnTarget.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnTarget.RightToLeft")));
            this.m_btnTarget.Size = ((System.Drawing.Size)(resources.GetObject("m_btnTarget.Size")));
            this.m_btnTarget.TabIndex = ((int)(resources.GetObject("m_btnTarget.TabIndex")));
            this.m_btnTarget.TabStop = false;
            this.m_btnTarget.Text = resources.GetString("m_btnTarget.Text");
            this.m_btnTarget.TextCentered = ((bool)(resources.GetObject("m_btnTarget.TextCentered")));
            this.m_btnTarget.TextXOffset = ((int)(resources.GetObject("m_btnTarget.TextXOffset")));
            this.m_btnTarget.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnTarget.Visible = ((bool)(resources.GetObject("m_btnTarget.Visible")));
            this.m_btnTarget.AlraLioFontSize = AlraLio.UI.EFontSize.FontSize6;
            this.m_btnTarget.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_btnTarget.AlraLioFontType = AlraLio.UI.EFontType.Normal;
            this.m_btnTarget.eValueChanged += new AlraLio.UI.Scalable.Control.BtnNumericEditable.ValueChangedDelegate(this.TargetValueChanged);
            // 
            // m_btnActionTolerance
            // 
            this.m_btnActionTolerance.AccessibleDescription = resources.GetString("m_btnActionTolerance.AccessibleDescription");
            this.m_btnActionTolerance.AccessibleName = resources.GetString("m_btnActionTolerance.AccessibleName");
            this.m_btnActionTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnActionTolerance.Anchor")));
            this.m_btnActionTolerance.BackColor = System.Drawing.Color.Transparent;
            this.m_btnActionTolerance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnActionTolerance.BackgroundImage")));
            this.m_btnActionTolerance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(190)))), ((int)(((byte)(0)))));
            this.m_btnActionTolerance.DisplayValueAsInteger = false;
            this.m_btnActionTolerance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnActionTolerance.Dock")));
            this.m_btnActionTolerance.Editable = true;
            this.m_btnActionTolerance.Enabled = ((bool)(resources.GetObject("m_btnActionTolerance.Enabled")));
            this.m_btnActionTolerance.Font = ((System.Drawing.Font)(resources.GetObject("m_btnActionTolerance.Font")));
            this.m_btnActionTolerance.Icon = null;
            this.m_btnActionTolerance.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnActionTolerance.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnActionTolerance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnActionTolerance.ImeMode")));
            this.m_btnActionTolerance.InActive = false;
            this.m_btnActionTolerance.Location = ((System.Drawing.Point)(resources.GetObject("m_btnActionTolerance.Location")));
            this.m_btnActionTolerance.Name = "m_btnActionTolerance";
            this.m_btnActionTolerance.NegativeMode = false;
            this.m_btnActionTolerance.PaintBorder = true;
            this.m_btnActionTolerance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnActionTolerance.RightToLeft")));
            this.m_btnActionTolerance.Size = ((System.Drawing.Size)(resources.GetObject("m_btnActionTolerance.Size")));
            this.m_btnActionTolerance.TabIndex = ((int)(resources.GetObject("m_btnActionTolerance.TabIndex")));
            this.m_btnActionTolerance.TabStop = false;
            this.m_btnActionTolerance.Text = resources.GetString("m_btnActionTolerance.Text");
            this.m_btnActionTolerance.TextCentered = ((bool)(resources.GetObject("m_btnActionTolerance.TextCentered")));
            this.m_btnActionTolerance.TextXOffset = ((int)(resources.GetObject("m_btnActionTolerance.TextXOffset")));
            this.m_btnActionTolerance.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnActionTolerance.Visible = ((bool)(resources.GetObject("m_btnActionTolerance.Visible")));
            this.m_btnActionTolerance.AlraLioFontSize = AlraLio.UI.EFontSize.FontSize6;
            this.m_btnActionTolerance.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_btnActionTolerance.AlraLioFontType = AlraLio.UI.EFontType.Normal;
            this.m_btnActionTolerance.eValueChanged += new AlraLio.UI.Scalable.Control.BtnNumericEditable.ValueChangedDelegate(this.ActionToleranceChanged);
            // 
            // m_btnControlTolerance
            // 
            this.m_btnControlTolerance.AccessibleDescription = resources.GetString("m_btnControlTolerance.AccessibleDescription");
            this.m_btnControlTolerance.AccessibleName = resources.GetString("m_btnControlTolerance.AccessibleName");
            this.m_btnControlTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnControlTolerance.Anchor")));
            this.m_btnControlTolerance.BackColor = System.Drawing.Color.Transparent;
            this.m_btnControlTolerance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnControlTolerance.BackgroundImage")));
            this.m_btnControlTolerance.BorderColor = System.Drawing.Color.Red;
            this.m_btnControlTolerance.DisplayValueAsInteger = false;
            this.m_btnControlTolerance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnControlTolerance.Dock")));
            this.m_btnControlTolerance.Editable = true;
            this.m_btnControlTolerance.Enabled = ((bool)(resources.GetObject("m_btnControlTolerance.Enabled")));
            this.m_btnControlTolerance.Font = ((System.Drawing.Font)(resources.GetObject("m_btnControlTolerance.Font")));
            this.m_btnControlTolerance.Icon = null;
            this.m_btnControlTolerance.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnControlTolerance.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnControlTolerance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnControlTolerance.ImeMode")));
            this.m_btnControlTolerance.InActive = false;
            this.m_btnControlTolerance.Location = ((System.Drawing.Point)(resources.GetObject("m_btnControlTolerance.Location")));
            this.m_btnControlTolerance.Name = "m_btnControlTolerance";
            this.m_btnControlTolerance.NegativeMode = false;
            this.m_btnControlTolerance.PaintBorder = true;
            this.m_btnControlTolerance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnControlTolerance.RightToLeft")));
            this.m_btnControlTolerance.Size = ((System.Drawing.Size)(resources.GetObject("m_btnControlTolerance.Size")));
            this.m_btnControlTolerance.TabIndex = ((int)(resources.GetObject("m_btnControlTolerance.TabIndex")));
            this.m_btnControlTolerance.TabStop = false;
            this.m_btnControlTolerance.Text = resources.GetString("m_btnControlTolerance.Text");
            this.m_btnControlTolerance.TextCentered = ((bool)(resources.GetObject("m_btnControlTolerance.TextCentered")));
            this.m_btnControlTolerance.TextXOffset = ((int)(resources.GetObject("m_btnControlTolerance.TextXOffset")));
            this.m_btnControlTolerance.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnControlTolerance.Visible = ((bool)(resources.GetObject("m_btnControlTolerance.Visible")));
            this.m_btnControlTolerance.AlraLioFontSize = AlraLio.UI.EFontSize.FontSize6;
            this.m_btnControlTolerance.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_btnControlTolerance.AlraLioFontType = AlraLio.UI.EFontType.Normal;
            this.m_btnControlTolerance.eValueChanged += new AlraLio.UI.Scalable.Control.BtnNumericEditable.ValueChangedDelegate(this.ControlToleranceChanged);
            // 
            // PnlTarTolDataWidget
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_btnControlTolerance);
            this.Controls.Add(this.m_btnActionTolerance);
            this.Controls.Add(this.m_btnTarget);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PnlTarTolDataWidget";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Called when a TargetValue is modified
        /// </summary>
        /// <param name="fValue">The new data value.</param>
        private void TargetValueChanged(float fValue)
        {
            // The capped value is pushed back into the button so the display matches what is
            // stored. Target edits raise no event of their own.
            fValue = TruncateValue(fValue);
            m_btnTarget.SetValue(fValue);
            if (m_tarTolData != null)
            {
                m_tarTolData.Target = Convert.ToDouble(fValue);
            }
        }

        /// <summary>
        /// Method that is Called when a ActionTolerance value needs to be Set
        /// </summary>
        /// <param name="fValue">The new data value.</param>
        public void SetActionTolerance(float fValue)
        {
            // Shows the value, then runs the same path as a user edit, including the tolerance
            // ordering rule and the event.
            fValue = TruncateValue(fValue);
            m_btnActionTolerance.SetValue(fValue);
            ActionToleranceChanged(fValue);
        }

        /// <summary>
        /// Method that is Called when the ControlTolerance Value needs to be set
        /// </summary>
        /// <param name="fValue">The new data value.</param>
        public void SetControlTolerance(float fValue)
        {
            // Same path as a user edit of control tolerance. Lowering it below the current action
            // tolerance also lowers the action tolerance.
            fValue = TruncateValue(fValue);
            m_btnControlTolerance.SetValue(fValue);
            ControlToleranceChanged(fValue);
        }
        /// <summary>
        /// Method that is Called when a ActionTolerance value is modified
        /// </summary>
        /// <param name="fValue">The new data value.</param>
        private void ActionToleranceChanged(float fValue)
        {
            fValue = TruncateValue(fValue);
            // The value is accepted when control tolerance is editable, when no data is bound, or
            // when it does not exceed the control tolerance. Otherwise it is replaced by the
            // control tolerance. For example, with control 5 locked, entering 7 calls
            // SetActionTolerance(5), which comes back here with 5 <= 5 and stores 5.
            if (ControlToleranceEditable || m_tarTolData == null || fValue <= (float)m_tarTolData.ControlTolerance)
            {
                m_btnActionTolerance.SetValue(fValue);
                if (m_tarTolData != null)
                {
                    m_tarTolData.ActionTolerance = Convert.ToDouble(fValue);
                    // The event fires before the control tolerance is raised below. A handler
                    // reading the data at this moment can see action above control.
                    OnActionToleranceModified(fValue);
                    // Raises the control tolerance to match. With control 5 editable and action 7,
                    // control becomes 7 and raises its own event. In ControlToleranceChanged, 7 <
                    // 7 is false, so the mutual calls stop there.
                    if (fValue > (float)m_tarTolData.ControlTolerance)
                    {
                        m_btnControlTolerance.SetValue(fValue);
                        ControlToleranceChanged(fValue);
                    }
                }
            }
            else
                SetActionTolerance((float)m_tarTolData.ControlTolerance);

            return;
        }

        /// <summary>
        /// Method that is Called when a ControlTolerance value is modified
        /// </summary>
        /// <param name="fValue">The new data value.</param>
        private void ControlToleranceChanged(float fValue)
        {
            fValue = TruncateValue(fValue);
            m_btnControlTolerance.SetValue(fValue);
            if (m_tarTolData != null)
            {
                // The data is updated before the event, so handlers reading GetTarTolData see the
                // new control tolerance.
                m_tarTolData.ControlTolerance = Convert.ToDouble(fValue);
                OnControlToleranceModified(fValue);
                // Drags the action tolerance down to match. With action 5 and control set to 3,
                // ActionToleranceChanged(3) passes 3 <= 3 and stores 3. Since 3 > 3 is false,
                // control is not touched again.
                if (fValue < (float)m_tarTolData.ActionTolerance)
                {
                    m_btnActionTolerance.SetValue(fValue);
                    ActionToleranceChanged(fValue);
                }
            }
        }

        /// <summary>
        /// Monitor Action Tolerance modifications 
        /// </summary>
        /// <param name="fValue"></param>
        private void OnActionToleranceModified(float fValue)
        {
            // Raising an event is optional. With no subscribers, nothing happens.
            if (eActionToleranceModified != null)
                eActionToleranceModified(fValue);
        
        }

        /// <summary>
        /// Monitor Control Tolerance modifications
        /// </summary>
        /// <param name="fValue"></param>
        private void OnControlToleranceModified(float fValue)
        {
            // As above for control tolerance. This is raised from ControlToleranceChanged,
            // including when it is reached from an action tolerance edit.
            if (eControlToleranceModified != null)
                eControlToleranceModified(fValue);
        }

    }
}
