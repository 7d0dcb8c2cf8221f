using System.Windows.Forms;

namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// Identifies the line a split lies on: its orientation and its position as a fraction.
    /// </summary>
    public struct SplitLineKey
    {
        public SplitLineKey(Orientation orientation, float fraction)
        {
            Orientation = orientation;
            Fraction = fraction;
        }

        public Orientation Orientation { get; }

        public float Fraction { get; }

        public override bool Equals(object obj)
        {
            return obj is SplitLineKey other && other.Orientation == Orientation && other.Fraction == Fraction;
        }

        public override int GetHashCode()
        {
            return Orientation.GetHashCode() ^ Fraction.GetHashCode();
        }
    }
}
