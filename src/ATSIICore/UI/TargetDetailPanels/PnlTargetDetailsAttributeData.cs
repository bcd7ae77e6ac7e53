/*
 * Shows one attribute name and four target values, each target optionally tied to a TarTolData.
 * The SetModifiableTarget methods store the data and pass its Target to SetTarget, which formats
 * the value for its label and records whether that target accepts edits. Clicking a target label
 * whose flag is set hands its TarTolData, the label and eModifiedSelectedTarget to
 * TarTolTargetUpdater. Clicking the attribute name acts like clicking target 1 when the attribute
 * is also editable. Clear empties the texts and the stored data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.TargetTolerance;
using AlraLio.UI;
using AlraLio.UI.Dialogs;
using AlraLio.UI.Scalable.Control;
using AlraLio.Utility;

namespace ATSIICore.UI.TargetDetailPanels
{
	public class PnlTargetDetailsAttributeData : ScalablePanel
	{
		private ScalableLabel m_lblTarget1;

		private ScalableLabel m_lblTarget2;

		private ScalableLabel m_lblTarget3;

		private ScalableLabel m_lblTarget4;

		private ScalableLabel m_lblAttribute;

		private TarTolData _ttd1;

		private TarTolData _ttd2;

		private TarTolData _ttd3;

		private TarTolData _ttd4;

		/// <summary>
		/// Gates the click handlers; all are true after construction and change only through the
		/// SetTarget and SetModifiableTarget methods.
		/// </summary>
		private bool m_lblTarget1Enabled;

		private bool m_lblTarget2Enabled;

		private bool m_lblTarget3Enabled;

		private bool m_lblTarget4Enabled;

		private bool m_lblAttributeEditable;

		public event GenericEventHandler eModifiedSelectedTarget;

		public PnlTargetDetailsAttributeData()
		{
			InitializeComponent();
			m_lblTarget1Enabled = true;
			m_lblTarget2Enabled = true;
			m_lblTarget3Enabled = true;
			m_lblTarget4Enabled = true;
			m_lblAttributeEditable = true;
		}

		public string AttributeName
		{
			get
			{
				return m_lblAttribute.Text;
			}
			set
			{
				m_lblAttribute.Text = value;
			}
		}

		public EFontStyle AttributeNameFont
		{
			get
			{
				return m_lblAttribute.AlraLioFontStyle;
			}
			set
			{
				m_lblAttribute.AlraLioFontStyle = value;
			}
		}

		public bool AttributeEditable
		{
			set
			{
				m_lblAttributeEditable = value;
			}
		}

		/// <summary>
		/// ttd must not be null, since its Target is read at once.
		/// </summary>
		public void SetModifiableTarget1(TarTolData ttd, bool editable)
		{
			_ttd1 = ttd;
			SetTarget1(_ttd1.Target, editable);
		}

		public void SetModifiableTarget2(TarTolData ttd, bool editable)
		{
			_ttd2 = ttd;
			SetTarget2(_ttd2.Target, editable);
		}

		public void SetModifiableTarget3(TarTolData ttd, bool editable)
		{
			_ttd3 = ttd;
			SetTarget3(_ttd3.Target, editable);
		}

		public void SetModifiableTarget4(TarTolData ttd, bool editable)
		{
			_ttd4 = ttd;
			SetTarget4(_ttd4.Target, editable);
		}

		/// <summary>
		/// Format "N" uses the current culture with two decimals, so 1234.5 shows as "1,234.50"
		/// under en-US. The stored TarTolData is left as it was, so a later click still passes the
		/// one set before.
		/// </summary>
		public void SetTarget1(double d, bool editable)
		{
			Target1 = d.ToString("N");
			Target1Editable = editable;
		}

		public void SetTarget2(double d, bool editable)
		{
			Target2 = d.ToString("N");
			Target2Editable = editable;
		}

		public void SetTarget3(double d, bool editable)
		{
			Target3 = d.ToString("N");
			Target3Editable = editable;
		}

		public void SetTarget4(double d, bool editable)
		{
			Target4 = d.ToString("N");
			Target4Editable = editable;
		}

		public string Target1
		{
			get
			{
				return m_lblTarget1.Text;
			}
			set
			{
				m_lblTarget1.Text = value;
			}
		}

		/// <summary>
		/// Write-only; its only effect is on whether a click on target 1 starts an edit.
		/// </summary>
		private bool Target1Editable
		{
			set
			{
				m_lblTarget1Enabled = value;
			}
		}

		public string Target2
		{
			get
			{
				return m_lblTarget2.Text;
			}
			set
			{
				m_lblTarget2.Text = value;
			}
		}

		private bool Target2Editable
		{
			set
			{
				m_lblTarget2Enabled = value;
			}
		}

		public string Target3
		{
			get
			{
				return m_lblTarget3.Text;
			}
			set
			{
				m_lblTarget3.Text = value;
			}
		}

		private bool Target3Editable
		{
			set
			{
				m_lblTarget3Enabled = value;
			}
		}

		public string Target4
		{
			get
			{
				return m_lblTarget4.Text;
			}
			set
			{
				m_lblTarget4.Text = value;
			}
		}

		private bool Target4Editable
		{
			set
			{
				m_lblTarget4Enabled = value;
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlTargetDetailsAttributeData));
			this.m_lblTarget1 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this.m_lblAttribute = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this.m_lblTarget2 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this.m_lblTarget3 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this.m_lblTarget4 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this.SuspendLayout();
			// 
			// m_lblTarget1
			// 
			resources.ApplyResources(this.m_lblTarget1, "m_lblTarget1");
			this.m_lblTarget1.BackColor = System.Drawing.Color.Transparent;
			this.m_lblTarget1.BorderColor = System.Drawing.Color.Red;
			this.m_lblTarget1.CausesValidation = false;
			this.m_lblTarget1.ForeColor = System.Drawing.Color.Black;
			this.m_lblTarget1.Name = "m_lblTarget1";
			this.m_lblTarget1.PaintBorder = false;
			this.m_lblTarget1.AlraLioFontSize = ((AlraLio.UI.EFontSize)(6));
			this.m_lblTarget1.AlraLioFontStyle = ((AlraLio.UI.EFontStyle)(2));
			this.m_lblTarget1.AlraLioFontType = ((AlraLio.UI.EFontType)(0));
			this.m_lblTarget1.Click += new System.EventHandler(this.m_lblTarget1_Click);
			// 
			// m_lblAttribute
			// 
			resources.ApplyResources(this.m_lblAttribute, "m_lblAttribute");
			this.m_lblAttribute.BackColor = System.Drawing.Color.Transparent;
			this.m_lblAttribute.BorderColor = System.Drawing.Color.Red;
			this.m_lblAttribute.CausesValidation = false;
			this.m_lblAttribute.ForeColor = System.Drawing.Color.Black;
			this.m_lblAttribute.Name = "m_lblAttribute";
			this.m_lblAttribute.PaintBorder = false;
			this.m_lblAttribute.AlraLioFontSize = ((AlraLio.UI.EFontSize)(6));
			this.m_lblAttribute.AlraLioFontStyle = ((AlraLio.UI.EFontStyle)(2));
			this.m_lblAttribute.AlraLioFontType = ((AlraLio.UI.EFontType)(0));
			this.m_lblAttribute.Click += new System.EventHandler(this.m_lblAttribute_Click);
			// 
			// m_lblTarget2
			// 
			resources.ApplyResources(this.m_lblTarget2, "m_lblTarget2");
			this.m_lblTarget2.BackColor = System.Drawing.Color.Transparent;
			this.m_lblTarget2.BorderColor = System.Drawing.Color.Red;
			this.m_lblTarget2.CausesValidation = false;
			this.m_lblTarget2.ForeColor = System.Drawing.Color.Black;
			this.m_lblTarget2.Name = "m_lblTarget2";
			this.m_lblTarget2.PaintBorder = false;
			this.m_lblTarget2.AlraLioFontSize = ((AlraLio.UI.EFontSize)(6));
			this.m_lblTarget2.AlraLioFontStyle = ((AlraLio.UI.EFontStyle)(2));
			this.m_lblTarget2.AlraLioFontType = ((AlraLio.UI.EFontType)(0));
			this.m_lblTarget2.Click += new System.EventHandler(this.m_lblTarget2_Click);
			// 
			// m_lblTarget3
			// 
			resources.ApplyResources(this.m_lblTarget3, "m_lblTarget3");
			this.m_lblTarget3.BackColor = System.Drawing.Color.Transparent;
			this.m_lblTarget3.BorderColor = System.Drawing.Color.Red;
			this.m_lblTarget3.CausesValidation = false;
			this.m_lblTarget3.ForeColor = System.Drawing.Color.Black;
			this.m_lblTarget3.Name = "m_lblTarget3";
			this.m_lblTarget3.PaintBorder = false;
			this.m_lblTarget3.AlraLioFontSize = ((AlraLio.UI.EFontSize)(6));
			this.m_lblTarget3.AlraLioFontStyle = ((AlraLio.UI.EFontStyle)(2));
			this.m_lblTarget3.AlraLioFontType = ((AlraLio.UI.EFontType)(0));
			this.m_lblTarget3.Click += new System.EventHandler(this.m_lblTarget3_Click);
			// 
			// m_lblTarget4
			// 
			resources.ApplyResources(this.m_lblTarget4, "m_lblTarget4");
			this.m_lblTarget4.BackColor = System.Drawing.Color.Transparent;
			this.m_lblTarget4.BorderColor = System.Drawing.Color.Red;
			this.m_lblTarget4.CausesValidation = false;
			this.m_lblTarget4.ForeColor = System.Drawing.Color.Black;
			this.m_lblTarget4.Name = "m_lblTarget4";
			this.m_lblTarget4.PaintBorder = false;
			this.m_lblTarget4.AlraLioFontSize = ((AlraLio.UI.EFontSize)(6));
			this.m_lblTarget4.AlraLioFontStyle = ((AlraLio.UI.EFontStyle)(2));
			this.m_lblTarget4.AlraLioFontType = ((AlraLio.UI.EFontType)(0));
			this.m_lblTarget4.Click += new System.EventHandler(this.m_lblTarget4_Click);
			// 
			// PnlTargetDetailsAttributeData
			// 
			this.Controls.Add(this.m_lblTarget1);
			this.Controls.Add(this.m_lblAttribute);
			this.Controls.Add(this.m_lblTarget2);
			this.Controls.Add(this.m_lblTarget3);
			this.Controls.Add(this.m_lblTarget4);
			this.Name = "PnlTargetDetailsAttributeData";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The attribute click edits target 1 and needs both the attribute flag and target 1's
		/// flag.
		/// </summary>
		private void m_lblAttribute_Click(object sender, System.EventArgs e)
		{
			if (m_lblAttributeEditable && m_lblTarget1Enabled)
				TarTolTargetUpdater.UpdateTarTolTarget(_ttd1, m_lblTarget1, eModifiedSelectedTarget);
		}

		/// <summary>
		/// What is edited and when the event fires is decided inside TarTolTargetUpdater, which
		/// also gets the label.
		/// </summary>
		private void m_lblTarget1_Click(object sender, System.EventArgs e)
		{
			if (m_lblTarget1Enabled)
				TarTolTargetUpdater.UpdateTarTolTarget(_ttd1, m_lblTarget1, eModifiedSelectedTarget);
		}

		private void m_lblTarget2_Click(object sender, System.EventArgs e)
		{
			if (m_lblTarget2Enabled)
				TarTolTargetUpdater.UpdateTarTolTarget(_ttd2, m_lblTarget2, eModifiedSelectedTarget);
		}

		private void m_lblTarget3_Click(object sender, System.EventArgs e)
		{
			if (m_lblTarget3Enabled)
				TarTolTargetUpdater.UpdateTarTolTarget(_ttd3, m_lblTarget3, eModifiedSelectedTarget);
		}

		private void m_lblTarget4_Click(object sender, System.EventArgs e)
		{
			if (m_lblTarget4Enabled)
				TarTolTargetUpdater.UpdateTarTolTarget(_ttd4, m_lblTarget4, eModifiedSelectedTarget);
		}

		/// <summary>
		/// Setting AttributeEditable to false blocks the attribute click; the four target flags and
		/// the attribute font are left unchanged.
		/// </summary>
		public void Clear()
		{
			AttributeName = "";
			AttributeEditable = false;
			Target1 = "";
			Target2 = "";
			Target3 = "";
			Target4 = "";
			_ttd1 = null;
			_ttd2 = null;
			_ttd3 = null;
			_ttd4 = null;
		}
	}
}
