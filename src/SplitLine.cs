using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// A horizontal or vertical segment between two points in fractions of the layout. Two points
    /// at the same height make a horizontal line, and its fraction is that height; otherwise the
    /// line is vertical and its fraction is the shared X.
    /// </summary>
    public class SplitLine : IComparable<SplitLine>
    {
        public SplitLine(PointF point1, PointF point2)
        {
            Point1 = point1;
            Point2 = point2;
            Key = point1.Y == point2.Y
                ? new SplitLineKey(Orientation.Horizontal, point1.Y)
                : new SplitLineKey(Orientation.Vertical, point1.X);
        }

        public PointF Point1 { get; }

        public PointF Point2 { get; }

        public SplitLineKey Key { get; }

        /// <summary>
        /// Orders lines by where they start along their direction.
        /// </summary>
        public int CompareTo(SplitLine other)
        {
            return Key.Orientation == Orientation.Horizontal
                ? Point1.X.CompareTo(other.Point1.X)
                : Point1.Y.CompareTo(other.Point1.Y);
        }

        public override bool Equals(object obj)
        {
            return obj is SplitLine other && other.Point1 == Point1 && other.Point2 == Point2;
        }

        public override int GetHashCode()
        {
            return Point1.GetHashCode() ^ (Point2.GetHashCode() * 31);
        }
    }
}
