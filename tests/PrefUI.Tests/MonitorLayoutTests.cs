/*
 * Tests the monitor layout drawing board through a Board subclass. Board clicks at fractions of a
 * 400 by 400 surface and reaches the private split-line helpers by reflection. The tests cover
 * when a split is refused, how the primary area moves through splits, which area a DPI dialog
 * changes, painting by the older layout view, and how split lines on the same line are merged.
 * Every test runs its body through TestSupport.OnUiThread.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obrotro.DesktopViewer.PrefUI;
using Obrotro.RedirectionManager;
using Xunit;

namespace PrefUI.Tests
{
    public class MonitorLayoutTests
    {
        /// <summary>
        /// The drawing board driven by mouse events at fractions of its size.
        /// </summary>
        class Board : DrawableArtificialMonitorLayoutView
        {
            public Board()
            {
                // A fixed size maps each fraction to a known pixel, so 0.1 becomes 40.
                Size = new Size(400, 400);
                // As the page does when it loads its settings.
                LoadDPIDialogs();
            }

            public int Count => ArtificialMonitors.Length;

            public RectangleF Primary => ArtificialMonitors[PrimaryMonitor].LayoutRect;

            public void ClickAt(float x, float y, Orientation orientation, MouseButtons button = MouseButtons.Left)
            {
                // The orientation is set before each click, and a mouse move comes before the
                // press at the same point; for (0.5, 0.1) both land at pixel (200, 40).
                SetSplitOrientation(orientation);
                var point = new Point((int)(x * Width), (int)(y * Height));
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0));
                OnMouseDown(new MouseEventArgs(button, 1, point.X, point.Y, 0));
            }

            public List<SplitLine> Lines(Orientation orientation, float fraction)
            {
                // Every area's rectangle is added to one dictionary keyed by orientation and
                // fraction, and only the lines under the requested key are merged.
                var lines = new Dictionary<SplitLineKey, HashSet<SplitLine>>();
                foreach (var monitor in ArtificialMonitors)
                {
                    Private("AddRectToSplitLines").Invoke(this, new object[] { monitor.LayoutRect, lines });
                }
                var key = new SplitLineKey(orientation, fraction);
                return (List<SplitLine>)Private("MergeSplitLines").Invoke(this, new object[] { lines[key], orientation });
            }

            private static MethodInfo Private(string name)
            {
                // Finds a non-public instance method of the base view by name.
                return typeof(DrawableArtificialMonitorLayoutView).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            }
        }

        [Fact]
        public void Split_IsRefusedBelowTheMinimumFraction_AndPastEightAreas()
        {
            TestSupport.OnUiThread(SplitIsRefusedBelowTheMinimumFractionAndPastEightAreas);
        }

        private static void SplitIsRefusedBelowTheMinimumFractionAndPastEightAreas()
        {
            using (var board = new Board())
            {
                // A horizontal click 0.1 from the top edge is refused, and one at 0.2 makes 2
                // areas. At 0.3 the click is 0.1 from the new line and is refused; at 0.4 it is
                // 0.2 away and makes 3.
                board.ClickAt(0.5f, 0.1f, Orientation.Horizontal);
                Assert.Equal(1, board.Count);
                board.ClickAt(0.5f, 0.2f, Orientation.Horizontal);
                Assert.Equal(2, board.Count);
                board.ClickAt(0.5f, 0.3f, Orientation.Horizontal);
                Assert.Equal(2, board.Count);
                board.ClickAt(0.5f, 0.4f, Orientation.Horizontal);
                Assert.Equal(3, board.Count);
            }

            using (var board = new Board())
            {
                // One horizontal and two vertical splits give four quadrants, and splitting each
                // quadrant at its middle gives eight areas. The final click lies 0.25 from every
                // edge of its area, so the limit of eight is what refuses it.
                board.ClickAt(0.5f, 0.5f, Orientation.Horizontal);
                board.ClickAt(0.5f, 0.25f, Orientation.Vertical);
                board.ClickAt(0.5f, 0.75f, Orientation.Vertical);
                foreach (var point in new[] { new PointF(0.2f, 0.25f), new PointF(0.7f, 0.25f), new PointF(0.2f, 0.75f), new PointF(0.7f, 0.75f) })
                {
                    board.ClickAt(point.X, point.Y, Orientation.Horizontal);
                }
                Assert.Equal(8, board.Count);
                board.ClickAt(0.25f, 0.1f, Orientation.Vertical);
                Assert.Equal(8, board.Count);
            }
        }

        [Fact]
        public void Primary_IsKeptThroughASplit()
        {
            TestSupport.OnUiThread(PrimaryIsKeptThroughASplit);
        }

        private static void PrimaryIsKeptThroughASplit()
        {
            using (var board = new Board())
            {
                board.ClickAt(0.5f, 0.5f, Orientation.Horizontal);
                // A right click on the lower half makes that half primary.
                board.ClickAt(0.5f, 0.75f, Orientation.Horizontal, MouseButtons.Right);
                Assert.Equal(new RectangleF(0f, 0.5f, 1f, 0.5f), board.Primary);

                // Splitting another area keeps the primary area.
                board.ClickAt(0.5f, 0.25f, Orientation.Vertical);
                Assert.Equal(new RectangleF(0f, 0.5f, 1f, 0.5f), board.Primary);

                // Splitting the primary area makes its upper or left half primary.
                board.ClickAt(0.5f, 0.75f, Orientation.Vertical);
                // Splitting (0, 0.5, 1, 0.5) at x 0.5 leaves (0, 0.5, 0.5, 0.5) as the primary
                // area.
                Assert.Equal(new RectangleF(0f, 0.5f, 0.5f, 0.5f), board.Primary);
            }
        }

        [Fact]
        public void Dpi_IsSetOnTheAreaOfItsOwnDialog()
        {
            TestSupport.OnUiThread(DpiIsSetOnTheAreaOfItsOwnDialog);
        }

        private static void DpiIsSetOnTheAreaOfItsOwnDialog()
        {
            using (var board = new Board())
            {
                board.ClickAt(0.5f, 0.5f, Orientation.Horizontal);
                // The DPI of area 1, the lower half, is recorded before any change.
                float lowerDpi = board.ArtificialMonitors[1].DPI;
                // The mouse rests on the lower area while the upper area's dialog is set.
                board.ClickAt(0.5f, 0.75f, Orientation.Horizontal, MouseButtons.Middle);
                // The first DpiSettingsDialog among the board's controls belongs to area 0. The
                // value 120 goes to that area alone, and area 1 keeps the DPI recorded above.
                var upperDialog = board.Controls.OfType<DpiSettingsDialog>().First();
                TestSupport.Get<NumericUpDown>(upperDialog, "dpiUpDown").Value = 120;

                Assert.Equal(new RectangleF(0f, 0f, 1f, 0.5f), board.ArtificialMonitors[0].LayoutRect);
                Assert.Equal(120f, board.ArtificialMonitors[0].DPI);
                Assert.Equal(lowerDpi, board.ArtificialMonitors[1].DPI);
            }
        }

        [Fact]
        public void OlderLayoutView_PaintsThroughTheCallersGraphics_AndRaisesPaint()
        {
            TestSupport.OnUiThread(() =>
            {
                using (var view = new ArtificialMonitorLayoutView())
                using (var bitmap = new Bitmap(100, 80))
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    // Two side-by-side halves at 96 DPI.
                    view.LoadLayout(new[] { new ArtificialMonitor(new RectangleF(0f, 0f, 0.5f, 1f), 96f), new ArtificialMonitor(new RectangleF(0.5f, 0f, 0.5f, 1f), 96f) }, 0, true);
                    bool painted = false;
                    view.Paint += (sender, e) => painted = true;
                    // OnPaint is called directly with a Graphics over a 100 by 80 bitmap, and the
                    // Paint handler records that the event was raised.
                    TestSupport.Call(view, "OnPaint", new PaintEventArgs(graphics, new Rectangle(0, 0, 100, 80)));

                    Assert.True(painted);
                    // Clearing the caller's Graphics afterwards checks that it is still usable
                    // after the view has painted through it.
                    graphics.Clear(Color.White);
                }
            });
        }

        [Fact]
        public void SplitLines_AreMergedWhereTheyTouch_AndKeptApartWhereTheyDoNot()
        {
            TestSupport.OnUiThread(SplitLinesAreMergedWhereTheyTouchAndKeptApartWhereTheyDoNot);
        }

        private static void SplitLinesAreMergedWhereTheyTouchAndKeptApartWhereTheyDoNot()
        {
            using (var board = new Board())
            {
                // These clicks split the board horizontally at 0.5 and split both halves at x 0.5.
                // That gives two vertical segments, 0 to 0.5 and 0.5 to 1, which touch and merge
                // into one line across the board.
                board.ClickAt(0.5f, 0.5f, Orientation.Horizontal);
                board.ClickAt(0.5f, 0.25f, Orientation.Vertical);
                board.ClickAt(0.5f, 0.75f, Orientation.Vertical);

                SplitLine across = board.Lines(Orientation.Vertical, 0.5f).Single();
                Assert.Equal(new PointF(0.5f, 0f), across.Point1);
                Assert.Equal(new PointF(0.5f, 1f), across.Point2);
                Assert.Equal(new SplitLineKey(Orientation.Vertical, 0.5f), across.Key);
                // The horizontal line at 0.5 also comes out as a single line.
                Assert.Single(board.Lines(Orientation.Horizontal, 0.5f));
            }

            using (var board = new Board())
            {
                board.ClickAt(0.5f, 0.5f, Orientation.Horizontal);
                board.ClickAt(0.5f, 0.25f, Orientation.Vertical);
                board.ClickAt(0.5f, 0.75f, Orientation.Horizontal);
                // The lower half is split at y 0.75, and only its lower part is split at x 0.5.
                // The vertical segments 0 to 0.5 and 0.75 to 1 leave a gap, so they stay two
                // lines.
                board.ClickAt(0.5f, 0.9f, Orientation.Vertical);

                var apart = board.Lines(Orientation.Vertical, 0.5f);
                Assert.Equal(new[] { new PointF(0.5f, 0f), new PointF(0.5f, 0.75f) }, apart.Select(l => l.Point1));
                Assert.Equal(new[] { new PointF(0.5f, 0.5f), new PointF(0.5f, 1f) }, apart.Select(l => l.Point2));
            }
        }
    }
}
