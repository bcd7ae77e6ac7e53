/*
 * Shows the colour bar side as one checkbox-style button, where unselected means gripper and
 * selected means tail. Two labels show a key range from the fixed minimum "1" to maxKey, reversed
 * when the tail side is chosen. A toggle by the user updates the labels and raises the matching
 * event, while SetColorbarLocation and MaximumKey only refresh the display. All label writes go
 * through ExecuteOnCreateThread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.Jobs;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;
using AlraLio.Utility;

namespace ATSIICore.UI.ColorBars
{
	public class PnlGripperTailCapricorn : ScalablePanel, IGripperTailView
	{
		private readonly string minKey;

		private string maxKey;

		private ScalableGroupBox scalableGroupBox1;

		private ScalablePictureBox m_pctrbxCapDisconnectedDisabled;

		private BtnCheckBox m_cbxRotateSheet;

		private ScalableLabel m_lblKeyMax;

		private ScalableLabel scalableLabel1;

		private ScalableLabel scalableLabel2;

		private ScalableLabel m_lblKeyMin;

		/// <summary>
		/// The setter stores the value on the creating thread, then refreshes the labels for the
		/// current side, which is gripper while the checkbox is unselected.
		/// </summary>
		public string MaximumKey
		{
			get
			{
				return maxKey;
			}
			set
			{
				SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
				{
					maxKey = value;
				});
				UpdateTextLabels(!m_cbxRotateSheet.Selected);
			}
		}

		public event Action GripperButtonClicked;

		public event Action TailButtonClicked;

		public PnlGripperTailCapricorn()
			: this("30")
		{
		}

		public PnlGripperTailCapricorn(string maxKey)
		{
			// Only maxKey can change later, through MaximumKey; the minimum stays "1".
			minKey = "1";
			this.maxKey = maxKey;
			InitializeComponent();
			m_lblKeyMin.TextAlign = ContentAlignment.TopLeft;
			// Set after InitializeComponent, so it overrides the size applied from resources.
			m_pctrbxCapDisconnectedDisabled.Size = new Size(197, 42);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PnlGripperTailCapricorn));
			this.m_lblKeyMin = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this.scalableGroupBox1 = new AlraLio.UI.Scalable.Control.ScalableGroupBox();
			this.scalableLabel2 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this.scalableLabel1 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this.m_lblKeyMax = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this.m_pctrbxCapDisconnectedDisabled = new AlraLio.UI.Scalable.Control.ScalablePictureBox();
			this.m_cbxRotateSheet = new AlraLio.UI.Scalable.Control.BtnCheckBox();
			this.scalableGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pctrbxCapDisconnectedDisabled)).BeginInit();
			this.SuspendLayout();
			// 
			// m_lblKeyMin
			// 
			resources.ApplyResources(this.m_lblKeyMin, "m_lblKeyMin");
			this.m_lblKeyMin.BackColor = System.Drawing.Color.Transparent;
			this.m_lblKeyMin.BorderColor = System.Drawing.Color.Red;
			this.m_lblKeyMin.CausesValidation = false;
			this.m_lblKeyMin.Name = "m_lblKeyMin";
			this.m_lblKeyMin.PaintBorder = false;
			this.m_lblKeyMin.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this.m_lblKeyMin.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this.m_lblKeyMin.AlraLioFontType = AlraLio.UI.EFontType.Bold;
			// 
			// scalableGroupBox1
			// 
			this.scalableGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.scalableGroupBox1.Controls.Add(this.scalableLabel2);
			this.scalableGroupBox1.Controls.Add(this.m_lblKeyMin);
			this.scalableGroupBox1.Controls.Add(this.scalableLabel1);
			this.scalableGroupBox1.Controls.Add(this.m_lblKeyMax);
			this.scalableGroupBox1.Controls.Add(this.m_pctrbxCapDisconnectedDisabled);
			this.scalableGroupBox1.Controls.Add(this.m_cbxRotateSheet);
			resources.ApplyResources(this.scalableGroupBox1, "scalableGroupBox1");
			this.scalableGroupBox1.Name = "scalableGroupBox1";
			this.scalableGroupBox1.TabStop = false;
			this.scalableGroupBox1.AlraLioFontSize = AlraLio.UI.EFontSize.OK;
			this.scalableGroupBox1.AlraLioFontType = AlraLio.UI.EFontType.Bold;
			// 
			// scalableLabel2
			// 
			resources.ApplyResources(this.scalableLabel2, "scalableLabel2");
			this.scalableLabel2.BackColor = System.Drawing.Color.Transparent;
			this.scalableLabel2.BorderColor = System.Drawing.Color.Red;
			this.scalableLabel2.CausesValidation = false;
			this.scalableLabel2.Name = "scalableLabel2";
			this.scalableLabel2.PaintBorder = false;
			this.scalableLabel2.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this.scalableLabel2.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this.scalableLabel2.AlraLioFontType = AlraLio.UI.EFontType.Bold;
			// 
			// scalableLabel1
			// 
			resources.ApplyResources(this.scalableLabel1, "scalableLabel1");
			this.scalableLabel1.BackColor = System.Drawing.Color.Transparent;
			this.scalableLabel1.BorderColor = System.Drawing.Color.Red;
			this.scalableLabel1.CausesValidation = false;
			this.scalableLabel1.Name = "scalableLabel1";
			this.scalableLabel1.PaintBorder = false;
			this.scalableLabel1.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this.scalableLabel1.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this.scalableLabel1.AlraLioFontType = AlraLio.UI.EFontType.Bold;
			// 
			// m_lblKeyMax
			// 
			resources.ApplyResources(this.m_lblKeyMax, "m_lblKeyMax");
			this.m_lblKeyMax.BackColor = System.Drawing.Color.Transparent;
			this.m_lblKeyMax.BorderColor = System.Drawing.Color.Red;
			this.m_lblKeyMax.CausesValidation = false;
			this.m_lblKeyMax.Name = "m_lblKeyMax";
			this.m_lblKeyMax.PaintBorder = false;
			this.m_lblKeyMax.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this.m_lblKeyMax.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this.m_lblKeyMax.AlraLioFontType = AlraLio.UI.EFontType.Bold;
			// 
			// m_pctrbxCapDisconnectedDisabled
			// 
			resources.ApplyResources(this.m_pctrbxCapDisconnectedDisabled, "m_pctrbxCapDisconnectedDisabled");
			this.m_pctrbxCapDisconnectedDisabled.BackColor = System.Drawing.Color.Transparent;
			this.m_pctrbxCapDisconnectedDisabled.Name = "m_pctrbxCapDisconnectedDisabled";
			this.m_pctrbxCapDisconnectedDisabled.TabStop = false;
			this.m_pctrbxCapDisconnectedDisabled.TransparentColor = System.Drawing.Color.Red;
			// 
			// m_cbxRotateSheet
			// 
			resources.ApplyResources(this.m_cbxRotateSheet, "m_cbxRotateSheet");
			this.m_cbxRotateSheet.BackColor = System.Drawing.Color.Transparent;
			this.m_cbxRotateSheet.Icon = null;
			this.m_cbxRotateSheet.IconLocation = new System.Drawing.Point(0, 0);
			this.m_cbxRotateSheet.IconSize = new System.Drawing.Size(0, 0);
			this.m_cbxRotateSheet.InActive = false;
			this.m_cbxRotateSheet.Name = "m_cbxRotateSheet";
			this.m_cbxRotateSheet.Selected = false;
			this.m_cbxRotateSheet.TextVerticalCentered = true;
			this.m_cbxRotateSheet.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.m_cbxRotateSheet.AlraLioFontSize = AlraLio.UI.EFontSize.Tiny;
			this.m_cbxRotateSheet.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
			this.m_cbxRotateSheet.AlraLioFontType = AlraLio.UI.EFontType.Bold;
			this.m_cbxRotateSheet.Click += OnRotateSheetBoxToggled;
			// 
			// PnlGripperTailCapricorn
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.scalableGroupBox1);
			this.Name = "PnlGripperTailCapricorn";
			resources.ApplyResources(this, "$this");
			this.scalableGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_pctrbxCapDisconnectedDisabled)).EndInit();
			this.ResumeLayout(false);

		}

		private void OnRotateSheetBoxToggled(object sender, EventArgs e)
		{
			// Example with the default maximum of "30": selecting the box gives gripper false, so
			// the labels read "30" then "1" and TailButtonClicked fires.
			bool gripper = !(sender as BtnCheckBox).Selected;
			UpdateTextLabels(gripper);
			if (gripper)
			{
				this.GripperButtonClicked?.Invoke();
			}
			else
			{
				this.TailButtonClicked?.Invoke();
			}
		}

		/// <summary>
		/// With gripper true, the min label shows minKey and the max label shows maxKey; false
		/// swaps them, so the range reads from high to low.
		/// </summary>
		private void UpdateTextLabels(bool gripper)
		{
			SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
			{
				if (gripper)
				{
					m_lblKeyMin.Text = minKey;
					m_lblKeyMax.Text = maxKey;
				}
				else
				{
					m_lblKeyMin.Text = maxKey;
					m_lblKeyMax.Text = minKey;
				}
			});
		}

		public void SetColorbarLocation(EColorbarLocation colorbarLocation)
		{
			SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
			{
				if (colorbarLocation == EColorbarLocation.COLORBAR_GRIPPER)
				{
					m_cbxRotateSheet.Selected = false;
					UpdateTextLabels(true);
				}
				else
				{
					m_cbxRotateSheet.Selected = true;
					UpdateTextLabels(false);
				}
			});
		}
	}
}
