/*
 * Draws a preview of monitors whose layout rectangles are given in normalized 0-to-1 coordinates
 * of the control. LoadLayout stores the monitors, the index of the primary monitor and a flag.
 * Each paint fills the primary monitor's rectangle, then turns every monitor's interior edges into
 * split lines grouped by orientation and position. Segments on the same line are merged so that a
 * shared edge is drawn once, and each merged line is drawn with a gap that holds its position as a
 * percentage. denormalize converts normalized values to pixels using the control's current Width
 * and Height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obrotro.RedirectionManager;
using Obrotro.RedirectionManager.COM;

namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// A WinForms control used to display the layout of a list of artificial monitors.
    /// </summary>
    public class ArtificialMonitorLayoutView : UserControl
    {
        /// <summary>
        /// Kept as a list, while ArtificialMonitors hands out an array copy so callers cannot
        /// change the list that gets drawn.
        /// </summary>
        protected List<ArtificialMonitor> artificialMonitors = new List<ArtificialMonitor>();
        /// <summary>
        /// Index into artificialMonitors of the monitor filled in drawLayout; it must be in range
        /// whenever the list is non-empty, or painting throws.
        /// </summary>
        protected int primaryMonitor;
        /// <summary>
        /// Stored and exposed through SetLayout only; the drawing code never reads it.
        /// </summary>
        protected bool setLayout;
        private IContainer components;

        internal ArtificialMonitor[] ArtificialMonitors
        {
            get { return artificialMonitors.ToArray(); }
        }

        internal int PrimaryMonitor
        {
            get { return primaryMonitor; }
        }

        internal bool SetLayout
        {
            get { return setLayout; }
        }

        public ArtificialMonitorLayoutView()
        {
            CdfLogger.TraceEntryExitLog("ArtificialMonitorLayoutView::ArtificialMonitorLayoutView : Entry");

            InitializeComponent();
            // UserPaint makes the control draw itself in OnPaint, and AllPaintingInWmPaint skips
            // the separate background-erase message, which reduces flicker.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);

            CdfLogger.TraceEntryExitLog("ArtificialMonitorLayoutView::ArtificialMonitorLayoutView : Exit");
        }

        internal void LoadLayout(ArtificialMonitor[] artificialMonitors, int primaryMonitor, bool setLayout)
        {
            CdfLogger.TraceEntryExitLog("ArtificialMonitorLayoutView::LoadMonitorLayout : Entry");

            // ToList copies the array, so later changes to the caller's array do not reach the
            // view, and a null array throws here. Nothing here invalidates the control, so the new
            // layout appears on the next paint.
            this.artificialMonitors = artificialMonitors.ToList();
            this.primaryMonitor = primaryMonitor;
            this.setLayout = setLayout;

            CdfLogger.TraceEntryExitLog("ArtificialMonitorLayoutView::LoadMonitorLayout : Exit");
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            CdfLogger.TraceEntryExitLog("ArtificialMonitorLayoutView::OnPaint : Entry");

            // Drawing before base.OnPaint lets Paint event subscribers draw on top of the layout.
            drawLayout(e.Graphics);
            base.OnPaint(e);

            CdfLogger.TraceEntryExitLog("ArtificialMonitorLayoutView::OnPaint : Exit");
        }

        protected void drawLayout(Graphics graphics)
        {
            CdfLogger.TraceEntryExitLog("ArtificialMonitorLayoutView::drawLayout : Entry");

            // Guards the indexer below; with no monitors there is nothing to highlight and the
            // edge pass finds no lines.
            if (artificialMonitors.Count > 0)
            {
                // A lighter blue than the control's background marks the primary monitor.
                var brush = new SolidBrush(Color.FromArgb(51, 153, 255));
                Rectangle primaryMonitorRect = denormalize(artificialMonitors[primaryMonitor].LayoutRect);
                graphics.FillRectangle(brush, primaryMonitorRect);
                brush.Dispose();
            }

            // Each key is one horizontal or vertical line at a given fraction, and its set holds
            // the edge segments found on that line.
            var splitLines = new Dictionary<SplitLineKey, HashSet<SplitLine>>();
            artificialMonitors.Select(mon => mon.LayoutRect).ToList().ForEach(rect =>
            {
                addRectToSplitLines(rect, splitLines);
            });
            var pen = new Pen(Color.Black, 2.0f);
            foreach (KeyValuePair<SplitLineKey, HashSet<SplitLine>> pair in splitLines)
            {
                // Merging joins segments that touch or overlap, so an edge shared by several
                // monitors is drawn as one line with one label.
                List<SplitLine> mergedSplitLines = mergeSplitLines(pair.Value, pair.Key.Orientation);
                foreach (SplitLine splitLine in mergedSplitLines)
                {
                    drawSplitLine(graphics, pen, splitLine);
                }
            }
            pen.Dispose();

            CdfLogger.TraceEntryExitLog("ArtificialMonitorLayoutView::drawLayout : Exit");
        }

        protected void drawSplitLine(Graphics g, Pen pen, SplitLine splitLine)
        {
            CdfLogger.TraceEntryExitLog("ArtificialMonitorLayoutView::drawSplitLine : Entry");

            PointF pt = splitLine.Point1;
            PointF p2 = splitLine.Point2;

            // The center of the rectangle displaying the split percentage.
            PointF labelRectCenter = splitLine.Key.Orientation == Orientation.Horizontal ? new PointF(pt.X + 0.1f, pt.Y) : new PointF(pt.X, pt.Y + 0.16f);
            // The size of the rectangle displaying the split percentage.
            SizeF labelRectSize = new SizeF(0.05f, 0.05f);
            // The rectangle displaying the split percentage.
            RectangleF labelRect = new RectangleF(labelRectCenter.X - labelRectSize.Width / 2f, labelRectCenter.Y - labelRectSize.Height / 2f, labelRectSize.Width, labelRectSize.Height);

            // This is the point that the split line will stop at once it reaches the rectangle while travelling in the direction P1 -> P2.
            PointF linePt = splitLine.Key.Orientation == Orientation.Horizontal ? new PointF(labelRect.X, pt.Y): new PointF(pt.X, labelRect.Y);
            // This is the point that the split line will start from after it has cleared the rectangle.
            PointF linePt2 = splitLine.Key.Orientation == Orientation.Horizontal ? new PointF(labelRect.Right, p2.Y) : new PointF(p2.X, labelRect.Bottom);

            // Example for a horizontal line starting at (0, 0.5) on a 100 by 80 control: the label
            // centre is (0.1, 0.5) and the label spans x 0.075 to 0.125, so the pieces run from
            // pixel (0, 40) to (8, 40) and from (13, 40) to the far end. The label offsets are
            // fixed distances from Point1, so the label always sits near the start of the line.
            g.DrawLine(pen, denormalize(pt), denormalize(linePt));
            g.DrawLine(pen, denormalize(linePt2), denormalize(p2));

            using StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            using var fontFamily = new FontFamily("Consolas");
            using Font font = new Font(fontFamily, 8);
            using Brush brush = new SolidBrush(Color.Black);

            // Fraction is scaled to a percentage, so 0.5 prints as 50%. The text is centred in the
            // label rectangle, which lies in the gap between the two line pieces.
            g.DrawString(string.Format("{0}%", 100 * splitLine.Key.Fraction), font, brush, denormalize(labelRect), format);

            CdfLogger.TraceEntryExitLog("ArtificialMonitorLayoutView::drawSplitLine : Exit");
        }

        private List<SplitLine> mergeSplitLines(HashSet<SplitLine> splitLines, Orientation orientation)
        {
            CdfLogger.TraceEntryExitLog("ArtificialMonitorLayoutView::mergeSplitLines : Entry");
            int count = splitLines.Count();
            int index = 0;
            int j = index + 1;
            List<SplitLine> mergedSplitLines = new List<SplitLine>();
            List<SplitLine> sortedSplitLines = splitLines.ToList();
            // The sweep compares each segment's start with the running end, so it depends on
            // SplitLine's comparison putting segments in ascending start order along the line.
            sortedSplitLines.Sort();
            while (index < count)
            {
                PointF pt1 = sortedSplitLines[index].Point1;
                PointF pt2 = sortedSplitLines[index].Point2;
                j = index + 1;

                if (orientation == Orientation.Horizontal)
                {
                    // Touching segments join too: (0, 0.5)-(0.5, 0.5) and (0.5, 0.5)-(1, 0.5) pass
                    // the test 0.5 <= 0.5 and become (0, 0.5)-(1, 0.5), while a segment starting
                    // at 0.6 after an end of 0.5 begins a new run. pt2 only moves forward, so a
                    // segment lying wholly inside the run leaves it unchanged.
                    while (j < count && sortedSplitLines[j].Point1.X <= pt2.X)
                    {
                        pt2 = sortedSplitLines[j].Point2.X > pt2.X ? sortedSplitLines[j].Point2 : pt2;
                        ++j;
                    }
                }
                else if (orientation == Orientation.Vertical)
                {
                    while (j < count && sortedSplitLines[j].Point1.Y <= pt2.Y)
                    {
                        pt2 = sortedSplitLines[j].Point2.Y > pt2.Y ? sortedSplitLines[j].Point2 : pt2;
                        ++j;
                    }
                }

                // j is the first segment not joined, so each segment ends up in exactly one merged
                // line, and index advances by at least one on every pass.
                index = j;
                mergedSplitLines.Add(new SplitLine(pt1, pt2));
            }
            CdfLogger.TraceEntryExitLog("ArtificialMonitorLayoutView::mergeSplitLines : Exit");
            return mergedSplitLines;
        }

        private void addRectToSplitLines(RectangleF rect, Dictionary<SplitLineKey, HashSet<SplitLine>> splitLines)
        {
            CdfLogger.TraceEntryExitLog("ArtificialMonitorLayoutView::addRectToSplitLines : Entry");

            // Rounding to three places lets edges of neighbouring monitors that differ only by
            // float error, such as 0.4999999 and 0.5, share the same key and set.
            float left = (float)Math.Round(rect.Left, 3, MidpointRounding.AwayFromZero);
            float top = (float)Math.Round(rect.Top, 3, MidpointRounding.AwayFromZero);
            float right = (float)Math.Round(rect.Right, 3, MidpointRounding.AwayFromZero);
            float bottom = (float)Math.Round(rect.Bottom, 3, MidpointRounding.AwayFromZero);

            // An edge at 0 or 1 lies on the outer border and is not drawn. Example: rect (0, 0,
            // 0.5, 1) yields only its right edge, a vertical line from (0.5, 0) to (0.5, 1). A
            // neighbour at (0.5, 0, 0.5, 1) yields the same segment from its left edge, and the
            // set keeps a single copy when SplitLine equality treats the two as equal.
            if (top != 0.0f)
            {
                var topSplitLineKey = new SplitLineKey(Orientation.Horizontal, top);

                if (splitLines.ContainsKey(topSplitLineKey))
                {
                    splitLines[topSplitLineKey].Add(new SplitLine(new PointF(left, top), new PointF(right, top)));
                }
                else
                {
                    HashSet<SplitLine> newSplitLines = new HashSet<SplitLine>();
                    newSplitLines.Add(new SplitLine(new PointF(left, top), new PointF(right, top)));
                    splitLines.Add(topSplitLineKey, newSplitLines);
                }
            }
            if (left != 0.0f)
            {
                var leftSplitLineKey = new SplitLineKey(Orientation.Vertical, left);

                if (splitLines.ContainsKey(leftSplitLineKey))
                {
                    splitLines[leftSplitLineKey].Add(new SplitLine(new PointF(left, top), new PointF(left, bottom)));
                }
                else
                {
                    HashSet<SplitLine> newSplitLines = new HashSet<SplitLine>();
                    newSplitLines.Add(new SplitLine(new PointF(left, top), new PointF(left, bottom)));
                    splitLines.Add(leftSplitLineKey, newSplitLines);
                }
            }
            if (bottom != 1.0f)
            {
                var bottomSplitLineKey = new SplitLineKey(Orientation.Horizontal, bottom);

                if (splitLines.ContainsKey(bottomSplitLineKey))
                {
                    splitLines[bottomSplitLineKey].Add(new SplitLine(new PointF(left, bottom), new PointF(right, bottom)));
                }
                else
                {
                    HashSet<SplitLine> newSplitLines = new HashSet<SplitLine>();
                    newSplitLines.Add(new SplitLine(new PointF(left, bottom), new PointF(right, bottom)));
                    splitLines.Add(bottomSplitLineKey, newSplitLines);
                }
            }
            if (right != 1.0f)
            {
                var rightSplitLineKey = new SplitLineKey(Orientation.Vertical, right);

                if (splitLines.ContainsKey(rightSplitLineKey))
                {
                    splitLines[rightSplitLineKey].Add(new SplitLine(new PointF(right, top), new PointF(right, bottom)));
                }
                else
                {
                    HashSet<SplitLine> newSplitLines = new HashSet<SplitLine>();
                    newSplitLines.Add(new SplitLine(new PointF(right, top), new PointF(right, bottom)));
                    splitLines.Add(rightSplitLineKey, newSplitLines);
                }
            }

            CdfLogger.TraceEntryExitLog("ArtificialMonitorLayoutView::addRectToSplitLines : Exit");
        }

        /// <summary>
        /// Floors the origin and rounds the size up, so the pixel size is never smaller than the
        /// scaled size; x 0.075 and width 0.05 on a 100-wide control give x 7 and width 5.
        /// </summary>
        protected Rectangle denormalize(RectangleF rectF)
        {
            int x = (int)Math.Floor(rectF.X * Width);
            int y = (int)Math.Floor(rectF.Y * Height);
            int width = (int)Math.Ceiling(rectF.Width * Width);
            int height = (int)Math.Ceiling(rectF.Height * Height);
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Rounds half away from zero to the nearest pixel: on a 100 by 80 control, (0.5, 0.25)
        /// maps to (50, 20), and 0.075 across maps to 8.
        /// </summary>
        protected Point denormalize(PointF pointF)
        {
            int x = (int)Math.Round(pointF.X * Width, MidpointRounding.AwayFromZero);
            int y = (int)Math.Round(pointF.Y * Height, MidpointRounding.AwayFromZero);
            return new Point(x, y);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer defaults: a 100 by 80 control with a darker blue background, over which the
        /// primary monitor fill is drawn.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ArtificialMonitorLayoutView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.Name = "ArtificialMonitorLayoutView";
            this.Size = new System.Drawing.Size(100, 80);
            this.ResumeLayout(false);

        }
    }
}
