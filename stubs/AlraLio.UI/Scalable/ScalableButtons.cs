// Stand-in for the vendor library AlraLio.UI.Scalable.Control: the scalable buttons (image buttons with an
// active, inactive and selected picture, an icon, a text and the vendor's font enums), the check box,
// radio, gray key, scroll, ink well and editable numeric buttons.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using AlraLio.UI;

namespace AlraLio.UI.Scalable.Control
{
    public class ScalableButton : UserControl
    {
        protected IContainer components;
        protected PictureBox m_pictureboxActive;
        protected PictureBox m_pictureboxInactive;
        protected PictureBox m_pictureboxSelected;

        private readonly FontSpec _font;
        private Image _icon;
        private Point _iconLocation;
        private Size _iconSize;
        private bool _bInActive;
        private bool _bSelected;
        private bool _bTextVerticalCentered = true;
        private bool _bTextCentered = true;
        private int _iTextXOffset;
        private Color _transparentColor = Color.Empty;

        public ScalableButton()
        {
            m_pictureboxActive = new PictureBox();
            m_pictureboxInactive = new PictureBox();
            m_pictureboxSelected = new PictureBox();
            _font = new FontSpec(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public EFontType AlraLioFontType { get { return _font.Type; } set { _font.Type = value; _font.Apply(); } }
        public EFontSize AlraLioFontSize { get { return _font.Size; } set { _font.Size = value; _font.Apply(); } }
        public EFontStyle AlraLioFontStyle { get { return _font.Style; } set { _font.Style = value; _font.Apply(); } }

        public Image Icon { get { return _icon; } set { _icon = value; Invalidate(); } }
        public Point IconLocation { get { return _iconLocation; } set { _iconLocation = value; Invalidate(); } }
        public Size IconSize { get { return _iconSize; } set { _iconSize = value; Invalidate(); } }

        // An inactive button is drawn with its inactive picture and ignores clicks.
        public bool InActive { get { return _bInActive; } set { _bInActive = value; Invalidate(); } }

        public virtual bool Selected
        {
            get { return _bSelected; }
            set { _bSelected = value; Invalidate(); }
        }

        public bool TextVerticalCentered { get { return _bTextVerticalCentered; } set { _bTextVerticalCentered = value; Invalidate(); } }
        public bool TextCentered { get { return _bTextCentered; } set { _bTextCentered = value; Invalidate(); } }
        public int TextXOffset { get { return _iTextXOffset; } set { _iTextXOffset = value; Invalidate(); } }

        // Colour of the pictures that is drawn transparent.
        public Color TransparentColor { get { return _transparentColor; } set { _transparentColor = value; Invalidate(); } }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        // Finishes the set-up after the designer code has filled the pictures: the button takes the size of
        // its active picture when it has none yet and is redrawn.
        protected void Init()
        {
            Image image = m_pictureboxActive.Image;
            if (image != null && (Width == 0 || Height == 0))
            {
                Size = image.Size;
            }
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            if (_bInActive || !Enabled)
            {
                return;
            }
            base.OnClick(e);
        }

        protected virtual Image CurrentPicture
        {
            get
            {
                if (_bInActive || !Enabled)
                {
                    return m_pictureboxInactive.Image ?? m_pictureboxActive.Image;
                }
                if (_bSelected)
                {
                    return m_pictureboxSelected.Image ?? m_pictureboxActive.Image;
                }
                return m_pictureboxActive.Image;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Image picture = CurrentPicture;
            if (picture != null)
            {
                DrawImage(g, picture, ClientRectangle);
            }
            else
            {
                Color back = _bSelected ? ControlPaint.Dark(BackColor, 0.1f) : BackColor;
                using (Brush brush = new SolidBrush(back))
                {
                    g.FillRectangle(brush, ClientRectangle);
                }
                ControlPaint.DrawBorder3D(g, ClientRectangle, _bSelected ? Border3DStyle.Sunken : Border3DStyle.Raised);
            }
            PaintContent(g);
            if (_icon != null)
            {
                Size size = _iconSize.IsEmpty ? _icon.Size : _iconSize;
                DrawImage(g, _icon, new Rectangle(_iconLocation, size));
            }
            PaintText(g, TextArea);
        }

        // Part of the button the text is drawn in (check boxes and radios leave room for their mark).
        protected virtual Rectangle TextArea
        {
            get { return ClientRectangle; }
        }

        // Square at the left of the button where check boxes and radios draw their mark.
        protected Rectangle MarkArea
        {
            get
            {
                int iSide = Math.Min(Height - 6, 20);
                return new Rectangle(3, (Height - iSide) / 2, iSide, iSide);
            }
        }

        // Drawing between the background and the text (check marks, arrows, ink colours).
        protected virtual void PaintContent(Graphics g)
        {
        }

        protected void PaintText(Graphics g, Rectangle rect)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return;
            }
            Color color = _bInActive || !Enabled ? SystemColors.GrayText : ForeColor;
            TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix;
            flags |= _bTextCentered ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
            flags |= _bTextVerticalCentered ? TextFormatFlags.VerticalCenter : TextFormatFlags.Top;
            Rectangle rectText = new Rectangle(rect.X + _iTextXOffset, rect.Y, rect.Width - _iTextXOffset, rect.Height);
            TextRenderer.DrawText(g, Text, Font, rectText, color, flags);
        }

        protected void DrawImage(Graphics g, Image image, Rectangle rect)
        {
            if (_transparentColor.IsEmpty)
            {
                g.DrawImage(image, rect);
                return;
            }
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorKey(_transparentColor, _transparentColor);
                g.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                m_pictureboxActive.Dispose();
                m_pictureboxInactive.Dispose();
                m_pictureboxSelected.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    // Check box button: a click toggles Selected; a check mark is drawn at the left when selected.
    public class BtnCheckBox : ScalableButton
    {
        public BtnCheckBox()
        {
            TextCentered = false;
        }

        protected override void OnClick(EventArgs e)
        {
            if (InActive || !Enabled)
            {
                return;
            }
            Selected = !Selected;
            base.OnClick(e);
        }

        protected override Rectangle TextArea
        {
            get { return new Rectangle(MarkArea.Right + 4, 0, Math.Max(0, Width - MarkArea.Right - 4), Height); }
        }

        protected override void PaintContent(Graphics g)
        {
            Rectangle rectBox = MarkArea;
            int iSide = rectBox.Width;
            if (iSide < 6)
            {
                return;
            }
            g.FillRectangle(Brushes.White, rectBox);
            g.DrawRectangle(Pens.Gray, rectBox);
            if (Selected)
            {
                using (Pen pen = new Pen(ForeColor, 2))
                {
                    g.DrawLines(pen, new[]
                    {
                        new Point(rectBox.X + iSide / 5, rectBox.Y + iSide / 2),
                        new Point(rectBox.X + iSide * 2 / 5, rectBox.Bottom - iSide / 5),
                        new Point(rectBox.Right - iSide / 5, rectBox.Y + iSide / 5)
                    });
                }
            }
        }
    }

    // Radio button: a click selects it and unselects the other radio buttons of the same parent.
    public class BtnRadio : ScalableButton
    {
        public BtnRadio()
        {
            TextCentered = false;
        }

        protected override void OnClick(EventArgs e)
        {
            if (InActive || !Enabled)
            {
                return;
            }
            if (Parent != null)
            {
                foreach (System.Windows.Forms.Control control in Parent.Controls)
                {
                    BtnRadio radio = control as BtnRadio;
                    if (radio != null && radio != this)
                    {
                        radio.Selected = false;
                    }
                }
            }
            Selected = true;
            base.OnClick(e);
        }

        protected override Rectangle TextArea
        {
            get { return new Rectangle(MarkArea.Right + 4, 0, Math.Max(0, Width - MarkArea.Right - 4), Height); }
        }

        protected override void PaintContent(Graphics g)
        {
            Rectangle rectCircle = MarkArea;
            int iSide = rectCircle.Width;
            if (iSide < 6)
            {
                return;
            }
            g.FillEllipse(Brushes.White, rectCircle);
            g.DrawEllipse(Pens.Gray, rectCircle);
            if (Selected)
            {
                Rectangle rectDot = Rectangle.Inflate(rectCircle, -iSide / 4, -iSide / 4);
                using (Brush brush = new SolidBrush(ForeColor))
                {
                    g.FillEllipse(brush, rectDot);
                }
            }
        }
    }

    // Gray keyboard-style key.
    public class BtnKeyGray : ScalableButton
    {
        public BtnKeyGray()
        {
            BackColor = Color.FromArgb(196, 204, 210);
            Size = new Size(60, 44);
        }
    }

    // Gray key of double width.
    public class BtnKeyDoubleWidthGray : BtnKeyGray
    {
        public BtnKeyDoubleWidthGray()
        {
            Size = new Size(120, 44);
        }
    }

    // Scroll button that draws a left-pointing arrow.
    public class BtnScrollLeft : ScalableButton
    {
        protected override void PaintContent(Graphics g)
        {
            ArrowPainter.Draw(g, ClientRectangle, ForeColor, true);
        }
    }

    // Scroll button that draws a right-pointing arrow.
    public class BtnScrollRight : ScalableButton
    {
        protected override void PaintContent(Graphics g)
        {
            ArrowPainter.Draw(g, ClientRectangle, ForeColor, false);
        }
    }

    internal static class ArrowPainter
    {
        public static void Draw(Graphics g, Rectangle rect, Color color, bool bLeft)
        {
            int iHalf = Math.Min(rect.Width, rect.Height) / 4;
            if (iHalf < 2)
            {
                return;
            }
            int iX = rect.X + rect.Width / 2;
            int iY = rect.Y + rect.Height / 2;
            Point[] arrPoints = bLeft
                ? new[] { new Point(iX - iHalf, iY), new Point(iX + iHalf, iY - iHalf), new Point(iX + iHalf, iY + iHalf) }
                : new[] { new Point(iX + iHalf, iY), new Point(iX - iHalf, iY - iHalf), new Point(iX - iHalf, iY + iHalf) };
            using (Brush brush = new SolidBrush(color))
            {
                g.FillPolygon(brush, arrPoints);
            }
        }
    }

    // Button of an ink well of the press: shows the ink colour (and its name when ShowInkWellLabel is set).
    // A click selects it when selection is allowed, otherwise raises InkWellClickedWithNoSelection.
    public class BtnInkWell : ScalableButton
    {
        public delegate void InkWellClickedWithNoSelectionDelegate(int iInkWell, string strColorName, string strColorGroupName);

        public event InkWellClickedWithNoSelectionDelegate InkWellClickedWithNoSelection;

        private Color _inkColor = Color.White;
        private string _strColorName = string.Empty;
        private int _iInkWellNumber;
        private bool _bInkWellOn = true;
        private bool _bAllowSelection = true;
        private bool _bShowInkWellLabel = true;

        public Color InkColor { get { return _inkColor; } set { _inkColor = value; Invalidate(); } }
        public string ColorName { get { return _strColorName; } set { _strColorName = value ?? string.Empty; Invalidate(); } }
        public int InkWellNumber { get { return _iInkWellNumber; } set { _iInkWellNumber = value; Invalidate(); } }
        public bool InkWellOn { get { return _bInkWellOn; } set { _bInkWellOn = value; Invalidate(); } }
        public bool AllowSelection { get { return _bAllowSelection; } set { _bAllowSelection = value; } }
        public bool ShowInkWellLabel { get { return _bShowInkWellLabel; } set { _bShowInkWellLabel = value; Invalidate(); } }

        protected override void OnClick(EventArgs e)
        {
            if (InActive || !Enabled)
            {
                return;
            }
            if (_bAllowSelection)
            {
                Selected = !Selected;
            }
            else
            {
                // the ink well has no colour group of its own: the group name is left empty
                InkWellClickedWithNoSelection?.Invoke(_iInkWellNumber, _strColorName, string.Empty);
            }
            base.OnClick(e);
        }

        protected override void PaintContent(Graphics g)
        {
            Rectangle rectInk = Rectangle.Inflate(ClientRectangle, -4, -4);
            if (rectInk.Width <= 0 || rectInk.Height <= 0)
            {
                return;
            }
            using (Brush brush = new SolidBrush(_bInkWellOn ? _inkColor : Color.FromArgb(230, 230, 230)))
            {
                g.FillRectangle(brush, rectInk);
            }
            g.DrawRectangle(Selected ? Pens.Black : Pens.Gray, rectInk);
            if (_bShowInkWellLabel)
            {
                string strLabel = (_iInkWellNumber + 1).ToString(CultureInfo.InvariantCulture)
                    + (_strColorName.Length > 0 ? " " + _strColorName : string.Empty);
                Color colorText = _inkColor.GetBrightness() < 0.5f ? Color.White : Color.Black;
                TextRenderer.DrawText(g, strLabel, Font, rectInk, colorText,
                    TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
            }
        }
    }

    // Button showing a number; when Editable a click asks for a new value on the virtual keyboard, clamps it
    // to the minimum/maximum and raises eValueChanged.
    public class BtnNumericEditable : ScalableButton
    {
        public delegate void ValueChangedDelegate(float fValue);

        public event ValueChangedDelegate eValueChanged;

        private float _fValue;
        private float _fMinValue = float.MinValue;
        private float _fMaxValue = float.MaxValue;
        private bool _bEditable = true;
        private bool _bDisplayValueAsInteger;
        private bool _bNegativeMode;
        private bool _bPaintBorder;
        private Color _borderColor = Color.Black;

        public BtnNumericEditable()
        {
            UpdateText();
        }

        public bool Editable { get { return _bEditable; } set { _bEditable = value; Invalidate(); } }
        public bool DisplayValueAsInteger { get { return _bDisplayValueAsInteger; } set { _bDisplayValueAsInteger = value; UpdateText(); } }

        // In negative mode the value entered is taken as negative (a minus sign is put in front).
        public bool NegativeMode { get { return _bNegativeMode; } set { _bNegativeMode = value; } }

        public bool PaintBorder { get { return _bPaintBorder; } set { _bPaintBorder = value; Invalidate(); } }
        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; Invalidate(); } }

        public float GetValue()
        {
            return _fValue;
        }

        public void SetValue(float fValue)
        {
            _fValue = Clamp(fValue);
            UpdateText();
        }

        public void SetMinValue(float fMinValue)
        {
            _fMinValue = fMinValue;
            _fValue = Clamp(_fValue);
            UpdateText();
        }

        public void SetMaxValue(float fMaxValue)
        {
            _fMaxValue = fMaxValue;
            _fValue = Clamp(_fValue);
            UpdateText();
        }

        private float Clamp(float fValue)
        {
            if (fValue < _fMinValue) fValue = _fMinValue;
            if (fValue > _fMaxValue) fValue = _fMaxValue;
            return fValue;
        }

        private void UpdateText()
        {
            Text = _bDisplayValueAsInteger
                ? ((int)Math.Round(_fValue)).ToString(CultureInfo.CurrentCulture)
                : _fValue.ToString("0.00", CultureInfo.CurrentCulture);
        }

        protected override void OnClick(EventArgs e)
        {
            if (InActive || !Enabled)
            {
                return;
            }
            base.OnClick(e);
            if (!_bEditable)
            {
                return;
            }
            string strValue = Text;
            if (VirtualKeyboard.VirtualKeyboardFactory.ShowKeyboard(FindForm(), string.Empty, ref strValue) != DialogResult.OK)
            {
                return;
            }
            float fEntered;
            if (!float.TryParse(strValue, NumberStyles.Float, CultureInfo.CurrentCulture, out fEntered)
                && !float.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out fEntered))
            {
                return;
            }
            if (_bNegativeMode && fEntered > 0)
            {
                fEntered = -fEntered;
            }
            SetValue(fEntered);
            eValueChanged?.Invoke(_fValue);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_bPaintBorder)
            {
                ScalableDrawing.DrawBorder(e.Graphics, ClientRectangle, _borderColor);
            }
        }
    }
}
