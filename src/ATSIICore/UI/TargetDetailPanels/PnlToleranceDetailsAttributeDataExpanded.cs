/*
 * Shows one attribute name and seven value labels, each tied by index to a TarTolData slot.
 * Assigning a slot through the indexer formats it into its label: the Target alone in target mode,
 * otherwise "action / control" tolerances. Clicks on any label go through HandleClick, which acts
 * only in target mode and hands the slot and label to TarTolTargetUpdater. That updater opens a
 * numeric keypad and writes the entry back into the same TarTolData object. It then updates the
 * label and raises eModifiedSelectedTarget. Call SetTargetMode before filling the slots, because
 * the display format is chosen at assignment time.
 */
using System.Drawing;
using System.Windows.Forms;
using System;

using AlraLio.UI;
using AlraLio.Utility;
using AlraLio.ColorEnumerations;
using AlraLio.ColorLibIII;

using ATSIICore.TargetTolerance;

namespace ATSIICore.UI.TargetDetailPanels
{
    public class PnlToleranceDetailsAttributeDataExpanded : AlraLio.UI.Scalable.Control.ScalablePanel
    {
        #region Attributes

        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblAttribute;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblTolerance1;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblTolerance2;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblTolerance3;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblTolerance4;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblTolerance5;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblTolerance7;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblTolerance6;
        private bool m_bIsTarget;
        /// <summary>
        /// Index i holds the label numbered i+1. Order follows the label number, not the field
        /// declaration order, where 7 precedes 6.
        /// </summary>
        AlraLio.UI.Scalable.Control.ScalableLabel[] m_arrTarTols;
        /// <summary>
        /// Parallel to m_arrTarTols; every slot is null until assigned through the indexer.
        /// </summary>
        private TarTolData[] m_ttd;

        #endregion
        /// <summary>
        /// Raised by TarTolTargetUpdater only when a keypad entry changes a target.
        /// </summary>
        public event GenericEventHandler eModifiedSelectedTarget;
        #region Constructors

        public PnlToleranceDetailsAttributeDataExpanded()
        {
            InitializeComponent();
            m_arrTarTols = new AlraLio.UI.Scalable.Control.ScalableLabel[7];
            m_arrTarTols[0] = m_lblTolerance1;
            m_arrTarTols[1] = m_lblTolerance2;
            m_arrTarTols[2] = m_lblTolerance3;
            m_arrTarTols[3] = m_lblTolerance4;
            m_arrTarTols[4] = m_lblTolerance5;
            m_arrTarTols[5] = m_lblTolerance6;
            m_arrTarTols[6] = m_lblTolerance7;
            m_ttd = new TarTolData[7];
        }

        #endregion 
        /// <summary>
        /// Only stores the flag; labels already filled keep their old format until each slot is
        /// reassigned. While false, label clicks are ignored.
        /// </summary>
        public void SetTargetMode(bool b){
            m_bIsTarget = b;
        }

        #region Public properties
        public String AttributeName
        {
            get { return m_lblAttribute.Text; }
            set { m_lblAttribute.Text = value; }
        }
        public AlraLio.UI.EFontStyle AttributeNameFont
        {
            set { m_lblAttribute.AlraLioFontStyle = value; }
            get { return m_lblAttribute.AlraLioFontStyle; }
        }

        public void ClearAttributeName()
        {
            this.AttributeName = "";
        }
        /// <summary>
        /// Blanks only the label text; the m_ttd entries stay, so a click in target mode still
        /// edits the stored data.
        /// </summary>
        public void ClearTarTols(){
            for(int i = 0;i < m_arrTarTols.Length;i++){
                this.SetTarTolValue(i,"");
            }
        }
        public void SetTarTolValue(int iIndex,String str){
            m_arrTarTols[iIndex].Text = str;
        }
        /// <summary>
        /// The index must be 0 to 6. The setter reads members of the value, so it must not be null.
        /// With "N" formatting, a Target of 12.5 shows as "12.50", and tolerances 1 and 2 show as
        /// "1.00 / 2.00".
        /// </summary>
        public TarTolData this[int iIndex]{
            get {
                return m_ttd[iIndex];
            }
            set{
                m_ttd[iIndex] = value;
                if(m_bIsTarget){
                    this.SetTarTolValue(iIndex,m_ttd[iIndex].Target.ToString("N"));
                } else {
                    this.SetTarTolValue(iIndex,m_ttd[iIndex].ActionTolerance.ToString("N") + " / " + value.ControlTolerance.ToString("N"));
                }
            }
        }
        /// <summary>
        /// The TarTol setters write label text only and leave m_ttd unchanged, so label and data
        /// can differ afterwards.
        /// </summary>
        public String TarTol1
        {
            get { return m_lblTolerance1.Text; }
            set
            {
                m_lblTolerance1.Text = value;
            }
        }

        public String TarTol2
        {
            get { return m_lblTolerance2.Text; }
            set
            {
                m_lblTolerance2.Text = value;
            }
        }

        public String TarTol3
        {
            get { return m_lblTolerance3.Text; }
            set
            {
                m_lblTolerance3.Text = value;
            }
        }

        public String TarTol4
        {
            get { return m_lblTolerance4.Text; }
            set
            {
                m_lblTolerance4.Text = value;
            }
        }

        public String TarTol5
        {
            get { return m_lblTolerance5.Text; }
            set
            {
                m_lblTolerance5.Text = value;
            }
        }
        public String TarTol6
        {
            get { return m_lblTolerance6.Text; }
            set
            {
                m_lblTolerance6.Text = value;
            }
        }
        public String TarTol7
        {
            get { return m_lblTolerance7.Text; }
            set
            {
                m_lblTolerance7.Text = value;
            }
        }
        #endregion
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlToleranceDetailsAttributeDataExpanded));
            this.m_lblTolerance1 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblAttribute = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblTolerance2 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblTolerance3 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblTolerance4 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblTolerance5 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblTolerance6 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblTolerance7 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            base.SuspendLayout();
            resources.ApplyResources(this.m_lblTolerance1, "m_lblTolerance1");
            this.m_lblTolerance1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTolerance1.BorderColor = System.Drawing.Color.Red;
            this.m_lblTolerance1.CausesValidation = false;
            this.m_lblTolerance1.ForeColor = System.Drawing.Color.Black;
            this.m_lblTolerance1.Name = "m_lblTolerance1";
            this.m_lblTolerance1.PaintBorder = false;
            this.m_lblTolerance1.AlraLioFontSize = AlraLio.UI.EFontSize.Standard;
            this.m_lblTolerance1.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_lblTolerance1.AlraLioFontType = AlraLio.UI.EFontType.Primary;
            this.m_lblTolerance1.Click += new System.EventHandler(this.m_lblTolerance1_Click);
            resources.ApplyResources(this.m_lblAttribute, "m_lblAttribute");
            this.m_lblAttribute.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAttribute.BorderColor = System.Drawing.Color.Red;
            this.m_lblAttribute.CausesValidation = false;
            this.m_lblAttribute.ForeColor = System.Drawing.Color.Black;
            this.m_lblAttribute.Name = "m_lblAttribute";
            this.m_lblAttribute.PaintBorder = false;
            this.m_lblAttribute.AlraLioFontSize = AlraLio.UI.EFontSize.Standard;
            this.m_lblAttribute.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_lblAttribute.AlraLioFontType = AlraLio.UI.EFontType.Primary;
            this.m_lblAttribute.Click += new System.EventHandler(this.m_lblAttribute_Click);
            resources.ApplyResources(this.m_lblTolerance2, "m_lblTolerance2");
            this.m_lblTolerance2.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTolerance2.BorderColor = System.Drawing.Color.Red;
            this.m_lblTolerance2.CausesValidation = false;
            this.m_lblTolerance2.ForeColor = System.Drawing.Color.Black;
            this.m_lblTolerance2.Name = "m_lblTolerance2";
            this.m_lblTolerance2.PaintBorder = false;
            this.m_lblTolerance2.AlraLioFontSize = AlraLio.UI.EFontSize.Standard;
            this.m_lblTolerance2.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_lblTolerance2.AlraLioFontType = AlraLio.UI.EFontType.Primary;
            this.m_lblTolerance2.Click += new System.EventHandler(this.m_lblTolerance2_Click);
            resources.ApplyResources(this.m_lblTolerance3, "m_lblTolerance3");
            this.m_lblTolerance3.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTolerance3.BorderColor = System.Drawing.Color.Red;
            this.m_lblTolerance3.CausesValidation = false;
            this.m_lblTolerance3.ForeColor = System.Drawing.Color.Black;
            this.m_lblTolerance3.Name = "m_lblTolerance3";
            this.m_lblTolerance3.PaintBorder = false;
            this.m_lblTolerance3.AlraLioFontSize = AlraLio.UI.EFontSize.Standard;
            this.m_lblTolerance3.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_lblTolerance3.AlraLioFontType = AlraLio.UI.EFontType.Primary;
            this.m_lblTolerance3.Click += new System.EventHandler(this.m_lblTolerance3_Click);
            resources.ApplyResources(this.m_lblTolerance4, "m_lblTolerance4");
            this.m_lblTolerance4.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTolerance4.BorderColor = System.Drawing.Color.Red;
            this.m_lblTolerance4.CausesValidation = false;
            this.m_lblTolerance4.ForeColor = System.Drawing.Color.Black;
            this.m_lblTolerance4.Name = "m_lblTolerance4";
            this.m_lblTolerance4.PaintBorder = false;
            this.m_lblTolerance4.AlraLioFontSize = AlraLio.UI.EFontSize.Standard;
            this.m_lblTolerance4.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_lblTolerance4.AlraLioFontType = AlraLio.UI.EFontType.Primary;
            this.m_lblTolerance4.Click += new System.EventHandler(this.m_lblTolerance4_Click);
            resources.ApplyResources(this.m_lblTolerance5, "m_lblTolerance5");
            this.m_lblTolerance5.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTolerance5.BorderColor = System.Drawing.Color.Red;
            this.m_lblTolerance5.CausesValidation = false;
            this.m_lblTolerance5.ForeColor = System.Drawing.Color.Black;
            this.m_lblTolerance5.Name = "m_lblTolerance5";
            this.m_lblTolerance5.PaintBorder = false;
            this.m_lblTolerance5.AlraLioFontSize = AlraLio.UI.EFontSize.Standard;
            this.m_lblTolerance5.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_lblTolerance5.AlraLioFontType = AlraLio.UI.EFontType.Primary;
            this.m_lblTolerance5.Click += new System.EventHandler(this.m_lblTolerance5_Click);
            resources.ApplyResources(this.m_lblTolerance6, "m_lblTolerance6");
            this.m_lblTolerance6.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTolerance6.BorderColor = System.Drawing.Color.Red;
            this.m_lblTolerance6.CausesValidation = false;
            this.m_lblTolerance6.ForeColor = System.Drawing.Color.Black;
            this.m_lblTolerance6.Name = "m_lblTolerance6";
            this.m_lblTolerance6.PaintBorder = false;
            this.m_lblTolerance6.AlraLioFontSize = AlraLio.UI.EFontSize.Standard;
            this.m_lblTolerance6.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_lblTolerance6.AlraLioFontType = AlraLio.UI.EFontType.Primary;
            this.m_lblTolerance6.Click += new System.EventHandler(this.m_lblTolerance6_Click);
            resources.ApplyResources(this.m_lblTolerance7, "m_lblTolerance7");
            this.m_lblTolerance7.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTolerance7.BorderColor = System.Drawing.Color.Red;
            this.m_lblTolerance7.CausesValidation = false;
            this.m_lblTolerance7.ForeColor = System.Drawing.Color.Black;
            this.m_lblTolerance7.Name = "m_lblTolerance7";
            this.m_lblTolerance7.PaintBorder = false;
            this.m_lblTolerance7.AlraLioFontSize = AlraLio.UI.EFontSize.Standard;
            this.m_lblTolerance7.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_lblTolerance7.AlraLioFontType = AlraLio.UI.EFontType.Primary;
            this.m_lblTolerance7.Click += new System.EventHandler(this.m_lblTolerance7_Click);
            base.Controls.Add(this.m_lblTolerance7);
            base.Controls.Add(this.m_lblTolerance5);
            base.Controls.Add(this.m_lblTolerance6);
            base.Controls.Add(this.m_lblTolerance1);
            base.Controls.Add(this.m_lblAttribute);
            base.Controls.Add(this.m_lblTolerance2);
            base.Controls.Add(this.m_lblTolerance3);
            base.Controls.Add(this.m_lblTolerance4);
            base.Name = "PnlToleranceDetailsAttributeDataExpanded";
            resources.ApplyResources(this, "$this");
            base.ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// A null slot reaches the updater, which returns without opening the keypad.
        /// </summary>
        private void HandleClick(int index){
            if(!m_bIsTarget){
                return;
            }
            AlraLio.UI.Scalable.Control.ScalableLabel selectedLabel = m_arrTarTols[index];
            TarTolTargetUpdater.UpdateTarTolTarget(this[index],selectedLabel,this.eModifiedSelectedTarget);


        }
        /// <summary>
        /// The attribute label edits slot 0, the same slot as the first tolerance label.
        /// </summary>
        private void m_lblAttribute_Click(object sender, EventArgs e)
        {
            this.HandleClick(0);
        }

        private void m_lblTolerance1_Click(object sender, EventArgs e)
        {
            this.HandleClick(0);
        }

        private void m_lblTolerance2_Click(object sender, EventArgs e)
        {
            this.HandleClick(1);
        }

        private void m_lblTolerance3_Click(object sender, EventArgs e)
        {
            this.HandleClick(2);
        }

        private void m_lblTolerance4_Click(object sender, EventArgs e)
        {
            this.HandleClick(3);
        }

        private void m_lblTolerance5_Click(object sender, EventArgs e)
        {
            this.HandleClick(4);
        }

        private void m_lblTolerance6_Click(object sender, EventArgs e)
        {
            this.HandleClick(5);
        }

        private void m_lblTolerance7_Click(object sender, EventArgs e)
        {
            this.HandleClick(6);
        }
    }
    public class TarTolTargetUpdater{
        /// <summary>
        /// The label turns red while the modal keypad is open, and the finally block restores its
        /// colour even if the dialog throws. The keypad starts from the label's current text. The
        /// callback widens the float to double and changes data and label only when the result
        /// differs from the stored Target. A float such as 12.3 widens to about 12.3000002, so it
        /// counts as a change against a stored 12.3. An entry equal to the current value raises no
        /// event.
        /// </summary>
        public static void UpdateTarTolTarget(TarTolData ttd,AlraLio.UI.Scalable.Control.ScalableLabel modifyLabel,GenericEventHandler handler){
            if(ttd == null){
                return;
            }
            Color originalColor = modifyLabel.ForeColor;
            modifyLabel.ForeColor = Color.Red;
            try {
                DlgNumericKeyPad numKeyPad = new DlgNumericKeyPad(modifyLabel.Text);
                numKeyPad.EnterButtonClicked +=new DlgNumericKeyPad.EnterButtonClickedDelegate(delegate(float val){
                    double measuredValue = Convert.ToDouble(val);
                    if(measuredValue != ttd.Target){
                        ttd.Target = measuredValue;
                        modifyLabel.Text = measuredValue.ToString("N");
                        GenericEventHandlerHelper.FireEvent(handler);
                    }

                });
                numKeyPad.ShowDialog();

            } finally {
                modifyLabel.ForeColor = originalColor;

            }

        }
    }
}
