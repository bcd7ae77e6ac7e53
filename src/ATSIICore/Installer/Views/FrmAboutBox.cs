/*
 * Shows the application name, version, license status, remaining evaluation days and an editable
 * identifier in two grouped panels. An outside controller fills these through write-only
 * properties. Each setter and ShowCopyright sends its control update through
 * SynchronizedInvokeHelper.ExecuteOnCreateThread with this form. User actions go back out as
 * events: becoming visible raises VisibleChangedEvent, the register button raises
 * RegisterRequestEvent, and edits in the identifier box raise AUIChangedEvent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GenericGUI;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.Utility;
using AlraLio.Utility.Application;

namespace ATSIICore.Installer.Views
{
    public class FrmAboutBox : FrmTemplate, IAbout, ISynchronizeInvoke
    {
        /// <summary>
        /// Released by Dispose only when disposing is true and the field is non-null.
        /// </summary>
        private IContainer components;

        private BtnActionHighlighted _btnRegister;

        private RoundedCornerGroupBoxWithTitle _grpbxRegistrationStatus;

        private RoundedCornerGroupBoxWithTitle _grpbxApplication;

        private ScalableLabel _lblAuiNumber;

        private BtnEditBox _btnAuiNumber;

        private ScalableLabel _lblCopyright;

        private ScalableLabel _lblApplicationVersionValue;

        private ScalableLabel _lblApplicationVersion;

        private ScalableLabel _lblApplicationNameValue;

        private ScalableLabel _lblApplicationName;

        private ScalableLabel _lblLicenseStatusValue;

        private ScalableLabel _lblLicenseStatus;

        private ScalableLabel _lblDaysRemaining;

        /// <summary>
        /// Raised only when the form becomes visible, never when it is hidden.
        /// </summary>
        public event Action VisibleChangedEvent;

        public event Action RegisterRequestEvent;

        /// <summary>
        /// Receives the edit box's full current text on every change.
        /// </summary>
        public event Action<string> AUIChangedEvent;

        public FrmAboutBox()
            : base()
        {
            // Creates every control the property setters write to, so it must run before any
            // setter or method is used.
            InitializeComponent();
            AdjustFormToUsersResolution();
            ShowInTaskbar = true;
        }

        public string ApplicationName
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
                {
                    _lblApplicationNameValue.Text = value;
                }));
            }
        }

        public string ApplicationVersion
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
                {
                    _lblApplicationVersionValue.Text = value;
                }));
            }
        }

        /// <summary>
        /// Toggles only the remaining-days label; the rest of the registration group stays visible.
        /// </summary>
        public bool RegisterInformationVisible
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
                {
                    _lblDaysRemaining.Visible = value;
                }));
            }
        }

        public bool AllowAUIEdit
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
                {
                    _btnAuiNumber.Enabled = value;
                }));
            }
        }

        public bool RegisterVisible
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
                {
                    _btnRegister.Visible = value;
                }));
            }
        }

        public string AUI
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
                {
                    _btnAuiNumber.Text = value;
                }));
            }
        }

        public void ShowCopyright(bool show)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
            {
                _lblCopyright.Visible = show;
            }));
        }

        public string LicenseStatus
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
                {
                    _lblLicenseStatusValue.Text = value;
                }));
            }
        }

        public string RemainingDays
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
                {
                    // The localized format string gets value at {0} unchanged, so "12" gives "You
                    // have 12 remaining days on your evaluation period." when the bundle returns
                    // the key text as is.
                    string text = string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("You have {0} remaining days on your evaluation period."), value);
                    _lblDaysRemaining.Text = text;
                }));
            }
        }

        public void BroadcastError(Exception ex)
        {
            // Each call builds a new Shower tied to this form to show the exception.
            new Shower(this).PopupErrorMessageBox(ex);
        }

        public void ShowMessage(string strMessage, string strTitle)
        {
            new Shower(this).PopupMessageBoxWithTitle(strMessage, strTitle);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Hiding the form still runs the base handler but raises no event.
            if (Visible)
            {
                this.VisibleChangedEvent?.Invoke();
            }
        }

        private void OnRegisterClicked(object sender, EventArgs e)
        {
            this.RegisterRequestEvent?.Invoke();
            // Subscribers run synchronously first; only after they return is the button's selected
            // state cleared for the next click.
            _btnRegister.Selected = false;
        }

        private void OnAUIValueChanged()
        {
            // Wired to the edit box's TextChangedEvent in InitializeComponent.
            this.AUIChangedEvent?.Invoke(_btnAuiNumber.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on both group boxes and the form while children are added, then
        /// resumed at the end. Each SetChildIndex call moves its control to index 0, so the
        /// registration group, moved last, ends up in front. The edit box accepts at most 24
        /// characters.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FrmAboutBox));
            _btnRegister = new BtnActionHighlighted();
            _grpbxApplication = new RoundedCornerGroupBoxWithTitle();
            _lblCopyright = new ScalableLabel();
            _lblApplicationVersionValue = new ScalableLabel();
            _lblApplicationVersion = new ScalableLabel();
            _lblApplicationNameValue = new ScalableLabel();
            _lblApplicationName = new ScalableLabel();
            _grpbxRegistrationStatus = new RoundedCornerGroupBoxWithTitle();
            _lblDaysRemaining = new ScalableLabel();
            _lblLicenseStatusValue = new ScalableLabel();
            _lblLicenseStatus = new ScalableLabel();
            _lblAuiNumber = new ScalableLabel();
            _btnAuiNumber = new BtnEditBox();
            _grpbxApplication.SuspendLayout();
            _grpbxRegistrationStatus.SuspendLayout();
            SuspendLayout();
            componentResourceManager.ApplyResources(_btnRegister, "_btnRegister");
            _btnRegister.BackColor = System.Drawing.Color.White;
            _btnRegister.ForeColor = System.Drawing.Color.White;
            _btnRegister.Icon = null;
            _btnRegister.IconLocation = new System.Drawing.Point(0, 0);
            _btnRegister.IconSize = new System.Drawing.Size(0, 0);
            _btnRegister.InActive = false;
            _btnRegister.Name = "_btnRegister";
            _btnRegister.Selected = false;
            _btnRegister.TextVerticalCentered = true;
            _btnRegister.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
            _btnRegister.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            _btnRegister.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _btnRegister.AlraLioFontType = AlraLio.UI.EFontType.TahomaBold;
            _btnRegister.Click += new System.EventHandler(OnRegisterClicked);
            componentResourceManager.ApplyResources(_grpbxApplication, "_grpbxApplication");
            _grpbxApplication.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _grpbxApplication.Controls.Add(_lblCopyright);
            _grpbxApplication.Controls.Add(_lblApplicationVersionValue);
            _grpbxApplication.Controls.Add(_lblApplicationVersion);
            _grpbxApplication.Controls.Add(_lblApplicationNameValue);
            _grpbxApplication.Controls.Add(_lblApplicationName);
            _grpbxApplication.Name = "_grpbxApplication";
            _grpbxApplication.RoundCorners = 10;
            componentResourceManager.ApplyResources(_lblCopyright, "_lblCopyright");
            _lblCopyright.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblCopyright.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblCopyright.CausesValidation = false;
            _lblCopyright.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _lblCopyright.Name = "_lblCopyright";
            _lblCopyright.PaintBorder = false;
            _lblCopyright.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            _lblCopyright.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _lblCopyright.AlraLioFontType = AlraLio.UI.EFontType.TahomaBold;
            componentResourceManager.ApplyResources(_lblApplicationVersionValue, "_lblApplicationVersionValue");
            _lblApplicationVersionValue.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblApplicationVersionValue.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblApplicationVersionValue.CausesValidation = false;
            _lblApplicationVersionValue.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _lblApplicationVersionValue.Name = "_lblApplicationVersionValue";
            _lblApplicationVersionValue.PaintBorder = false;
            _lblApplicationVersionValue.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            _lblApplicationVersionValue.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _lblApplicationVersionValue.AlraLioFontType = AlraLio.UI.EFontType.TahomaBold;
            componentResourceManager.ApplyResources(_lblApplicationVersion, "_lblApplicationVersion");
            _lblApplicationVersion.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblApplicationVersion.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblApplicationVersion.CausesValidation = false;
            _lblApplicationVersion.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _lblApplicationVersion.Name = "_lblApplicationVersion";
            _lblApplicationVersion.PaintBorder = false;
            _lblApplicationVersion.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            _lblApplicationVersion.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _lblApplicationVersion.AlraLioFontType = AlraLio.UI.EFontType.TahomaBold;
            componentResourceManager.ApplyResources(_lblApplicationNameValue, "_lblApplicationNameValue");
            _lblApplicationNameValue.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblApplicationNameValue.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblApplicationNameValue.CausesValidation = false;
            _lblApplicationNameValue.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _lblApplicationNameValue.Name = "_lblApplicationNameValue";
            _lblApplicationNameValue.PaintBorder = false;
            _lblApplicationNameValue.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            _lblApplicationNameValue.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _lblApplicationNameValue.AlraLioFontType = AlraLio.UI.EFontType.TahomaBold;
            componentResourceManager.ApplyResources(_lblApplicationName, "_lblApplicationName");
            _lblApplicationName.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblApplicationName.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblApplicationName.CausesValidation = false;
            _lblApplicationName.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _lblApplicationName.Name = "_lblApplicationName";
            _lblApplicationName.PaintBorder = false;
            _lblApplicationName.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            _lblApplicationName.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _lblApplicationName.AlraLioFontType = AlraLio.UI.EFontType.TahomaBold;
            componentResourceManager.ApplyResources(_grpbxRegistrationStatus, "_grpbxRegistrationStatus");
            _grpbxRegistrationStatus.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _grpbxRegistrationStatus.Controls.Add(_lblDaysRemaining);
            _grpbxRegistrationStatus.Controls.Add(_lblLicenseStatusValue);
            _grpbxRegistrationStatus.Controls.Add(_lblLicenseStatus);
            _grpbxRegistrationStatus.Controls.Add(_lblAuiNumber);
            _grpbxRegistrationStatus.Controls.Add(_btnAuiNumber);
            _grpbxRegistrationStatus.Name = "_grpbxRegistrationStatus";
            _grpbxRegistrationStatus.RoundCorners = 10;
            componentResourceManager.ApplyResources(_lblDaysRemaining, "_lblDaysRemaining");
            _lblDaysRemaining.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblDaysRemaining.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblDaysRemaining.CausesValidation = false;
            _lblDaysRemaining.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _lblDaysRemaining.Name = "_lblDaysRemaining";
            _lblDaysRemaining.PaintBorder = false;
            _lblDaysRemaining.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            _lblDaysRemaining.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _lblDaysRemaining.AlraLioFontType = AlraLio.UI.EFontType.TahomaBold;
            componentResourceManager.ApplyResources(_lblLicenseStatusValue, "_lblLicenseStatusValue");
            _lblLicenseStatusValue.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblLicenseStatusValue.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblLicenseStatusValue.CausesValidation = false;
            _lblLicenseStatusValue.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _lblLicenseStatusValue.Name = "_lblLicenseStatusValue";
            _lblLicenseStatusValue.PaintBorder = false;
            _lblLicenseStatusValue.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            _lblLicenseStatusValue.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _lblLicenseStatusValue.AlraLioFontType = AlraLio.UI.EFontType.TahomaBold;
            componentResourceManager.ApplyResources(_lblLicenseStatus, "_lblLicenseStatus");
            _lblLicenseStatus.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblLicenseStatus.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblLicenseStatus.CausesValidation = false;
            _lblLicenseStatus.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _lblLicenseStatus.Name = "_lblLicenseStatus";
            _lblLicenseStatus.PaintBorder = false;
            _lblLicenseStatus.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            _lblLicenseStatus.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _lblLicenseStatus.AlraLioFontType = AlraLio.UI.EFontType.TahomaBold;
            componentResourceManager.ApplyResources(_lblAuiNumber, "_lblAuiNumber");
            _lblAuiNumber.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblAuiNumber.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblAuiNumber.CausesValidation = false;
            _lblAuiNumber.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _lblAuiNumber.Name = "_lblAuiNumber";
            _lblAuiNumber.PaintBorder = false;
            _lblAuiNumber.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            _lblAuiNumber.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _lblAuiNumber.AlraLioFontType = AlraLio.UI.EFontType.TahomaBold;
            componentResourceManager.ApplyResources(_btnAuiNumber, "_btnAuiNumber");
            _btnAuiNumber.BackColor = System.Drawing.Color.Transparent;
            _btnAuiNumber.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _btnAuiNumber.MaxKeyboardCharacters = 24;
            _btnAuiNumber.Name = "_btnAuiNumber";
            _btnAuiNumber.PasswordChar = '\0';
            _btnAuiNumber.PreventKeyboard = false;
            _btnAuiNumber.RoundCorners = 10;
            _btnAuiNumber.TextChangedEvent += new System.Action(OnAUIValueChanged);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CenterPanelVisible = true;
            componentResourceManager.ApplyResources(this, "$this");
            CloseVisible = true;
            Controls.Add(_grpbxRegistrationStatus);
            Controls.Add(_grpbxApplication);
            Controls.Add(_btnRegister);
            Name = "FrmAboutBox";
            Controls.SetChildIndex(_btnRegister, 0);
            Controls.SetChildIndex(_grpbxApplication, 0);
            Controls.SetChildIndex(_grpbxRegistrationStatus, 0);
            _grpbxApplication.ResumeLayout(false);
            _grpbxApplication.PerformLayout();
            _grpbxRegistrationStatus.ResumeLayout(false);
            _grpbxRegistrationStatus.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
