/*
 * Lets the user divide a unit square, drawn to fill the control, into rectangular areas, choose
 * one as primary and give each its own DPI value. Areas are kept as ArtificialMonitor entries
 * whose LayoutRect uses normalized 0..1 coordinates, and Denormalize turns them into pixels
 * whenever they are hit-tested, drawn or used to place child controls. Each mouse move runs
 * UpdateSplitState, which finds the hovered area, snaps the pointer to a preset fraction and
 * decides whether a split is allowed. A left click then calls Split, and a right click makes the
 * hovered area primary. DpiSettingsDialog children write new DPI values into the list through
 * their DpiSet event, and each user change sets setLayout and raises
 * ArtificialMonitorLayoutChanged. Painting collects the interior edges, merges collinear pieces
 * and draws each one with a percentage label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obrotro.DesktopViewer.Native;
using Obrotro.Diagnostics.Tracing;
using Obrotro.RedirectionManager;

namespace Obrotro.DesktopViewer.PrefUI
{
    public class DrawableArtificialMonitorLayoutView : UserControl
    {
        /// <summary>
        /// Index into artificialMonitors of the primary area. Split and ChangePrimaryMonitor keep
        /// it on the same area as the list is reordered, and ChangePrimaryMonitorLabel indexes the
        /// list with it, so an out-of-range value throws there.
        /// </summary>
        protected int primaryMonitor;
        /// <summary>
        /// Becomes true after a user split, a primary change or a DPI change, and false again in
        /// Clear. LoadLayout takes the value from its caller, and SetLayout exposes it.
        /// </summary>
        protected bool setLayout;
        /// <summary>
        /// Areas in normalized coordinates, where 0..1 spans the control's width and height. The
        /// constructor and Clear start the list with one area covering the whole control.
        /// </summary>
        protected List<ArtificialMonitor> artificialMonitors = new List<ArtificialMonitor>();
        /// <summary>
        /// Window DPI divided by 96, used for pen widths, dash lengths and pixel offsets.
        /// </summary>
        private float _CustomScale;
        /// <summary>
        /// DPI that the automatic scaling uses, divided by 96. Dividing _CustomScale by it gives
        /// the extra factor applied to fonts.
        /// </summary>
        private float _InitialCustomScale;
        /// <summary>
        /// Whether the split preview is drawn and a left click will split. UpdateSplitState sets
        /// it, and it is cleared when the mouse leaves.
        /// </summary>
        private bool canSplit;
        private IContainer components = null;
        /// <summary>
        /// Dialogs hosted as children. AddDPIDialog and PerformCustomScale address this list with
        /// the same indices as artificialMonitors.
        /// </summary>
        private List<DpiSettingsDialog> dpiSettingsDialogList = new List<DpiSettingsDialog>();
        /// <summary>
        /// Pixel offset from an area's top-left corner to its dialog. The literal holds the 96 DPI
        /// value, and PerformCustomScale replaces it with a scaled one.
        /// </summary>
        private Point _DpiSettingsDialog_LocationOffset = new Point(11, 6);
        /// <summary>
        /// Same as the dialog offset, but for the primary-area label.
        /// </summary>
        private Point _PrimaryMonitorLabel_LocationOffset = new Point(14, 32);

        private Label label_primaryMonitor;
        /// <summary>
        /// Vertical cuts along X and Horizontal cuts along Y. The enum default, Horizontal, applies
        /// until SetSplitOrientation is called.
        /// </summary>
        private Orientation splitOrientation;
        /// <summary>
        /// Upper or left half of the previewed split, in normalized coordinates.
        /// </summary>
        private RectangleF ulLayoutRect;
        /// <summary>
        /// Lower or right half of the previewed split. Split appends it after the upper/left half.
        /// </summary>
        private RectangleF brLayoutRect;
        private Point mouseLocation;
        /// <summary>
        /// Smallest size each half may have, as a fraction of the whole control rather than of the
        /// area being split.
        /// </summary>
        private readonly float minMonitorFraction = 0.2f;
        private SplitSnapper splitSnapper;
        /// <summary>
        /// Area under the pointer as last found by UpdateSplitState. Split replaces it, and
        /// ChangePrimaryMonitor makes it primary.
        /// </summary>
        private ArtificialMonitor splittedArtificialMonitor;

        public DrawableArtificialMonitorLayoutView()
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                var rect = new RectangleF(0f, 0f, 1f, 1f);
                // Reading Handle creates the window handle so a Graphics can be made for it. The
                // single full area starts at that Graphics' horizontal DPI.
                artificialMonitors.Add(new
                    ArtificialMonitor(rect, Graphics.FromHwnd(Handle).DpiX));
                primaryMonitor = 0;
                splittedArtificialMonitor = artificialMonitors[primaryMonitor];

                InitializeComponent();

                SetStyle(ControlStyles.OptimizedDoubleBuffer |
                         ControlStyles.AllPaintingInWmPaint |
                         ControlStyles.UserPaint, true);

                // With AutoScaleMode.Dpi this is the DPI the control was scaled to, so 144 gives
                // 1.5.
                _InitialCustomScale = CurrentAutoScaleDimensions.Width / 96.0f;

                // Per-window DPI. For example, 192 gives 2.0, which makes controlScale 2.0 / 1.5 ≈
                // 1.33 in PerformCustomScale.
                _CustomScale = NativeMethods.GetDpiForWindow(Handle) / 96.0f;

                // PerformCustomScale sets the label's font and moves it, so it must run after
                // InitializeComponent. The dialog list is still empty here, so its loop does
                // nothing until LoadDPIDialogs runs.
                PerformCustomScale(_CustomScale, _InitialCustomScale);
            }
        }

        [Browsable(true)]
        public event EventHandler ArtificialMonitorLayoutChanged;

        /// <summary>
        /// Appends one dialog per area in list order. AddDPIDialog expects the dialog list to hold
        /// exactly monIndex entries, so the list must be empty first, as ClearDPIDialogs leaves it.
        /// </summary>
        internal void LoadDPIDialogs()
        {
            for (var i = 0; i < artificialMonitors.Count(); i++)
            {
                AddDPIDialog(i);
            }
        }

        internal void ClearDPIDialogs()
        {
            dpiSettingsDialogList.ForEach(dialog =>
            {
                // Each dialog is taken out of Controls before it is disposed, so the control no
                // longer holds a disposed child.
                Controls.Remove(dialog);
                dialog.Dispose();
            });
            dpiSettingsDialogList.Clear();
        }

        internal void Clear()
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                // Clear uses a fixed DPI of 100, while the constructor uses the window's DPI.
                var dpi = 100f;
                artificialMonitors.Clear();
                ClearDPIDialogs();
                var rect = new RectangleF(0f, 0f, 1f, 1f);
                artificialMonitors.Add(new ArtificialMonitor(rect, dpi));
                primaryMonitor = 0;
                // One dialog is rebuilt for the new single area, which leaves both lists at one
                // entry.
                AddDPIDialog(primaryMonitor);
                ChangePrimaryMonitorLabel();
                // false marks the layout as the default again. The event still fires so listeners
                // see the reset.
                setLayout = false;
                OnArtificialMonitorLayoutChanged(EventArgs.Empty);
                Invalidate();
            }
        }

        internal void SetSplitOrientation(Orientation splitOrientation)
        {
            TraceModule<MyTraceModuleInstaller>.TraceInformation("Setting split orientation: [old: {0}, new: {1}]",
                this.splitOrientation, splitOrientation);

            // The value is only stored here. The preview changes on the next mouse move, when
            // UpdateSplitState reads it.
            this.splitOrientation = splitOrientation;
        }

        protected void OnArtificialMonitorLayoutChanged(EventArgs e)
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                // Subscribers always get EventArgs.Empty, whatever e is passed.
                ArtificialMonitorLayoutChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            canSplit = false;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            mouseLocation = e.Location;
            // Positions outside the client area are skipped, because UpdateSplitState throws when
            // no area contains the pointer.
            if (ClientRectangle.Contains(e.Location))
            {
                UpdateSplitState();
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Buttons other than left and right are ignored.
            switch (e.Button)
            {
                case MouseButtons.Left:
                    OnMouseDownLeftButton(e);
                    break;
                case MouseButtons.Right:
                    OnMouseDownRightButton(e);
                    break;
            }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;

            using (var borderPen = new Pen(SystemColors.ControlText, 2f * _CustomScale))
            {
                // The outer border is drawn here, so AddRectToSplitLines skips edges lying at 0 or
                // 1.
                g.DrawRectangle(borderPen, 0, 0, Width, Height);

                DrawLayout(g);

                if (canSplit)
                {
                    using (var splitLinePen = new Pen(SystemColors.ControlText, 1))
                    {
                        // Dash lengths are in units of the pen width. The width is 1, so these are
                        // pixel lengths scaled by the DPI factor.
                        splitLinePen.DashPattern = new float[]
                        {
                            4f * _CustomScale, 2f * _CustomScale, 4f * _CustomScale, 2f * _CustomScale
                        };
                        // The line runs from the lower/right half's corner to the upper/left
                        // half's far corner. For a vertical split both points share X =
                        // layoutRect.X + lw and span the area's height; for a horizontal split
                        // they share Y and span its width.
                        var splitLine = new SplitLine(new PointF(brLayoutRect.Location.X, brLayoutRect.Location.Y),
                            new PointF(ulLayoutRect.Right, ulLayoutRect.Bottom));
                        DrawSplitLine(g, splitLinePen, splitLine);
                    }
                }
            }
        }

        private void OnMouseDownLeftButton(MouseEventArgs e)
        {
            if (canSplit)
            {
                setLayout = true;
                // The event is raised before Split runs, so a handler that reads
                // ArtificialMonitors at that moment still sees the unsplit layout.
                OnArtificialMonitorLayoutChanged(EventArgs.Empty);
                Split();
                // Hit-testing runs again on the new areas, so splittedArtificialMonitor no longer
                // refers to the removed entry and the preview matches the new layout.
                UpdateSplitState();
                // Split appends the lower/right half last, so that half gets the new dialog. The
                // upper/left half keeps its location and the dialog already there.
                var monIndex = artificialMonitors.Count() - 1;
                AddDPIDialog(monIndex);
                Invalidate();
            }
        }

        private void OnMouseDownRightButton(MouseEventArgs e)
        {
            // Only a real change of primary marks the layout as set and raises the event.
            if (ChangePrimaryMonitor())
            {
                setLayout = true;
                OnArtificialMonitorLayoutChanged(EventArgs.Empty);
                Invalidate();
            }
        }

        private void AddDPIDialog(int monIndex)
        {
            var artificialMonitor = artificialMonitors[monIndex];
            dpiSettingsDialogList.Add(new DpiSettingsDialog(artificialMonitor.DPI));
            var rect = Denormalize(artificialMonitor.LayoutRect);

            // The new dialog is read back as dpiSettingsDialogList[monIndex], which is the one
            // just added only when the list held monIndex dialogs before the Add. It is placed at
            // the area's top-left pixel plus the scaled offset.
            dpiSettingsDialogList[monIndex].Location = new Point(rect.X + _DpiSettingsDialog_LocationOffset.X,
                rect.Y + _DpiSettingsDialog_LocationOffset.Y);

            dpiSettingsDialogList[monIndex].DpiSet += (sender, e) =>
            {
                // The entry is found by the location of this dialog's area, which the upper/left
                // half keeps through a split, and replaced with a new ArtificialMonitor that keeps
                // its rectangle and takes the dialog's DPI. Areas never overlap, so a location
                // identifies at most one area.
                var index = artificialMonitors.FindIndex(mon =>
                    mon.LayoutRect.Location == artificialMonitor.LayoutRect.Location);
                var oldMon = artificialMonitors[index];
                var newMon = new ArtificialMonitor(oldMon.LayoutRect, ((DpiSettingsDialog) sender).DPI);
                artificialMonitors[index] = newMon;

                setLayout = true;
                OnArtificialMonitorLayoutChanged(EventArgs.Empty);
            };
            // Adding the dialog to Controls makes it a child drawn over the layout.
            Controls.Add(dpiSettingsDialogList[monIndex]);
        }

        private void UpdateSplitState()
        {
            ArtificialMonitor splittedMon;
            try
            {
                // Denormalize floors each origin and ceils each size, so neighbouring areas touch
                // or overlap and a pointer inside the client area lands in one of them. First
                // takes the earliest match in list order and throws InvalidOperationException when
                // none matches.
                splittedMon = artificialMonitors
                    .Where(mon => Denormalize(mon.LayoutRect).Contains(mouseLocation))
                    .First();
            }
            catch (Exception)
            {
                TraceModule<MyTraceModuleInstaller>.TraceError(
                    "No layout rectangle contains the mouse location - MouseLocation.X={0} MouseLocation.Y={1} ",
                    mouseLocation.X, mouseLocation.Y);
                foreach (var mon in artificialMonitors)
                    TraceModule<MyTraceModuleInstaller>.TraceInformation(
                        "Monitor Layout Denormalized {0} Monitor Layout {1}",
                        Denormalize(mon.LayoutRect), mon.LayoutRect);
                // The error is rethrown after every area is traced in both pixel and normalized
                // form.
                throw;
            }

            var layoutRect = splittedMon.LayoutRect;

            // The hovered area is tracked even when splitting is not allowed, because right-click
            // uses it.
            splittedArtificialMonitor = splittedMon;

            // Snap targets, given as fractions of the whole control.
            var fractions = new float[] {0.0f, 0.1f, 0.2f, 0.25f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.75f, 0.8f, 0.9f, 1.0f};
            splitSnapper = new SplitSnapper(fractions);

            // The pointer is turned into a fraction of the control, not of the hovered area, so
            // both halves are measured in whole-control units.
            var snapMx = splitSnapper.Snap(mouseLocation.X / (float) Width);
            var snapMy = splitSnapper.Snap(mouseLocation.Y / (float) Height);


            if (splitOrientation == Orientation.Vertical)
            {
                // lw is the left half's width: the snapped X minus the area's left edge. For
                // example, with area X=0.5 and Width=0.5, a snap to 0.75 gives lw=0.25 and halves
                // of 0.25 and 0.25, so the split is allowed. A snap to 0.6 gives 0.1, which is
                // refused.
                var lw = snapMx - layoutRect.X;
                ulLayoutRect = new RectangleF(layoutRect.X, layoutRect.Y, lw, layoutRect.Height);
                brLayoutRect = new RectangleF(layoutRect.X + lw, layoutRect.Y, layoutRect.Width - lw,
                    layoutRect.Height);
                // Rounding to two places lets a float difference that lands just under 0.2 still
                // pass. A snap at or beyond the area's edge gives a zero or negative side and
                // fails.
                canSplit = (float) Math.Round(Math.Min(lw, layoutRect.Width - lw), 2) >= minMonitorFraction;
            }
            else
            {
                // Same as the vertical case but along Y, so lw is the upper half's height.
                var lw = snapMy - layoutRect.Y;

                ulLayoutRect = new RectangleF(layoutRect.X, layoutRect.Y, layoutRect.Width, lw);
                brLayoutRect = new RectangleF(layoutRect.X, layoutRect.Y + lw, layoutRect.Width, layoutRect.Height - lw);
                canSplit = (float) Math.Round(Math.Min(lw, layoutRect.Height - lw), 2) >= minMonitorFraction;
            }

            // Splitting is refused when the list holds exactly eight areas. The halves and the
            // hovered area above are still updated, and right-click relies on that.
            if (artificialMonitors.Count == 8)
            {
                canSplit = false;
                return;
            }
        }

        private void Split()
        {
            // The primary area is captured before Remove shifts the indices that follow the split
            // area.
            var primaryMon = artificialMonitors[primaryMonitor];

            // Remove deletes the first entry equal to the hovered area. Both halves inherit its
            // DPI and are appended at the end, upper/left first.
            artificialMonitors.Remove(splittedArtificialMonitor);
            artificialMonitors.Add(new
                ArtificialMonitor(ulLayoutRect, splittedArtificialMonitor.DPI));
            artificialMonitors.Add(new
                ArtificialMonitor(brLayoutRect, splittedArtificialMonitor.DPI));

            // The upper/left half keeps the split area's location. If the split area was primary,
            // primary moves to that half, which is appended second from last; otherwise primary
            // follows its area, whose index the removal may have shifted.
            if (splittedArtificialMonitor.LayoutRect.Location == primaryMon.LayoutRect.Location)
                primaryMonitor = artificialMonitors.Count - 2;
            else
                primaryMonitor = artificialMonitors.IndexOf(primaryMon);
        }

        private bool ChangePrimaryMonitor()
        {
            // When no entry equals the hovered area, IndexOf gives -1 and the primary index is
            // left unchanged.
            var monIndex = artificialMonitors.IndexOf(splittedArtificialMonitor);
            if (monIndex == -1)
            {
                TraceModule<MyTraceModuleInstaller>.TraceInformation(
                    "Splitted artificial monitor not found.  Primary monitor not changed.");
                return false;
            }

            // Clicking the area that is already primary returns false, so no event is raised.
            var changed = monIndex != primaryMonitor;
            if (changed)
            {
                TraceModule<MyTraceModuleInstaller>.TraceInformation("Changing primary monitor: [old: {0}, new: {1}]",
                    primaryMonitor, monIndex);
                primaryMonitor = monIndex;
                ChangePrimaryMonitorLabel();
            }
            else
            {
                TraceModule<MyTraceModuleInstaller>.TraceInformation(
                    "Primary monitor did not change: [index: {0}]", primaryMonitor);
            }

            return changed;
        }

        /// <summary>
        /// Returns the areas copied into a new array, so callers cannot add or remove areas through
        /// it.
        /// </summary>
        internal ArtificialMonitor[] ArtificialMonitors => artificialMonitors.ToArray();

        internal int PrimaryMonitor => primaryMonitor;

        internal bool SetLayout => setLayout;

        internal void LoadLayout(ArtificialMonitor[] artificialMonitors, int primaryMonitor, bool setLayout)
        {
            // The array is copied into a new list. Dialogs are not rebuilt here, and nothing is
            // invalidated or raised; ClearDPIDialogs and LoadDPIDialogs rebuild the dialogs.
            this.artificialMonitors = artificialMonitors.ToList();
            this.primaryMonitor = primaryMonitor;


            this.setLayout = setLayout;
            // Throws if primaryMonitor is not a valid index into the loaded areas, because
            // ChangePrimaryMonitorLabel indexes the list with it.
            ChangePrimaryMonitorLabel();
        }

        protected void DrawLayout(Graphics graphics)
        {
            // Edges are grouped under a key of orientation and coordinate, so every piece lying on
            // one line ends up in the same set.
            var splitLines = new Dictionary<SplitLineKey, HashSet<SplitLine>>();
            artificialMonitors.Select(mon => mon.LayoutRect).ToList()
                .ForEach(rect => AddRectToSplitLines(rect, splitLines));

            using (var pen = new Pen(SystemColors.ControlText, 1 * _CustomScale))
            {
                foreach (var kvp in splitLines)
                {
                    // Pieces on one line are merged, so a shared edge that each neighbouring area
                    // contributes, or edges that continue one another, are drawn once with a
                    // single label.
                    var merged = MergeSplitLines(kvp.Value, kvp.Key.Orientation);
                    foreach (var splitLine in merged)
                    {
                        DrawSplitLine(graphics, pen, splitLine);
                    }
                }
            }
        }

        protected void DrawSplitLine(Graphics g, Pen pen, SplitLine splitLine)
        {
            var point1 = splitLine.Point1;
            var point2 = splitLine.Point2;

            // The label sits a fixed normalized distance from the line's first point: 0.10 along a
            // horizontal line, or 0.16 down a vertical one.
            var textLocationF = splitLine.Key.Orientation == Orientation.Horizontal
                ? new PointF(point1.X + .10f, point1.Y)
                : new PointF(point1.X, point1.Y + .16f);

            // The fraction is shown as a whole percentage, so 0.25 gives 25%.
            var text = string.Format("{0}%", Math.Round(splitLine.Key.Fraction * 100));
            using var fontFamily = new FontFamily("Consolas");
            // Point size scales by _CustomScale / _InitialCustomScale, the same factor
            // PerformCustomScale applies to the label font.
            using var font = new Font(fontFamily, 8f * _CustomScale / _InitialCustomScale);

            var textSize = g.MeasureString(text, font);
            var textSpace = 0.005f;
            // The text is measured in pixels, converted to a fraction of the control, and then
            // padded by 0.005 in total width and height.
            var textWidth = textSize.Width / Width;
            var textHeight = textSize.Height / Height;

            textWidth += textSpace;
            textHeight += textSpace;

            // The box is centred on the label point. For example, with Width 300 and text 24 px
            // wide, the box is 24/300 + 0.005 = 0.085 wide. For a horizontal line starting at X=0
            // the box spans 0.0575..0.1425, which Denormalize turns into x 17 and width 26.
            var textRectF = new RectangleF(textLocationF.X - (textWidth / 2),
                textLocationF.Y - (textHeight / 2), textWidth, textHeight);
            var textRect = Denormalize(textRectF);

            var extPoint1 = Denormalize(point1);
            var extPoint2 = Denormalize(point2);

            var orientation = splitLine.Key.Orientation;

            // The line is drawn in two pieces, from its first end to the near side of the label
            // box and from the far side to its other end, leaving a gap for the text.
            var sp1 = orientation == Orientation.Horizontal
                ? new PointF(textRect.X, extPoint1.Y)
                : new PointF(extPoint1.X, textRect.Y);

            var sp2 = orientation == Orientation.Horizontal
                ? new PointF(textRect.Right, extPoint2.Y)
                : new PointF(extPoint2.X, textRect.Bottom);

            g.DrawLine(pen, extPoint1, sp1);
            g.DrawLine(pen, sp2, extPoint2);

            using var format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            // Centring on both axes places the text in the middle of that gap.
            format.LineAlignment = StringAlignment.Center;

            using (var brush = new SolidBrush(SystemColors.WindowText))
            {
                g.DrawString(text, font, brush, textRect, format);
            }
        }

        /// <summary>
        /// Sweeps the sorted pieces of one line: it grows the current segment while the next piece
        /// starts at or before its end, keeps the farther end, then emits the segment. For example,
        /// horizontal pieces 0..0.5 and 0.5..1 merge into 0..1, while 0..0.3 and 0.5..1 stay
        /// separate. The sweep relies on Sort ordering pieces by their start along the line, and an
        /// empty set gives an empty list.
        /// </summary>
        private List<SplitLine> MergeSplitLines(HashSet<SplitLine> splitLines, Orientation orientation)
        {
            var size = splitLines.Count();

            var index = 0;
            var nextIndex = index + 1;

            var merged = new List<SplitLine>();

            var orderedSplitLines = splitLines.ToList();
            orderedSplitLines.Sort();
            while (index < size)
            {
                var start = orderedSplitLines[index].Point1;
                var end = orderedSplitLines[index].Point2;
                nextIndex = index + 1;

                if (orientation == Orientation.Horizontal)
                {
                    // Only X is compared here, and only Y in the vertical case, because every
                    // piece in one set lies on the key's coordinate.
                    while (nextIndex < size && orderedSplitLines[nextIndex].Point1.X <= end.X)
                    {
                        end = orderedSplitLines[nextIndex].Point2.X > end.X
                            ? orderedSplitLines[nextIndex].Point2
                            : end;
                        nextIndex++;
                    }
                }
                else if (orientation == Orientation.Vertical)
                {
                    while (nextIndex < size &&
                           orderedSplitLines[nextIndex].Point1.Y <= end.Y)
                    {
                        end = orderedSplitLines[nextIndex].Point2.Y > end.Y
                            ? orderedSplitLines[nextIndex].Point2
                            : end;
                        nextIndex++;
                    }
                }

                // Pieces absorbed into the segment are skipped.
                index = nextIndex;
                merged.Add(new SplitLine(start, end));
            }

            return merged;
        }

        private void AddRectToSplitLines(RectangleF rect, Dictionary<SplitLineKey, HashSet<SplitLine>> splitLines)
        {
            // Edges are rounded to three decimals, so the same position reached by different float
            // sums gives one key.
            var l = (float) Math.Round(rect.Left, 3, MidpointRounding.AwayFromZero);
            var t = (float) Math.Round(rect.Top, 3, MidpointRounding.AwayFromZero);
            var r = (float) Math.Round(rect.Right, 3, MidpointRounding.AwayFromZero);
            var b = (float) Math.Round(rect.Bottom, 3, MidpointRounding.AwayFromZero);

            // Each edge not on the outer border is filed under its orientation and coordinate: top
            // and bottom as horizontal, left and right as vertical.
            if (t != 0f)
            {
                var key = new SplitLineKey(Orientation.Horizontal, t);
                if (splitLines.ContainsKey(key))
                    splitLines[key].Add(new SplitLine(new PointF(l, t), new PointF(r, t)));
                else
                {
                    var set = new HashSet<SplitLine>();
                    set.Add(new SplitLine(new PointF(l, t), new PointF(r, t)));
                    splitLines.Add(key, set);
                }
            }

            if (l != 0f)
            {
                var key = new SplitLineKey(Orientation.Vertical, l);
                if (splitLines.ContainsKey(key))
                    splitLines[key].Add(new SplitLine(new PointF(l, t), new PointF(l, b)));
                else
                {
                    var set = new HashSet<SplitLine>();
                    set.Add(new SplitLine(new PointF(l, t), new PointF(l, b)));
                    splitLines.Add(key, set);
                }
            }

            if (b != 1f)
            {
                var key = new SplitLineKey(Orientation.Horizontal, b);
                if (splitLines.ContainsKey(key))
                    splitLines[key].Add(new SplitLine(new PointF(l, b), new PointF(r, b)));
                else
                {
                    var set = new HashSet<SplitLine>();
                    set.Add(new SplitLine(new PointF(l, b), new PointF(r, b)));
                    splitLines.Add(key, set);
                }
            }

            if (r != 1f)
            {
                var key = new SplitLineKey(Orientation.Vertical, r);
                if (splitLines.ContainsKey(key))
                    splitLines[key].Add(new SplitLine(new PointF(r, t), new PointF(r, b)));
                else
                {
                    var set = new HashSet<SplitLine>();
                    set.Add(new SplitLine(new PointF(r, t), new PointF(r, b)));
                    splitLines.Add(key, set);
                }
            }
        }

        protected Rectangle Denormalize(RectangleF rectF)
        {
            // Origins are floored and sizes ceiled, so a fractional edge never leaves a gap. For
            // example, with Width 301, an X of 0.5 gives x=150 (from 150.5) and a width of 0.5
            // gives w=151, so the rectangle reaches pixel 301.
            var x = (int) Math.Floor(rectF.X * Width);
            var y = (int) Math.Floor(rectF.Y * Height);
            var w = (int) Math.Ceiling(rectF.Width * Width);
            var h = (int) Math.Ceiling(rectF.Height * Height);
            return new Rectangle(x, y, w, h);
        }

        protected Point Denormalize(PointF pointF)
        {
            // Points are rounded half away from zero, so 0.5 of 301 gives 151, one more than the
            // rectangle overload gives for the same value.
            var x = (int) Math.Round(pointF.X * Width, MidpointRounding.AwayFromZero);
            var y = (int) Math.Round(pointF.Y * Height, MidpointRounding.AwayFromZero);
            return new Point(x, y);
        }

        private void ChangePrimaryMonitorLabel()
        {
            // The label is placed at the primary area's top-left pixel plus the scaled offset.
            var rect = Denormalize(artificialMonitors[primaryMonitor].LayoutRect);
            label_primaryMonitor.Location =
                new Point(rect.X + _PrimaryMonitorLabel_LocationOffset.X, rect.Y + _PrimaryMonitorLabel_LocationOffset.Y);
        }

        /// <summary>
        /// For example, scale 1.5 over an initial 1.0 gives controlScale 1.5, a 13.5 pt label font,
        /// a dialog offset of (16, 9) and a label offset of (21, 48).
        /// </summary>
        internal void PerformCustomScale(float scale, float initialScale)
        {
            TraceModule<MyTraceModuleInstaller>.TraceInformation
                ("Performing custom scaling: [Scale: {0}, InitialScale: {1}]", scale, initialScale);

            // This scale is for converting the control dimensions to the current DPI scaling factors.
            var controlScale = scale / initialScale;

            // Assign the scaling factor for the current system DPI to a class variable.
            _CustomScale = scale;

            // Adjust the DPI settings dialog's location for the current factor.
            _DpiSettingsDialog_LocationOffset =
                new Point((int) Math.Floor(11f * scale),
                    (int) Math.Floor(6f * scale));

            // Adjust the 'Primary' label for the current system DPI.
            _PrimaryMonitorLabel_LocationOffset =
                new Point((int) Math.Floor(14f * scale),
                    (int) Math.Floor(32f * scale));

            // Resize the font, posistion, and move for the 'Primary' label.
            label_primaryMonitor.Font = new Font("Segoe UI", (9f * controlScale), FontStyle.Regular, GraphicsUnit.Point,
                ((byte) (0)));
            label_primaryMonitor.Margin = new Padding((int) Math.Floor(3 * scale), 0, (int) Math.Floor(3 * scale), 0);

            // The label is moved only after the new offset is stored, because
            // ChangePrimaryMonitorLabel reads it.
            ChangePrimaryMonitorLabel();

            // Loop through the DPI setting dialog boxes and set their loactions and scale for the current system DPI.
            for (var i = 0; i < dpiSettingsDialogList.Count; i++)
            {
                var dpiSettingsDialog = dpiSettingsDialogList[i];

                // Each dialog is matched with the area at the same index in artificialMonitors.
                var artificialMonitor = artificialMonitors[i];
                var rect = Denormalize(artificialMonitor.LayoutRect);

                dpiSettingsDialog.Location = new Point(rect.X + _DpiSettingsDialog_LocationOffset.X,
                    rect.Y + _DpiSettingsDialog_LocationOffset.Y);

                // Each dialog also rescales itself with the same two factors.
                dpiSettingsDialog.PerformCustomScale(scale, initialScale);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // base.Dispose disposes the child controls, which include the label and any dialogs
            // still in Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_primaryMonitor = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_primaryMonitor
            // 
            this.label_primaryMonitor.AutoSize = true;
            this.label_primaryMonitor.BackColor = System.Drawing.Color.Transparent;
            this.label_primaryMonitor.Location = new System.Drawing.Point(14, 32);
            this.label_primaryMonitor.Name = "label_primaryMonitor";
            this.label_primaryMonitor.Size = new System.Drawing.Size(94, 15);
            this.label_primaryMonitor.TabIndex = 0;
            this.label_primaryMonitor.Text = "Primary Monitor";
            // 
            // DrawableArtificialMonitorLayoutView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.label_primaryMonitor);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "DrawableArtificialMonitorLayoutView";
            this.Size = new System.Drawing.Size(300, 300);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
