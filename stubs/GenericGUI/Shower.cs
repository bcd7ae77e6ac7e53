// Stand-in for the vendor library GenericGUI: Shower / ShowerWaitDialog (message boxes, dialogs and long tasks run behind a wait dialog).
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AlraLio.UI.TigerStudio.Dialogs;

namespace GenericGUI
{
	// A unit of work run by ShowerWaitDialog.ShowWaitDialog; obj is the argument given to ShowWaitDialog.
	public interface ILongTask
	{
		void DoTask(object obj);
	}

	public interface IErrorShower
	{
		void PopupErrorMessageBox(Exception ex);
	}

	public interface IShowerWait : IErrorShower
	{
		void ShowWaitDialog(ILongTask task, object obj, string strText);
		void PopupMessageBoxWithTitle(string strMessage, string strTitle);
	}

	public interface ISplashScreen
	{
		bool IsDisposed { get; }
		string CurrentItem { get; set; }
	}

	// Shows message boxes and dialogs owned by a parent window, marshalling to the parent's UI thread when needed.
	public class Shower : IErrorShower
	{
		private readonly IWin32Window _parent;
		private bool _bHourglassVisible;

		public Shower(IWin32Window parent)
		{
			_parent = parent;
		}

		// Without a parent (used by mocking frameworks that derive from the class): the boxes are shown without an owner.
		protected Shower()
			: this(null)
		{
		}

		// Shows the wait cursor over the parent (and the application) while true.
		public virtual bool HourglassVisible
		{
			get { return _bHourglassVisible; }
			set
			{
				_bHourglassVisible = value;
				Cursor cursor = value ? Cursors.WaitCursor : Cursors.Default;
				RunOnUi(() =>
				{
					Cursor.Current = cursor;
					Application.UseWaitCursor = value;
					Control ctrl = _parent as Control;
					if (ctrl != null && !ctrl.IsDisposed)
					{
						ctrl.Cursor = cursor;
					}
					return 0;
				});
			}
		}

		protected T RunOnUi<T>(Func<T> func)
		{
			Control ctrl = _parent as Control;
			if (ctrl != null && !ctrl.IsDisposed && ctrl.IsHandleCreated && ctrl.InvokeRequired)
			{
				return (T)ctrl.Invoke(func);
			}
			return func();
		}

		protected IWin32Window Owner
		{
			get
			{
				Control ctrl = _parent as Control;
				if (ctrl != null && (ctrl.IsDisposed || !ctrl.IsHandleCreated))
				{
					return null;
				}
				return _parent;
			}
		}

		private DialogResult Box(string strMessage, string strTitle, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return RunOnUi(() => Owner != null
				? MessageBox.Show(Owner, strMessage ?? string.Empty, strTitle ?? string.Empty, buttons, icon)
				: MessageBox.Show(strMessage ?? string.Empty, strTitle ?? string.Empty, buttons, icon));
		}

		public virtual void PopupMessageBox(string strMessage)
		{
			Box(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		// Shown without an owner window.
		public static void PopupMessageBox(string strMessage, string strTitle)
		{
			MessageBox.Show(strMessage ?? string.Empty, strTitle ?? string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public virtual void PopupMessageBoxWithTitle(string strMessage, string strTitle)
		{
			Box(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public virtual void PopupErrorMessageBox(Exception ex)
		{
			if (ex == null)
			{
				return;
			}
			Box(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public virtual void PopupErrorMessageBox(string strDescription, string strDetail)
		{
			Box(ComposeError(strDescription, strDetail), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void PopupErrorMessageBoxNoOwner(string strDescription, string strDetail)
		{
			MessageBox.Show(ComposeError(strDescription, strDetail), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private static string ComposeError(string strDescription, string strDetail)
		{
			return string.IsNullOrEmpty(strDetail) ? strDescription : strDescription + Environment.NewLine + Environment.NewLine + strDetail;
		}

		// True when the user answers Yes.
		public virtual bool PopupYesNoMessageBox(string strMessage, string strTitle)
		{
			return Box(strMessage, strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		public virtual DialogResult PopupYesNoCancelMessageBox(string strMessage, string strTitle)
		{
			return Box(strMessage, strTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}

		// True when the user answers OK.
		public virtual bool PopupOkCloseMessageBoxWithTitle(string strMessage, string strTitle)
		{
			return Box(strMessage, strTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
		}

		// Yes/No question with an "apply to all" check box; bApplyToAll receives the check box state.
		public virtual DialogResult PopupYesNoApplyToAllMessageBox(string strMessage, ref bool bApplyToAll)
		{
			return PopupYesNoApplyToAllMessageBox(strMessage, string.Empty, ref bApplyToAll);
		}

		public virtual DialogResult PopupYesNoApplyToAllMessageBox(string strMessage, string strTitle, ref bool bApplyToAll)
		{
			return PopupYesNoApplyToAllMessageBox(strMessage, strTitle, "Apply to all", ref bApplyToAll);
		}

		public virtual DialogResult PopupYesNoApplyToAllMessageBox(string strMessage, string strTitle, string strCheckText, ref bool bApplyToAll)
		{
			bool bChecked = bApplyToAll;
			DialogResult result = RunOnUi(() =>
			{
				using (FrmWarningShowAgain dlg = new FrmWarningShowAgain(strMessage, strTitle, true))
				{
					dlg.CheckBoxText = strCheckText;
					dlg.ShowAgainChecked = bChecked;
					DialogResult dr = dlg.ShowDialog(Owner);
					bChecked = dlg.ShowAgainChecked;
					return dr;
				}
			});
			bApplyToAll = bChecked;
			return result;
		}

		public virtual void PopupMessageBoxWithImage(string strMessage, string strTitle, Image image)
		{
			RunOnUi(() =>
			{
				using (FrmImageMessage dlg = new FrmImageMessage(strMessage, strTitle, image, false))
				{
					return dlg.ShowDialog(Owner);
				}
			});
		}

		// Message with an image and OK/Cancel; true when the user answers OK.
		public virtual bool PopupCancelMessageBoxWithImage(string strMessage, string strTitle, Image image)
		{
			return RunOnUi(() =>
			{
				using (FrmImageMessage dlg = new FrmImageMessage(strMessage, strTitle, image, true))
				{
					return dlg.ShowDialog(Owner);
				}
			}) == DialogResult.OK;
		}

		public virtual FrmWarningShowAgain CreateDlgWarningShowAgainBox(string strMessage, string strTitle)
		{
			return new FrmWarningShowAgain(strMessage, strTitle, false);
		}

		// Shows the warning modally on the calling thread (callers may show it from a thread of their own so that the
		// application goes on; it is then shown top-most without owner); bShowAgainChecked receives the check box state.
		// True when the user answers OK/Yes.
		public virtual bool PopupWarningMessageBoxWithTitle(FrmWarningShowAgain dlg, ref bool bShowAgainChecked)
		{
			Control ctrl = _parent as Control;
			IWin32Window owner = ctrl != null && ctrl.IsHandleCreated && ctrl.InvokeRequired ? null : Owner;
			dlg.ShowAgainChecked = bShowAgainChecked;
			DialogResult result = dlg.ShowDialog(owner);
			bShowAgainChecked = dlg.ShowAgainChecked;
			dlg.Dispose();
			return result == DialogResult.OK || result == DialogResult.Yes;
		}

		public virtual bool PopupWarningMessageBoxWithTitle(string strMessage, string strTitle, ref bool bShowAgainChecked)
		{
			return PopupWarningMessageBoxWithTitle(CreateDlgWarningShowAgainBox(strMessage, strTitle), ref bShowAgainChecked);
		}

		public virtual DialogResult PopupDialogAndBlock(Form form)
		{
			if (form == null)
			{
				return DialogResult.Cancel;
			}
			return RunOnUi(() => form.ShowDialog(Owner));
		}

		// Returns the chosen file name, or null when cancelled.
		public virtual string PopupExportFileDialogWithDefaultFileName(string strFilter, string strDefaultFileName)
		{
			return RunOnUi(() =>
			{
				using (SaveFileDialog dlg = new SaveFileDialog())
				{
					dlg.Filter = strFilter;
					if (!string.IsNullOrEmpty(strDefaultFileName))
					{
						dlg.FileName = System.IO.Path.GetFileName(strDefaultFileName);
						string strDir = System.IO.Path.GetDirectoryName(strDefaultFileName);
						if (!string.IsNullOrEmpty(strDir) && System.IO.Directory.Exists(strDir))
						{
							dlg.InitialDirectory = strDir;
						}
					}
					return dlg.ShowDialog(Owner) == DialogResult.OK ? dlg.FileName : null;
				}
			});
		}

		// Returns the chosen file name, or null when cancelled.
		public virtual string PopupOpenFileDialog(string strTitle, string strFilter)
		{
			return RunOnUi(() =>
			{
				using (OpenFileDialog dlg = new OpenFileDialog())
				{
					dlg.Title = strTitle ?? string.Empty;
					if (!string.IsNullOrEmpty(strFilter))
					{
						dlg.Filter = strFilter;
					}
					return dlg.ShowDialog(Owner) == DialogResult.OK ? dlg.FileName : null;
				}
			});
		}
	}

	// Shower that can also run a long task while a modal wait dialog is shown.
	public class ShowerWaitDialog : Shower, IShowerWait
	{
		public ShowerWaitDialog(IWin32Window parent)
			: base(parent)
		{
		}

		protected ShowerWaitDialog()
			: base(null)
		{
		}

		// Runs task.DoTask(obj) on a worker thread while a wait dialog showing strText is up; an exception of the task is rethrown here.
		public virtual void ShowWaitDialog(ILongTask task, object obj, string strText)
		{
			if (task == null)
			{
				throw new ArgumentNullException("task");
			}
			Exception error = null;
			RunOnUi(() =>
			{
				if (!Environment.UserInteractive)
				{
					task.DoTask(obj);
					return 0;
				}
				using (DlgWait dlg = new DlgWait())
				{
					dlg.TitleText = strText;
					dlg.ShowInTaskbar = false;
					Thread worker = new Thread(() =>
					{
						try
						{
							task.DoTask(obj);
						}
						catch (Exception ex)
						{
							error = ex;
						}
						finally
						{
							dlg.CloseWhenShown();
						}
					});
					worker.IsBackground = true;
					worker.CurrentCulture = Thread.CurrentThread.CurrentCulture;
					worker.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
					worker.SetApartmentState(ApartmentState.STA);
					worker.Start();
					dlg.ShowDialog(Owner);
					worker.Join();
				}
				return 0;
			});
			if (error != null)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
			}
		}
	}
}
