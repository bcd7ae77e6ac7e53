// Stand-in for the vendor library GenericGUI: DlgWait (modal "please wait" dialog with a title text and a progress bar) and its image message helper.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GenericGUI
{
	public class DlgWait : Form
	{
		private readonly Label _lblTitle;
		private readonly ProgressBar _progressBar;
		private bool _bCloseRequested;
		private bool _bClosePosted;

		public DlgWait()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ControlBox = false;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(360, 90);
			_lblTitle = new Label();
			_lblTitle.Dock = DockStyle.Top;
			_lblTitle.Height = 44;
			_lblTitle.TextAlign = ContentAlignment.MiddleCenter;
			_progressBar = new ProgressBar();
			_progressBar.Dock = DockStyle.Bottom;
			_progressBar.Height = 24;
			_progressBar.Minimum = 0;
			_progressBar.Maximum = 100;
			_progressBar.Step = 10;
			_progressBar.Style = ProgressBarStyle.Continuous;
			Controls.Add(_progressBar);
			Controls.Add(_lblTitle);
		}

		public string TitleText
		{
			get { return _lblTitle.Text; }
			set
			{
				_lblTitle.Text = value;
				Text = value;
			}
		}

		// Advances the progress bar by one step, wrapping around when it is full; safe to call from any thread.
		public void IncrementProgressBar()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(IncrementProgressBar));
				return;
			}
			if (_progressBar.Value + _progressBar.Step > _progressBar.Maximum)
			{
				_progressBar.Value = _progressBar.Minimum;
			}
			else
			{
				_progressBar.PerformStep();
			}
		}

		// Closes the dialog from any thread, also when it is not shown yet (it then closes as soon as it appears).
		internal void CloseWhenShown()
		{
			lock (this)
			{
				_bCloseRequested = true;
				if (IsHandleCreated && Visible)
				{
					PostClose();
				}
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			lock (this)
			{
				if (_bCloseRequested)
				{
					PostClose();
				}
			}
		}

		private void PostClose()
		{
			if (_bClosePosted)
			{
				return;
			}
			_bClosePosted = true;
			BeginInvoke(new MethodInvoker(Close));
		}
	}

	// Message box with a picture, used by Shower.PopupMessageBoxWithImage / PopupCancelMessageBoxWithImage.
	internal class FrmImageMessage : Form
	{
		public FrmImageMessage(string strMessage, string strTitle, Image image, bool bWithCancel)
		{
			Text = strTitle ?? string.Empty;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(420, 140 + (image != null ? Math.Min(image.Height, 400) : 0));
			FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.FlowDirection = FlowDirection.RightToLeft;
			pnlButtons.Height = 36;
			Button btnOk = new Button();
			btnOk.Text = "OK";
			btnOk.DialogResult = DialogResult.OK;
			AcceptButton = btnOk;
			if (bWithCancel)
			{
				Button btnCancel = new Button();
				btnCancel.Text = "Cancel";
				btnCancel.DialogResult = DialogResult.Cancel;
				CancelButton = btnCancel;
				pnlButtons.Controls.Add(btnCancel);
			}
			pnlButtons.Controls.Add(btnOk);
			Label lblMessage = new Label();
			lblMessage.Text = strMessage ?? string.Empty;
			lblMessage.Dock = DockStyle.Top;
			lblMessage.Height = 80;
			lblMessage.TextAlign = ContentAlignment.MiddleLeft;
			Controls.Add(pnlButtons);
			if (image != null)
			{
				PictureBox pic = new PictureBox();
				pic.Image = image;
				pic.SizeMode = PictureBoxSizeMode.Zoom;
				pic.Dock = DockStyle.Fill;
				Controls.Add(pic);
			}
			Controls.Add(lblMessage);
		}
	}
}
