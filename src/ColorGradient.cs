/*
 * Builds a list of a_count opaque colors, stepping evenly from a_start to a_end by interpolating
 * each RGB channel.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

internal sealed class ColorGradient
{
    public List<Color> Colors;

    public ColorGradient(int a_count, Color a_start, Color a_end)
    {
        Colors = new List<Color>();

        // With 5 colors the step is 0.25, so t runs 0, 0.25, 0.5, 0.75 and 1, and both end colors
        // are included.
        float step = 1f / (a_count - 1f);
        float t = 0f;

        for (int i = 0; i < a_count; i++)
        {
            Color color = new Color(
                (byte)MathHelper.Lerp(a_start.R, a_end.R, t),
                (byte)MathHelper.Lerp(a_start.G, a_end.G, t),
                (byte)MathHelper.Lerp(a_start.B, a_end.B, t));

            Colors.Add(color);
            t += step;
        }
    }
}
