/*
 * Shows one tint percentage of a target ink at a time and lets the user cycle through the ink's
 * TintPercentages with left and right buttons. SetTargetInk stores the ink and resets the current
 * index. The scroll handlers and UpdateUI then read that same ink and index. UpdateUI writes the
 * selected percentage to the key button and to the inner attributes panel. The editable setters
 * pass straight through to that inner panel.
 */
using System;
using ATSIICore.Targets;
using AlraLio.UI.Scalable.Control;
using System.Drawing;

namespace ATSIICore.UI
{
	/// <summary>
	/// Summary description for PnlTarTolTintAttributesCollection.
	/// </summary>
	public class PnlTarTolTintAttributesCollection : AlraLio.UI.Scalable.Control.ScalablePanel
	{
		#region Constructors, Destructors

		public PnlTarTolTintAttributesCollection()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// TargetInk関連付け
		/// </summary>
		/// <param name="targetInk">targetInk</param>
		public void SetTargetInk(TargetInk targetInk)
		{
			if (targetInk == null) { throw new ArgumentNullException("targetInk"); }
			m_targetInk = targetInk;

			// With zero or one tint there is nothing to cycle through, so both scroll buttons are
			// hidden.
			if (m_targetInk.TintPercentages.Length <= 1)
			{
				m_btnScrollLeft.Visible = false;
				m_btnScrollRight.Visible = false;
			}

			// target has no tint? if it has one, the first tint will be
			// displayed immediately
			if (m_targetInk.TintPercentages.Length == 0)
			{
				// -1 marks that no tint exists; the method returns before UpdateUI, whose array
				// lookup would fail on an empty array.
				m_iCurrentPercentIndex = -1;

				// disable the whole shebang
				Enabled = false;

				// done, get out of here!
				return;
			}

			m_iCurrentPercentIndex = 0;

			// The inner panel gets the ink before UpdateUI sets its tint, so that the tint applies
			// to this ink.
			m_pnlTarTolTintAttributes.SetTargetInk(m_targetInk);

			UpdateUI();

		}

		/// <summary>
		/// These three setters forward to the inner panel without touching this panel's own state.
		/// </summary>
		public void SetTargetEditableForAttributeType(EAttributeType attributeType, bool editable)
		{
			m_pnlTarTolTintAttributes.SetTargetEditableForAttributeType(attributeType, editable);
		}

		public void SetActionToleranceEditableForAttributeType(EAttributeType attributeType, bool editable)
		{
			m_pnlTarTolTintAttributes.SetActionToleranceEditableForAttributeType(attributeType, editable);
		}

		public void SetControlToleranceEditableForAttributeType(EAttributeType attributeType, bool editable)
		{
			m_pnlTarTolTintAttributes.SetControlToleranceEditableForAttributeType(attributeType, editable);
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// 左スクロール
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void m_btnScrollLeft_Click(object sender, System.EventArgs e)
		{
			// Wraps around: with 3 tints, index 0 goes to 2.
			if (m_iCurrentPercentIndex > 0)
				m_iCurrentPercentIndex--;
			else
				m_iCurrentPercentIndex = m_targetInk.TintPercentages.Length - 1;

			UpdateUI();
		}
		
		/// <summary>
		/// 右スクロール
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void m_btnScrollRight_Click(object sender, System.EventArgs e)
		{
			// Wraps around: with 3 tints, index 2 goes to 0.
			if (m_iCurrentPercentIndex < m_targetInk.TintPercentages.Length - 1)
				m_iCurrentPercentIndex++;
			else
				m_iCurrentPercentIndex = 0;

			UpdateUI();
		}

		private void UpdateUI()
		{
			// A tint of 50 shows as "50%".
			m_btnKeyGray.Text = m_targetInk.TintPercentages[m_iCurrentPercentIndex] + "%";
			// The percentage value itself, not the array index, is passed to SetTintIndex.
			m_pnlTarTolTintAttributes.SetTintIndex(m_targetInk.TintPercentages[m_iCurrentPercentIndex]);
		}

		#endregion

		#region Data Members

		private PnlTarTolTintAttributes m_pnlTarTolTintAttributes;
		private BtnScrollLeft m_btnScrollLeft;
		private BtnScrollRight m_btnScrollRight;
		private BtnKeyGray m_btnKeyGray;
		private ScalableLabel m_lblTolerance;

		/// <summary>
		/// Stays null until SetTargetInk is called.
		/// </summary>
		private TargetInk m_targetInk = null;
		private ScalableLabel m_lblTargets;

		/// <summary>
		/// 現在表示中のTintPercentageインデックス
		/// </summary>
		private int m_iCurrentPercentIndex = 0;

		#endregion

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PnlTarTolTintAttributesCollection));
			this.m_pnlTarTolTintAttributes = new PnlTarTolTintAttributes();
			this.m_btnScrollLeft = new AlraLio.UI.Scalable.Control.BtnScrollLeft();
			this.m_btnScrollRight = new AlraLio.UI.Scalable.Control.BtnScrollRight();
			this.m_btnKeyGray = new AlraLio.UI.Scalable.Control.BtnKeyGray();
			this.m_lblTolerance = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this.m_lblTargets = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this.SuspendLayout();
			// 
			// m_pnlTarTolTintAttributes
			// 
			this.m_pnlTarTolTintAttributes.AccessibleDescription = ((string)(resources.GetObject("m_pnlTarTolTintAttributes.AccessibleDescription")));
			this.m_pnlTarTolTintAttributes.AccessibleName = ((string)(resources.GetObject("m_pnlTarTolTintAttributes.AccessibleName")));
			this.m_pnlTarTolTintAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pnlTarTolTintAttributes.Anchor")));
			this.m_pnlTarTolTintAttributes.AutoScroll = ((bool)(resources.GetObject("m_pnlTarTolTintAttributes.AutoScroll")));
			this.m_pnlTarTolTintAttributes.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_pnlTarTolTintAttributes.AutoScrollMargin")));
			this.m_pnlTarTolTintAttributes.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_pnlTarTolTintAttributes.AutoScrollMinSize")));
			this.m_pnlTarTolTintAttributes.BackColor = System.Drawing.Color.Transparent;
			this.m_pnlTarTolTintAttributes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pnlTarTolTintAttributes.BackgroundImage")));
			this.m_pnlTarTolTintAttributes.BackGroundImageSelected = null;
			this.m_pnlTarTolTintAttributes.BackGroundImageUnSelected = null;
			this.m_pnlTarTolTintAttributes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pnlTarTolTintAttributes.Dock")));
			this.m_pnlTarTolTintAttributes.Enabled = ((bool)(resources.GetObject("m_pnlTarTolTintAttributes.Enabled")));
			this.m_pnlTarTolTintAttributes.Font = ((System.Drawing.Font)(resources.GetObject("m_pnlTarTolTintAttributes.Font")));
			this.m_pnlTarTolTintAttributes.ForeColor = System.Drawing.Color.Black;
			this.m_pnlTarTolTintAttributes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pnlTarTolTintAttributes.ImeMode")));
			this.m_pnlTarTolTintAttributes.Location = ((System.Drawing.Point)(resources.GetObject("m_pnlTarTolTintAttributes.Location")));
			this.m_pnlTarTolTintAttributes.Name = "m_pnlTarTolTintAttributes";
			this.m_pnlTarTolTintAttributes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pnlTarTolTintAttributes.RightToLeft")));
			this.m_pnlTarTolTintAttributes.Selected = false;
			this.m_pnlTarTolTintAttributes.Size = ((System.Drawing.Size)(resources.GetObject("m_pnlTarTolTintAttributes.Size")));
			this.m_pnlTarTolTintAttributes.TabIndex = ((int)(resources.GetObject("m_pnlTarTolTintAttributes.TabIndex")));
			this.m_pnlTarTolTintAttributes.Visible = ((bool)(resources.GetObject("m_pnlTarTolTintAttributes.Visible")));
			// 
			// m_btnScrollLeft
			// 
			this.m_btnScrollLeft.AccessibleDescription = ((string)(resources.GetObject("m_btnScrollLeft.AccessibleDescription")));
			this.m_btnScrollLeft.AccessibleName = ((string)(resources.GetObject("m_btnScrollLeft.AccessibleName")));
			this.m_btnScrollLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnScrollLeft.Anchor")));
			this.m_btnScrollLeft.BackColor = System.Drawing.Color.Transparent;
			this.m_btnScrollLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnScrollLeft.BackgroundImage")));
			this.m_btnScrollLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnScrollLeft.Dock")));
			this.m_btnScrollLeft.Enabled = ((bool)(resources.GetObject("m_btnScrollLeft.Enabled")));
			this.m_btnScrollLeft.Font = ((System.Drawing.Font)(resources.GetObject("m_btnScrollLeft.Font")));
			this.m_btnScrollLeft.Icon = null;
			this.m_btnScrollLeft.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnScrollLeft.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnScrollLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnScrollLeft.ImeMode")));
			this.m_btnScrollLeft.InActive = false;
			this.m_btnScrollLeft.Location = ((System.Drawing.Point)(resources.GetObject("m_btnScrollLeft.Location")));
			this.m_btnScrollLeft.Name = "m_btnScrollLeft";
			this.m_btnScrollLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnScrollLeft.RightToLeft")));
			this.m_btnScrollLeft.Selected = false;
			this.m_btnScrollLeft.Size = ((System.Drawing.Size)(resources.GetObject("m_btnScrollLeft.Size")));
			this.m_btnScrollLeft.TabIndex = ((int)(resources.GetObject("m_btnScrollLeft.TabIndex")));
			this.m_btnScrollLeft.TabStop = false;
			this.m_btnScrollLeft.Text = resources.GetString("m_btnScrollLeft.Text");
			this.m_btnScrollLeft.TextCentered = ((bool)(resources.GetObject("m_btnScrollLeft.TextCentered")));
			this.m_btnScrollLeft.TextXOffset = ((int)(resources.GetObject("m_btnScrollLeft.TextXOffset")));
			this.m_btnScrollLeft.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_btnScrollLeft.Visible = ((bool)(resources.GetObject("m_btnScrollLeft.Visible")));
			this.m_btnScrollLeft.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
			this.m_btnScrollLeft.AlraLioFontStyle = AlraLio.UI.EFontStyle.Regular;
			this.m_btnScrollLeft.AlraLioFontType = AlraLio.UI.EFontType.Normal;
			this.m_btnScrollLeft.Click += new System.EventHandler(this.m_btnScrollLeft_Click);
			// 
			// m_btnScrollRight
			// 
			this.m_btnScrollRight.AccessibleDescription = ((string)(resources.GetObject("m_btnScrollRight.AccessibleDescription")));
			this.m_btnScrollRight.AccessibleName = ((string)(resources.GetObject("m_btnScrollRight.AccessibleName")));
			this.m_btnScrollRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnScrollRight.Anchor")));
			this.m_btnScrollRight.BackColor = System.Drawing.Color.Transparent;
			this.m_btnScrollRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnScrollRight.BackgroundImage")));
			this.m_btnScrollRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnScrollRight.Dock")));
			this.m_btnScrollRight.Enabled = ((bool)(resources.GetObject("m_btnScrollRight.Enabled")));
			this.m_btnScrollRight.Font = ((System.Drawing.Font)(resources.GetObject("m_btnScrollRight.Font")));
			this.m_btnScrollRight.Icon = null;
			this.m_btnScrollRight.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnScrollRight.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnScrollRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnScrollRight.ImeMode")));
			this.m_btnScrollRight.InActive = false;
			this.m_btnScrollRight.Location = ((System.Drawing.Point)(resources.GetObject("m_btnScrollRight.Location")));
			this.m_btnScrollRight.Name = "m_btnScrollRight";
			this.m_btnScrollRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnScrollRight.RightToLeft")));
			this.m_btnScrollRight.Selected = false;
			this.m_btnScrollRight.Size = ((System.Drawing.Size)(resources.GetObject("m_btnScrollRight.Size")));
			this.m_btnScrollRight.TabIndex = ((int)(resources.GetObject("m_btnScrollRight.TabIndex")));
			this.m_btnScrollRight.TabStop = false;
			this.m_btnScrollRight.Text = resources.GetString("m_btnScrollRight.Text");
			this.m_btnScrollRight.TextCentered = ((bool)(resources.GetObject("m_btnScrollRight.TextCentered")));
			this.m_btnScrollRight.TextXOffset = ((int)(resources.GetObject("m_btnScrollRight.TextXOffset")));
			this.m_btnScrollRight.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_btnScrollRight.Visible = ((bool)(resources.GetObject("m_btnScrollRight.Visible")));
			this.m_btnScrollRight.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
			this.m_btnScrollRight.AlraLioFontStyle = AlraLio.UI.EFontStyle.Regular;
			this.m_btnScrollRight.AlraLioFontType = AlraLio.UI.EFontType.Normal;
			this.m_btnScrollRight.Click += new System.EventHandler(this.m_btnScrollRight_Click);
			// 
			// m_btnKeyGray
			// 
			this.m_btnKeyGray.AccessibleDescription = ((string)(resources.GetObject("m_btnKeyGray.AccessibleDescription")));
			this.m_btnKeyGray.AccessibleName = ((string)(resources.GetObject("m_btnKeyGray.AccessibleName")));
			this.m_btnKeyGray.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnKeyGray.Anchor")));
			this.m_btnKeyGray.BackColor = System.Drawing.Color.Transparent;
			this.m_btnKeyGray.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnKeyGray.BackgroundImage")));
			this.m_btnKeyGray.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnKeyGray.Dock")));
			this.m_btnKeyGray.Enabled = ((bool)(resources.GetObject("m_btnKeyGray.Enabled")));
			this.m_btnKeyGray.Font = ((System.Drawing.Font)(resources.GetObject("m_btnKeyGray.Font")));
			this.m_btnKeyGray.ForeColor = System.Drawing.Color.White;
			this.m_btnKeyGray.Icon = null;
			this.m_btnKeyGray.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnKeyGray.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnKeyGray.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnKeyGray.ImeMode")));
			this.m_btnKeyGray.InActive = false;
			this.m_btnKeyGray.Location = ((System.Drawing.Point)(resources.GetObject("m_btnKeyGray.Location")));
			this.m_btnKeyGray.Name = "m_btnKeyGray";
			this.m_btnKeyGray.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnKeyGray.RightToLeft")));
			this.m_btnKeyGray.Selected = false;
			this.m_btnKeyGray.Size = ((System.Drawing.Size)(resources.GetObject("m_btnKeyGray.Size")));
			this.m_btnKeyGray.TabIndex = ((int)(resources.GetObject("m_btnKeyGray.TabIndex")));
			this.m_btnKeyGray.Text = resources.GetString("m_btnKeyGray.Text");
			this.m_btnKeyGray.TextCentered = ((bool)(resources.GetObject("m_btnKeyGray.TextCentered")));
			this.m_btnKeyGray.TextXOffset = ((int)(resources.GetObject("m_btnKeyGray.TextXOffset")));
			this.m_btnKeyGray.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_btnKeyGray.Visible = ((bool)(resources.GetObject("m_btnKeyGray.Visible")));
			this.m_btnKeyGray.AlraLioFontSize = AlraLio.UI.EFontSize.ExSmall;
			this.m_btnKeyGray.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
			this.m_btnKeyGray.AlraLioFontType = AlraLio.UI.EFontType.Normal;
			// 
			// m_lblTolerance
			// 
			this.m_lblTolerance.AccessibleDescription = ((string)(resources.GetObject("m_lblTolerance.AccessibleDescription")));
			this.m_lblTolerance.AccessibleName = ((string)(resources.GetObject("m_lblTolerance.AccessibleName")));
			this.m_lblTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblTolerance.Anchor")));
			this.m_lblTolerance.AutoSize = ((bool)(resources.GetObject("m_lblTolerance.AutoSize")));
			this.m_lblTolerance.BackColor = System.Drawing.Color.Transparent;
			this.m_lblTolerance.BorderColor = System.Drawing.Color.Red;
			this.m_lblTolerance.CausesValidation = false;
			this.m_lblTolerance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblTolerance.Dock")));
			this.m_lblTolerance.Enabled = ((bool)(resources.GetObject("m_lblTolerance.Enabled")));
			this.m_lblTolerance.Font = ((System.Drawing.Font)(resources.GetObject("m_lblTolerance.Font")));
			this.m_lblTolerance.ForeColor = System.Drawing.Color.Black;
			this.m_lblTolerance.Image = ((System.Drawing.Image)(resources.GetObject("m_lblTolerance.Image")));
			this.m_lblTolerance.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblTolerance.ImageAlign")));
			this.m_lblTolerance.ImageIndex = ((int)(resources.GetObject("m_lblTolerance.ImageIndex")));
			this.m_lblTolerance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblTolerance.ImeMode")));
			this.m_lblTolerance.Location = ((System.Drawing.Point)(resources.GetObject("m_lblTolerance.Location")));
			this.m_lblTolerance.Name = "m_lblTolerance";
			this.m_lblTolerance.PaintBorder = false;
			this.m_lblTolerance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblTolerance.RightToLeft")));
			this.m_lblTolerance.Size = ((System.Drawing.Size)(resources.GetObject("m_lblTolerance.Size")));
			this.m_lblTolerance.TabIndex = ((int)(resources.GetObject("m_lblTolerance.TabIndex")));
			this.m_lblTolerance.Text = resources.GetString("m_lblTolerance.Text");
			this.m_lblTolerance.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblTolerance.TextAlign")));
			this.m_lblTolerance.Visible = ((bool)(resources.GetObject("m_lblTolerance.Visible")));
			this.m_lblTolerance.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this.m_lblTolerance.AlraLioFontType = AlraLio.UI.EFontType.Normal;
			// 
			// m_lblTargets
			// 
			this.m_lblTargets.AccessibleDescription = ((string)(resources.GetObject("m_lblTargets.AccessibleDescription")));
			this.m_lblTargets.AccessibleName = ((string)(resources.GetObject("m_lblTargets.AccessibleName")));
			this.m_lblTargets.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblTargets.Anchor")));
			this.m_lblTargets.AutoSize = ((bool)(resources.GetObject("m_lblTargets.AutoSize")));
			this.m_lblTargets.BackColor = System.Drawing.Color.Transparent;
			this.m_lblTargets.BorderColor = System.Drawing.Color.Red;
			this.m_lblTargets.CausesValidation = false;
			this.m_lblTargets.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblTargets.Dock")));
			this.m_lblTargets.Enabled = ((bool)(resources.GetObject("m_lblTargets.Enabled")));
			this.m_lblTargets.Font = ((System.Drawing.Font)(resources.GetObject("m_lblTargets.Font")));
			this.m_lblTargets.ForeColor = System.Drawing.Color.Black;
			this.m_lblTargets.Image = ((System.Drawing.Image)(resources.GetObject("m_lblTargets.Image")));
			this.m_lblTargets.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblTargets.ImageAlign")));
			this.m_lblTargets.ImageIndex = ((int)(resources.GetObject("m_lblTargets.ImageIndex")));
			this.m_lblTargets.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblTargets.ImeMode")));
			this.m_lblTargets.Location = ((System.Drawing.Point)(resources.GetObject("m_lblTargets.Location")));
			this.m_lblTargets.Name = "m_lblTargets";
			this.m_lblTargets.PaintBorder = false;
			this.m_lblTargets.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblTargets.RightToLeft")));
			this.m_lblTargets.Size = ((System.Drawing.Size)(resources.GetObject("m_lblTargets.Size")));
			this.m_lblTargets.TabIndex = ((int)(resources.GetObject("m_lblTargets.TabIndex")));
			this.m_lblTargets.Text = resources.GetString("m_lblTargets.Text");
			this.m_lblTargets.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblTargets.TextAlign")));
			this.m_lblTargets.Visible = ((bool)(resources.GetObject("m_lblTargets.Visible")));
			this.m_lblTargets.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this.m_lblTargets.AlraLioFontType = AlraLio.UI.EFontType.Normal;
			// 
			// PnlTarTolTintAttributesCollection
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_lblTolerance);
			this.Controls.Add(this.m_btnKeyGray);
			this.Controls.Add(this.m_btnScrollRight);
			this.Controls.Add(this.m_btnScrollLeft);
			this.Controls.Add(this.m_pnlTarTolTintAttributes);
			this.Controls.Add(this.m_lblTargets);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "PnlTarTolTintAttributesCollection";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);
		}
		#endregion
	}
}
