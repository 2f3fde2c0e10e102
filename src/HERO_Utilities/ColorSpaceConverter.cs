using System;
using System.Drawing;

namespace HERO_Utilities.ColorConversion
{
  /// <summary>
  /// Converts colours between RGB and HSL, and derives lighter, darker and inverted colours for
  /// the gradients of hLed and hCylinder.
  /// </summary>
  public static class ColorSpaceConverter
  {
    #region "public functions"

    /// <summary>
    /// The standard RGB to HSL conversion. Alpha is not part of the result.
    /// </summary>
    public static HSL RGBtoHSL(Color pColor)
    {
      try
      {
        return new HSL(pColor.GetHue(), pColor.GetSaturation(), pColor.GetBrightness());
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Keeps hue, saturation and alpha and adds pOffsetPerc / 100 to the luminance, clamped to 0..1.
    /// Red (luminance 0.5) with 25 gives luminance 0.75, about (255, 128, 128); a negative offset
    /// darkens.
    /// </summary>
    public static Color ChangeColorLuminance(Color pColor, double pOffsetPerc)
    {
      try
      {
        HSL hsl = RGBtoHSL(pColor);
        double luminance = Math.Min(1, Math.Max(0, hsl.Luminance + pOffsetPerc / 100));
        return HSLtoRGB(pColor.A, new HSL(hsl.Hue, hsl.Saturation, luminance));
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Each of R, G and B becomes 255 minus itself; alpha is kept. Red gives cyan.
    /// </summary>
    public static Color InvertColor(Color pColor)
    {
      try
      {
        return Color.FromArgb(pColor.A, 255 - pColor.R, 255 - pColor.G, 255 - pColor.B);
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }
    #endregion

    #region "private functions"

    private static Color HSLtoRGB(int pAlpha, HSL pHSL)
    {
      double l = pHSL.Luminance;
      double s = pHSL.Saturation;
      // q and p are the upper and lower channel values; the hue picks where each channel lies
      // between them.
      double q = (l < 0.5) ? l * (1 + s) : l + s - (l * s);
      double p = (2 * l) - q;
      double h = pHSL.Hue / 360;
      return Color.FromArgb(pAlpha,
                            HueToChannel(p, q, h + (1.0 / 3)),
                            HueToChannel(p, q, h),
                            HueToChannel(p, q, h - (1.0 / 3)));
    }

    private static int HueToChannel(double pP, double pQ, double pHue)
    {
      double t = pHue - Math.Floor(pHue);
      double value;
      if (t < 1.0 / 6)
      {
        value = pP + ((pQ - pP) * 6 * t);
      }
      else if (t < 0.5)
      {
        value = pQ;
      }
      else if (t < 2.0 / 3)
      {
        value = pP + ((pQ - pP) * ((2.0 / 3) - t) * 6);
      }
      else
      {
        value = pP;
      }
      return (int)Math.Round(value * 255);
    }
    #endregion
  }
}
