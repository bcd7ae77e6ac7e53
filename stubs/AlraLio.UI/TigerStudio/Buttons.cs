// Stand-in for the vendor library AlraLio.UI.TigerStudio.Buttons: the TigerStudio-skinned buttons (action, highlighted action,
// radio, edit box, scroll, modify, gray wide, gripper / tail edge) built on the scalable button of AlraLio.UI.Scalable.Control.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AlraLio.UI.Scalable.Control;

namespace AlraLio.UI.TigerStudio.Buttons
{
	// A control that edits a text when it is clicked (FireEditBoxClick starts the editing as a click would).
	public interface IEditBox
	{
		void FireEditBoxClick();
	}

	// Draws the TigerStudio look of a button: a rounded face (darker when selected, faded when inactive) and the text.
	internal static class TigerPainter
	{
		public static GraphicsPath RoundedRect(Rectangle rect, int iRadius)
		{
			GraphicsPath path = new GraphicsPath();
			int iDiameter = Math.Max(0, Math.Min(iRadius * 2, Math.Min(rect.Width, rect.Height)));
			if (iDiameter <= 1)
			{
				path.AddRectangle(rect);
				return path;
			}
			path.AddArc(rect.X, rect.Y, iDiameter, iDiameter, 180, 90);
			path.AddArc(rect.Right - iDiameter, rect.Y, iDiameter, iDiameter, 270, 90);
			path.AddArc(rect.Right - iDiameter, rect.Bottom - iDiameter, iDiameter, iDiameter, 0, 90);
			path.AddArc(rect.X, rect.Bottom - iDiameter, iDiameter, iDiameter, 90, 90);
			path.CloseFigure();
			return path;
		}

		public static void PaintFace(Graphics g, Control ctrl, Color face, int iRadius, bool bSelected, bool bInActive)
		{
			Rectangle rect = new Rectangle(0, 0, ctrl.Width - 1, ctrl.Height - 1);
			if (rect.Width <= 0 || rect.Height <= 0)
			{
				return;
			}
			Color fill = bSelected ? ControlPaint.Dark(face, 0.1f) : face;
			if (bInActive || !ctrl.Enabled)
			{
				fill = ControlPaint.LightLight(fill);
			}
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (GraphicsPath path = RoundedRect(rect, iRadius))
			using (Brush brush = new SolidBrush(fill))
			using (Pen pen = new Pen(ControlPaint.Dark(fill, 0.2f)))
			{
				g.FillPath(brush, path);
				g.DrawPath(pen, path);
			}
		}

		public static void PaintText(Graphics g, Control ctrl, string strText, bool bGrayed)
		{
			if (string.IsNullOrEmpty(strText))
			{
				return;
			}
			Color fore = bGrayed ? SystemColors.GrayText : ctrl.ForeColor;
			TextRenderer.DrawText(g, strText, ctrl.Font, ctrl.ClientRectangle, fore,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
		}
	}

	// Base of the skinned push buttons: paints the rounded face in FaceColor and the text; Selected shows the pressed state.
	public abstract class TigerButton : ScalableButton
	{
		protected TigerButton()
		{
			Size = new Size(120, 40);
		}

		protected abstract Color FaceColor { get; }

		protected override void OnPaint(PaintEventArgs e)
		{
			if (CurrentPicture != null)
			{
				base.OnPaint(e);
				return;
			}
			TigerPainter.PaintFace(e.Graphics, this, FaceColor, 6, Selected, InActive);
			if (Icon != null)
			{
				Size iconSize = IconSize.IsEmpty ? Icon.Size : IconSize;
				e.Graphics.DrawImage(Icon, new Rectangle(IconLocation, iconSize));
			}
			PaintContent(e.Graphics);
		}

		protected override void PaintContent(Graphics g)
		{
			TigerPainter.PaintText(g, this, Text, InActive || !Enabled);
		}
	}

	public class BtnAction : TigerButton
	{
		protected override Color FaceColor
		{
			get { return Color.FromArgb(196, 204, 210); }
		}
	}

	// The action button drawn in the highlight colour (the default action of a panel).
	public class BtnActionHighlighted : BtnAction
	{
		protected override Color FaceColor
		{
			get { return Color.FromArgb(0, 122, 195); }
		}

		public BtnActionHighlighted()
		{
			ForeColor = Color.White;
		}
	}

	// Radio button of a group: a click selects it and unselects the BtnRadio siblings of the same parent.
	public class BtnRadio : TigerButton
	{
		protected override Color FaceColor
		{
			get { return Color.FromArgb(230, 230, 230); }
		}

		protected override void OnClick(EventArgs e)
		{
			if (InActive || !Enabled)
			{
				return;
			}
			Selected = true;
			if (Parent != null)
			{
				foreach (Control ctrl in Parent.Controls)
				{
					BtnRadio other = ctrl as BtnRadio;
					if (other != null && other != this)
					{
						other.Selected = false;
					}
				}
			}
			base.OnClick(e);
		}

		protected override void PaintContent(Graphics g)
		{
			int iSize = Math.Min(16, Height - 4);
			Rectangle rectDot = new Rectangle(6, (Height - iSize) / 2, iSize, iSize);
			using (Pen pen = new Pen(ForeColor))
			{
				g.DrawEllipse(pen, rectDot);
			}
			if (Selected)
			{
				rectDot.Inflate(-4, -4);
				using (Brush brush = new SolidBrush(ForeColor))
				{
					g.FillEllipse(brush, rectDot);
				}
			}
			Rectangle rectText = new Rectangle(rectDot.Right + 8, 0, Math.Max(0, Width - rectDot.Right - 8), Height);
			TextRenderer.DrawText(g, Text, Font, rectText, InActive || !Enabled ? SystemColors.GrayText : ForeColor,
				TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
		}
	}

	// Text field shown as a rounded box; a click opens an edit dialog (unless PreventKeyboard) and TextChangedEvent is raised
	// when the text changes. PasswordChar masks the shown text.
	public class BtnEditBox : TigerButton, IEditBox
	{
		private char _cPasswordChar;
		private int _iRoundCorners = 6;
		private int _iMaxKeyboardCharacters = 32767;
		private bool _bPreventKeyboard;
		private string _strKeyboardTitle;

		public delegate void TextChangedEventHandler();

		public event Action TextChangedEvent;

		// Raised with TextChangedEvent, for the callers that subscribe with the handler delegate.
		public event TextChangedEventHandler eTextChangedEvent;

		public BtnEditBox()
		{
			Size = new Size(200, 36);
		}

		protected override Color FaceColor
		{
			get { return Color.White; }
		}

		public char PasswordChar
		{
			get { return _cPasswordChar; }
			set { _cPasswordChar = value; Invalidate(); }
		}

		public int RoundCorners
		{
			get { return _iRoundCorners; }
			set { _iRoundCorners = Math.Max(0, value); Invalidate(); }
		}

		public int MaxKeyboardCharacters
		{
			get { return _iMaxKeyboardCharacters; }
			set { _iMaxKeyboardCharacters = value > 0 ? value : 32767; }
		}

		public bool PreventKeyboard
		{
			get { return _bPreventKeyboard; }
			set { _bPreventKeyboard = value; }
		}

		public string KeyboardTitle
		{
			get { return _strKeyboardTitle; }
			set { _strKeyboardTitle = value; }
		}

		// The entered text (unmasked).
		public string GetValue()
		{
			return Text ?? string.Empty;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
			Action handler = TextChangedEvent;
			if (handler != null)
			{
				handler();
			}
			TextChangedEventHandler textChangedHandler = eTextChangedEvent;
			if (textChangedHandler != null)
			{
				textChangedHandler();
			}
		}

		protected override void OnClick(EventArgs e)
		{
			if (InActive || !Enabled)
			{
				return;
			}
			base.OnClick(e);
			FireEditBoxClick();
		}

		// Lets the user edit the text in a small dialog (the stand-in for the on-screen keyboard).
		public void FireEditBoxClick()
		{
			if (_bPreventKeyboard)
			{
				return;
			}
			using (Form dlg = new Form())
			using (TextBox txt = new TextBox())
			using (Button btnOk = new Button())
			using (Button btnCancel = new Button())
			{
				dlg.Text = string.IsNullOrEmpty(_strKeyboardTitle) ? Name : _strKeyboardTitle;
				dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
				dlg.StartPosition = FormStartPosition.CenterParent;
				dlg.MinimizeBox = false;
				dlg.MaximizeBox = false;
				dlg.ClientSize = new Size(360, 80);
				txt.SetBounds(10, 10, 340, 24);
				txt.MaxLength = _iMaxKeyboardCharacters;
				txt.PasswordChar = _cPasswordChar;
				txt.Text = Text;
				btnOk.Text = "OK";
				btnOk.DialogResult = DialogResult.OK;
				btnOk.SetBounds(190, 45, 75, 25);
				btnCancel.Text = "Cancel";
				btnCancel.DialogResult = DialogResult.Cancel;
				btnCancel.SetBounds(275, 45, 75, 25);
				dlg.Controls.AddRange(new Control[] { txt, btnOk, btnCancel });
				dlg.AcceptButton = btnOk;
				dlg.CancelButton = btnCancel;
				if (dlg.ShowDialog(FindForm()) == DialogResult.OK && txt.Text != Text)
				{
					Text = txt.Text;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			TigerPainter.PaintFace(e.Graphics, this, FaceColor, _iRoundCorners, false, InActive);
			string strShown = _cPasswordChar != '\0' ? new string(_cPasswordChar, (Text ?? string.Empty).Length) : Text;
			Rectangle rectText = Rectangle.Inflate(ClientRectangle, -Math.Max(4, _iRoundCorners / 2), 0);
			TextRenderer.DrawText(e.Graphics, strShown, Font, rectText, InActive || !Enabled ? SystemColors.GrayText : ForeColor,
				TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
		}
	}

	// Arrow button pointing left (previous page).
	public class BtnScrollLeft : TigerButton
	{
		public BtnScrollLeft()
		{
			Size = new Size(40, 40);
		}

		protected override Color FaceColor
		{
			get { return Color.FromArgb(196, 204, 210); }
		}

		protected override void PaintContent(Graphics g)
		{
			ArrowDrawer.Draw(g, ClientRectangle, InActive || !Enabled ? SystemColors.GrayText : ForeColor, true);
		}
	}

	// Arrow button pointing right (next page).
	public class BtnScrollRight : TigerButton
	{
		public BtnScrollRight()
		{
			Size = new Size(40, 40);
		}

		protected override Color FaceColor
		{
			get { return Color.FromArgb(196, 204, 210); }
		}

		protected override void PaintContent(Graphics g)
		{
			ArrowDrawer.Draw(g, ClientRectangle, InActive || !Enabled ? SystemColors.GrayText : ForeColor, false);
		}
	}

	internal static class ArrowDrawer
	{
		public static void Draw(Graphics g, Rectangle rect, Color color, bool bLeft)
		{
			int iSize = Math.Max(4, Math.Min(rect.Width, rect.Height) / 3);
			int iCx = rect.X + rect.Width / 2;
			int iCy = rect.Y + rect.Height / 2;
			Point[] points = bLeft
				? new[] { new Point(iCx - iSize / 2, iCy), new Point(iCx + iSize / 2, iCy - iSize), new Point(iCx + iSize / 2, iCy + iSize) }
				: new[] { new Point(iCx + iSize / 2, iCy), new Point(iCx - iSize / 2, iCy - iSize), new Point(iCx - iSize / 2, iCy + iSize) };
			using (Brush brush = new SolidBrush(color))
			{
				g.FillPolygon(brush, points);
			}
		}
	}

	// Small "modify" button (a pencil-like edit mark when it has no text).
	public class BtnModify : TigerButton
	{
		public BtnModify()
		{
			Size = new Size(40, 40);
		}

		protected override Color FaceColor
		{
			get { return Color.FromArgb(196, 204, 210); }
		}

		protected override void PaintContent(Graphics g)
		{
			if (!string.IsNullOrEmpty(Text))
			{
				base.PaintContent(g);
				return;
			}
			int iPad = Math.Max(4, Math.Min(Width, Height) / 4);
			using (Pen pen = new Pen(InActive || !Enabled ? SystemColors.GrayText : ForeColor, 3))
			{
				g.DrawLine(pen, iPad, Height - iPad, Width - iPad, iPad);
			}
		}
	}

	// Wide gray push button.
	public class BtnGrayWide : TigerButton
	{
		public BtnGrayWide()
		{
			Size = new Size(200, 40);
		}

		protected override Color FaceColor
		{
			get { return Color.FromArgb(204, 204, 204); }
		}
	}

	// Toggle button for the gripper edge of the sheet: the sheet symbol with a bar on its top edge, darker when Selected.
	public class BtnGripper : TigerButton
	{
		protected override Color FaceColor
		{
			get { return Color.FromArgb(230, 230, 230); }
		}

		protected override void PaintContent(Graphics g)
		{
			SheetEdgeDrawer.Draw(g, ClientRectangle, ForeColor, true);
		}
	}

	// Toggle button for the tail edge of the sheet: the sheet symbol with a bar on its bottom edge, darker when Selected.
	public class BtnTailEdge : TigerButton
	{
		protected override Color FaceColor
		{
			get { return Color.FromArgb(230, 230, 230); }
		}

		protected override void PaintContent(Graphics g)
		{
			SheetEdgeDrawer.Draw(g, ClientRectangle, ForeColor, false);
		}
	}

	internal static class SheetEdgeDrawer
	{
		public static void Draw(Graphics g, Rectangle rect, Color color, bool bTop)
		{
			Rectangle rectSheet = Rectangle.Inflate(rect, -Math.Max(4, rect.Width / 4), -Math.Max(4, rect.Height / 5));
			if (rectSheet.Width <= 0 || rectSheet.Height <= 0)
			{
				return;
			}
			using (Pen pen = new Pen(color))
			using (Brush brush = new SolidBrush(color))
			{
				g.DrawRectangle(pen, rectSheet);
				int iBar = Math.Max(2, rectSheet.Height / 6);
				g.FillRectangle(brush, rectSheet.X, bTop ? rectSheet.Y : rectSheet.Bottom - iBar, rectSheet.Width, iBar);
			}
		}
	}
}
