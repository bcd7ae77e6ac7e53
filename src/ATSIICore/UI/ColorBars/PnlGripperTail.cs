/*
 * Two buttons pick whether the colour bar sits at the gripper or the tail edge, with exactly one
 * shown as selected after construction and after each SetColorbarLocation call. _gripperActive
 * mirrors that choice, and the click handlers use it so that only a click on the other side
 * switches sides and raises its event. SetColorbarLocation switches sides from outside without
 * raising events, and runs on the control's creating thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.Jobs;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.Utility;

namespace ATSIICore.UI.ColorBars
{
	public class PnlGripperTail : ScalablePanel, IGripperTailView
	{
		/// <summary>
		/// True while the gripper button is the selected side; a click on the side already chosen
		/// is checked against this and raises no event.
		/// </summary>
		private bool _gripperActive;
		private IContainer components;
		private BtnTailEdge _btnTailEdge;
		private BtnGripper _btnGripper;

		public event Action GripperButtonClicked;

		public event Action TailButtonClicked;

		public string MaximumKey { get; set; }

		public PnlGripperTail()
		{
			InitializeComponent();
			// Starts on the gripper side to match _gripperActive, while the tail button keeps the
			// unselected state set in InitializeComponent.
			_btnGripper.Selected = true;
			_gripperActive = true;
		}

		public void SetColorbarLocation(EColorbarLocation colorbarLocation)
		{
			SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker) delegate
			{
				if (colorbarLocation == EColorbarLocation.COLORBAR_GRIPPER)
				{
					_gripperActive = true;
					_btnGripper.Selected = true;
					_btnTailEdge.Selected = false;
				}
				else
				{
					_gripperActive = false;
					_btnGripper.Selected = false;
					_btnTailEdge.Selected = true;
				}
			});
		}

		/// <summary>
		/// Example: with gripper active, a tail click calls SetColorbarLocation(COLORBAR_TRAILING),
		/// which clears the gripper button and sets _gripperActive false, then raises
		/// TailButtonClicked; a second tail click only reselects the button.
		/// </summary>
		private void OnTailClicked(object sender, EventArgs e)
		{
			_btnTailEdge.Selected = true;
			if (_gripperActive)
			{
				SetColorbarLocation(EColorbarLocation.COLORBAR_TRAILING);
				TailButtonClicked?.Invoke();
			}
		}

		private void OnGripperClicked(object sender, EventArgs e)
		{
			_btnGripper.Selected = true;
			if (!_gripperActive)
			{
				SetColorbarLocation(EColorbarLocation.COLORBAR_GRIPPER);
				GripperButtonClicked?.Invoke();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PnlGripperTail));
			_btnTailEdge = new BtnTailEdge();
			_btnGripper = new BtnGripper();
			SuspendLayout();
			resources.ApplyResources(_btnTailEdge, "_btnTailEdge");
			_btnTailEdge.BackColor = Color.Transparent;
			_btnTailEdge.ForeColor = Color.White;
			_btnTailEdge.Icon = null;
			_btnTailEdge.IconLocation = new Point(0, 0);
			_btnTailEdge.IconSize = new Size(0, 0);
			_btnTailEdge.InActive = false;
			_btnTailEdge.Name = "_btnTailEdge";
			_btnTailEdge.Selected = false;
			_btnTailEdge.TextVerticalCentered = true;
			_btnTailEdge.TransparentColor = System.Drawing.Color.FromArgb(byte.MaxValue, 0, 0);
			_btnTailEdge.AlraLioFontSize = EFontSize.OK;
			_btnTailEdge.AlraLioFontStyle = EFontStyle.Bold;
			_btnTailEdge.AlraLioFontType = EFontType.Bold;
			_btnTailEdge.Click += OnTailClicked;
			resources.ApplyResources(_btnGripper, "_btnGripper");
			_btnGripper.BackColor = Color.Transparent;
			_btnGripper.ForeColor = Color.White;
			_btnGripper.Icon = null;
			_btnGripper.IconLocation = new Point(0, 0);
			_btnGripper.IconSize = new Size(0, 0);
			_btnGripper.InActive = false;
			_btnGripper.Name = "_btnGripper";
			_btnGripper.Selected = false;
			_btnGripper.TextVerticalCentered = true;
			_btnGripper.TransparentColor = System.Drawing.Color.FromArgb(byte.MaxValue, 0, 0);
			_btnGripper.AlraLioFontSize = EFontSize.OK;
			_btnGripper.AlraLioFontStyle = EFontStyle.Bold;
			_btnGripper.AlraLioFontType = EFontType.Bold;
			_btnGripper.Click += OnGripperClicked;
			base.AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.Transparent;
			base.Controls.Add(_btnGripper);
			base.Controls.Add(_btnTailEdge);
			base.Name = "PnlGripperTail";
			resources.ApplyResources(this, "$this");
			ResumeLayout(false);
		}
	}
}
