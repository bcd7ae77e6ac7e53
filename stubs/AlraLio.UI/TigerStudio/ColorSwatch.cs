// Stand-in for the vendor library AlraLio.UI.TigerStudio: ColorSwatch (a patch of a colour) and SelectableColorSwatch
// (an ink well swatch with name, group and unit that can be selected by a click).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AlraLio.UI.Scalable.Control;

namespace AlraLio.UI.TigerStudio
{
	internal static class SwatchPainter
	{
		// Fills rect with the colour, or draws an empty swatch (white with a diagonal cross) when bEmpty.
		public static void Paint(Graphics g, Rectangle rect, Color color, bool bEmpty, Color border, int iBorderWidth)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
			{
				return;
			}
			if (bEmpty || color.IsEmpty)
			{
				g.FillRectangle(Brushes.White, rect);
				using (Pen penCross = new Pen(Color.FromArgb(196, 204, 210)))
				{
					g.DrawLine(penCross, rect.Left, rect.Bottom, rect.Right, rect.Top);
				}
			}
			else
			{
				using (Brush brush = new SolidBrush(Color.FromArgb(255, color)))
				{
					g.FillRectangle(brush, rect);
				}
			}
			using (Pen pen = new Pen(border, iBorderWidth))
			{
				pen.Alignment = PenAlignment.Inset;
				g.DrawRectangle(pen, rect);
			}
		}
	}

	// Shows Color as a filled patch framed in BorderColor; EmptySwatch shows an empty patch instead, until a colour is set.
	public class ColorSwatch : ScalablePanel
	{
		private Color _color = Color.White;
		private Color _borderColor = Color.FromArgb(91, 91, 91);
		private bool _bEmptySwatch;

		public ColorSwatch()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public Color Color
		{
			get { return _color; }
			set
			{
				_color = value;
				_bEmptySwatch = _bEmptySwatch && value.IsEmpty;
				Invalidate();
			}
		}

		public Color BorderColor
		{
			get { return _borderColor; }
			set { _borderColor = value; Invalidate(); }
		}

		public bool EmptySwatch
		{
			get { return _bEmptySwatch; }
			set { _bEmptySwatch = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle rect = new Rectangle(2, 2, Width - 5, Height - 5);
			SwatchPainter.Paint(e.Graphics, rect, _color, _bEmptySwatch, Selected ? Color.FromArgb(0, 122, 195) : _borderColor, Selected ? 3 : 1);
		}
	}

	// Ink well swatch: the colour with its unit number (InkwellUnit, as the code numbers the wells) below. A click raises ColorSwatchClicked; when the swatch
	// may be selected (AllowSelection and not empty) it becomes Selected and InkWellInkClicked(unit, name, group) is raised,
	// otherwise InkWellClickedWithNoSelection(unit, name, group).
	public class SelectableColorSwatch : ScalablePanel
	{
		private Color _colorSwatchColor = Color.Empty;
		private string _strColorName;
		private string _strColorGroup;
		private string _strDescription;
		private int _iInkwellUnit;
		private bool _bIsColorSwatchEmpty = true;
		private bool _bIsFromPantoneLive;
		private bool _bAllowSelection = true;

		public event Action<int, string, string> InkWellInkClicked;
		public event Action<int, string, string> InkWellClickedWithNoSelection;
		public event Action ColorSwatchClicked;

		public SelectableColorSwatch()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public Color ColorSwatchColor
		{
			get { return _colorSwatchColor; }
			set { _colorSwatchColor = value; Invalidate(); }
		}

		public string ColorName
		{
			get { return _strColorName; }
			set { _strColorName = value; Invalidate(); }
		}

		public string ColorGroup
		{
			get { return _strColorGroup; }
			set { _strColorGroup = value; }
		}

		public string Description
		{
			get { return _strDescription; }
			set { _strDescription = value; Invalidate(); }
		}

		public int InkwellUnit
		{
			get { return _iInkwellUnit; }
			set { _iInkwellUnit = value; Invalidate(); }
		}

		public bool IsColorSwatchEmpty
		{
			get { return _bIsColorSwatchEmpty; }
			set { _bIsColorSwatchEmpty = value; Invalidate(); }
		}

		// A PantoneLIVE colour is marked with a small "PL" tag.
		public bool IsFromPantoneLive
		{
			get { return _bIsFromPantoneLive; }
			set { _bIsFromPantoneLive = value; Invalidate(); }
		}

		public bool AllowSelection
		{
			get { return _bAllowSelection; }
			set { _bAllowSelection = value; }
		}

		// Fills the swatch with an ink: its group, name, colour and PantoneLIVE origin; the swatch is no longer empty.
		public void ChangeColor(string strColorGroup, string strColorName, Color color, bool bIsFromPantoneLive)
		{
			_strColorGroup = strColorGroup;
			_strColorName = strColorName;
			_colorSwatchColor = color;
			_bIsFromPantoneLive = bIsFromPantoneLive;
			_bIsColorSwatchEmpty = false;
			Invalidate();
		}

		public void SetSelected(bool bSelected)
		{
			Selected = bSelected;
			Invalidate();
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			Action clicked = ColorSwatchClicked;
			if (clicked != null)
			{
				clicked();
			}
			if (_bAllowSelection && !_bIsColorSwatchEmpty)
			{
				SetSelected(true);
				Action<int, string, string> handler = InkWellInkClicked;
				if (handler != null)
				{
					handler(_iInkwellUnit, _strColorName, _strColorGroup);
				}
			}
			else
			{
				Action<int, string, string> handler = InkWellClickedWithNoSelection;
				if (handler != null)
				{
					handler(_iInkwellUnit, _strColorName, _strColorGroup);
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int iLabelHeight = Math.Min(20, Height / 3);
			Rectangle rectSwatch = new Rectangle(2, 2, Width - 5, Height - iLabelHeight - 5);
			SwatchPainter.Paint(e.Graphics, rectSwatch, _colorSwatchColor, _bIsColorSwatchEmpty,
				Selected ? Color.FromArgb(0, 122, 195) : Color.FromArgb(91, 91, 91), Selected ? 3 : 1);
			if (_bIsFromPantoneLive && !_bIsColorSwatchEmpty && rectSwatch.Width > 16)
			{
				TextRenderer.DrawText(e.Graphics, "PL", Font, new Rectangle(rectSwatch.X + 3, rectSwatch.Y + 3, rectSwatch.Width - 6, 16), Color.White,
					TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.NoPrefix);
			}
			string strLabel = _iInkwellUnit.ToString();
			Rectangle rectLabel = new Rectangle(0, Height - iLabelHeight - 1, Width, iLabelHeight);
			TextRenderer.DrawText(e.Graphics, strLabel, Font, rectLabel, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
		}
	}
}
