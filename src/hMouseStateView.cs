/*
 * Holds the look for one mouse state: whether and how to paint the background, border and focus
 * border, and which fore color, font and text size bounds to apply. hControlManager reads these
 * values and calls PaintBorder and PaintBackground for the active state. Edits to the view's own
 * properties, and to its three gradient objects, are reported through this view's Changed event.
 * The manager listens to that event to reapply and repaint. Painting always follows
 * e.ClipRectangle, the area being repainted.
 */
using System;

// User Control für Anpassungen der Forecolor abh. vom Controlstatus
namespace HERO_Controls
{
  [System.ComponentModel.Editor(typeof(hMouseStateViewEditor),
                                typeof(System.Drawing.Design.UITypeEditor))]
  public class hMouseStateView
  {

    #region "Constructor's"

    public hMouseStateView()
    {
      HandleEvents();
    }

    private void HandleEvents()
    {
      try
      {
        // The three gradient objects forward their own Changed through this object. Their
        // setters move the subscription to a new instance.
        _BackColor.Changed += new EventHandler(_GradientColor_Changed);
        _BorderColor.Changed += new EventHandler(_GradientColor_Changed);
        _FocusBorderColor.Changed += new EventHandler(_GradientColor_Changed);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Passes any gradient edit on as this view's own Changed event.
    /// </summary>
    private void _GradientColor_Changed(object sender, EventArgs e)
    {
      try
      {
        OnChanged();
      }
      catch
      {
      }
    }
    #endregion

    #region "Members"

    private bool _Enabled = true;

    private bool _ChangeBackColor = true;

    private hLinearGradientColor _BackColor = new hLinearGradientColor();

    private bool _ChangeForeColor = true;

    private System.Drawing.Color _ForeColor = System.Drawing.Color.DodgerBlue;

    private bool _ChangeBorderColor = true;

    /// <summary>
    /// The border width starts at 0, so no border is drawn until a width is set. The focus border
    /// width behaves the same way.
    /// </summary>
    private float _BorderWidth;

    private hLinearGradientColor _BorderColor = new hLinearGradientColor();

    private bool _UseFocusBorder = true;

    private float _FocusBorderWidth;

    private hLinearGradientColor _FocusBorderColor = new hLinearGradientColor();

    /// <summary>
    /// Off by default, so the manager uses the normal view's font and size bounds for this state.
    /// </summary>
    private bool _ChangeFont;

    private System.Drawing.Font _Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold);

    /// <summary>
    /// The manager passes these two sizes to the fit-to-size helper when this view supplies the
    /// font.
    /// </summary>
    private float _MaxFontSize = 10f;

    private float _MinFontSize = 6f;

    #endregion

    #region "Properties"
    public bool Enabled
    {
      get
      {
        return _Enabled;
      }
      set
      {
        _Enabled = value;
        OnChanged();
      }
    }

    public bool ChangeBackColor
    {
      get
      {
        return _ChangeBackColor;
      }
      set
      {
        _ChangeBackColor = value;
        OnChanged();
      }
    }

    public hLinearGradientColor BackColor
    {
      get
      {
        return _BackColor;
      }
      // The old gradient is unhooked before the new one is hooked. Edits to the replaced object
      // then no longer reach this view.
      set
      {
        _BackColor.Changed -= new EventHandler(_GradientColor_Changed);
        _BackColor = value;
        _BackColor.Changed += new EventHandler(_GradientColor_Changed);
        OnChanged();
      }
    }

    public bool ChangeForeColor
    {
      get
      {
        return _ChangeForeColor;
      }
      set
      {
        _ChangeForeColor = value;
        OnChanged();
      }
    }

    public System.Drawing.Color ForeColor
    {
      get
      {
        return _ForeColor;
      }
      set
      {
        _ForeColor = value;
        OnChanged();
      }
    }

    public bool ChangeBorderColor
    {
      get
      {
        return _ChangeBorderColor;
      }
      set
      {
        _ChangeBorderColor = value;
        OnChanged();
      }
    }

    public float BorderWidth
    {
      get
      {
        return _BorderWidth;
      }
      set
      {
        _BorderWidth = value;
        OnChanged();
      }
    }

    public hLinearGradientColor BorderColor
    {
      get
      {
        return _BorderColor;
      }
      set
      {
        _BorderColor.Changed -= new EventHandler(_GradientColor_Changed);
        _BorderColor = value;
        _BorderColor.Changed += new EventHandler(_GradientColor_Changed);
        OnChanged();
      }
    }

    public bool UseFocusBorder
    {
      get
      {
        return _UseFocusBorder;
      }
      set
      {
        _UseFocusBorder = value;
        OnChanged();
      }
    }

    public float FocusBorderWidth
    {
      get
      {
        return _FocusBorderWidth;
      }
      set
      {
        _FocusBorderWidth = value;
        OnChanged();
      }
    }

    public hLinearGradientColor FocusBorderColor
    {
      get
      {
        return _FocusBorderColor;
      }
      set
      {
        _FocusBorderColor.Changed -= new EventHandler(_GradientColor_Changed);
        _FocusBorderColor = value;
        _FocusBorderColor.Changed += new EventHandler(_GradientColor_Changed);
        OnChanged();
      }
    }

    public bool ChangeFont
    {
      get
      {
        return _ChangeFont;
      }
      set
      {
        _ChangeFont = value;
        OnChanged();
      }
    }

    public System.Drawing.Font Font
    {
      get
      {
        return _Font;
      }
      set
      {
        _Font = value;
        OnChanged();
      }
    }

    public float MaxFontSize
    {
      get
      {
        return _MaxFontSize;
      }
      set
      {
        _MaxFontSize = value;
        OnChanged();
      }
    }

    public float MinFontSize
    {
      get
      {
        return _MinFontSize;
      }
      set
      {
        _MinFontSize = value;
        OnChanged();
      }
    }
    #endregion

    #region "public functions"

    /// <summary>
    /// Draws nothing when the view is disabled, border painting is off, or the chosen width is not
    /// positive.
    /// </summary>
    public void PaintBorder(System.Windows.Forms.PaintEventArgs e, bool pHasFocus)
    {
      try
      {
        if (_Enabled && _ChangeBorderColor)
        {
          float borderwidth = 0;
          hLinearGradientColor bordercolor = null;
          // The focus border is used only when the control has focus and UseFocusBorder is on.
          // Otherwise the normal border is used, even with focus.
          if (pHasFocus && _UseFocusBorder)
          {
            borderwidth = _FocusBorderWidth;
            bordercolor = _FocusBorderColor;
          }
          else
          {
            borderwidth = _BorderWidth;
            bordercolor = _BorderColor;
          }
          if (borderwidth > 0)
          {
            // The pen is centered on the rectangle's edge, so the rectangle is inset by half the
            // width to keep the stroke inside. Example: width 4 on a clip of 100 by 40 gives a
            // rectangle at 2,2 of 96 by 36, and the stroke covers the outer 4 pixels.
            System.Drawing.RectangleF InRect = new System.Drawing.RectangleF(e.ClipRectangle.X + borderwidth / 2,
                                                                             e.ClipRectangle.Y + borderwidth / 2,
                                                                             e.ClipRectangle.Width - borderwidth,
                                                                             e.ClipRectangle.Height - borderwidth);
            // The brush spans the whole clip rectangle, so the gradient runs across the full area
            // and not just the inset outline.
            System.Drawing.Brush BorderBrush = bordercolor.GetBrush(e.ClipRectangle);
            System.Drawing.Pen BorderPen = new System.Drawing.Pen(BorderBrush);
            BorderPen.Width = borderwidth;
            e.Graphics.DrawRectangle(BorderPen,
                                     InRect.X,
                                     InRect.Y,
                                     InRect.Width,
                                     InRect.Height);
            BorderPen.Dispose();
            BorderBrush.Dispose();
            
          }

        }
      }
      catch
      {

      }
    }
    
    /// <summary>
    /// Fills the whole clip rectangle with the background brush and disposes the brush afterwards.
    /// Does nothing while the view is disabled or ChangeBackColor is off.
    /// </summary>
    public void PaintBackground(System.Windows.Forms.PaintEventArgs e)
    {
      try
      {
        if (_Enabled && _ChangeBackColor)
        {
          System.Drawing.Brush backbrush = _BackColor.GetBrush(e.ClipRectangle);
          e.Graphics.FillRectangle(backbrush, e.ClipRectangle);
          backbrush.Dispose();
        }
      }
      catch
      {
      }
    }
    
    #endregion

    #region "events"
    public event EventHandler Changed;

    /// <summary>
    /// Raises Changed for any subscribers, including the manager that owns this view.
    /// </summary>
    protected virtual void OnChanged()
    {
      if (Changed != null)
      {
        Changed(this, EventArgs.Empty);
      }
    }
    #endregion


  }
}
