/*
 * A radio button that paints its own circle, dot and word-wrapped text, scaled to the window's
 * DPI. A scale factor is read from the window's DPI when the control is built and again in
 * GetPreferredSize, or set directly through PerformCustomScale. OnPaint and GetPreferredSize
 * multiply their base sizes by this factor. Both reserve 18 scaled pixels on the left for the
 * circle, so the two must change together.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Obrotro.DesktopViewer.Native;

namespace Obrotro.DesktopViewer.PrefUI
{
    public class CtxRadioButton : RadioButton
    {
        private const float _CheckBorderSize = 12f;
        private const float _CheckSize = 6f;
        private const int _PaddingBetweenCheckAndText = 6;
        /// <summary>
        /// 1 means 96 DPI; at 144 DPI it is 1.5, giving an 18-pixel circle.
        /// </summary>
        private float _CustomScale = 1f;

        public CtxRadioButton()
        {
            // Reading Handle forces the window handle to be created here so its DPI can be
            // queried.
            _CustomScale = NativeMethods.GetDpiForWindow(Handle) / 96.0f;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            RectangleF circle = new RectangleF
            {
                X = 0.5f,
                Y = (Height - _CheckBorderSize * _CustomScale) / 2,
                Width = _CheckBorderSize * _CustomScale,
                Height = _CheckBorderSize * _CustomScale,
            };
            // Circle and dot are both centred on Height, so they share a centre: at scale 1 and
            // height 20, circle Y is 4 and dot Y is 7, both centred at 10.
            RectangleF dot = new RectangleF
            {
                X = circle.X + (circle.Width - _CheckSize * _CustomScale) / 2,
                Y = (Height - _CheckSize * _CustomScale) / 2,
                Width = _CheckSize * _CustomScale,
                Height = _CheckSize * _CustomScale,
            };

            Color color = Enabled ? SystemColors.ControlText : SystemColors.GrayText;
            using var p = new Pen(color, 1.5f * _CustomScale);
            using var b = new SolidBrush(color);

            // The whole surface is repainted, so the background is cleared first.
            g.Clear(BackColor);
            g.DrawEllipse(p, circle);

            if (Checked)
            {
                // draw the inner dot if checked
                g.FillEllipse(b, dot);
            }

            Color textColor = Enabled ? ForeColor : SystemColors.GrayText;
            TextFormatFlags flags = ShowKeyboardCues ? 0 : TextFormatFlags.HidePrefix;
            flags |= TextFormatFlags.WordBreak;
            // Text wraps within the width left after this margin; a height of 0 lets the measured
            // text grow downward.
            int checkBoxSize = (int)(18 * _CustomScale);
            Size proposedBoundsOfTextInClientCoordinate = new Size(Width - checkBoxSize, 0);
            Size textSize = TextRenderer.MeasureText(Text, Font, proposedBoundsOfTextInClientCoordinate, flags);
            Rectangle textBounds = new Rectangle
            {
                X = checkBoxSize,
                Y = (Height - textSize.Height) / 2,
                Width = textSize.Width,
                Height = textSize.Height
            };
            TextRenderer.DrawText(g, Text, Font, textBounds, textColor, BackColor, flags);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // This overwrites any scale set earlier by PerformCustomScale.
            _CustomScale = NativeMethods.GetDpiForWindow(Handle) / 96.0f;

            const int checkAreaWidth = 18;
            int checkWidth = (int)(checkAreaWidth * _CustomScale);
            int checkHeight = (int)(_CheckBorderSize * _CustomScale);

            // An empty proposed width means no limit. If a proposed width is smaller than the check
            // width, this goes negative.
            int giveDimensionForText = proposedSize.Width == 0 ? int.MaxValue : proposedSize.Width - checkWidth;
            Size flowTextsNeedSize = TextRenderer.MeasureText(Text, Font, new Size(giveDimensionForText, 0), TextFormatFlags.WordBreak);

            Size textPreferredSize = SizeFromClientSize(flowTextsNeedSize);
            return new Size
            (
                checkWidth + textPreferredSize.Width,
                Math.Max(checkHeight, textPreferredSize.Height + (int)Math.Floor(5 * _CustomScale))
            );
        }

        public void PerformCustomScale(float scale)
        {
            _CustomScale = scale;
            // Only repaints; the preferred size is not recomputed.
            Invalidate();
        }
    }
}
