// Stand-in for the vendor library AlraLio.UI.TigerStudio: the panels (ZebraPanel, GrayPanel, RoundedCornerGroupBox(WithTitle))
// and the TigerStudio Checkbox.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AlraLio.UI.Scalable.Control;

namespace AlraLio.UI.TigerStudio
{
	// Panel whose child rows are painted in alternating colours (by their vertical position); StartOddColor picks the
	// colour of the first row.
	public class ZebraPanel : ScalablePanel
	{
		private static readonly Color s_colorOdd = Color.FromArgb(230, 230, 230);
		private static readonly Color s_colorEven = Color.FromArgb(242, 242, 242);
		private bool _bStartOddColor = true;

		public bool StartOddColor
		{
			get { return _bStartOddColor; }
			set { _bStartOddColor = value; ApplyStripes(); }
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.VisibleChanged += OnChildChanged;
			e.Control.LocationChanged += OnChildChanged;
			ApplyStripes();
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			e.Control.VisibleChanged -= OnChildChanged;
			e.Control.LocationChanged -= OnChildChanged;
			ApplyStripes();
		}

		private void OnChildChanged(object sender, EventArgs e)
		{
			ApplyStripes();
		}

		private void ApplyStripes()
		{
			List<Control> rows = new List<Control>();
			foreach (Control ctrl in Controls)
			{
				if (ctrl.Visible || !IsHandleCreated)
				{
					rows.Add(ctrl);
				}
			}
			rows.Sort((a, b) => a.Top != b.Top ? a.Top.CompareTo(b.Top) : a.Left.CompareTo(b.Left));
			int iRow = -1;
			int iLastTop = int.MinValue;
			foreach (Control ctrl in rows)
			{
				if (ctrl.Top != iLastTop)
				{
					iRow++;
					iLastTop = ctrl.Top;
				}
				bool bOdd = (iRow % 2 == 0) == _bStartOddColor;
				ctrl.BackColor = bOdd ? s_colorOdd : s_colorEven;
			}
		}
	}

	// Panel with the TigerStudio gray background.
	public class GrayPanel : ScalablePanel
	{
		public GrayPanel()
		{
			BackColor = Color.FromArgb(196, 204, 210);
		}
	}

	// Container whose corners are rounded with the radius RoundCorners (the control's region is clipped to the rounded shape).
	public class RoundedCornerGroupBox : ScalablePanel
	{
		private int _iRoundCorners;

		public RoundedCornerGroupBox()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public int RoundCorners
		{
			get { return _iRoundCorners; }
			set
			{
				_iRoundCorners = Math.Max(0, value);
				UpdateRegion();
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			UpdateRegion();
		}

		private void UpdateRegion()
		{
			if (Width <= 0 || Height <= 0)
			{
				return;
			}
			Region oldRegion = Region;
			if (_iRoundCorners <= 0)
			{
				Region = null;
			}
			else
			{
				using (GraphicsPath path = Buttons.TigerPainter.RoundedRect(new Rectangle(0, 0, Width, Height), _iRoundCorners))
				{
					Region = new Region(path);
				}
			}
			if (oldRegion != null)
			{
				oldRegion.Dispose();
			}
			Invalidate();
		}
	}

	// Rounded group box that shows its Text as a title line at the top.
	public class RoundedCornerGroupBoxWithTitle : RoundedCornerGroupBox
	{
		public RoundedCornerGroupBoxWithTitle()
		{
			Padding = new Padding(0, 24, 0, 0);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!string.IsNullOrEmpty(Text))
			{
				Rectangle rectTitle = new Rectangle(Math.Max(6, RoundCorners), 2, Math.Max(0, Width - 2 * Math.Max(6, RoundCorners)), 22);
				using (Font fontTitle = new Font(Font, FontStyle.Bold))
				{
					TextRenderer.DrawText(e.Graphics, Text, fontTitle, rectTitle, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
				}
			}
		}
	}

	// Check box: a user click toggles IsChecked (when IsEnabled) and CheckBoxCheckedChanged receives the new state; setting
	// IsChecked from code does not raise the event.
	public class Checkbox : ScalablePanel
	{
		private bool _bIsChecked;
		private bool _bIsEnabled = true;

		public event Action<bool> CheckBoxCheckedChanged;

		public Checkbox()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			Size = new Size(32, 32);
		}

		public bool IsChecked
		{
			get { return _bIsChecked; }
			set
			{
				_bIsChecked = value;
				Invalidate();
			}
		}

		public bool IsEnabled
		{
			get { return _bIsEnabled; }
			set { _bIsEnabled = value; Invalidate(); }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (_bIsEnabled && Enabled)
			{
				IsChecked = !_bIsChecked;
				Action<bool> handler = CheckBoxCheckedChanged;
				if (handler != null)
				{
					handler(_bIsChecked);
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int iSize = Math.Max(8, Math.Min(Width, Height) - 8);
			Rectangle rectBox = new Rectangle(4, (Height - iSize) / 2, iSize, iSize);
			Color color = _bIsEnabled && Enabled ? ForeColor : SystemColors.GrayText;
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (Brush brushBack = new SolidBrush(Color.White))
			using (Pen pen = new Pen(color, 2))
			{
				e.Graphics.FillRectangle(brushBack, rectBox);
				e.Graphics.DrawRectangle(pen, rectBox);
				if (_bIsChecked)
				{
					e.Graphics.DrawLines(pen, new[]
					{
						new Point(rectBox.Left + iSize / 5, rectBox.Top + iSize / 2),
						new Point(rectBox.Left + iSize * 2 / 5, rectBox.Bottom - iSize / 5),
						new Point(rectBox.Right - iSize / 5, rectBox.Top + iSize / 5)
					});
				}
			}
			if (!string.IsNullOrEmpty(Text))
			{
				Rectangle rectText = new Rectangle(rectBox.Right + 6, 0, Math.Max(0, Width - rectBox.Right - 6), Height);
				TextRenderer.DrawText(e.Graphics, Text, Font, rectText, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
			}
		}
	}
}
