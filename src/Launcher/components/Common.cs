/*
 * Builds a vertical gradient from a hex color to a darker copy of it; for example, "#808080" at
 * ratio 0.5 fades to 64,64,64.
 */
using System.Windows.Media;

namespace Launcher.Components
{
    public static class Common
    {
        public static Brush HexToGradient(string hex, double ratio)
        {
            Color color = (Color)ColorConverter.ConvertFromString(hex);
            Color shade = Color.FromRgb((byte)(color.R * ratio), (byte)(color.G * ratio), (byte)(color.B * ratio));

            return new LinearGradientBrush(color, shade, 90);
        }
    }
}
