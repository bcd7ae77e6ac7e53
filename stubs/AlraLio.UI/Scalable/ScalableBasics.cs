// Stand-in for the vendor library AlraLio.UI.Scalable.Control: the scalable label, link label, picture box,
// panels (plain, connection-state and perfecting-symbol panels) and group box: WinForms controls with the
// vendor's font enums, border and selection state.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlraLio.UI;

namespace AlraLio.UI.Scalable.Control
{
    // Keeps the three font enums of a control and sets the control's Font from them.
    internal sealed class FontSpec
    {
        private readonly System.Windows.Forms.Control _control;
        public EFontType Type = EFontType.Regular;
        public EFontSize Size = EFontSize.Normal;
        public EFontStyle Style = EFontStyle.Regular;

        public FontSpec(System.Windows.Forms.Control control)
        {
            _control = control;
        }

        public void Apply()
        {
            _control.Font = ScalableFonts.Create(Type, Size, Style);
        }
    }

    public class ScalableLabel : Label
    {
        private readonly FontSpec _font;
        private Color _borderColor = Color.Black;
        private bool _bPaintBorder;

        public ScalableLabel()
        {
            _font = new FontSpec(this);
        }

        public EFontType AlraLioFontType { get { return _font.Type; } set { _font.Type = value; _font.Apply(); } }
        public EFontSize AlraLioFontSize { get { return _font.Size; } set { _font.Size = value; _font.Apply(); } }
        public EFontStyle AlraLioFontStyle { get { return _font.Style; } set { _font.Style = value; _font.Apply(); } }

        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; Invalidate(); } }
        public bool PaintBorder { get { return _bPaintBorder; } set { _bPaintBorder = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_bPaintBorder)
            {
                ScalableDrawing.DrawBorder(e.Graphics, ClientRectangle, _borderColor);
            }
        }
    }

    public class ScalableLinkLabel : LinkLabel
    {
        private readonly FontSpec _font;
        private Color _borderColor = Color.Black;
        private bool _bPaintBorder;

        public ScalableLinkLabel()
        {
            _font = new FontSpec(this);
        }

        public EFontType AlraLioFontType { get { return _font.Type; } set { _font.Type = value; _font.Apply(); } }
        public EFontSize AlraLioFontSize { get { return _font.Size; } set { _font.Size = value; _font.Apply(); } }
        public EFontStyle AlraLioFontStyle { get { return _font.Style; } set { _font.Style = value; _font.Apply(); } }

        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; Invalidate(); } }
        public bool PaintBorder { get { return _bPaintBorder; } set { _bPaintBorder = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_bPaintBorder)
            {
                ScalableDrawing.DrawBorder(e.Graphics, ClientRectangle, _borderColor);
            }
        }
    }

    // Picture box whose TransparentColor pixels are shown as transparent (the image is shown with that
    // colour keyed out).
    public class ScalablePictureBox : PictureBox
    {
        private Color _transparentColor = Color.Empty;

        public Color TransparentColor
        {
            get { return _transparentColor; }
            set { _transparentColor = value; Invalidate(); }
        }

        // Where the image is drawn for the picture box's SizeMode.
        private Rectangle GetImageRectangle(Size sizeImage)
        {
            switch (SizeMode)
            {
                case PictureBoxSizeMode.StretchImage:
                    return ClientRectangle;
                case PictureBoxSizeMode.CenterImage:
                    return new Rectangle((Width - sizeImage.Width) / 2, (Height - sizeImage.Height) / 2, sizeImage.Width, sizeImage.Height);
                case PictureBoxSizeMode.Zoom:
                    float fScale = Math.Min(Width / (float)Math.Max(1, sizeImage.Width), Height / (float)Math.Max(1, sizeImage.Height));
                    int iWidth = (int)(sizeImage.Width * fScale);
                    int iHeight = (int)(sizeImage.Height * fScale);
                    return new Rectangle((Width - iWidth) / 2, (Height - iHeight) / 2, iWidth, iHeight);
                default:
                    return new Rectangle(Point.Empty, sizeImage);
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (Image == null || _transparentColor.IsEmpty)
            {
                base.OnPaint(pe);
                return;
            }
            using (System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes())
            {
                attributes.SetColorKey(_transparentColor, _transparentColor);
                Rectangle rectDest = GetImageRectangle(Image.Size);
                pe.Graphics.DrawImage(Image, rectDest, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, attributes);
            }
        }
    }

    // Base panel of the scalable UI: a user control with a selected state that shows the selected or the
    // unselected background image.
    public class ScalablePanel : UserControl
    {
        private Image _imageSelected;
        private Image _imageUnSelected;
        private bool _bSelected;
        private Dictionary<System.Windows.Forms.Control, Rectangle> _originalBounds;

        public Image BackGroundImageSelected { get { return _imageSelected; } set { _imageSelected = value; UpdateBackground(); } }
        public Image BackGroundImageUnSelected { get { return _imageUnSelected; } set { _imageUnSelected = value; UpdateBackground(); } }

        public virtual bool Selected
        {
            get { return _bSelected; }
            set { _bSelected = value; UpdateBackground(); }
        }

        // Remembers the bounds the panel and its controls were laid out with, for Scale().
        public void SaveCurrentLocationAsOriginal()
        {
            _originalBounds = new Dictionary<System.Windows.Forms.Control, Rectangle>();
            SaveBounds(this);
        }

        // Lays the panel and its controls out again from their original bounds, scaled from the 96 dpi
        // they were designed at to the dpi of the screen.
        public void Scale()
        {
            if (_originalBounds == null)
            {
                SaveCurrentLocationAsOriginal();
            }
            float fScale;
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                fScale = graphics.DpiX / 96f;
            }
            foreach (KeyValuePair<System.Windows.Forms.Control, Rectangle> pair in _originalBounds)
            {
                Rectangle rect = pair.Value;
                pair.Key.Bounds = new Rectangle((int)(rect.X * fScale), (int)(rect.Y * fScale), (int)(rect.Width * fScale), (int)(rect.Height * fScale));
            }
        }

        private void SaveBounds(System.Windows.Forms.Control control)
        {
            _originalBounds[control] = control.Bounds;
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                SaveBounds(child);
            }
        }

        private void UpdateBackground()
        {
            Image image = _bSelected ? _imageSelected : _imageUnSelected;
            if (image != null || BackgroundImage == _imageSelected || BackgroundImage == _imageUnSelected)
            {
                BackgroundImage = image;
            }
            Invalidate();
        }
    }

    // Plain scalable panel (a WinForms panel used as a layout container).
    public class ScalablePnl : Panel
    {
    }

    public class ScalableGroupBox : GroupBox
    {
        private readonly FontSpec _font;

        public ScalableGroupBox()
        {
            _font = new FontSpec(this);
        }

        public EFontType AlraLioFontType { get { return _font.Type; } set { _font.Type = value; _font.Apply(); } }
        public EFontSize AlraLioFontSize { get { return _font.Size; } set { _font.Size = value; _font.Apply(); } }
        public EFontStyle AlraLioFontStyle { get { return _font.Style; } set { _font.Style = value; _font.Apply(); } }
    }

    // Panel showing the perfecting symbol of the top side of the sheet (a sheet with its top half filled).
    public class PnlPerfectingSymbolTop : ScalablePanel
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PerfectingSymbol.Draw(e.Graphics, ClientRectangle, ForeColor, true);
        }
    }

    // Panel showing the perfecting symbol of the bottom side of the sheet (its bottom half filled).
    public class PnlPerfectingSymbolBottom : ScalablePanel
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PerfectingSymbol.Draw(e.Graphics, ClientRectangle, ForeColor, false);
        }
    }

    internal static class PerfectingSymbol
    {
        public static void Draw(Graphics g, Rectangle rect, Color color, bool bTop)
        {
            int iSide = System.Math.Min(rect.Width, rect.Height) - 4;
            if (iSide <= 2)
            {
                return;
            }
            Rectangle rectSheet = new Rectangle(rect.X + (rect.Width - iSide) / 2, rect.Y + (rect.Height - iSide) / 2, iSide, iSide);
            using (Pen pen = new Pen(color, 2))
            using (Brush brush = new SolidBrush(color))
            {
                Rectangle rectHalf = bTop
                    ? new Rectangle(rectSheet.X, rectSheet.Y, rectSheet.Width, rectSheet.Height / 2)
                    : new Rectangle(rectSheet.X, rectSheet.Y + rectSheet.Height / 2, rectSheet.Width, rectSheet.Height - rectSheet.Height / 2);
                g.FillRectangle(brush, rectHalf);
                g.DrawRectangle(pen, rectSheet);
            }
        }
    }
}
