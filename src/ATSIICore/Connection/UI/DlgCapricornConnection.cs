/*
 * A WinForms dialog, built on DlgTemplate, that serves as the view for an instrument connection
 * screen. It shows an instrument name in an edit box and a port number in a label, and turns
 * clicks into parameterless Action events that a listener subscribes to. The listener drives the
 * screen back through the write-only Enabled properties and the InstrumentName and ConnectionPort
 * values. Click handlers reset their button's Selected flag before raising their event, and every
 * raise is guarded against having no subscribers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;
using BtnEditBox = AlraLio.UI.TigerStudio.Buttons.BtnEditBox;
using AlraLio.UI.Scalable.Form;
using AlraLio.Utility;
using AlraLio.Help.UI;
using ATSIICore.Help;
using ATSIICore.Connection.Instrument;

namespace ATSIICore.Connection.UI
{
	public class DlgCapricornConnection : DlgTemplate, IIntelliTraxConnectionView
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private AlraLio.UI.Scalable.Control.BtnKeyDoubleWidthGray m_btnConnect;
        private AlraLio.UI.Scalable.Control.BtnKeyDoubleWidthGray m_btnCalibrate;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblInstrumentName;
        private AlraLio.UI.Scalable.Control.BtnKeyDoubleWidthGray m_disconnectButton;
        private BtnEditBox btnInstrumentName;
        private ScalableLabel m_lblPortNumberValue;
        private ScalableLabel m_lblPortNumber;
        private BtnKeyDoubleWidthGray m_btnMeasurePaper;


        public DlgCapricornConnection()
        {
            // Creates the child controls and wires their Click and text-changed handlers, so it
            // has to run before anything else in the constructor touches the form.
            InitializeComponent();


			#region Localize


			this.TitleText = ResourceBundleATSIICore.GetResourceBundle().GetString("INSTRUMENT CONNECTION");

            AdjustFormToUsersResolution();


			#endregion


			#region Add Help
			HelpEvent helpEvent = HelpHelper.CreateHelpEventWithOutApplicationName(this.GetType(), this, @"PressTool\PT_Overview_BottomBar05.htm");


			// Subscribing DisplayHelpDialog here makes the template's help request open the page
			// named above for this dialog.
			this.eOnHelpEvent += helpEvent.DisplayHelpDialog;
			#endregion



		}

        #region Event Handlers
            private void m_btnConnect_Click(object sender, System.EventArgs e)
            {
                // Selected is cleared before the event is raised, so the button is reset even if a
                // subscriber throws.
                this.m_btnConnect.Selected = false;
                FireEvent(this.Connect);
            }


            private void m_btnCalibrate_Click(object sender, System.EventArgs e)
            {
                this.m_btnCalibrate.Selected = false;
                FireEvent(this.Calibrate);
            }

            private void m_disconnectButton_Click(object sender, System.EventArgs e)
            {
                this.m_disconnectButton.Selected = false;
                FireEvent(this.Disconnect);
            }

        #endregion

        #region Properties
            public string InstrumentName
            {
                get { return this.btnInstrumentName.Text; }
                set { this.btnInstrumentName.Text = value; }
            }

            public int ConnectionPort
            {
                // Parses the label text each time, so "8080" gives 8080, while empty or
                // non-numeric text makes Convert.ToInt32 throw a FormatException.
                get { return Convert.ToInt32(this.m_lblPortNumberValue.Text); }
                set { this.m_lblPortNumberValue.Text = value.ToString(); }
            }

            /// <summary>
            /// Write-only: the view holds no readable enabled state, and the listener must track it
            /// itself.
            /// </summary>
            public bool ConnectEnabled
            {
                set { this.m_btnConnect.Enabled = value; }
            }

            public bool DisconnectEnabled
            {
                set { this.m_disconnectButton.Enabled = value; }
            }

            public bool VacuumOffEnabled
            {

                set{}
            }

            public bool CalibrateEnabled
            {
                set { this.m_btnCalibrate.Enabled = value; }
            }

            public bool CalibrationCheckEnabled
            {
                set{}
            }

            public bool MeasurePaperEnabled
            {
                set {

                    // Unlike the other setters, which write the control directly, this one hands
                    // the change as a MethodInvoker to
                    // SynchronizedInvokeHelper.ExecuteOnCreateThread together with this form.
                    SynchronizedInvokeHelper.ExecuteOnCreateThread(this,
                            new MethodInvoker(delegate {

                                this.m_btnMeasurePaper.Enabled = value;

                            } ));

                }
            }
        #endregion

        #region Events

            /// <summary>
            /// Each event is a plain Action with no arguments, so subscribers read any needed
            /// values back through the properties above.
            /// </summary>
            public event System.Action CloseView;
            public event System.Action Connect;
            public event System.Action Disconnect;
            public event System.Action Calibrate;
            public event System.Action CalibrationCheck;
            public event System.Action VacuumOff;
            public event System.Action InstrumentNameChanged;
            public event System.Action MeasurePaperEvent;

        #endregion
        #region Eventing Hooks

		private void m_btnClose_Click(object sender, System.EventArgs e)
		{
            // Raising an event with no subscribers would throw a NullReferenceException, hence the
            // check.
            if (this.CloseView != null)
                this.CloseView();

        }

        /// <summary>
        /// Because the delegate arrives as a parameter, the null check and the call both use the
        /// same reference, even if a subscriber detaches in between.
        /// </summary>
        private static void FireEvent(System.Action e)
        {
            if (e != null)
                e();
        }


        /// <summary>
        /// Wired to the edit box's text-changed event, so it fires on every change to the name
        /// text.
        /// </summary>
        private void onInstrumentNameChanged()
        {
            if (this.InstrumentNameChanged != null)
                this.InstrumentNameChanged();
        }

        private void onMeasurePaperClicked(object sender, System.EventArgs e)
        {
            // Uses the same pattern as the other buttons: clear Selected, then raise the event
            // only if it has subscribers.
            this.m_btnMeasurePaper.Selected = false;
            if (this.MeasurePaperEvent != null)
                this.MeasurePaperEvent();

        }



		#endregion

		#region Code to VS.NET


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose, not when the
			// finalizer runs.
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
			}
			// The base form is always disposed, whichever path was taken.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgCapricornConnection));
            this.m_btnConnect = new BtnKeyDoubleWidthGray();
            this.m_btnCalibrate = new BtnKeyDoubleWidthGray();
            this.m_lblInstrumentName = new ScalableLabel();
            this.m_disconnectButton = new BtnKeyDoubleWidthGray();
            this.btnInstrumentName = new BtnEditBox();
            this.m_lblPortNumberValue = new ScalableLabel();
            this.m_lblPortNumber = new ScalableLabel();
            this.m_btnMeasurePaper = new BtnKeyDoubleWidthGray();
            this.SuspendLayout();
            // 
            // m_lblClose
            // 
            resources.ApplyResources(this.m_lblClose, "m_lblClose");
            // 
            // m_lblAdmin
            // 
            resources.ApplyResources(this.m_lblAdmin, "m_lblAdmin");
            // 
            // m_btnClose
            // 
            resources.ApplyResources(this.m_btnClose, "m_btnClose");
            this.m_btnClose.AlraLioFontSize = EFontSize.FontSize14;
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // m_btnCancel
            // 
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            // 
            // m_lblCancel
            // 
            resources.ApplyResources(this.m_lblCancel, "m_lblCancel");
            // 
            // m_lblHelp
            // 
            resources.ApplyResources(this.m_lblHelp, "m_lblHelp");
            // 
            // m_lblInfo
            // 
            resources.ApplyResources(this.m_lblInfo, "m_lblInfo");
            // 
            // m_btnConnect
            // 
            resources.ApplyResources(this.m_btnConnect, "m_btnConnect");
            this.m_btnConnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_btnConnect.Icon = null;
            this.m_btnConnect.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnConnect.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnConnect.InActive = false;
            this.m_btnConnect.Name = "m_btnConnect";
            this.m_btnConnect.Selected = false;
            this.m_btnConnect.TextVerticalCentered = true;
            this.m_btnConnect.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnConnect.AlraLioFontSize = AlraLio.UI.EFontSize.FontSize18;
            this.m_btnConnect.AlraLioFontStyle = AlraLio.UI.EFontStyle.FontStyleRegular;
            this.m_btnConnect.AlraLioFontType = AlraLio.UI.EFontType.FontTypeEnglish;
            this.m_btnConnect.Click += new System.EventHandler(this.m_btnConnect_Click);
            // 
            // m_btnCalibrate
            // 
            resources.ApplyResources(this.m_btnCalibrate, "m_btnCalibrate");
            this.m_btnCalibrate.BackColor = System.Drawing.Color.Transparent;
            this.m_btnCalibrate.Icon = null;
            this.m_btnCalibrate.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnCalibrate.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnCalibrate.InActive = false;
            this.m_btnCalibrate.Name = "m_btnCalibrate";
            this.m_btnCalibrate.Selected = false;
            this.m_btnCalibrate.TextVerticalCentered = true;
            this.m_btnCalibrate.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCalibrate.AlraLioFontSize = AlraLio.UI.EFontSize.FontSize18;
            this.m_btnCalibrate.AlraLioFontStyle = AlraLio.UI.EFontStyle.FontStyleRegular;
            this.m_btnCalibrate.AlraLioFontType = AlraLio.UI.EFontType.FontTypeEnglish;
            this.m_btnCalibrate.Click += new System.EventHandler(this.m_btnCalibrate_Click);
            // 
            // m_lblInstrumentName
            // 
            resources.ApplyResources(this.m_lblInstrumentName, "m_lblInstrumentName");
            this.m_lblInstrumentName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblInstrumentName.BorderColor = System.Drawing.Color.Red;
            this.m_lblInstrumentName.CausesValidation = false;
            this.m_lblInstrumentName.ForeColor = System.Drawing.Color.Black;
            this.m_lblInstrumentName.Name = "m_lblInstrumentName";
            this.m_lblInstrumentName.PaintBorder = false;
            this.m_lblInstrumentName.AlraLioFontSize = AlraLio.UI.EFontSize.FontSize22;
            this.m_lblInstrumentName.AlraLioFontStyle = AlraLio.UI.EFontStyle.FontStyleItalic;
            this.m_lblInstrumentName.AlraLioFontType = AlraLio.UI.EFontType.FontTypeEnglish;
            // 
            // m_disconnectButton
            // 
            resources.ApplyResources(this.m_disconnectButton, "m_disconnectButton");
            this.m_disconnectButton.BackColor = System.Drawing.Color.Transparent;
            this.m_disconnectButton.Icon = null;
            this.m_disconnectButton.IconLocation = new System.Drawing.Point(0, 0);
            this.m_disconnectButton.IconSize = new System.Drawing.Size(0, 0);
            this.m_disconnectButton.InActive = false;
            this.m_disconnectButton.Name = "m_disconnectButton";
            this.m_disconnectButton.Selected = false;
            this.m_disconnectButton.TextVerticalCentered = true;
            this.m_disconnectButton.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_disconnectButton.AlraLioFontSize = AlraLio.UI.EFontSize.FontSize18;
            this.m_disconnectButton.AlraLioFontStyle = AlraLio.UI.EFontStyle.FontStyleRegular;
            this.m_disconnectButton.AlraLioFontType = AlraLio.UI.EFontType.FontTypeEnglish;
            this.m_disconnectButton.Click += new System.EventHandler(this.m_disconnectButton_Click);
            // 
            // btnInstrumentName
            // 
            resources.ApplyResources(this.btnInstrumentName, "btnInstrumentName");
            this.btnInstrumentName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.btnInstrumentName.ForeColor = System.Drawing.Color.Black;
            this.btnInstrumentName.Icon = null;
            this.btnInstrumentName.IconLocation = new System.Drawing.Point(0, 0);
            this.btnInstrumentName.IconSize = new System.Drawing.Size(0, 0);
            this.btnInstrumentName.InActive = false;
            this.btnInstrumentName.Name = "btnInstrumentName";
            this.btnInstrumentName.PasswordChar = '\0';
            this.btnInstrumentName.Selected = false;
            this.btnInstrumentName.TextVerticalCentered = true;
            this.btnInstrumentName.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnInstrumentName.AlraLioFontSize = AlraLio.UI.EFontSize.FontSize22;
            this.btnInstrumentName.AlraLioFontStyle = AlraLio.UI.EFontStyle.FontStyleItalic;
            this.btnInstrumentName.AlraLioFontType = AlraLio.UI.EFontType.FontTypeCyrillic;
            this.btnInstrumentName.eTextChangedEvent += new BtnEditBox.TextChangedEventHandler(this.onInstrumentNameChanged);
            // 
            // m_lblPortNumberValue
            // 
            resources.ApplyResources(this.m_lblPortNumberValue, "m_lblPortNumberValue");
            this.m_lblPortNumberValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblPortNumberValue.BorderColor = System.Drawing.Color.Red;
            this.m_lblPortNumberValue.CausesValidation = false;
            this.m_lblPortNumberValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblPortNumberValue.Name = "m_lblPortNumberValue";
            this.m_lblPortNumberValue.PaintBorder = false;
            this.m_lblPortNumberValue.AlraLioFontSize = AlraLio.UI.EFontSize.FontSize22;
            this.m_lblPortNumberValue.AlraLioFontStyle = AlraLio.UI.EFontStyle.FontStyleItalic;
            this.m_lblPortNumberValue.AlraLioFontType = AlraLio.UI.EFontType.FontTypeEnglish;
            // 
            // m_lblPortNumber
            // 
            resources.ApplyResources(this.m_lblPortNumber, "m_lblPortNumber");
            this.m_lblPortNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblPortNumber.BorderColor = System.Drawing.Color.Red;
            this.m_lblPortNumber.CausesValidation = false;
            this.m_lblPortNumber.ForeColor = System.Drawing.Color.Black;
            this.m_lblPortNumber.Name = "m_lblPortNumber";
            this.m_lblPortNumber.PaintBorder = false;
            this.m_lblPortNumber.AlraLioFontSize = AlraLio.UI.EFontSize.FontSize22;
            this.m_lblPortNumber.AlraLioFontStyle = AlraLio.UI.EFontStyle.FontStyleItalic;
            this.m_lblPortNumber.AlraLioFontType = AlraLio.UI.EFontType.FontTypeEnglish;
            // 
            // m_btnMeasurePaper
            // 
            resources.ApplyResources(this.m_btnMeasurePaper, "m_btnMeasurePaper");
            this.m_btnMeasurePaper.BackColor = System.Drawing.Color.Transparent;
            this.m_btnMeasurePaper.Icon = null;
            this.m_btnMeasurePaper.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnMeasurePaper.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnMeasurePaper.InActive = false;
            this.m_btnMeasurePaper.Name = "m_btnMeasurePaper";
            this.m_btnMeasurePaper.Selected = false;
            this.m_btnMeasurePaper.TextVerticalCentered = true;
            this.m_btnMeasurePaper.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnMeasurePaper.AlraLioFontSize = AlraLio.UI.EFontSize.FontSize18;
            this.m_btnMeasurePaper.AlraLioFontStyle = AlraLio.UI.EFontStyle.FontStyleRegular;
            this.m_btnMeasurePaper.AlraLioFontType = AlraLio.UI.EFontType.FontTypeEnglish;
            this.m_btnMeasurePaper.Click += new System.EventHandler(this.onMeasurePaperClicked);
            // 
            // DlgCapricornConnection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
           
            
            this.Controls.Add(this.m_btnMeasurePaper);
            this.Controls.Add(this.m_lblPortNumberValue);
            this.Controls.Add(this.m_lblPortNumber);
            this.Controls.Add(this.btnInstrumentName);
            this.Controls.Add(this.m_disconnectButton);
            this.Controls.Add(this.m_lblInstrumentName);
            this.Controls.Add(this.m_btnCalibrate);
            this.Controls.Add(this.m_btnConnect);
            this.HelpButton = true;
            this.Name = "DlgCapricornConnection";
            this.ShowHelpButton = true;
            this.SizeOfDialog = new System.Drawing.Size(700, 400);
            this.TopMost = true;
            this.Controls.SetChildIndex(this.m_lblAdmin, 0);
            this.Controls.SetChildIndex(this.m_lblHelp, 0);
            this.Controls.SetChildIndex(this.m_lblInfo, 0);
            this.Controls.SetChildIndex(this.m_btnClose, 0);
            this.Controls.SetChildIndex(this.m_lblClose, 0);
            this.Controls.SetChildIndex(this.m_btnCancel, 0);
            this.Controls.SetChildIndex(this.m_lblCancel, 0);
            this.Controls.SetChildIndex(this.m_btnConnect, 0);
            this.Controls.SetChildIndex(this.m_btnCalibrate, 0);
            this.Controls.SetChildIndex(this.m_lblInstrumentName, 0);
            this.Controls.SetChildIndex(this.m_disconnectButton, 0);
            this.Controls.SetChildIndex(this.btnInstrumentName, 0);
            this.Controls.SetChildIndex(this.m_lblPortNumber, 0);
            this.Controls.SetChildIndex(this.m_lblPortNumberValue, 0);
            this.Controls.SetChildIndex(this.m_btnMeasurePaper, 0);
            this.ResumeLayout(false);

        }
		#endregion

		#endregion
        #region IView

        /// <summary>
        /// Explicit interface member, so callers that hold only the interface still reach the
        /// form's Close.
        /// </summary>
        void IIntelliTraxConnectionView.Close()
        {
            base.Close();
        }

        DialogResult IIntelliTraxConnectionView.ShowDialog(IWin32Window parent)
        {
            // Shows the form modally with the given owner and returns the result the dialog closed
            // with.
            return base.ShowDialog(parent);
        }

        #endregion

    }
}
