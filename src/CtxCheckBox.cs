/*
 * Draws a check box with its own look: a filled box with a tick when checked, an outlined box when
 * not, and wrapped text beside it. One scale factor, taken from the window's DPI over 96 or set
 * through PerformCustomScale, sizes the box, pen, text offset and preferred size, so OnPaint and
 * GetPreferredSize lay out the same geometry. GetPreferredSize reads the DPI again and so replaces
 * any scale set earlier.
 */
namespace Obrotro.DesktopViewer.PrefUI
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using Obrotro.DesktopViewer.Native;

    public class CtxCheckBox : CheckBox
    {
        private const float _CheckBorderSize = 12;
        private const int _PaddingBetweenCheckAndText = 6;
        private float _CustomScale = 1.0F;

        public CtxCheckBox()
        {
            // Reading Handle here creates the window handle if it does not exist yet; at 144 DPI
            // the scale comes out as 1.5.
            _CustomScale = (float)NativeMethods.GetDpiForWindow(this.Handle) / 96;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The box is centred vertically, so at scale 1 in a control 20 high it spans Y 4 to
            // 16.
            var checkBoxSize = new RectangleF
            {
                X = 0.5f,
                Y = (this.Height - _CheckBorderSize * _CustomScale) / 2,
                Width = _CheckBorderSize * _CustomScale,
                Height = _CheckBorderSize * _CustomScale,
            };

            // When checked, this colour draws the tick over the fill, so it stays HighlightText
            // even when the control is disabled.
            Color borderColor = (this.Enabled ? (Checked ? SystemColors.HighlightText : SystemColors.ControlText) : (Checked ? SystemColors.HighlightText : SystemColors.GrayText));
            Color fillColor = (this.Enabled ? SystemColors.Highlight : SystemColors.GrayText);

            using (var borderPen = new Pen(borderColor, 1.5f * _CustomScale))
            using (var fillBrush = new SolidBrush(fillColor))
            {
                // The whole surface is cleared and the base painting is not called, so this method
                // alone draws the control.
                g.Clear(this.BackColor);

                // The tick points are fractions of the box; for the 12-pixel box at Y 4 they are
                // (3.5, 10), (5.9, 11.92) and (9.5, 7.96).
                if (Checked)
                {
                    // Fill box
                    g.FillRectangle(fillBrush, checkBoxSize);

                    // Draw check
                    g.DrawLines(borderPen, new PointF[] {
                        new PointF(checkBoxSize.Left + checkBoxSize.Width * 0.25f,
                                   checkBoxSize.Top + checkBoxSize.Height * 0.50f),
                            new PointF(checkBoxSize.Left + checkBoxSize.Width * 0.45f,
                                       checkBoxSize.Top + checkBoxSize.Height * 0.66f),
                            new PointF(checkBoxSize.Left + checkBoxSize.Width * 0.75f,
                                       checkBoxSize.Top + checkBoxSize.Height * 0.33f)
                    });
                }
                else
                {
                    // Draw border
                    g.DrawRectangle(borderPen, checkBoxSize.Left, checkBoxSize.Top, checkBoxSize.Width, checkBoxSize.Height);
                }

                Color textColor = (this.Enabled ? this.ForeColor : SystemColors.GrayText);

                // Without keyboard cues an ampersand prefix is hidden rather than underlined, and
                // WordBreak wraps the text to the width left after the offset.
                TextFormatFlags textFlags = (this.ShowKeyboardCues ? TextFormatFlags.Default : TextFormatFlags.HidePrefix);

                textFlags |= TextFormatFlags.WordBreak;

                // The offset is truncated to whole pixels, so scale 1.25 gives 22.5 and then 22.
                int textOffset = (int)((_CheckBorderSize + _PaddingBetweenCheckAndText) * _CustomScale);
                Size constraints = new Size(Width - textOffset, 0);

                Size textSize = TextRenderer.MeasureText(this.Text, this.Font, constraints, textFlags);

                // The measured text block is centred vertically at the offset, level with the box.
                Rectangle textRect = new Rectangle
                {
                    X = textOffset,
                    Y = (Height - textSize.Height) / 2,
                    Width = textSize.Width,
                    Height = textSize.Height,
                };
                TextRenderer.DrawText(g, this.Text, this.Font, textRect, textColor, this.BackColor, textFlags);
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // Reading the DPI here replaces any value passed to PerformCustomScale.
            _CustomScale = (float)NativeMethods.GetDpiForWindow(this.Handle) / 96;
            // The padding is scaled together with the box, as OnPaint offsets the text; at scale 1.5
            // this gives a width of (12 + 6) * 1.5 = 27. An empty proposed width means no limit.
            var checkSize = new Size((int)((_CheckBorderSize + _PaddingBetweenCheckAndText) * _CustomScale), (int)(_CheckBorderSize * _CustomScale));
            Size textSize = TextRenderer.MeasureText(this.Text, this.Font, new Size(proposedSize.Width == 0 ? int.MaxValue : proposedSize.Width - checkSize.Width, 0), TextFormatFlags.WordBreak);
            Size checkBoxClientSize = SizeFromClientSize(textSize);
            // The height adds floor(5 × scale) to the text height, 7 at scale 1.5, and is never
            // less than the box height.
            return new Size(checkSize.Width + checkBoxClientSize.Width, System.Math.Max(checkSize.Height, checkBoxClientSize.Height + (int)System.Math.Floor(5.0f * _CustomScale)));
        }

        public void PerformCustomScale(float scale)
        {
            _CustomScale = scale;
            // Invalidate makes the control repaint with the new scale.
            this.Invalidate();
        }
    }
}
