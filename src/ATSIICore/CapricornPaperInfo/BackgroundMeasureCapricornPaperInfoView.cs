/*
 * Wait-dialog view for a background paper measurement. Setting ShowBusyIndicator to true starts a
 * new thread that creates a DlgWait and a timer that advances its progress bar every 250 ms, then
 * shows the dialog modally over parentDlg on that form's thread. Setting it to false disposes the
 * timer and closes the dialog on that same thread. The volatile m_busyIndicatorOn flag is read
 * after the switch to the form's thread, so an indicator turned off before then never shows the
 * dialog.
 */
using System.Threading;
using System.Windows.Forms;
using GenericGUI;
using AlraLio.Utility;

namespace ATSIICore.CapricornPaperInfo
{
	/// <summary>
	/// Summary description for BackgroundMeasureCapricornPaperInfoView.
	/// </summary>
	public class BackgroundMeasureCapricornPaperInfoView : IMeasureCapricornPaperInfoView
	{
		public event GenericEventHandler MeasurePaperEvent;
		public event GenericEventHandler MeasurePaperCancelledEvent;
		public event GenericEventHandler MeasurePaperClosedEvent;
		public event GenericEventHandler CloseDialogEvent;
		public event GenericEventHandler CancelDialogEvent;
		
		private readonly Form parentDlg;
		private DlgWait m_DlgWait = null;
	
		private System.Threading.Timer m_timer;
		/// <summary>
		/// Written by the property setter and read on the form's thread in ShowWaitDialogIfBusy.
		/// </summary>
		private volatile bool m_busyIndicatorOn = false;

		public BackgroundMeasureCapricornPaperInfoView(Form parentDlg)
		{
			this.parentDlg = parentDlg;
		}

		public bool MeasurePaperEnabled
		{
			set{}
		}

        public bool ShowBusyIndicator
		{
			set
			{
				m_busyIndicatorOn = value;
				if( value == true )
				{
	        		// The dialog and timer are created on this new thread; DoShowWaitDialog then
	        		// hands the showing to parentDlg's thread.
	        		System.Threading.Thread thread = new System.Threading.Thread( new System.Threading.ThreadStart(DoShowWaitDialog) );
	        		
	        		thread.Start();
				}
				else
				{
					// Closing runs on parentDlg's thread; m_timer and m_DlgWait can still be null
					// if the worker thread has not created them yet.
					SynchronizedInvokeHelper.ExecuteOnCreateThread( parentDlg, new MethodInvoker( delegate()
                     {
                         if (m_timer != null)
                         {
                             m_timer.Dispose();
                         }
                         if (m_DlgWait != null)
                         {
                             m_DlgWait.Close();
                         }
                     } ) );
				}
			}
		}

		private void DoShowWaitDialog()
		{
		    m_DlgWait = new DlgWait();
			m_DlgWait.ShowInTaskbar = false;
			m_DlgWait.TitleText = ResourceBundleATSIICore.GetResourceBundle().GetString( "MEASURING..." );
			// increment progres bar every 250 msec
			m_timer = new System.Threading.Timer( OnTimerCallback, null, 0, 250 );

			if( parentDlg.InvokeRequired == true )
			{
				SynchronizedInvokeHelper.ExecuteOnCreateThread( parentDlg, new MethodInvoker( delegate()
                {
					ShowWaitDialogIfBusy();
                } ) );
			}
			else
			{
				ShowWaitDialogIfBusy();
			}
		}

		private void ShowWaitDialogIfBusy()
		{
			if( m_busyIndicatorOn )
			{
				// ShowDialog blocks this call on the form's thread until the setter closes the
				// dialog.
				m_DlgWait.ShowDialog( parentDlg );
			}
			else
			{
				m_timer.Dispose();
			}
		}

		private void OnTimerCallback( object state )
		{
			if( m_DlgWait != null )
				m_DlgWait.IncrementProgressBar();
		}	

		public void CloseDialog()
		{
			
		}
	}
}
