using System;

namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// Snaps a fraction to the nearest of a fixed set of fractions.
    /// </summary>
    internal class SplitSnapper
    {
        private readonly float[] fractions;

        public SplitSnapper(float[] fractions)
        {
            this.fractions = fractions;
        }

        public float Snap(float x)
        {
            float nearest = fractions[0];
            foreach (float fraction in fractions)
            {
                if (Math.Abs(fraction - x) < Math.Abs(nearest - x))
                {
                    nearest = fraction;
                }
            }
            return nearest;
        }
    }
}
