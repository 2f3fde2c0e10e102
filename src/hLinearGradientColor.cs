/*
 * Describes a fill made from two colors and an angle, and hands out GDI+ brushes that paint it
 * into a rectangle. When UseGradient is off, the brush is a solid brush of Color1 alone. Each
 * property set raises Changed so that an owning view can pass the edit on. Clones copy all
 * settings. The inverted clone turns the gradient around by adding 180 degrees to the angle.
 */
using System;

namespace HERO_Controls
{
  //
  // Beschreibung : Rechtecksgradienten zur Colorgestaltung
  // von Controls benutzt
  //
  [System.ComponentModel.Editor(typeof(hLinearGradientColorEditor),
                                typeof(System.Drawing.Design.UITypeEditor))]
  public class hLinearGradientColor : ICloneable
  {
    #region "Constructor's"

    /// <summary>
    /// Without arguments, the fill is a gradient from gray to white smoke at angle 0.
    /// </summary>
    public hLinearGradientColor()
    {
    }

    public hLinearGradientColor(
      System.Drawing.Color pColor1,
      System.Drawing.Color pColor2)
      : this(true, pColor1, pColor2, 0)
    {
    }

    public hLinearGradientColor(
      System.Drawing.Color pColor1,
      System.Drawing.Color pColor2,
      float pAngle)
      : this(true, pColor1, pColor2, pAngle)
    {
    }

    /// <summary>
    /// The two shorter constructors pass true here, so they always produce a gradient.
    /// </summary>
    public hLinearGradientColor(
      bool pUseGradient, 
      System.Drawing.Color pColor1,
      System.Drawing.Color pColor2,
      float pAngle)
    {
      _UseGradient = pUseGradient;
      _Color1 = pColor1;
      _Color2 = pColor2;
      _Angle = pAngle;
    }
    #endregion

    #region "members"

    private bool _UseGradient = true;

    private System.Drawing.Color _Color1 = System.Drawing.Color.Gray;

    private System.Drawing.Color _Color2 = System.Drawing.Color.WhiteSmoke;
    
    private float _Angle;

    #endregion

    #region "Properties"

    public bool UseGradient
    {
      get
      {
        return _UseGradient;
      }
      set
      {
        _UseGradient = value;
        OnChanged();
      }
    }

    public System.Drawing.Color Color1
    {
      get
      {
        return _Color1;
      }
      set
      {
        _Color1 = value;
        OnChanged();
      }
    }

    public System.Drawing.Color Color2
    {
      get
      {
        return _Color2;
      }
      set
      {
        _Color2 = value;
        OnChanged();
      }
    }

    public float Angle
    {
      get
      {
        return _Angle;
      }
      set
      {
        _Angle = value;
        OnChanged();
      }
    }
    #endregion

    #region "public functions"

    //
    // Beschreibung: gibt einen GDI-Brush nach deinen deinen Parametern zurück
    //
    public System.Drawing.Brush GetBrush(System.Drawing.Rectangle pRect)
    {
      // The caller owns the returned brush and must dispose it, as the view painting methods do.
      // GDI+ rejects a rectangle with zero width or height for a gradient brush; that exception is
      // rethrown here, and the painting callers swallow it.
      try
      {
        if (_UseGradient)
        {
          return new System.Drawing.Drawing2D.LinearGradientBrush(pRect, _Color1, _Color2, _Angle);
        }
        return new System.Drawing.SolidBrush(_Color1);
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    public System.Drawing.Brush GetBrush(System.Drawing.RectangleF pRect)
    {
      try
      {
        if (_UseGradient)
        {
          return new System.Drawing.Drawing2D.LinearGradientBrush(pRect, _Color1, _Color2, _Angle);
        }
        return new System.Drawing.SolidBrush(_Color1);
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }
    
    //
    // Beschreibung: gibt eine neue Referens auf diese Klasse zurück wenn sie geklont werden soll
    //
    public hLinearGradientColor GetClone()
    {
      try
      {
        // The copy comes from Clone, so it keeps the same event subscribers described there.
        return (hLinearGradientColor)this.Clone();
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    //
    // Beschreibung: gibt eine neue Referens auf diese Klasse zurück dessen Gradientenwinkel um
    // 180 Grad auf dnen Ausgangswert addiert wurden
    //
    public hLinearGradientColor GetIvertedClone()
    {
      // Example: an angle of 45 becomes 225, and 270 becomes 450, because the value is not
      // wrapped. The copy is built through the constructor, so it starts with no Changed
      // subscribers.
      hLinearGradientColor result = null;
      try
      {
        float newangle = _Angle + 180f;
        result = new hLinearGradientColor(_UseGradient, _Color1, _Color2, newangle);
      }
      catch (Exception ex)
      {
        throw ex;
      }
      return result;
    }
    
    #endregion

    #region "ICloneable Implementation"
    //
    // Beschreibung: erstellt eine neue Instanz und initialisiert sie mit meinen Werten
    //
    public object Clone()
    {
      try
      {
        // A memberwise copy also copies the event's delegate field. The clone therefore notifies
        // the same Changed subscribers as the original until they are removed.
        return this.MemberwiseClone();
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    #endregion

    #region "event's"
    public event EventHandler Changed;

    protected virtual void OnChanged()
    {
      if (Changed != null)
      {
        Changed(this, EventArgs.Empty);
      }
    }

    #endregion
    #region "Overrides"
    public override string ToString()
    {
      string result = "";
      try
      {
        // A solid fill still paints Color1, but it is shown as "Disabled" here.
        if (_UseGradient)
        {
          result = _Color1.ToString() + ", " + _Color2.ToString() + ", " + _Angle.ToString();
        }
        else
        {
          result = "Disabled";
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
      return result;
    }
    #endregion

  }
}
