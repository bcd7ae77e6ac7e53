// Stand-in for the vendor library AlraLio.UI.TigerStudio: FrmTemplate, the base form of the TigerStudio dialogs (a header bar
// with help, info and close buttons and an optional lighter centre panel), on the scalable form.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlraLio.UI.TigerStudio
{
	public class FrmTemplate : AlraLio.UI.Scalable.Form.ScalableForm
	{
		private readonly Panel _pnlHeader;
		private readonly Button _btnHelp;
		private readonly Button _btnInfo;
		private readonly Button _btnClose;
		private bool _bCenterPanelVisible;
		private bool _bCloseVisible = true;
		private bool _bHelpVisible = true;
		private bool _bInfoVisible = true;
		private bool _bLaunchWindow;

		// Raised when the header's close button is clicked (or DoClose is called); its handlers close the form.
		public event Action CloseAction;

		// Raised when the header's help button is clicked.
		public event Action HelpAction;

		public FrmTemplate()
		{
			BackColor = Color.FromArgb(196, 204, 210);
			ForeColor = Color.FromArgb(91, 91, 91);
			StartPosition = FormStartPosition.CenterParent;
			_pnlHeader = new Panel();
			_pnlHeader.Dock = DockStyle.Top;
			_pnlHeader.Height = 32;
			_pnlHeader.BackColor = Color.FromArgb(91, 91, 91);
			_btnClose = CreateHeaderButton("X");
			_btnInfo = CreateHeaderButton("i");
			_btnHelp = CreateHeaderButton("?");
			_btnClose.Click += (sender, e) => DoClose();
			_btnHelp.Click += (sender, e) =>
			{
				Action handler = HelpAction;
				if (handler != null)
				{
					handler();
				}
			};
			_btnInfo.Click += (sender, e) => MessageBox.Show(this, Application.ProductName + " " + Application.ProductVersion, Text);
			_pnlHeader.Controls.Add(_btnHelp);
			_pnlHeader.Controls.Add(_btnInfo);
			_pnlHeader.Controls.Add(_btnClose);
			Controls.Add(_pnlHeader);
		}

		public bool CloseVisible
		{
			get { return _bCloseVisible; }
			set { _bCloseVisible = value; _btnClose.Visible = value; }
		}

		public bool HelpVisible
		{
			get { return _bHelpVisible; }
			set { _bHelpVisible = value; _btnHelp.Visible = value; }
		}

		public bool InfoVisible
		{
			get { return _bInfoVisible; }
			set { _bInfoVisible = value; _btnInfo.Visible = value; }
		}

		// Paints a lighter panel behind the content area (below the header).
		public bool CenterPanelVisible
		{
			get { return _bCenterPanelVisible; }
			set { _bCenterPanelVisible = value; Invalidate(); }
		}

		// A window the application is launched with (e.g. the password entry shown before the main window): it is shown in the
		// taskbar, centred on the screen and brought to the front when shown. Other windows are centred on their parent.
		public bool LaunchWindow
		{
			get { return _bLaunchWindow; }
			set
			{
				_bLaunchWindow = value;
				ShowInTaskbar = value;
				StartPosition = value ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
			}
		}

		// Asks the form to close: CloseAction's handlers (e.g. a presenter) decide and close the form; without handlers the form
		// closes itself.
		public void DoClose()
		{
			Action handler = CloseAction;
			if (handler != null)
			{
				handler();
			}
			else if (!IsDisposed && !Disposing)
			{
				Close();
			}
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_bCenterPanelVisible)
			{
				Rectangle rectCenter = new Rectangle(8, _pnlHeader.Bottom + 8, ClientSize.Width - 16, ClientSize.Height - _pnlHeader.Bottom - 16);
				if (rectCenter.Width > 0 && rectCenter.Height > 0)
				{
					using (Brush brush = new SolidBrush(Color.FromArgb(242, 242, 242)))
					{
						e.Graphics.FillRectangle(brush, rectCenter);
					}
				}
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (_bLaunchWindow)
			{
				Activate();
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Invalidate();
		}

		private static Button CreateHeaderButton(string strText)
		{
			Button btn = new Button();
			btn.Text = strText;
			btn.Dock = DockStyle.Right;
			btn.Width = 32;
			btn.FlatStyle = FlatStyle.Flat;
			btn.FlatAppearance.BorderSize = 0;
			btn.ForeColor = Color.White;
			btn.TabStop = false;
			return btn;
		}
	}
}
