/*
 * Implements the registration form of the installer as a passive view behind IRegisterView. Button
 * clicks and license-key edits are turned into argument-less events that a subscriber handles. The
 * subscriber pushes the unit and registration codes back in through setter-only properties, and
 * reads the entered key through LicenseKey. The instruction label's two web links are rebuilt in
 * the constructor, after InitializeComponent has loaded the localized text. The email labels start
 * mail clients directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlraLio.ATSIICore.Installer.UI;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.Utility;

namespace ATSIICore.Installer.Views
{
    public class FrmRegister : FrmTemplate, IRegisterView
    {
        private ScalableLabel _lblActivationFaxForm;
        /// <summary>
        /// Its link ranges are replaced in the constructor, so the designer's link settings do not
        /// apply.
        /// </summary>
        private ScalableLinkLabel _lblRegisterInstructions;

        private ScalableLabel m_lblAsiaPac;
        private ScalableLabel m_lblEuropeAfrica;
        private ScalableLabel m_lblTheAmericas;
        private ScalableLabel m_lblTimeZoneAsiaPacific;
        private ScalableLabel m_lblTImeZoneEuropeAfrica;
        private ScalableLabel m_lblTimeZoneAmerica;
        private ScalableLabel m_lblPhAsiaPacific;
        private ScalableLabel scalableLabel4;
        private ScalableLabel m_lblHrsEuropeAfrica;
        private ScalableLabel m_lblHrsAmerica;
        private ScalableLabel m_lblPhoneEuroperAfrica;
        private ScalableLabel m_lblAmericasPhone;
        private ScalableLinkLabel m_lblEmailAsiaPacific;
        private ScalableLinkLabel m_lblEmailEuropeAndAfrica;
        private ScalableLinkLabel m_lblEmailAmericas;
        private ScalableLabel m_lblImportantnfo;
        private ScalableLabel m_lblImportant;
        private BtnActionHighlighted _btnRegisterOnline;
        private BtnAction _btnCloseRegistration;
        private ScalableLabel m_lblInstructions3;
        private ScalableLabel _lblInternetInstructions;
        private ScalableLabel m_lblAUINumber;
        private ScalableLabel m_lblRegistrationCode;
        private ScalableLabel m_lbltxtRegistrationCode;
        private ScalableLabel m_lbltxtAUINumber;
        private ScalableLabel _lblLicenseKey;
        private BtnEditBox _edtbxLicenseKey;
        private RoundedCornerGroupBox _grpbxFaxNumbers;
        private RoundedCornerGroupBox _grpbxInternetActivation;
        private RoundedCornerGroupBox _grpbxAUIInfo;
        private BtnAction _btnPrint;
        private RoundedCornerGroupBox _grpbxLicenseKey;
        private IContainer components;

        /// <summary>
        /// Raised on every text change of the key box; subscribers read LicenseKey themselves,
        /// since no value is passed.
        /// </summary>
        public event GenericEventHandler LicenseKeyEnteredEvent;

        public event GenericEventHandler PrintEvent;

        public event GenericEventHandler RegisterOnlineEvent;

        public FrmRegister()
        {
            InitializeComponent();
            base.InfoVisible = false;
            base.HelpVisible = false;
            // A LinkLabel starts with one link covering its whole text, so it is cleared before
            // the two ranges are added.
            _lblRegisterInstructions.Links.Clear();
            // The offset and length index into the text that ApplyResources set, so this has to
            // run after InitializeComponent. If a translation moves those words, these numbers
            // must move with them.
            _lblRegisterInstructions.Links.Add(85, 20, "https://my.vendor.example");
            _lblRegisterInstructions.Links.Add(173, 47, "https://my.vendor.example/login.aspx?Action=Register");
            base.AdjustFormToUsersResolution();
        }

        public string AUINumber
        {
            set
            {
                // The label is never assigned directly here; ExecuteOnCreateThread receives the
                // assignment. The value cannot be read back.
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
                {
                    m_lbltxtAUINumber.Text = value;
                }));
            }
        }

        public string RegistrationCode
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
                {
                    m_lbltxtRegistrationCode.Text = value;
                }));
            }
        }

        public System.Windows.Forms.Control PrintableControl => this;

        /// <summary>
        /// Unlike the setters above, this reads the edit box text directly, without going through
        /// SynchronizedInvokeHelper.
        /// </summary>
        public string LicenseKey => _edtbxLicenseKey.Text;

        private void OnRegisterOnline(object sender, EventArgs e)
        {
            // With no subscriber nothing happens, but the button is still deselected afterwards.
            RegisterOnlineEvent?.Invoke();

            // Cleared after the handlers return, so the button does not stay drawn as selected.
            _btnRegisterOnline.Selected = false;
        }

        private void OnCloseRegistration(object sender, EventArgs e)
        {
            base.DoClose();
        }

        private void OnLicenseKeyValueChanged()
        {
            LicenseKeyEnteredEvent?.Invoke();
        }

        private void OnPrint(object sender, EventArgs e)
        {
            PrintEvent?.Invoke();

            _btnPrint.Selected = false;
        }

        private void FrmRegister_Load(object sender, EventArgs e)
        {
            _edtbxLicenseKey.KeyboardTitle = string.Empty;
        }

        private void _lblRegisterInstructions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkData is the string given to Links.Add in the constructor, so the clicked link
            // opens that address.
            System.Diagnostics.Process.Start(e.Link.LinkData as string);
        }

        private void m_lblEmailAmericas_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("mailto:support-americas@vendor.example");
        }

        private void m_lblEmailEuropeAndAfrica_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("mailto:support-emea@vendor.example");
        }

        private void m_lblEmailAsiaPacific_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("mailto:support-apac@vendor.example");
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
        /// Every child is sent to the front in turn with SetChildIndex(..., 0), which leaves
        /// _btnPrint at the top of the z-order. Texts and positions come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegister));
            _lblActivationFaxForm = new AlraLio.UI.Scalable.Control.ScalableLabel();
            _grpbxFaxNumbers = new AlraLio.UI.TigerStudio.RoundedCornerGroupBox();
            m_lblAsiaPac = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lblEuropeAfrica = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lblTheAmericas = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lblTimeZoneAsiaPacific = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lblTImeZoneEuropeAfrica = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lblTimeZoneAmerica = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lblPhAsiaPacific = new AlraLio.UI.Scalable.Control.ScalableLabel();
            scalableLabel4 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lblHrsEuropeAfrica = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lblHrsAmerica = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lblPhoneEuroperAfrica = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lblAmericasPhone = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lblEmailAsiaPacific = new AlraLio.UI.Scalable.Control.ScalableLinkLabel();
            m_lblEmailEuropeAndAfrica = new AlraLio.UI.Scalable.Control.ScalableLinkLabel();
            m_lblEmailAmericas = new AlraLio.UI.Scalable.Control.ScalableLinkLabel();
            m_lblImportantnfo = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lblImportant = new AlraLio.UI.Scalable.Control.ScalableLabel();
            _lblRegisterInstructions = new AlraLio.UI.Scalable.Control.ScalableLinkLabel();
            _grpbxInternetActivation = new AlraLio.UI.TigerStudio.RoundedCornerGroupBox();
            _btnRegisterOnline = new AlraLio.UI.TigerStudio.Buttons.BtnActionHighlighted();
            _lblInternetInstructions = new AlraLio.UI.Scalable.Control.ScalableLabel();
            _grpbxAUIInfo = new AlraLio.UI.TigerStudio.RoundedCornerGroupBox();
            m_lblAUINumber = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lblRegistrationCode = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lbltxtRegistrationCode = new AlraLio.UI.Scalable.Control.ScalableLabel();
            m_lbltxtAUINumber = new AlraLio.UI.Scalable.Control.ScalableLabel();
            _grpbxLicenseKey = new AlraLio.UI.TigerStudio.RoundedCornerGroupBox();
            _lblLicenseKey = new AlraLio.UI.Scalable.Control.ScalableLabel();
            _edtbxLicenseKey = new AlraLio.UI.TigerStudio.Buttons.BtnEditBox();
            m_lblInstructions3 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            _btnCloseRegistration = new AlraLio.UI.TigerStudio.Buttons.BtnAction();
            _btnPrint = new AlraLio.UI.TigerStudio.Buttons.BtnAction();
            _grpbxFaxNumbers.SuspendLayout();
            _grpbxInternetActivation.SuspendLayout();
            _grpbxAUIInfo.SuspendLayout();
            _grpbxLicenseKey.SuspendLayout();
            SuspendLayout();
            //
            // _lblActivationFaxForm
            // 
            resources.ApplyResources(_lblActivationFaxForm, "_lblActivationFaxForm");
            _lblActivationFaxForm.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblActivationFaxForm.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblActivationFaxForm.CausesValidation = false;
            _lblActivationFaxForm.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _lblActivationFaxForm.Name = "_lblActivationFaxForm";
            _lblActivationFaxForm.PaintBorder = false;
            _lblActivationFaxForm.AlraLioFontSize = AlraLio.UI.EFontSize.Medium;
            _lblActivationFaxForm.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // _grpbxFaxNumbers
            // 
            resources.ApplyResources(_grpbxFaxNumbers, "_grpbxFaxNumbers");
            _grpbxFaxNumbers.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _grpbxFaxNumbers.Controls.Add(m_lblAsiaPac);
            _grpbxFaxNumbers.Controls.Add(m_lblEuropeAfrica);
            _grpbxFaxNumbers.Controls.Add(m_lblTheAmericas);
            _grpbxFaxNumbers.Controls.Add(m_lblTimeZoneAsiaPacific);
            _grpbxFaxNumbers.Controls.Add(m_lblTImeZoneEuropeAfrica);
            _grpbxFaxNumbers.Controls.Add(m_lblTimeZoneAmerica);
            _grpbxFaxNumbers.Controls.Add(m_lblPhAsiaPacific);
            _grpbxFaxNumbers.Controls.Add(scalableLabel4);
            _grpbxFaxNumbers.Controls.Add(m_lblHrsEuropeAfrica);
            _grpbxFaxNumbers.Controls.Add(m_lblHrsAmerica);
            _grpbxFaxNumbers.Controls.Add(m_lblPhoneEuroperAfrica);
            _grpbxFaxNumbers.Controls.Add(m_lblAmericasPhone);
            _grpbxFaxNumbers.Controls.Add(m_lblEmailAsiaPacific);
            _grpbxFaxNumbers.Controls.Add(m_lblEmailEuropeAndAfrica);
            _grpbxFaxNumbers.Controls.Add(m_lblEmailAmericas);
            _grpbxFaxNumbers.Controls.Add(m_lblImportantnfo);
            _grpbxFaxNumbers.Controls.Add(m_lblImportant);
            _grpbxFaxNumbers.Controls.Add(_lblRegisterInstructions);
            _grpbxFaxNumbers.Name = "_grpbxFaxNumbers";
            _grpbxFaxNumbers.RoundCorners = 10;
            // 
            // m_lblAsiaPac
            // 
            resources.ApplyResources(m_lblAsiaPac, "m_lblAsiaPac");
            m_lblAsiaPac.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblAsiaPac.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblAsiaPac.CausesValidation = false;
            m_lblAsiaPac.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblAsiaPac.Name = "m_lblAsiaPac";
            m_lblAsiaPac.PaintBorder = false;
            m_lblAsiaPac.UseMnemonic = false;
            m_lblAsiaPac.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblAsiaPac.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lblEuropeAfrica
            // 
            resources.ApplyResources(m_lblEuropeAfrica, "m_lblEuropeAfrica");
            m_lblEuropeAfrica.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblEuropeAfrica.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblEuropeAfrica.CausesValidation = false;
            m_lblEuropeAfrica.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblEuropeAfrica.Name = "m_lblEuropeAfrica";
            m_lblEuropeAfrica.PaintBorder = false;
            m_lblEuropeAfrica.UseMnemonic = false;
            m_lblEuropeAfrica.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblEuropeAfrica.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lblTheAmericas
            // 
            resources.ApplyResources(m_lblTheAmericas, "m_lblTheAmericas");
            m_lblTheAmericas.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblTheAmericas.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblTheAmericas.CausesValidation = false;
            m_lblTheAmericas.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblTheAmericas.Name = "m_lblTheAmericas";
            m_lblTheAmericas.PaintBorder = false;
            m_lblTheAmericas.UseMnemonic = false;
            m_lblTheAmericas.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblTheAmericas.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lblTimeZoneAsiaPacific
            // 
            resources.ApplyResources(m_lblTimeZoneAsiaPacific, "m_lblTimeZoneAsiaPacific");
            m_lblTimeZoneAsiaPacific.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblTimeZoneAsiaPacific.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblTimeZoneAsiaPacific.CausesValidation = false;
            m_lblTimeZoneAsiaPacific.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblTimeZoneAsiaPacific.Name = "m_lblTimeZoneAsiaPacific";
            m_lblTimeZoneAsiaPacific.PaintBorder = false;
            m_lblTimeZoneAsiaPacific.UseMnemonic = false;
            m_lblTimeZoneAsiaPacific.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblTimeZoneAsiaPacific.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblTimeZoneAsiaPacific.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lblTImeZoneEuropeAfrica
            // 
            resources.ApplyResources(m_lblTImeZoneEuropeAfrica, "m_lblTImeZoneEuropeAfrica");
            m_lblTImeZoneEuropeAfrica.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblTImeZoneEuropeAfrica.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblTImeZoneEuropeAfrica.CausesValidation = false;
            m_lblTImeZoneEuropeAfrica.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblTImeZoneEuropeAfrica.Name = "m_lblTImeZoneEuropeAfrica";
            m_lblTImeZoneEuropeAfrica.PaintBorder = false;
            m_lblTImeZoneEuropeAfrica.UseMnemonic = false;
            m_lblTImeZoneEuropeAfrica.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblTImeZoneEuropeAfrica.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblTImeZoneEuropeAfrica.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lblTimeZoneAmerica
            // 
            resources.ApplyResources(m_lblTimeZoneAmerica, "m_lblTimeZoneAmerica");
            m_lblTimeZoneAmerica.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblTimeZoneAmerica.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblTimeZoneAmerica.CausesValidation = false;
            m_lblTimeZoneAmerica.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblTimeZoneAmerica.Name = "m_lblTimeZoneAmerica";
            m_lblTimeZoneAmerica.PaintBorder = false;
            m_lblTimeZoneAmerica.UseMnemonic = false;
            m_lblTimeZoneAmerica.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblTimeZoneAmerica.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblTimeZoneAmerica.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lblPhAsiaPacific
            // 
            resources.ApplyResources(m_lblPhAsiaPacific, "m_lblPhAsiaPacific");
            m_lblPhAsiaPacific.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblPhAsiaPacific.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblPhAsiaPacific.CausesValidation = false;
            m_lblPhAsiaPacific.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblPhAsiaPacific.Name = "m_lblPhAsiaPacific";
            m_lblPhAsiaPacific.PaintBorder = false;
            m_lblPhAsiaPacific.UseMnemonic = false;
            m_lblPhAsiaPacific.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblPhAsiaPacific.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblPhAsiaPacific.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // scalableLabel4
            // 
            resources.ApplyResources(scalableLabel4, "scalableLabel4");
            scalableLabel4.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            scalableLabel4.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            scalableLabel4.CausesValidation = false;
            scalableLabel4.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            scalableLabel4.Name = "scalableLabel4";
            scalableLabel4.PaintBorder = false;
            scalableLabel4.UseMnemonic = false;
            scalableLabel4.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            scalableLabel4.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            scalableLabel4.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lblHrsEuropeAfrica
            // 
            resources.ApplyResources(m_lblHrsEuropeAfrica, "m_lblHrsEuropeAfrica");
            m_lblHrsEuropeAfrica.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblHrsEuropeAfrica.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblHrsEuropeAfrica.CausesValidation = false;
            m_lblHrsEuropeAfrica.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblHrsEuropeAfrica.Name = "m_lblHrsEuropeAfrica";
            m_lblHrsEuropeAfrica.PaintBorder = false;
            m_lblHrsEuropeAfrica.UseMnemonic = false;
            m_lblHrsEuropeAfrica.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblHrsEuropeAfrica.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblHrsEuropeAfrica.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lblHrsAmerica
            // 
            resources.ApplyResources(m_lblHrsAmerica, "m_lblHrsAmerica");
            m_lblHrsAmerica.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblHrsAmerica.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblHrsAmerica.CausesValidation = false;
            m_lblHrsAmerica.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblHrsAmerica.Name = "m_lblHrsAmerica";
            m_lblHrsAmerica.PaintBorder = false;
            m_lblHrsAmerica.UseMnemonic = false;
            m_lblHrsAmerica.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblHrsAmerica.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblHrsAmerica.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lblPhoneEuroperAfrica
            // 
            resources.ApplyResources(m_lblPhoneEuroperAfrica, "m_lblPhoneEuroperAfrica");
            m_lblPhoneEuroperAfrica.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblPhoneEuroperAfrica.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblPhoneEuroperAfrica.CausesValidation = false;
            m_lblPhoneEuroperAfrica.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblPhoneEuroperAfrica.Name = "m_lblPhoneEuroperAfrica";
            m_lblPhoneEuroperAfrica.PaintBorder = false;
            m_lblPhoneEuroperAfrica.UseMnemonic = false;
            m_lblPhoneEuroperAfrica.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblPhoneEuroperAfrica.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblPhoneEuroperAfrica.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lblAmericasPhone
            // 
            resources.ApplyResources(m_lblAmericasPhone, "m_lblAmericasPhone");
            m_lblAmericasPhone.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblAmericasPhone.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblAmericasPhone.CausesValidation = false;
            m_lblAmericasPhone.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblAmericasPhone.Name = "m_lblAmericasPhone";
            m_lblAmericasPhone.PaintBorder = false;
            m_lblAmericasPhone.UseMnemonic = false;
            m_lblAmericasPhone.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblAmericasPhone.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblAmericasPhone.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lblEmailAsiaPacific
            // 
            resources.ApplyResources(m_lblEmailAsiaPacific, "m_lblEmailAsiaPacific");
            m_lblEmailAsiaPacific.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblEmailAsiaPacific.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblEmailAsiaPacific.CausesValidation = false;
            m_lblEmailAsiaPacific.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblEmailAsiaPacific.Name = "m_lblEmailAsiaPacific";
            m_lblEmailAsiaPacific.PaintBorder = false;
            m_lblEmailAsiaPacific.TabStop = true;
            m_lblEmailAsiaPacific.UseMnemonic = false;
            m_lblEmailAsiaPacific.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblEmailAsiaPacific.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblEmailAsiaPacific.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            m_lblEmailAsiaPacific.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(m_lblEmailAsiaPacific_LinkClicked);
            // 
            // m_lblEmailEuropeAndAfrica
            // 
            resources.ApplyResources(m_lblEmailEuropeAndAfrica, "m_lblEmailEuropeAndAfrica");
            m_lblEmailEuropeAndAfrica.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblEmailEuropeAndAfrica.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblEmailEuropeAndAfrica.CausesValidation = false;
            m_lblEmailEuropeAndAfrica.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblEmailEuropeAndAfrica.Name = "m_lblEmailEuropeAndAfrica";
            m_lblEmailEuropeAndAfrica.PaintBorder = false;
            m_lblEmailEuropeAndAfrica.TabStop = true;
            m_lblEmailEuropeAndAfrica.UseMnemonic = false;
            m_lblEmailEuropeAndAfrica.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblEmailEuropeAndAfrica.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblEmailEuropeAndAfrica.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            m_lblEmailEuropeAndAfrica.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(m_lblEmailEuropeAndAfrica_LinkClicked);
            // 
            // m_lblEmailAmericas
            // 
            resources.ApplyResources(m_lblEmailAmericas, "m_lblEmailAmericas");
            m_lblEmailAmericas.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblEmailAmericas.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblEmailAmericas.CausesValidation = false;
            m_lblEmailAmericas.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblEmailAmericas.Name = "m_lblEmailAmericas";
            m_lblEmailAmericas.PaintBorder = false;
            m_lblEmailAmericas.TabStop = true;
            m_lblEmailAmericas.UseMnemonic = false;
            m_lblEmailAmericas.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblEmailAmericas.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblEmailAmericas.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            m_lblEmailAmericas.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(m_lblEmailAmericas_LinkClicked);
            // 
            // m_lblImportantnfo
            // 
            resources.ApplyResources(m_lblImportantnfo, "m_lblImportantnfo");
            m_lblImportantnfo.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblImportantnfo.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblImportantnfo.CausesValidation = false;
            m_lblImportantnfo.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblImportantnfo.Name = "m_lblImportantnfo";
            m_lblImportantnfo.PaintBorder = false;
            m_lblImportantnfo.UseMnemonic = false;
            m_lblImportantnfo.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblImportantnfo.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblImportantnfo.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lblImportant
            // 
            resources.ApplyResources(m_lblImportant, "m_lblImportant");
            m_lblImportant.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblImportant.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblImportant.CausesValidation = false;
            m_lblImportant.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblImportant.Name = "m_lblImportant";
            m_lblImportant.PaintBorder = false;
            m_lblImportant.UseMnemonic = false;
            m_lblImportant.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblImportant.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // _lblRegisterInstructions
            // 
            resources.ApplyResources(_lblRegisterInstructions, "_lblRegisterInstructions");
            _lblRegisterInstructions.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblRegisterInstructions.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblRegisterInstructions.CausesValidation = false;
            _lblRegisterInstructions.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _lblRegisterInstructions.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            _lblRegisterInstructions.Name = "_lblRegisterInstructions";
            _lblRegisterInstructions.PaintBorder = false;
            _lblRegisterInstructions.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _lblRegisterInstructions.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _lblRegisterInstructions.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            _lblRegisterInstructions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(_lblRegisterInstructions_LinkClicked);
            // 
            // _grpbxInternetActivation
            // 
            resources.ApplyResources(_grpbxInternetActivation, "_grpbxInternetActivation");
            _grpbxInternetActivation.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _grpbxInternetActivation.Controls.Add(_btnRegisterOnline);
            _grpbxInternetActivation.Controls.Add(_lblInternetInstructions);
            _grpbxInternetActivation.Name = "_grpbxInternetActivation";
            _grpbxInternetActivation.RoundCorners = 10;
            // 
            // _btnRegisterOnline
            // 
            resources.ApplyResources(_btnRegisterOnline, "_btnRegisterOnline");
            _btnRegisterOnline.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _btnRegisterOnline.ForeColor = System.Drawing.Color.White;
            _btnRegisterOnline.Icon = null;
            _btnRegisterOnline.IconLocation = new System.Drawing.Point(0, 0);
            _btnRegisterOnline.IconSize = new System.Drawing.Size(0, 0);
            _btnRegisterOnline.InActive = false;
            _btnRegisterOnline.Name = "_btnRegisterOnline";
            _btnRegisterOnline.Selected = false;
            _btnRegisterOnline.TextVerticalCentered = true;
            _btnRegisterOnline.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
            _btnRegisterOnline.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _btnRegisterOnline.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _btnRegisterOnline.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            _btnRegisterOnline.Click += new System.EventHandler(OnRegisterOnline);
            // 
            // _lblInternetInstructions
            // 
            resources.ApplyResources(_lblInternetInstructions, "_lblInternetInstructions");
            _lblInternetInstructions.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblInternetInstructions.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblInternetInstructions.CausesValidation = false;
            _lblInternetInstructions.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _lblInternetInstructions.Name = "_lblInternetInstructions";
            _lblInternetInstructions.PaintBorder = false;
            _lblInternetInstructions.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _lblInternetInstructions.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _lblInternetInstructions.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // _grpbxAUIInfo
            // 
            resources.ApplyResources(_grpbxAUIInfo, "_grpbxAUIInfo");
            _grpbxAUIInfo.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _grpbxAUIInfo.Controls.Add(m_lblAUINumber);
            _grpbxAUIInfo.Controls.Add(m_lblRegistrationCode);
            _grpbxAUIInfo.Controls.Add(m_lbltxtRegistrationCode);
            _grpbxAUIInfo.Controls.Add(m_lbltxtAUINumber);
            _grpbxAUIInfo.Name = "_grpbxAUIInfo";
            _grpbxAUIInfo.RoundCorners = 10;
            // 
            // m_lblAUINumber
            // 
            resources.ApplyResources(m_lblAUINumber, "m_lblAUINumber");
            m_lblAUINumber.BackColor = System.Drawing.Color.Transparent;
            m_lblAUINumber.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblAUINumber.CausesValidation = false;
            m_lblAUINumber.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblAUINumber.Name = "m_lblAUINumber";
            m_lblAUINumber.PaintBorder = false;
            m_lblAUINumber.UseMnemonic = false;
            m_lblAUINumber.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblAUINumber.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblAUINumber.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lblRegistrationCode
            // 
            resources.ApplyResources(m_lblRegistrationCode, "m_lblRegistrationCode");
            m_lblRegistrationCode.BackColor = System.Drawing.Color.Transparent;
            m_lblRegistrationCode.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lblRegistrationCode.CausesValidation = false;
            m_lblRegistrationCode.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblRegistrationCode.Name = "m_lblRegistrationCode";
            m_lblRegistrationCode.PaintBorder = false;
            m_lblRegistrationCode.UseMnemonic = false;
            m_lblRegistrationCode.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblRegistrationCode.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblRegistrationCode.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lbltxtRegistrationCode
            // 
            resources.ApplyResources(m_lbltxtRegistrationCode, "m_lbltxtRegistrationCode");
            m_lbltxtRegistrationCode.BackColor = System.Drawing.Color.Transparent;
            m_lbltxtRegistrationCode.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lbltxtRegistrationCode.CausesValidation = false;
            m_lbltxtRegistrationCode.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lbltxtRegistrationCode.Name = "m_lbltxtRegistrationCode";
            m_lbltxtRegistrationCode.PaintBorder = false;
            m_lbltxtRegistrationCode.UseMnemonic = false;
            m_lbltxtRegistrationCode.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lbltxtRegistrationCode.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lbltxtRegistrationCode.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // m_lbltxtAUINumber
            // 
            resources.ApplyResources(m_lbltxtAUINumber, "m_lbltxtAUINumber");
            m_lbltxtAUINumber.BackColor = System.Drawing.Color.Transparent;
            m_lbltxtAUINumber.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            m_lbltxtAUINumber.CausesValidation = false;
            m_lbltxtAUINumber.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lbltxtAUINumber.Name = "m_lbltxtAUINumber";
            m_lbltxtAUINumber.PaintBorder = false;
            m_lbltxtAUINumber.UseMnemonic = false;
            m_lbltxtAUINumber.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lbltxtAUINumber.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lbltxtAUINumber.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // _grpbxLicenseKey
            // 
            resources.ApplyResources(_grpbxLicenseKey, "_grpbxLicenseKey");
            _grpbxLicenseKey.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _grpbxLicenseKey.Controls.Add(_lblLicenseKey);
            _grpbxLicenseKey.Controls.Add(_edtbxLicenseKey);
            _grpbxLicenseKey.Controls.Add(m_lblInstructions3);
            _grpbxLicenseKey.Name = "_grpbxLicenseKey";
            _grpbxLicenseKey.RoundCorners = 10;
            // 
            // _lblLicenseKey
            // 
            resources.ApplyResources(_lblLicenseKey, "_lblLicenseKey");
            _lblLicenseKey.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblLicenseKey.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _lblLicenseKey.CausesValidation = false;
            _lblLicenseKey.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _lblLicenseKey.Name = "_lblLicenseKey";
            _lblLicenseKey.PaintBorder = false;
            _lblLicenseKey.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _lblLicenseKey.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _lblLicenseKey.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // _edtbxLicenseKey
            // 
            resources.ApplyResources(_edtbxLicenseKey, "_edtbxLicenseKey");
            _edtbxLicenseKey.BackColor = System.Drawing.Color.Transparent;
            _edtbxLicenseKey.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            _edtbxLicenseKey.MaxKeyboardCharacters = 24;
            _edtbxLicenseKey.Name = "_edtbxLicenseKey";
            _edtbxLicenseKey.PasswordChar = '\0';
            _edtbxLicenseKey.PreventKeyboard = false;
            _edtbxLicenseKey.RoundCorners = 10;
            _edtbxLicenseKey.TextChangedEvent += new System.Action(OnLicenseKeyValueChanged);
            // 
            // m_lblInstructions3
            // 
            resources.ApplyResources(m_lblInstructions3, "m_lblInstructions3");
            m_lblInstructions3.BackColor = System.Drawing.Color.Transparent;
            m_lblInstructions3.BorderColor = System.Drawing.Color.Red;
            m_lblInstructions3.CausesValidation = false;
            m_lblInstructions3.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            m_lblInstructions3.Name = "m_lblInstructions3";
            m_lblInstructions3.PaintBorder = false;
            m_lblInstructions3.UseMnemonic = false;
            m_lblInstructions3.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            m_lblInstructions3.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            m_lblInstructions3.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            // 
            // _btnCloseRegistration
            // 
            resources.ApplyResources(_btnCloseRegistration, "_btnCloseRegistration");
            _btnCloseRegistration.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _btnCloseRegistration.ForeColor = System.Drawing.Color.White;
            _btnCloseRegistration.Icon = null;
            _btnCloseRegistration.IconLocation = new System.Drawing.Point(0, 0);
            _btnCloseRegistration.IconSize = new System.Drawing.Size(0, 0);
            _btnCloseRegistration.InActive = false;
            _btnCloseRegistration.Name = "_btnCloseRegistration";
            _btnCloseRegistration.Selected = false;
            _btnCloseRegistration.TextVerticalCentered = true;
            _btnCloseRegistration.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
            _btnCloseRegistration.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _btnCloseRegistration.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _btnCloseRegistration.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            _btnCloseRegistration.Click += new System.EventHandler(OnCloseRegistration);
            // 
            // _btnPrint
            // 
            resources.ApplyResources(_btnPrint, "_btnPrint");
            _btnPrint.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            _btnPrint.ForeColor = System.Drawing.Color.White;
            _btnPrint.Icon = null;
            _btnPrint.IconLocation = new System.Drawing.Point(0, 0);
            _btnPrint.IconSize = new System.Drawing.Size(0, 0);
            _btnPrint.InActive = false;
            _btnPrint.Name = "_btnPrint";
            _btnPrint.Selected = false;
            _btnPrint.TextVerticalCentered = true;
            _btnPrint.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
            _btnPrint.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _btnPrint.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
            _btnPrint.AlraLioFontType = AlraLio.UI.EFontType.Bold;
            _btnPrint.Click += new System.EventHandler(OnPrint);
            // 
            // FrmRegister
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CenterPanelVisible = true;
            resources.ApplyResources(this, "$this");
            CloseVisible = true;
            Controls.Add(_btnPrint);
            Controls.Add(_btnCloseRegistration);
            Controls.Add(_grpbxFaxNumbers);
            Controls.Add(_grpbxLicenseKey);
            Controls.Add(_grpbxAUIInfo);
            Controls.Add(_grpbxInternetActivation);
            Controls.Add(_lblActivationFaxForm);
            Name = "FrmRegister";
            Load += new System.EventHandler(FrmRegister_Load);
            Controls.SetChildIndex(_lblActivationFaxForm, 0);
            Controls.SetChildIndex(_grpbxInternetActivation, 0);
            Controls.SetChildIndex(_grpbxAUIInfo, 0);
            Controls.SetChildIndex(_grpbxLicenseKey, 0);
            Controls.SetChildIndex(_grpbxFaxNumbers, 0);
            Controls.SetChildIndex(_btnCloseRegistration, 0);
            Controls.SetChildIndex(_btnPrint, 0);
            _grpbxFaxNumbers.ResumeLayout(false);
            _grpbxInternetActivation.ResumeLayout(false);
            _grpbxAUIInfo.ResumeLayout(false);
            _grpbxLicenseKey.ResumeLayout(false);
            _grpbxLicenseKey.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        void AlraLio.ATSIICore.Installer.UI.IRegisterView.Close()
        {
            // An explicitly implemented member cannot be called by its simple name, so this
            // resolves to Form.Close rather than calling itself.
            Close();
        }
    }
}
