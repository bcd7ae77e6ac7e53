/*
 * Shows the colour bar side as a Checkbox whose IsChecked means the trailing edge. Start and end
 * labels show a key range from the fixed "1" to _maxKey, reversed when trailing. The
 * checked-changed handler refreshes the labels, writes the matching state through
 * SetColorbarLocation and raises the matching event. SetColorbarLocation and MaximumKey only
 * refresh the display.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.Jobs;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio;
using AlraLio.Utility;

namespace ATSIICore.UI.ColorBars
{
	public class PnlGripperTailZoneControl : ScalablePanel, IGripperTailView
	{
		private ScalablePictureBox m_pctrbxScanDirection;

		private ScalableLabel _lblKeyEnd;

		private ScalableLabel _lblKeyStart;

		private ScalableLabel _lblKeys;

		private ScalableLabel _lblTo;

		private ScalableGroupBox _grpbx;

		private readonly string _minKey;

		private Checkbox _cbxRotateSheet;

		public string MaximumKey
		{
			get
			{
				return _maxKey;
			}
			set
			{
				// The field is written directly, and the labels are then rebuilt for the side the
				// checkbox currently shows.
				_maxKey = value;
				UpdateTextLabels(_cbxRotateSheet.IsChecked);
			}
		}

		private string _maxKey;

		public event Action GripperButtonClicked;

		public event Action TailButtonClicked;

		public PnlGripperTailZoneControl()
			: this("30")
		{
		}

		public PnlGripperTailZoneControl(string maxKey)
		{
			_minKey = "1";
			_maxKey = maxKey;
			InitializeComponent();
		}

		/// <summary>
		/// The labels are derived from IsChecked after it is set, not from the parameter, so the
		/// text always follows the checkbox.
		/// </summary>
		public void SetColorbarLocation(EColorbarLocation colorbarLocation)
		{
			SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
			{
				if (colorbarLocation == EColorbarLocation.COLORBAR_GRIPPER)
				{
					_cbxRotateSheet.IsChecked = false;
				}
				else
				{
					_cbxRotateSheet.IsChecked = true;
				}
				UpdateTextLabels(_cbxRotateSheet.IsChecked);
			});
		}

		/// <summary>
		/// trailer is the new checked state passed by CheckBoxCheckedChanged. The labels change
		/// first, then SetColorbarLocation writes the same state back, and the event for the chosen
		/// side is raised.
		/// </summary>
		private void OnRotateSheetBoxToggled(bool trailer)
		{
			UpdateTextLabels(trailer);
			if (trailer)
			{
				SetColorbarLocation(EColorbarLocation.COLORBAR_TRAILING);
				TailButtonClicked?.Invoke();
			}
			else
			{
				SetColorbarLocation(EColorbarLocation.COLORBAR_GRIPPER);
				GripperButtonClicked?.Invoke();
			}
		}

		/// <summary>
		/// Example with the default maximum of "30": trailer true gives a start of "30" and an end
		/// of "1", and false gives a start of "1" and an end of "30".
		/// </summary>
		private void UpdateTextLabels(bool trailer)
		{
			SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
			{
				if (trailer)
				{
					_lblKeyStart.Text = _maxKey;
					_lblKeyEnd.Text = _minKey;
				}
				else
				{
					_lblKeyStart.Text = _minKey;
					_lblKeyEnd.Text = _maxKey;
				}
			});
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PnlGripperTailZoneControl));
			this._grpbx = new ScalableGroupBox();
			this._cbxRotateSheet = new Checkbox();
			this._lblKeyEnd = new ScalableLabel();
			this._lblKeyStart = new ScalableLabel();
			this._lblKeys = new ScalableLabel();
			this._lblTo = new ScalableLabel();
			this.m_pctrbxScanDirection = new ScalablePictureBox();
			this._grpbx.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pctrbxScanDirection)).BeginInit();
			this.SuspendLayout();
			// 
			// _grpbx
			// 
			resources.ApplyResources(this._grpbx, "_grpbx");
			this._grpbx.Controls.Add(this._cbxRotateSheet);
			this._grpbx.Controls.Add(this._lblKeyEnd);
			this._grpbx.Controls.Add(this._lblKeyStart);
			this._grpbx.Controls.Add(this._lblKeys);
			this._grpbx.Controls.Add(this._lblTo);
			this._grpbx.Controls.Add(this.m_pctrbxScanDirection);
			this._grpbx.ForeColor = Color.FromArgb(91, 91, 91);
			this._grpbx.Name = "_grpbx";
			this._grpbx.TabStop = false;
			this._grpbx.AlraLioFontSize = EFontSize.OK;
			this._grpbx.AlraLioFontType = EFontType.Bold;
			// 
			// _cbxRotateSheet
			// 
			resources.ApplyResources(this._cbxRotateSheet, "_cbxRotateSheet");
			this._cbxRotateSheet.BackColor = Color.Transparent;
			this._cbxRotateSheet.BackGroundImageSelected = null;
			this._cbxRotateSheet.BackGroundImageUnSelected = null;
			this._cbxRotateSheet.IsChecked = false;
			this._cbxRotateSheet.IsEnabled = true;
			this._cbxRotateSheet.Name = "_cbxRotateSheet";
			this._cbxRotateSheet.CheckBoxCheckedChanged += OnRotateSheetBoxToggled;
			// 
			// _lblKeyEnd
			// 
			resources.ApplyResources(this._lblKeyEnd, "_lblKeyEnd");
			this._lblKeyEnd.BackColor = Color.Transparent;
			this._lblKeyEnd.BorderColor = Color.Red;
			this._lblKeyEnd.CausesValidation = false;
			this._lblKeyEnd.ForeColor = Color.FromArgb(91, 91, 91);
			this._lblKeyEnd.Name = "_lblKeyEnd";
			this._lblKeyEnd.PaintBorder = false;
			this._lblKeyEnd.AlraLioFontSize = EFontSize.Small;
			this._lblKeyEnd.AlraLioFontStyle = EFontStyle.Italic;
			this._lblKeyEnd.AlraLioFontType = EFontType.Bold;
			// 
			// _lblKeyStart
			// 
			resources.ApplyResources(this._lblKeyStart, "_lblKeyStart");
			this._lblKeyStart.BackColor = Color.Transparent;
			this._lblKeyStart.BorderColor = Color.Red;
			this._lblKeyStart.CausesValidation = false;
			this._lblKeyStart.ForeColor = Color.FromArgb(91, 91, 91);
			this._lblKeyStart.Name = "_lblKeyStart";
			this._lblKeyStart.PaintBorder = false;
			this._lblKeyStart.AlraLioFontSize = EFontSize.Small;
			this._lblKeyStart.AlraLioFontStyle = EFontStyle.Italic;
			this._lblKeyStart.AlraLioFontType = EFontType.Bold;
			// 
			// _lblKeys
			// 
			resources.ApplyResources(this._lblKeys, "_lblKeys");
			this._lblKeys.BackColor = Color.Transparent;
			this._lblKeys.BorderColor = Color.Red;
			this._lblKeys.CausesValidation = false;
			this._lblKeys.ForeColor = Color.FromArgb(91, 91, 91);
			this._lblKeys.Name = "_lblKeys";
			this._lblKeys.PaintBorder = false;
			this._lblKeys.AlraLioFontSize = EFontSize.Small;
			this._lblKeys.AlraLioFontStyle = EFontStyle.Italic;
			this._lblKeys.AlraLioFontType = EFontType.Bold;
			// 
			// _lblTo
			// 
			resources.ApplyResources(this._lblTo, "_lblTo");
			this._lblTo.BackColor = Color.Transparent;
			this._lblTo.BorderColor = Color.Red;
			this._lblTo.CausesValidation = false;
			this._lblTo.ForeColor = Color.FromArgb(91, 91, 91);
			this._lblTo.Name = "_lblTo";
			this._lblTo.PaintBorder = false;
			this._lblTo.AlraLioFontSize = EFontSize.Small;
			this._lblTo.AlraLioFontStyle = EFontStyle.Italic;
			this._lblTo.AlraLioFontType = EFontType.Bold;
			// 
			// m_pctrbxScanDirection
			// 
			resources.ApplyResources(this.m_pctrbxScanDirection, "m_pctrbxScanDirection");
			this.m_pctrbxScanDirection.BackColor = Color.Transparent;
			this.m_pctrbxScanDirection.Name = "m_pctrbxScanDirection";
			this.m_pctrbxScanDirection.TabStop = false;
			this.m_pctrbxScanDirection.TransparentColor = Color.Red;
			// 
			// PnlGripperTailZoneControl
			// 
			this.BackColor = Color.FromArgb(205, 205, 205);
			this.Controls.Add(this._grpbx);
			this.Name = "PnlGripperTailZoneControl";
			resources.ApplyResources(this, "$this");
			this._grpbx.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_pctrbxScanDirection)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
