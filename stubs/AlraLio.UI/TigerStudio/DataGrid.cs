// Stand-in for the vendor library AlraLio.UI.TigerStudio.DataGrid: PnlToleranceDetailsAttributeDataExpanded, a grid row with an
// attribute name followed by seven target / tolerance cells (TarTol1..TarTol7).
using System;
using System.Drawing;
using System.Windows.Forms;
using AlraLio.UI.Scalable.Control;

namespace AlraLio.UI.TigerStudio.DataGrid
{
	public class PnlToleranceDetailsAttributeDataExpanded : ScalablePanel
	{
		private const int CELL_COUNT = 7;
		private readonly Label _lblAttribute;
		private readonly Label[] _lblCells = new Label[CELL_COUNT];
		private EFontStyle _eAttributeNameFont;

		public PnlToleranceDetailsAttributeDataExpanded()
		{
			_lblAttribute = CreateLabel(ContentAlignment.MiddleLeft);
			Controls.Add(_lblAttribute);
			for (int i = 0; i < CELL_COUNT; i++)
			{
				_lblCells[i] = CreateLabel(ContentAlignment.MiddleCenter);
				Controls.Add(_lblCells[i]);
			}
			Size = new Size(800, 30);
			LayoutCells();
		}

		public string AttributeName
		{
			get { return _lblAttribute.Text; }
			set { _lblAttribute.Text = value ?? string.Empty; }
		}

		// Style of the attribute name: bold and/or italic as the style's name says.
		public EFontStyle AttributeNameFont
		{
			get { return _eAttributeNameFont; }
			set
			{
				_eAttributeNameFont = value;
				string strStyle = value.ToString();
				FontStyle style = FontStyle.Regular;
				if (strStyle.IndexOf("Bold", StringComparison.OrdinalIgnoreCase) >= 0)
				{
					style |= FontStyle.Bold;
				}
				if (strStyle.IndexOf("Italic", StringComparison.OrdinalIgnoreCase) >= 0)
				{
					style |= FontStyle.Italic;
				}
				_lblAttribute.Font = new Font(Font, style);
			}
		}

		public string TarTol1 { get { return GetCell(0); } set { SetTarTolValue(0, value); } }
		public string TarTol2 { get { return GetCell(1); } set { SetTarTolValue(1, value); } }
		public string TarTol3 { get { return GetCell(2); } set { SetTarTolValue(2, value); } }
		public string TarTol4 { get { return GetCell(3); } set { SetTarTolValue(3, value); } }
		public string TarTol5 { get { return GetCell(4); } set { SetTarTolValue(4, value); } }
		public string TarTol6 { get { return GetCell(5); } set { SetTarTolValue(5, value); } }
		public string TarTol7 { get { return GetCell(6); } set { SetTarTolValue(6, value); } }

		// Sets the text of cell iIndex (0..6).
		public void SetTarTolValue(int iIndex, string strValue)
		{
			if (iIndex < 0 || iIndex >= CELL_COUNT)
			{
				throw new ArgumentOutOfRangeException("iIndex", iIndex, "The row has " + CELL_COUNT + " cells.");
			}
			_lblCells[iIndex].Text = strValue ?? string.Empty;
		}

		public void ClearTarTols()
		{
			foreach (Label lbl in _lblCells)
			{
				lbl.Text = string.Empty;
			}
		}

		public void ClearAttributeName()
		{
			_lblAttribute.Text = string.Empty;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutCells();
		}

		private string GetCell(int iIndex)
		{
			return _lblCells[iIndex].Text;
		}

		private static Label CreateLabel(ContentAlignment align)
		{
			Label lbl = new Label();
			lbl.AutoSize = false;
			lbl.TextAlign = align;
			lbl.BackColor = Color.Transparent;
			return lbl;
		}

		// The attribute name takes two cell widths, the seven cells share the rest.
		private void LayoutCells()
		{
			int iCell = Math.Max(1, Width / (CELL_COUNT + 2));
			_lblAttribute.SetBounds(0, 0, iCell * 2, Height);
			for (int i = 0; i < CELL_COUNT; i++)
			{
				_lblCells[i].SetBounds(iCell * (i + 2), 0, iCell, Height);
			}
		}
	}
}
