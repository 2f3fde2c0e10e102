/*
 * Changes how a WinForms control looks depending on the mouse and focus, using three views: one
 * for the normal state, one for hover and one for a click. Once a control is attached, its mouse
 * events move the state between Out, In and Clicked. ChangeMouseState then copies the active
 * view's font and fore color onto the control, can call a fit-to-size helper, and repaints the
 * control. Focus events only set a flag that the border painting reads. The host control must
 * forward its own OnPaint and OnPaintBackground calls here so the active view can draw its border
 * and background. Every setting change and every applied view edit raises Changed.
 */
using System;

// User Control für Anpassungen der Forecolor abh. vom Controlstatus
namespace HERO_Controls
{
  [System.ComponentModel.Editor(typeof(hControlManagerEditor),
                                typeof(System.Drawing.Design.UITypeEditor))]
  public class hControlManager
  {
    #region "Constructor's"

    /// <summary>
    /// Creates a manager with no control attached. Nothing is subscribed, not even the views'
    /// Changed events, until Parent is assigned.
    /// </summary>
    public hControlManager()
    {
    }

    /// <summary>
    /// Attaches to the control at once and hooks both the control's events and the views' events.
    /// </summary>
    public hControlManager(System.Windows.Forms.Control pParent)
    {
      _Parent = pParent;
      HandleEvents();
    }
    
    ~hControlManager()
    {
      try
      {
        UnHandleEvents();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Removes every handler that HandleEvents adds. Removing a handler that was never added has no
    /// effect on .NET events. That is why the Parent and view setters can call this first, so the
    /// following HandleEvents does not subscribe twice.
    /// </summary>
    internal void UnHandleEvents()
    {
      try
      {
        if (_Parent != null)
        {
          _Parent.GotFocus -= new EventHandler(_Parent_GotFocus);
          _Parent.LostFocus -= new EventHandler(_Parent_LostFocus);
          _Parent.MouseEnter -= new EventHandler(_Parent_MouseEnter);
          _Parent.MouseLeave -= new EventHandler(_Parent_MouseLeave);
          _Parent.MouseDown -= new System.Windows.Forms.MouseEventHandler(_Parent_MouseDown);
          _Parent.MouseUp -= new System.Windows.Forms.MouseEventHandler(_Parent_MouseUp);
          _Parent.TextChanged -= new EventHandler(_Parent_TextChanged);
        }
        _NormalView.Changed -= new EventHandler(_NormalView_Changed);
        _MouseHoverView.Changed -= new EventHandler(_MouseHoverView_Changed);
        _MouseClickedView.Changed -= new EventHandler(_MouseClickedView_Changed);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Hooks the control's focus, mouse and text events only when a control is set, and always
    /// hooks the three views' Changed events.
    /// </summary>
    private void HandleEvents()
    {
      try
      {
        if (_Parent != null)
        {
          _Parent.GotFocus += new EventHandler(_Parent_GotFocus);
          _Parent.LostFocus += new EventHandler(_Parent_LostFocus);
          _Parent.MouseEnter += new EventHandler(_Parent_MouseEnter);
          _Parent.MouseLeave += new EventHandler(_Parent_MouseLeave);
          _Parent.MouseDown += new System.Windows.Forms.MouseEventHandler(_Parent_MouseDown);
          _Parent.MouseUp += new System.Windows.Forms.MouseEventHandler(_Parent_MouseUp);
          _Parent.TextChanged += new EventHandler(_Parent_TextChanged);
        }
        _NormalView.Changed += new EventHandler(_NormalView_Changed);
        _MouseHoverView.Changed += new EventHandler(_MouseHoverView_Changed);
        _MouseClickedView.Changed += new EventHandler(_MouseClickedView_Changed);
      }
      catch
      {
      }
    }

    private void ChangeMouseState(E_MouseState pMouseState)
    {
      ChangeMouseState(pMouseState, false);
    }

    /// <summary>
    /// Applies a state to the control. Nothing happens when the state is unchanged, unless
    /// pForceToSet is true. The view-change, text-change and first-paint paths pass true so that
    /// they can reapply the same state.
    /// </summary>
    private void ChangeMouseState(E_MouseState pMouseState, bool pForceToSet)
    {
      try
      {
        bool NeedsRefresh = false;
        if (_MouseState != pMouseState || pForceToSet)
        {
          System.Console.WriteLine(_MouseState.ToString() + " to " + pMouseState.ToString());
          _MouseState = pMouseState;
          // The size bounds start from the normal view. They are replaced only by a hover or
          // clicked view that also supplies the font.
          float refMaxFont = _NormalView.MaxFontSize;
          float refMinFont = _NormalView.MinFontSize;
          switch (_MouseState)
          {
            case E_MouseState.Out :
              {
                // Out restores the normal font and color only when the normal view and the manager
                // are both enabled. Otherwise the control keeps whatever font and color it already
                // has.
                if (_NormalView.Enabled && _Enabled)
                {
                  _Parent.Font = _NormalView.Font;
                  _Parent.ForeColor = _NormalView.ForeColor;
                  NeedsRefresh = true;
                }
                break;
              }
            case E_MouseState.In:
              {
                _MouseState = E_MouseState.In;
                // Each property falls back to the normal view on its own. Example: hover has
                // ChangeFont false and ChangeForeColor true. The control then gets the normal
                // font, the hover color, and the normal view's bounds of 10 and 6.
                if (_MouseHoverView.Enabled && _Enabled)
                {
                  if (_MouseHoverView.ChangeFont)
                  {
                    _Parent.Font = _MouseHoverView.Font;
                    refMaxFont = _MouseHoverView.MaxFontSize;
                    refMinFont = _MouseHoverView.MinFontSize;
                  }
                  else
                  {
                    _Parent.Font = _NormalView.Font;
                  }

                  if (_MouseHoverView.ChangeForeColor)
                  {
                    _Parent.ForeColor = _MouseHoverView.ForeColor;
                  }
                  else
                  {
                    _Parent.ForeColor = _NormalView.ForeColor;
                  }
                  NeedsRefresh = true;
                }
                break;
              }
            case E_MouseState.Clicked :
              {
                if (_MouseClickedView.Enabled && _Enabled)
                {
                  if (_MouseClickedView.ChangeFont)
                  {
                    _Parent.Font = _MouseClickedView.Font;
                    refMaxFont = _MouseClickedView.MaxFontSize;
                    refMinFont = _MouseClickedView.MinFontSize;
                  }
                  else
                  {
                    _Parent.Font = _NormalView.Font;
                  }

                  if (_MouseClickedView.ChangeForeColor)
                  {
                    _Parent.ForeColor = _MouseClickedView.ForeColor;
                  }
                  else
                  {
                    _Parent.ForeColor = _NormalView.ForeColor;
                  }
                  NeedsRefresh = true;
                }
                break;
              }
          }
          // The helper runs on every applied state, even when the views or the manager are
          // disabled. It gets the bounds chosen above and the control's current text.
          if (_FitToSizeText)
          {
            HERO_Utilities.Statics.Functions.WriteFitToSizeText(
              _Parent, 
              refMaxFont, 
              refMinFont, 
              _Parent.Text);
          }
          
        }

        // The control is repainted only when a view actually set its font and color.
        if (NeedsRefresh)
        {
          _Parent.Refresh();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// A clicked-view edit is reapplied and reported only while that view is the active one. Edits
    /// to an inactive view take effect at its next state change.
    /// </summary>
    private void _MouseClickedView_Changed(object sender, EventArgs e)
    {
      try
      {
        if (_MouseState == E_MouseState.Clicked && _Enabled)
        {
          ChangeMouseState(E_MouseState.Clicked, true);
          OnChanged();
        }
      }
      catch
      {
      }
    }

    private void _MouseHoverView_Changed(object sender, EventArgs e)
    {
      try
      {
        if (_MouseState == E_MouseState.In && _Enabled)
        {
          ChangeMouseState(E_MouseState.In, true);
          OnChanged();
        }
      }
      catch
      {
      }
    }

    private void _NormalView_Changed(object sender, EventArgs e)
    {
      try
      {
        if (_MouseState == E_MouseState.Out && _Enabled)
        {
          ChangeMouseState(E_MouseState.Out, true);
          OnChanged();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// A text change matters only for fit-to-size. Forcing the current state reruns the helper with
    /// the new text.
    /// </summary>
    private void _Parent_TextChanged(object sender, EventArgs e)
    {
      try
      {
        if (_FitToSizeText)
        {
          System.Console.WriteLine("TextChanged");
          ChangeMouseState(_MouseState, true);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Releasing any button returns the state to In, because the pointer is still over the control.
    /// </summary>
    private void _Parent_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      try
      {
        ChangeMouseState(E_MouseState.In);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Only the left button enters Clicked. Other buttons leave the state as it is.
    /// </summary>
    private void _Parent_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      try
      {
        if (e.Button == System.Windows.Forms.MouseButtons.Left)
        {
          ChangeMouseState(E_MouseState.Clicked);
        }
      }
      catch
      {
      }
    }

    private void _Parent_MouseLeave(object sender, EventArgs e)
    {
      try
      {
        ChangeMouseState(E_MouseState.Out);
      }
      catch
      {
      }
    }

    private void _Parent_MouseEnter(object sender, EventArgs e)
    {
      try
      {
        ChangeMouseState(E_MouseState.In);
      }
      catch
      {
      }
    }

    /// <summary>
    /// OnPaint reads the focus flag to choose the focus border. The refresh that redraws it happens
    /// only for controls that can take focus.
    /// </summary>
    private void _Parent_LostFocus(object sender, EventArgs e)
    {
      try
      {
        _HasFocus = false;
        if (_Parent.CanFocus)
        {
          _Parent.Refresh();
        }
      }
      catch
      {
      }
    }

    private void _Parent_GotFocus(object sender, EventArgs e)
    {
      try
      {
        _HasFocus = true;
        if (_Parent.CanFocus)
        {
          _Parent.Refresh();
        }
      }
      catch
      {
      }
    }
    #endregion

    #region "Members"

    private System.Windows.Forms.Control _Parent;

    private bool _HasFocus;

    private bool _Enabled = true;

    private E_MouseState _MouseState;

    private hMouseStateView _NormalView = new hMouseStateView();

    private hMouseStateView _MouseHoverView = new hMouseStateView();

    private hMouseStateView _MouseClickedView = new hMouseStateView();

    private bool _FitToSizeText = true;
    #endregion

    #region "Properties"
    /// <summary>
    /// The old control and views are unhooked before the new control is stored, so each handler
    /// stays subscribed exactly once.
    /// </summary>
    public System.Windows.Forms.Control Parent
    {
      get
      {
        return _Parent;
      }
      set
      {
        UnHandleEvents();
        _Parent = value;
        HandleEvents();
      }
    }

    public bool HasFocus
    {
      get
      {
        return _HasFocus;
      }
    }

    /// <summary>
    /// Changing Enabled raises Changed, but it does not apply a state or repaint the control.
    /// </summary>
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

    public E_MouseState MouseState
    {
      get
      {
        return _MouseState;
      }
      // Sets the state without calling ChangeMouseState. Border and background follow on the
      // refresh, but font and fore color stay as they are until the next applied state.
      set
      {
        System.Console.WriteLine(_MouseState.ToString() + " to " + value.ToString());
        _MouseState = value;
        try
        {
          _Parent.Refresh();
        }
        catch
        {
        }
        OnChanged();
      }
    }

    public hMouseStateView NormalView
    {
      get
      {
        return _NormalView;
      }
      // All subscriptions are removed and added again around the swap. The new view's edits are
      // then followed, and the old view's edits no longer are.
      set
      {
        UnHandleEvents();
        _NormalView = value;
        HandleEvents();
        try
        {
          _Parent.Refresh();
        }
        catch
        {
        }
        OnChanged();
      }
    }

    public hMouseStateView MouseHoverView
    {
      get
      {
        return _MouseHoverView;
      }
      set
      {
        UnHandleEvents();
        _MouseHoverView = value;
        HandleEvents();
        try
        {
          _Parent.Refresh();
        }
        catch
        {
        }
        OnChanged();
      }
    }

    public hMouseStateView MouseClickedView
    {
      get
      {
        return _MouseClickedView;
      }
      set
      {
        UnHandleEvents();
        _MouseClickedView = value;
        HandleEvents();
        try
        {
          _Parent.Refresh();
        }
        catch
        {
        }
        OnChanged();
      }
    }

    public bool FitToSizeText
    {
      get
      {
        return _FitToSizeText;
      }
      set
      {
        _FitToSizeText = value;
        try
        {
          _Parent.Refresh();
        }
        catch
        {
        }
        OnChanged();
      }
    }
    #endregion

    #region "public functions"

    /// <summary>
    /// The host calls this from its paint handler. Nothing is drawn while the manager is disabled,
    /// and the focus flag makes the chosen view draw its focus border.
    /// </summary>
    public void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
      try
      {
        if (_Enabled)
        {
          System.Console.WriteLine("Paint :" + _MouseState.ToString());
          switch (_MouseState)
          {
            case E_MouseState.Out :
              {
                // In the Out state the normal view is forced enabled, so its border is always
                // considered. It is set only when off: each set raises Changed, which repaints.
                if (!_NormalView.Enabled)
                  _NormalView.Enabled = true;
                _NormalView.PaintBorder(e, _HasFocus);
                break;
              }
            // The hover and clicked views draw a border only when they are enabled and set to
            // change it. Otherwise the normal view's border is drawn.
            case E_MouseState.In:
              {
                if (_MouseHoverView.Enabled && _MouseHoverView.ChangeBorderColor)
                {
                  _MouseHoverView.PaintBorder(e, _HasFocus);
                }
                else
                {
                  _NormalView.PaintBorder(e, _HasFocus);
                }
                break;
              }
            case E_MouseState.Clicked:
              {
                if (_MouseClickedView.Enabled && _MouseClickedView.ChangeBorderColor)
                {
                  _MouseClickedView.PaintBorder(e, _HasFocus);
                }
                else
                {
                  _NormalView.PaintBorder(e, _HasFocus);
                }
                break;
              }
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Stays true until the first background paint that happens while the manager is enabled.
    /// </summary>
    private bool _IsFirstPaint = true;

    public void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
    {
      try
      {
        if (_Enabled  )
        {
          // No mouse event may have applied a state yet, so the first paint forces the current
          // state onto the control.
          if (_IsFirstPaint)
          {
            _IsFirstPaint = false;
            ChangeMouseState(_MouseState, true);
          }
          System.Console.WriteLine("PaintBackground :" + _MouseState.ToString());
          switch (_MouseState)
          {
            // Out always hands painting to the normal view. That view itself skips the fill when
            // it is disabled or ChangeBackColor is off.
            case E_MouseState.Out :
              {
                _NormalView.PaintBackground(e);
                break;
              }
            case E_MouseState.In:
              {
                if (_MouseHoverView.Enabled && _MouseHoverView.ChangeBackColor)
                {
                  _MouseHoverView.PaintBackground(e);
                }
                else
                {
                  _NormalView.PaintBackground(e);
                }
                break;
              }
            case E_MouseState.Clicked:
              {
                if (_MouseClickedView.Enabled && _MouseClickedView.ChangeBackColor)
                {
                  _MouseClickedView.PaintBackground(e);
                }
                else
                {
                  _NormalView.PaintBackground(e);
                }
                break;
              }
          }
        }
      }
      catch
      {
      }
    }
    
    
    #endregion

    #region "event's"
    public event EventHandler Changed;

    /// <summary>
    /// Raises Changed for any subscribers. When there are none, nothing happens.
    /// </summary>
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

        return "Hero Control Manager";
      }
      catch
      {
      }
      return result;
    }
    #endregion
  }
}
