/*
 * Spreads n colours evenly along a five-stop ramp, interpolating linearly between the two
 * neighbouring stops.
 */
using System;
using System.Drawing;

namespace TomControls
{
    /// <summary>Colour ramp for contour levels: blue through green and yellow to red.</summary>
    public static class ColorRamp
    {
        static readonly Color[] stops = { Color.Blue, Color.Cyan, Color.Lime, Color.Yellow, Color.Red };

        public static Color[] Colors(int n)
        {
            var res = new Color[n];
            for (int i = 0; i < n; i++)
            {
                // t maps i onto 0..4 across the stops; for example n = 5 and i = 2 gives 0.5 * 4 =
                // 2, exactly Lime. When n = 1 the single colour is Blue, and when n = 0 the array
                // is empty.
                double t = n == 1 ? 0 : (double)i / (n - 1) * (stops.Length - 1);
                // Capping k at 3 keeps stops[k + 1] in range: the last colour has t = 4, so k = 3
                // and f = 1, which gives Red.
                int k = Math.Min((int)t, stops.Length - 2); double f = t - k;
                Color a = stops[k], b = stops[k + 1];
                res[i] = Color.FromArgb((int)(a.R + (b.R - a.R) * f), (int)(a.G + (b.G - a.G) * f), (int)(a.B + (b.B - a.B) * f));
            }
            return res;
        }
    }
}
