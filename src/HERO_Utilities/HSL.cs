namespace HERO_Utilities.ColorConversion
{
  /// <summary>
  /// A colour as hue, saturation and luminance. Hue is in degrees from 0 to 360, Saturation and
  /// Luminance run from 0 to 1.
  /// </summary>
  public class HSL
  {
    #region "Constructor's"

    public HSL(double pHue, double pSaturation, double pLuminance)
    {
      _Hue = pHue;
      _Saturation = pSaturation;
      _Luminance = pLuminance;
    }
    #endregion

    #region "Members"

    private double _Hue;

    private double _Saturation;

    private double _Luminance;

    #endregion

    #region "Properties"

    public double Hue
    {
      get
      {
        return _Hue;
      }
    }

    public double Saturation
    {
      get
      {
        return _Saturation;
      }
    }

    public double Luminance
    {
      get
      {
        return _Luminance;
      }
    }
    #endregion
  }
}
