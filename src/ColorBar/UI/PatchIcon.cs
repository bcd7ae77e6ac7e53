/*
 * Paints one color-bar patch into a rectangle. First the whole rectangle is filled with the color
 * PatchUtility computes from the patch, ink wells, paper color and measurement settings, then a
 * glyph is drawn by patch type. Paper, break, magic and not-used patches get fixed drawings. Every
 * other type draws one labelled circle per ink well, laid out for one, two or three wells. The
 * constructor fixes the ink wells, paper color and settings used by every Draw call, while the
 * patch can be swapped per call.
 */
using System;
using System.Drawing;
using ATSIICore;
using ATSIICore.Inks;
using ATSIICore.Util;
using AlraLio.ColorEnumerations;
using AlraLio.UI;

namespace ColorBar.UI
{
    public class PatchIcon
    {
        private Patch m_Patch;
        private InkWellsInterface m_InkWells;
        private ColorData m_PaperColor;
        private EIllumObs m_eIllObs;
        private EDensityStatus m_eDensityStatus;
        private readonly ECalSpaceType _calSpaceType;

        private Font m_ftDescription;

        public PatchIcon(Patch patch, InkWellsInterface inkWells, ColorData paperColor, EIllumObs eIllObs, EDensityStatus eDensityStatus, ECalSpaceType calSpaceType)
        {
            m_eIllObs = eIllObs;
            m_eDensityStatus = eDensityStatus;
            _calSpaceType = calSpaceType;
            m_Patch = patch;
            m_InkWells = inkWells;
            m_PaperColor = paperColor;

            // Created once per icon and reused for every ink-well label.
            m_ftDescription = ScalableFontFactory.CreateFont(EFontType.arialuni, EFontSize.eFontSizeSmall, EFontStyle.eNormal);
        }

        public void Draw(Graphics g, Rectangle rect)
        {
            Draw(g, rect, m_Patch);
        }

        /// <summary>
        /// Passing -1 means no circle gets the thick outline, since the loop index starts at 0.
        /// </summary>
        public void Draw(Graphics g, Rectangle rect, Patch patch)
        {
            Draw(g, rect, patch, -1);
        }

        /// <summary>
        /// iSelectedInkWell is a 0-based position in the patch's ink-well list, not an ink-well
        /// number.
        /// </summary>
        public void Draw(Graphics g, Rectangle rect, Patch patch, int iSelectedInkWell)
        {
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            Color color = PatchUtility.GetPatchColor(patch, m_InkWells, m_PaperColor, m_eIllObs, m_eDensityStatus, _calSpaceType);
            DrawBackground(g, color, rect);

            int iNumberOfInkWells = patch.NumberOfInkWells;

            // The inner square takes the smaller of the two scaled sides, and rect.Width / 3 is
            // integer division before scaling. Example: a 90x60 rect gives 36x30, so the result is
            // a 30x30 square centered in rect.
            Size patchRectSize = new Size((int)(rect.Width / 3 * 1.2), (int)(rect.Height / 3 * 1.5));
            int patchRectAxisLength = Math.Min(patchRectSize.Width, patchRectSize.Height);
            patchRectSize = new Size(patchRectAxisLength, patchRectAxisLength);
            Point patchRectPosition = new Point(rect.X + rect.Width / 2 - patchRectSize.Width / 2, rect.Y + rect.Height / 2 - patchRectSize.Height / 2);

            EPatchType eType = patch.Type;

            switch (eType)
            {
                case EPatchType.PAPER:
                    // Paper and break glyphs are two thirds of the square's width, shifted right
                    // by a quarter of that width. For example, a 30 px square gives a 20 px-wide
                    // glyph starting 5 px to the right.
                    PaintPaperPatch(g, (int)(patchRectPosition.X + patchRectSize.Width / 1.5 / 4), patchRectPosition.Y, (int)(patchRectSize.Width / 1.5), patchRectSize.Height, Util.ColorUtility.GetDisplayColor(m_PaperColor), color);
                    break;
                case EPatchType.NOT_USED:
                    PaintNotUsedPatch(g, rect.X, rect.Y, rect.Width, rect.Height);
                    break;
                case EPatchType.BREAK:
                    PaintBreakPatch(g, (int)(patchRectPosition.X + (double)patchRectSize.Width / 1.5 / 4), patchRectPosition.Y, (int)(patchRectSize.Width / 1.5), patchRectSize.Height, color);
                    break;
                case EPatchType.MAGIC:
                    PaintMagicPatch(g, rect.X, rect.Y, rect.Width, rect.Height);
                    break;
                default:
                {
                    const double kPatchRectScaleFactor = 1.3;
                    // Only counts of one to three get their own layouts; with more wells, each
                    // circle is drawn at the initial centered square.
                    for (int i = 0; i < iNumberOfInkWells; i++)
                    {
                        if (iNumberOfInkWells == 1)
                        {
                            // A single well gets a circle 1.3 times larger, recentered: for
                            // example, 30 px becomes 39 px.
                            patchRectSize = new Size((int)(patchRectSize.Width * kPatchRectScaleFactor), (int)(patchRectSize.Height * kPatchRectScaleFactor));
                            patchRectPosition = new Point(rect.X + rect.Width / 2 - patchRectSize.Width / 2, rect.Y + rect.Height / 2 - patchRectSize.Height / 2);
                        }
                        else if (iNumberOfInkWells == 2)
                        {
                            // Two wells sit side by side, with the left circle ending at the
                            // rect's horizontal center.
                            patchRectPosition = new Point(rect.X + rect.Width / 2 - patchRectSize.Width + i * patchRectSize.Width, rect.Y + rect.Height / 2 - patchRectSize.Height / 2);
                        }
                        else if (iNumberOfInkWells == 3)
                        {
                            // Three wells form a triangle: index 0 is centered above the midline,
                            // and indices 1 and 2 sit side by side below it.
                            if (i == 0)
                                patchRectPosition = new Point(rect.X + rect.Width / 2 - patchRectSize.Width / 2, rect.Y + rect.Height / 2 - patchRectSize.Height);
                            else
                                patchRectPosition = new Point(rect.X + rect.Width / 2 - patchRectSize.Width + ((i - 1) * patchRectSize.Width), rect.Y + rect.Height / 2);
                        }
                        // The well and tint for index i come from parallel lists on the patch, so
                        // both need at least NumberOfInkWells entries. The well number is adjusted
                        // for the start location before the ink lookup.
                        var inkWell = m_InkWells.GetInkWellNumberAdjustedForStartLocation(patch.GetInkwellsForPatch()[i]);
                        var iTintPercent = patch.GetTintsForPatch()[i];
                        // A well that is turned off is painted in the paper color instead of its
                        // ink color.
                        Color displayColor = Util.ColorUtility.GetDisplayColor(m_InkWells.IsTurnOn(inkWell) ? m_InkWells.GetInk(inkWell).GetInkColor() : m_PaperColor);
                        PaintInkWellLayer(g, patchRectPosition.X, patchRectPosition.Y, patchRectSize.Width, patchRectSize.Height, displayColor, inkWell,
                                          iTintPercent, (iSelectedInkWell == i));
                    }
                    break;
                }
            }
        }

        protected void DrawBackground(Graphics g, Color BackgroundColor, Rectangle rect)
        {
            Brush brush = new SolidBrush(BackgroundColor);
            g.FillRectangle(brush, rect);
        }

        protected void PaintPatch(Graphics g, int x, int y, int iWidth, int iHeight, Color FillingColor, bool bIsSelected)
        {
            Brush brush = new SolidBrush(FillingColor);
            // Selected circles get a 4 px outline instead of 2. The outline color is whatever
            // ColorUtil picks as readable on the fill.
            int iSelectedPenSize = bIsSelected ? 4 : 2;
            Pen blackPen = new Pen(ColorUtil.GetBestTextColorFor(FillingColor), iSelectedPenSize);
            g.FillEllipse(brush, x, y, iWidth, iHeight);
            g.DrawEllipse(blackPen, x, y, iWidth, iHeight);
        }

        protected void PaintInkWellLayer(Graphics g, int x, int y, int iWidth, int iHeight, Color FillingColor, int iInkWellNum, int iTintPercent, bool bIsSelected)
        {
            PaintPatch(g, x, y, iWidth, iHeight, FillingColor, bIsSelected);

            Brush whiteBrushBold = new SolidBrush(ColorUtil.GetBestTextColorFor(FillingColor));
            StringFormat sformat = new StringFormat();
            sformat.Alignment = StringAlignment.Center;
            sformat.LineAlignment = StringAlignment.Center;
            sformat.FormatFlags = StringFormatFlags.FitBlackBox;

            RectangleF stringRect = new RectangleF((float)x, (float)y, (float)iWidth, (float)iHeight);

            String displayString = GetInkWellString(iTintPercent, iInkWellNum);

            g.DrawString(displayString, m_ftDescription, whiteBrushBold, stringRect, sformat);
        }

        /// <summary>
        /// Tints below 100 show as a percentage such as "50%"; 100 or above shows the ink-well
        /// number.
        /// </summary>
        protected string GetInkWellString(int iTintPercent, int iInkWellNum)
        {
            if (iTintPercent < 100)
            {
                return iTintPercent + "%";
            }
            return iInkWellNum.ToString();
        }


        /// <summary>
        /// Draws a sheet with a folded corner: the top-right square, one third of each side, is
        /// refilled with the background color and crossed by a diagonal. Example: a 20x30 glyph at
        /// x=5 gives a 6x10 corner starting at x=19.
        /// </summary>
        protected void PaintPaperPatch(Graphics g, int x, int y, int iWidth, int iHeight, Color fillingColor, Color backgroundColor)
        {
            SolidBrush brush = new SolidBrush(fillingColor);
            Pen blackPen = new Pen(ColorUtil.GetBestTextColorFor(fillingColor), 2);
            g.FillRectangle(brush, x + 1, y + 1, iWidth - 1, iHeight - 1);
            g.DrawRectangle(blackPen, x + 1, y + 1, iWidth - 1, iHeight - 1);
            Size cornerSquareSz = new Size(iWidth / 3, iHeight / 3);
            x = x + iWidth;
            Point cornerSquarePos = new Point(x - cornerSquareSz.Width, y + cornerSquareSz.Height);
            SolidBrush cornerbrush = new SolidBrush(backgroundColor);
            g.FillRectangle(cornerbrush, cornerSquarePos.X, y, cornerSquareSz.Width + 1, cornerSquareSz.Height);
            g.DrawLine(blackPen, cornerSquarePos.X, cornerSquarePos.Y, cornerSquarePos.X, y);
            g.DrawLine(blackPen, cornerSquarePos.X, cornerSquarePos.Y, x, cornerSquarePos.Y);
            g.DrawLine(blackPen, x, cornerSquarePos.Y, cornerSquarePos.X, y);
        }

        /// <summary>
        /// Fills the rectangle and draws two vertical bars 4 px in from each side. Baseline strokes
        /// reach 12 px past both edges, and a small V mark sits at the bottom center.
        /// </summary>
        protected void PaintBreakPatch(Graphics g, int x, int y, int iWidth, int iHeight, Color fillingColor)
        {
            SolidBrush brush = new SolidBrush(fillingColor);
            Pen blackPen = new Pen(ColorUtil.GetBestTextColorFor(fillingColor), 2);
            g.FillRectangle(brush, x + 1, y + 1, iWidth - 1, iHeight - 1);
            int width2 = (iWidth) / 2;
            g.DrawLine(blackPen, x + 4, y + 1, x + 4, y + iHeight);
            g.DrawLine(blackPen, x + iWidth - 4, y + 1, x + iWidth - 4, y + iHeight);
            g.DrawLine(blackPen, x + 5, y + iHeight, x - 12, y + iHeight);
            g.DrawLine(blackPen, x + iWidth - 5, y + iHeight, x + iWidth + 12, y + iHeight);
            g.DrawLine(blackPen, x + width2, y + iHeight, x + width2 - 4, y + iHeight + 4);
            g.DrawLine(blackPen, x + width2 - 1, y + iHeight - 1, x + width2 + 4, y + iHeight + 4);
        }

        /// <summary>
        /// Fills the whole rect white and draws a centered black square half the shorter side long.
        /// A red plus spans the middle half of that square.
        /// </summary>
        protected void PaintMagicPatch(Graphics g, int x, int y, int iWidth, int iHeight)
        {
            SolidBrush brush = new SolidBrush(Color.White);

            g.FillRectangle(brush, x, y, iWidth, iHeight);

            int width2 = x + iWidth / 2;
            int height2 = y + iHeight / 2;

            //determine the width, and height of the focus rectangle 
            //take the shorter side, and take 50% of that.
            float tempFloat = Math.Min(iWidth, iHeight) * .50f;

            //top left, and corner of the focus rectangle
            float rectX = width2 - tempFloat / 2;
            float rectY = height2 - tempFloat / 2;
            float rectWidth = tempFloat;
            float rectHeight = tempFloat;
            g.DrawRectangle(new Pen(Color.Black, 3), rectX, rectY, rectWidth, rectHeight);
            Pen redPen25 = new Pen(Color.Red, 3);
            g.DrawLine(redPen25, rectX + rectWidth * .25f, rectY + rectHeight * .50f, rectX + rectWidth * .75f, rectY + rectHeight * .50f);
            g.DrawLine(redPen25, rectX + rectWidth * .50f, rectY + rectHeight * .25f, rectX + rectWidth * .50f, rectY + rectHeight * .75f);
        }

        /// <summary>
        /// Draws only a black X over the middle half of the rect, leaving the background fill from
        /// Draw in place.
        /// </summary>
        protected void PaintNotUsedPatch(Graphics g, int x, int y, int iWidth, int iHeight)
        {
            Pen pen = new Pen(Color.Black, 3);
            g.DrawLine(pen, x + iWidth * .25f, y + iHeight * .25f, x + iWidth * .75f, y + iHeight * .75f);
            g.DrawLine(pen, x + iWidth * .75f, y + iHeight * .25f, x + iWidth * .25f, y + iHeight * .75f);

        }
    }

}
