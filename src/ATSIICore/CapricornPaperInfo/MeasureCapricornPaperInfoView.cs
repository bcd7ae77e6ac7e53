/*
 * Shows a dialog that asks the user to measure paper and reports the user's choices to a presenter
 * through events. The base dialog's cancel and close events are forwarded as CancelDialogEvent and
 * CloseDialogEvent. Setting ShowBusyIndicator to true starts a worker thread that builds a DlgWait
 * and a 250 ms progress timer, then hands back to the form's creating thread, which shows the wait
 * dialog modally only if busy is still requested. Setting it to false disposes the timer and
 * closes the wait dialog on the creating thread. When the application is not Capricorn, loading
 * the form hides the button and raises MeasurePaperEvent at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GenericGUI;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.Scalable.Form;
using AlraLio.UI.TigerStudio;
using AlraLio.Utility;

namespace ATSIICore.CapricornPaperInfo
{
    public class MeasureCapricornPaperInfoView : DlgTemplate, IMeasureCapricornPaperInfoView
    {
        private ScalableLabel scalableLabel1;
        private ScalableLabel scalableLabel2;
        private BtnKeyDoubleWidthGray m_btnMeasure;

        private DlgWait m_DlgWait;
        private System.Threading.Timer m_timer;
        /// <summary>
        /// Written by whichever thread sets ShowBusyIndicator and read on the creating thread in
        /// ShowWaitDialogIfBusy. It is volatile so a false that arrives before the wait dialog is
        /// shown is seen there, and the dialog is then skipped.
        /// </summary>
        private volatile bool m_busyRequested;

        #region IMeasureCapricornPaperInfoView Members

        public event GenericEventHandler MeasurePaperEvent;
        public event GenericEventHandler MeasurePaperCancelledEvent;
        public event GenericEventHandler MeasurePaperClosedEvent;
        public event GenericEventHandler CloseDialogEvent;
        public event GenericEventHandler CancelDialogEvent;

        #endregion

        public MeasureCapricornPaperInfoView()
        {
            InitializeComponent();
            TitleText = ResourceBundleATSIICore.GetResourceBundle().GetString("MEASURE PAPER");

            scalableLabel1.TextAlign = ContentAlignment.TopLeft;
            scalableLabel2.TextAlign = ContentAlignment.TopLeft;


            eOnCancelEvent += OnDialogCanceledEvent;
            eOnCloseEvent += OnDialogClosedEvent;

            AdjustFormToUsersResolution();
        }

        /// <summary>
        /// Same setup as the default constructor, except that scalableLabel2 shows the caller's
        /// reason message instead of its designer text.
        /// </summary>
        public MeasureCapricornPaperInfoView(string reasonForPaperMsg)
        {
            InitializeComponent();
            scalableLabel2.Text = reasonForPaperMsg;

            TitleText = ResourceBundleATSIICore.GetResourceBundle().GetString("MEASURE PAPER");

            scalableLabel1.TextAlign = ContentAlignment.TopLeft;
            scalableLabel2.TextAlign = ContentAlignment.TopLeft;


            eOnCancelEvent += OnDialogCanceledEvent;
            eOnCloseEvent += OnDialogClosedEvent;

            AdjustFormToUsersResolution();
        }

        private void OnDialogClosedEvent()
        {
            GenericEventHandlerHelper.FireEvent(CloseDialogEvent);
        }

        private void OnDialogCanceledEvent()
        {
            GenericEventHandlerHelper.FireEvent(CancelDialogEvent);
        }

        private void OnMeasurePaperClicked(object sender, EventArgs e)
        {
            // Selected is cleared before MeasurePaperEvent is raised, so it stays cleared even if
            // a handler throws.
            m_btnMeasure.Selected = false;
            GenericEventHandlerHelper.FireEvent(MeasurePaperEvent);
        }

        #region IMeasureCapricornPaperInfoView Members

        public bool MeasurePaperEnabled
        {
            set
            {
                // The change is marshalled to the thread that created the form, so a presenter on
                // any thread may set it.
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate { m_btnMeasure.Enabled = value; });
            }
        }

        public bool ShowBusyIndicator
        {
            set
            {
                // The flag is stored before the thread starts or the close is queued, so the
                // showing step always sees the latest request.
                m_busyRequested = value;
                if (value)
                {
                    // Each true value starts a new thread, which replaces m_DlgWait and m_timer.
                    Thread t = new Thread(DoShowWaitDialog);
                    t.Start();
                }
                else
                {
                    // If DoShowWaitDialog has not yet assigned the timer or dialog, the null
                    // checks skip them. ShowWaitDialogIfBusy then sees the false flag and disposes
                    // the timer itself.
                    SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                    {
                        if (m_timer != null)
                        {
                            m_timer.Dispose();
                        }
                        if (m_DlgWait != null)
                        {
                            m_DlgWait.Close();
                        }
                    });
                }
            }
        }

        #endregion

        private void DoShowWaitDialog()
        {
            m_DlgWait = new DlgWait();
            m_DlgWait.ShowInTaskbar = false;
            m_DlgWait.TitleText = ResourceBundleATSIICore.GetResourceBundle().GetString("MEASURING...");
            // A due time of 0 makes the first tick immediate, then ticks repeat every 250 ms on a
            // thread-pool thread until the timer is disposed.
            m_timer = new System.Threading.Timer(OnTimerCallback, null, 0, 250);

            // On the worker thread started by ShowBusyIndicator this is normally true, so showing
            // is marshalled to the creating thread.
            if (InvokeRequired)
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate { ShowWaitDialogIfBusy(); });
            }
            else
            {
                ShowWaitDialogIfBusy();
            }
        }

        private void ShowWaitDialogIfBusy()
        {
            if (m_busyRequested)
            {
                // ShowDialog blocks this delegate on the creating thread until the false path of
                // ShowBusyIndicator closes the wait dialog.
                m_DlgWait.ShowDialog(this);
            }
            else
            {
                // Busy was cleared before the dialog could be shown, so only the timer is
                // released.
                m_timer.Dispose();
            }
        }

        private void OnTimerCallback(Object state)
        {
            if (m_DlgWait != null)
            {
                m_DlgWait.IncrementProgressBar();
            }
        }

        public void CloseDialog()
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate { Close(); });
        }

        /// <summary>
        /// When not Capricorn, measuring starts without a click because MeasurePaperEvent is raised
        /// during Load.
        /// </summary>
        private void MeasureCapricornPaperInfoView_Load(object sender, EventArgs e)
        {
            if (!ApplicationOptions.IsCapricorn())
            {
                m_btnMeasure.Visible = false;
                GenericEventHandlerHelper.FireEvent(MeasurePaperEvent);
            }
        }

        private void MeasureCapricornPaperInfoView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only in zone control mode: MeasurePaperClosedEvent is raised first, then
            // CloseDialogEvent.
            if(ApplicationOptions.IsZoneControl())
            {
                GenericEventHandlerHelper.FireEvent(MeasurePaperClosedEvent);
                GenericEventHandlerHelper.FireEvent(CloseDialogEvent);
            }
            
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Each SetChildIndex call moves a control to index 0. As a result, the last one,
        /// scalableLabel2, ends up frontmost and m_btnClose ends up furthest back of these seven.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (MeasureCapricornPaperInfoView));
            this.m_btnMeasure = new AlraLio.UI.Scalable.Control.BtnKeyDoubleWidthGray();
            this.scalableLabel1 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel2 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.SuspendLayout();
            // 
            // m_lblClose
            // 
            resources.ApplyResources(this.m_lblClose, "m_lblClose");
            // 
            // m_btnClose
            // 
            resources.ApplyResources(this.m_btnClose, "m_btnClose");
            // 
            // m_btnCancel
            // 
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            // 
            // m_lblCancel
            // 
            resources.ApplyResources(this.m_lblCancel, "m_lblCancel");
            // 
            // m_btnMeasure
            // 
            resources.ApplyResources(this.m_btnMeasure, "m_btnMeasure");
            this.m_btnMeasure.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))),
                ((int) (((byte) (205)))), ((int) (((byte) (205)))));
            this.m_btnMeasure.Icon = null;
            this.m_btnMeasure.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnMeasure.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnMeasure.InActive = false;
            this.m_btnMeasure.Name = "m_btnMeasure";
            this.m_btnMeasure.Selected = false;
            this.m_btnMeasure.TextVerticalCentered = true;
            this.m_btnMeasure.TransparentColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))),
                ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_btnMeasure.AlraLioFontSize = AlraLio.UI.EFontSize.FontSize_8;
            this.m_btnMeasure.AlraLioFontStyle = AlraLio.UI.EFontStyle.FontStyle_Bold;
            this.m_btnMeasure.AlraLioFontType = AlraLio.UI.EFontType.StandardFont;
            this.m_btnMeasure.Click += new System.EventHandler(this.OnMeasurePaperClicked);
            // 
            // scalableLabel1
            // 
            resources.ApplyResources(this.scalableLabel1, "scalableLabel1");
            this.scalableLabel1.BackColor = System.Drawing.Color.Transparent;
            this.scalableLabel1.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel1.CausesValidation = false;
            this.scalableLabel1.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel1.Name = "scalableLabel1";
            this.scalableLabel1.PaintBorder = false;
            this.scalableLabel1.AlraLioFontSize = AlraLio.UI.EFontSize.FontSize_8;
            this.scalableLabel1.AlraLioFontType = AlraLio.UI.EFontType.ConditionalFont;
            // 
            // scalableLabel2
            // 
            resources.ApplyResources(this.scalableLabel2, "scalableLabel2");
            this.scalableLabel2.BackColor = System.Drawing.Color.Transparent;
            this.scalableLabel2.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel2.CausesValidation = false;
            this.scalableLabel2.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel2.Name = "scalableLabel2";
            this.scalableLabel2.PaintBorder = false;
            this.scalableLabel2.AlraLioFontSize = AlraLio.UI.EFontSize.FontSize_8;
            this.scalableLabel2.AlraLioFontType = AlraLio.UI.EFontType.ConditionalFont;
            // 
            // MeasureCapricornPaperInfoView
            // 
            this.CancelMode = true;
            resources.ApplyResources(this, "$this");
            this.CloseMode = false;
            this.Controls.Add(this.scalableLabel2);
            this.Controls.Add(this.scalableLabel1);
            this.Controls.Add(this.m_btnMeasure);
            this.Name = "MeasureCapricornPaperInfoView";
            this.ShowIcon = false;
            this.SizeOfDialog = new System.Drawing.Size(650, 500);
            this.FormClosing += new FormClosingEventHandler(this.MeasureCapricornPaperInfoView_FormClosing);
            this.Load += new System.EventHandler(this.MeasureCapricornPaperInfoView_Load);
            this.Controls.SetChildIndex(this.m_btnClose, 0);
            this.Controls.SetChildIndex(this.m_lblClose, 0);
            this.Controls.SetChildIndex(this.m_btnCancel, 0);
            this.Controls.SetChildIndex(this.m_lblCancel, 0);
            this.Controls.SetChildIndex(this.m_btnMeasure, 0);
            this.Controls.SetChildIndex(this.scalableLabel1, 0);
            this.Controls.SetChildIndex(this.scalableLabel2, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
