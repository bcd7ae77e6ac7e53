// Stand-in for the vendor library AlraLio.UI (root namespace): the font enums the scalable controls
// take (EFontType, EFontSize, EFontStyle), the logo pictures, the light-gray panel, IShowDialog and the
// editable starting-zone button.
using System.Drawing;
using System.Windows.Forms;

namespace AlraLio.UI
{
    // Font family / weight of a scalable control. Designer files cast 0 to it, which is the regular font.
    public enum EFontType
    {
        Regular = 0, Normal = 0, eNormal = 0, Default = 0, eStandard = 0, Primary = 0, StandardFont = 0,
        ALRALIO_FONT_NORMAL = 0, FontTypeEnglish = 0, Font1 = 0, System = 0, Target = 0, EForegroundText = 0,
        ConditionalFont = 0, ETigerStudio = 0,
        Bold = 1,
        Light = 2,
        Arial = 3,
        Arial_Narrow = 4,
        Calibri = 5,
        TahomaBold = 6,
        PT_Sans = 7,
        OswaldRegular = 8,
        KoolimaSans = 9,
        AlraLioBook = 10,
        EFTTrebuchetMS = 11,
        ARIAL_UNI_MS = 12, arialuni = 12,
        FontTypeCyrillic = 13,
        Condensed = 14
    }

    // Size step of a scalable control's font; ScalableFonts.GetPoints turns a step into points.
    // Designer files cast 1, 4, 5 and 6 to it (small buttons, medium, large labels).
    public enum EFontSize
    {
        Tiny = 0, XSmall = 0, ExtraSmall = 0, ExSmall = 0, uiFontSize06 = 0, FontSize6 = 0, Size6 = 0,
        Small = 1, eScalingSmall = 1, uiFontSize08 = 1, FontSize_8 = 1, eFontSizeSmall = 1, ALRALIO_FONT_SIZE_SMALL = 1,
        ESmallFontAlraLio = 1, AlraLioCaption = 1, Size1 = 1,
        Size09pt = 2,
        Normal = 3, normal = 3, eNormal = 3, ENormal = 3, eTen = 3, Standard = 3, Size10 = 3, eScalingNormal = 3,
        ALRALIO_FONT_SIZE_REGULAR = 3, AlraLioBody = 3, OK = 3,
        Medium = 4, EFontSizeMedium = 4, Size11 = 4, Size4 = 4,
        Large = 5, eTwelve = 5, Size12pt = 5, EFontSizeBold = 5, Lead = 5, Big = 5,
        XLarge = 6, FontSize14 = 6, Header = 6, AlraLioHeading5 = 6,
        Size15pt = 7,
        XXLarge = 8, Size16pt = 8,
        Size18pt = 9, FontSize18 = 9,
        XXXLarge = 10, FontSize22 = 10
    }

    // Style of a scalable control's font. Headers in the designer files use 0 (bold), rows 2 (regular).
    public enum EFontStyle
    {
        Bold = 0, eBold = 0, EBold = 0, ALRALIO_FONT_STYLE_BOLD = 0, FontStyle_Bold = 0, AlraLioBold = 0,
        Italic = 1, eItalic = 1, FontStyleItalic = 1,
        Regular = 2, Normal = 2, eNormal = 2, ENormal = 2, eRegular = 2, regular = 2, PlainStyle = 2, Style2 = 2,
        FontStyleRegular = 2, ALRALIO_FONT_STYLE_NORMAL = 2,
        Pushbutton = 3,
        ETransparent = 4
    }

    // A view that is shown modally (implemented by forms).
    public interface IShowDialog
    {
        DialogResult ShowDialog();
        DialogResult ShowDialog(IWin32Window owner);
    }

    // Builds the System.Drawing font of a scalable control from its three font enums.
    internal static class ScalableFonts
    {
        private static readonly float[] _arrPoints = { 6f, 8f, 9f, 10f, 11f, 12f, 14f, 15f, 16f, 18f, 22f };

        public static float GetPoints(EFontSize eSize)
        {
            int iIndex = (int)eSize;
            if (iIndex < 0) iIndex = 0;
            if (iIndex >= _arrPoints.Length) iIndex = _arrPoints.Length - 1;
            return _arrPoints[iIndex];
        }

        public static string GetFamilyName(EFontType eType)
        {
            switch (eType)
            {
                case EFontType.Light: return "Segoe UI Light";
                case EFontType.Arial: return "Arial";
                case EFontType.Arial_Narrow: return "Arial Narrow";
                case EFontType.Calibri: return "Calibri";
                case EFontType.TahomaBold: return "Tahoma";
                case EFontType.PT_Sans: return "PT Sans";
                case EFontType.OswaldRegular: return "Oswald";
                case EFontType.KoolimaSans: return "Koolima Sans";
                case EFontType.AlraLioBook: return "AlraLio Book";
                case EFontType.EFTTrebuchetMS: return "Trebuchet MS";
                case EFontType.ARIAL_UNI_MS: return "Arial Unicode MS";
                case EFontType.FontTypeCyrillic: return "Tahoma";
                case EFontType.Condensed: return "Arial Narrow";
                default: return "Microsoft Sans Serif";
            }
        }

        public static FontStyle GetStyle(EFontType eType, EFontStyle eStyle)
        {
            FontStyle style = FontStyle.Regular;
            if (eStyle == EFontStyle.Bold || eType == EFontType.Bold || eType == EFontType.TahomaBold)
            {
                style |= FontStyle.Bold;
            }
            if (eStyle == EFontStyle.Italic)
            {
                style |= FontStyle.Italic;
            }
            return style;
        }

        // Unknown families fall back to the default sans serif font (GDI+ does that by itself).
        public static Font Create(EFontType eType, EFontSize eSize, EFontStyle eStyle)
        {
            return new Font(GetFamilyName(eType), GetPoints(eSize), GetStyle(eType, eStyle), GraphicsUnit.Point);
        }
    }

    // Creates the font of the scalable controls from the font enums.
    public static class ScalableFontFactory
    {
        public static Font CreateFont(EFontType eType, EFontSize eSize, EFontStyle eStyle)
        {
            return ScalableFonts.Create(eType, eSize, eStyle);
        }
    }

    // Colour helpers of the controls.
    public static class ColorUtil
    {
        // Black on light colours, white on dark ones (by the colour's luma).
        public static Color GetBestTextColorFor(Color background)
        {
            double dLuma = 0.299 * background.R + 0.587 * background.G + 0.114 * background.B;
            return dLuma >= 128 ? Color.Black : Color.White;
        }
    }

    // Panel of the light-gray shade the editors use as background of a group of controls.
    public class LightGrayPanel : Scalable.Control.ScalablePanel
    {
        public LightGrayPanel()
        {
            BackColor = Color.FromArgb(230, 230, 230);
        }
    }

    // Picture box that draws the XRGA logo (the XRGA name in the brand's blue).
    public class XRGALogo : Scalable.Control.ScalablePictureBox
    {
        public XRGALogo()
        {
            Size = new Size(80, 30);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Image == null)
            {
                ScalableDrawing.DrawLogoText(e.Graphics, ClientRectangle, "X-Rite GA", Color.FromArgb(0, 84, 166), FontStyle.Bold);
            }
        }
    }

    // Very small picture box that draws the PantoneLIVE logo.
    public class PantoneLiveLogoVSmall : Scalable.Control.ScalablePictureBox
    {
        public PantoneLiveLogoVSmall()
        {
            Size = new Size(60, 16);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Image == null)
            {
                ScalableDrawing.DrawLogoText(e.Graphics, ClientRectangle, "PANTONE LIVE", Color.Black, FontStyle.Bold);
            }
        }
    }

    internal static class ScalableDrawing
    {
        // Draws strText as large as it fits in rect, centred.
        public static void DrawLogoText(Graphics g, Rectangle rect, string strText, Color color, FontStyle style)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            float fSize = System.Math.Max(4f, rect.Height * 0.6f);
            using (Font font = new Font("Arial", fSize, style, GraphicsUnit.Pixel))
            {
                SizeF size = g.MeasureString(strText, font);
                float fScale = System.Math.Min(1f, rect.Width / System.Math.Max(1f, size.Width));
                using (Font fontFit = new Font("Arial", System.Math.Max(4f, fSize * fScale), style, GraphicsUnit.Pixel))
                using (Brush brush = new SolidBrush(color))
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    g.DrawString(strText, fontFit, brush, rect, format);
                }
            }
        }

        // Draws a border of the given colour around the control's client area.
        public static void DrawBorder(Graphics g, Rectangle rect, Color color)
        {
            using (Pen pen = new Pen(color))
            {
                g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            }
        }
    }
}

namespace AlraLio.UI
{
    // Editable numeric button for the starting zone of a colour bar: whole zone numbers from 1 up.
    public class BtnNumericEditableStartingZone : Scalable.Control.BtnNumericEditable
    {
        public BtnNumericEditableStartingZone()
        {
            DisplayValueAsInteger = true;
            SetMinValue(1f);
            SetValue(1f);
        }
    }
}
