// Stand-in for the vendor library AlraLio.UI.TigerStudio.Dialogs: FrmWarningShowAgain (warning dialog with a "do not show again"
// check box) and FrmEditName (dialog asking for an item name).
using System.Drawing;
using System.Windows.Forms;

namespace AlraLio.UI.TigerStudio.Dialogs
{
	public class FrmWarningShowAgain : Form
	{
		private readonly Label _lblMessage;
		private readonly CheckBox _cbxShowAgain;

		public FrmWarningShowAgain(string strMessage, string strTitle, bool bYesNo)
		{
			Text = strTitle ?? string.Empty;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(420, 170);
			_lblMessage = new Label();
			_lblMessage.Text = strMessage ?? string.Empty;
			_lblMessage.Dock = DockStyle.Fill;
			_lblMessage.TextAlign = ContentAlignment.MiddleLeft;
			_lblMessage.Padding = new Padding(8);
			_cbxShowAgain = new CheckBox();
			_cbxShowAgain.Text = "Do not show this message again";
			_cbxShowAgain.Dock = DockStyle.Bottom;
			_cbxShowAgain.Padding = new Padding(8, 0, 0, 0);
			FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.FlowDirection = FlowDirection.RightToLeft;
			pnlButtons.Height = 36;
			Button btnFirst = new Button();
			Button btnSecond = null;
			if (bYesNo)
			{
				btnFirst.Text = "Yes";
				btnFirst.DialogResult = DialogResult.Yes;
				btnSecond = new Button();
				btnSecond.Text = "No";
				btnSecond.DialogResult = DialogResult.No;
				CancelButton = btnSecond;
			}
			else
			{
				btnFirst.Text = "OK";
				btnFirst.DialogResult = DialogResult.OK;
				CancelButton = btnFirst;
			}
			AcceptButton = btnFirst;
			if (btnSecond != null)
			{
				pnlButtons.Controls.Add(btnSecond);
			}
			pnlButtons.Controls.Add(btnFirst);
			Controls.Add(_lblMessage);
			Controls.Add(_cbxShowAgain);
			Controls.Add(pnlButtons);
			TopMost = true;
		}

		public string CheckBoxText
		{
			get { return _cbxShowAgain.Text; }
			set { _cbxShowAgain.Text = value ?? string.Empty; }
		}

		public bool ShowAgainChecked
		{
			get { return _cbxShowAgain.Checked; }
			set { _cbxShowAgain.Checked = value; }
		}
	}
}

namespace AlraLio.UI.TigerStudio.Dialogs
{
	// Dialog asking for an item name: a title line, the name field, and Done / Cancel buttons (Done closes with DialogResult.OK).
	public class FrmEditName : FrmTemplate, LibraryUI.INameUserControl, Buttons.IEditBox
	{
		private readonly Label _lblTitle;
		private readonly TextBox _txtName;
		private readonly Button _btnDone;
		private readonly Button _btnCancel;

		public FrmEditName()
		{
			ClientSize = new Size(420, 170);
			StartPosition = FormStartPosition.CenterParent;
			CloseVisible = false;
			HelpVisible = false;
			InfoVisible = false;
			_lblTitle = new Label();
			_lblTitle.SetBounds(12, 44, 396, 24);
			_lblTitle.Font = new Font(Font, FontStyle.Bold);
			_txtName = new TextBox();
			_txtName.SetBounds(12, 76, 396, 24);
			_btnDone = new Button();
			_btnDone.Text = "Done";
			_btnDone.DialogResult = DialogResult.OK;
			_btnDone.SetBounds(242, 124, 80, 30);
			_btnCancel = new Button();
			_btnCancel.Text = "Cancel";
			_btnCancel.DialogResult = DialogResult.Cancel;
			_btnCancel.SetBounds(328, 124, 80, 30);
			Controls.Add(_lblTitle);
			Controls.Add(_txtName);
			Controls.Add(_btnDone);
			Controls.Add(_btnCancel);
			AcceptButton = _btnDone;
			CancelButton = _btnCancel;
		}

		public string TitleText
		{
			get { return _lblTitle.Text; }
			set { _lblTitle.Text = value; }
		}

		public string ItemName
		{
			get { return _txtName.Text; }
			set { _txtName.Text = value ?? string.Empty; }
		}

		public Form UserControlForm
		{
			get { return this; }
		}

		public void SetDoneButtonText(string strText)
		{
			_btnDone.Text = strText;
		}

		// Focuses the name with its whole text selected, so that the user can retype it.
		public void HighlightName()
		{
			_txtName.Focus();
			_txtName.SelectAll();
		}

		// Starts editing the name as a click in the field would: focus and select the whole name.
		public void FireEditBoxClick()
		{
			HighlightName();
		}
	}
}
