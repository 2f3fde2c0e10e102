using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace HERO_Controls
{
  /// <summary>
  /// The hComboContainer is a hControl capable of displaying other hControls.
  /// </summary>
  public partial class hComboContainer : ContainerControl
  {
    /// <summary>
    /// Indicates where the label is to be displayed.
    /// </summary>
    public enum E_LabelLocation
    {
      Top,
      Bottom,
      Left,
      Right
    }

    /// <summary>
    /// Indicates whether a single click or a double click will automatically open and close the container.
    /// </summary>
    public enum E_AutomaticOpenMode
    {
      /// <summary>
      /// Must manually change the openen state of the container.
      /// </summary>
      None,
      /// <summary>
      /// Once single click opens and closes the container.
      /// </summary>
      SingleClick,
      /// <summary>
      /// Once double click opens and closes the container.
      /// </summary>
      DoubleClick
    }

    /// <summary>
    /// Indicates how the open/close image is to be determined.
    /// </summary>
    public enum E_ImageMode
    {
      /// <summary>
      /// Open/close image is automatically determined.
      /// </summary>
      Automatic,
      /// <summary>
      /// Open/close image is manually determined.
      /// </summary>
      Manual
    }

    bool _Opened = true;
    E_LabelLocation _LabelLocation;
    int _LabelHeight = 30;
    Image _OpenedImage;
    Image _ClosedImage;
    int _OpenedImageIndex = -1;
    int _ClosedImageIndex = -1;
    E_ImageMode _ImageMode;
    E_AutomaticOpenMode _AutomaticOpenMode = E_AutomaticOpenMode.SingleClick;

    /// <summary>
    /// Creates a new hComboContainer object.
    /// </summary>
    public hComboContainer()
    {
      // Default arrow images are set before InitializeComponent, so they exist before any property
      // setter uses them.
      _OpenedImage = HERO_Controls.Properties.Resources.Up_16;
      _ClosedImage = HERO_Controls.Properties.Resources.Down_16;

      InitializeComponent();
      // The label handles all clicks, so toggling is wired to its events rather than this
      // control's.
      hLabel1.Click += new EventHandler(hLabel1_Click);
      hLabel1.DoubleClick += new EventHandler(hLabel1_DoubleClick);
      hLabel1.Resize += new EventHandler(hLabel1_Resize);

      //this control can't be seen fully so the background doesn't need to be painted.
      this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
    }

    /// <summary>
    /// Occurs when the value of the Opened property is changed.
    /// </summary>
    public event EventHandler OpenedChanged;

    private void hLabel1_Click(object sender, EventArgs e)
    {
      try
      {
        // Only the click kind chosen in AutomaticOpenMode toggles the panel. With None both
        // handlers do nothing, and Opened must be set from code.
        if (_AutomaticOpenMode == E_AutomaticOpenMode.SingleClick)
        {
          this.Opened = !_Opened;
        }
      }
      catch { }
    }

    private void hLabel1_DoubleClick(object sender, EventArgs e)
    {
      try
      {
        if (_AutomaticOpenMode == E_AutomaticOpenMode.DoubleClick)
        {
          this.Opened = !_Opened;
        }
      }
      catch { }
    }

    private void hLabel1_Resize(object sender, EventArgs e)
    {
      // A label resize, for example from LabelHeight or docking, must resize the closed-state
      // Region to the label's new bounds.
      OnResize(EventArgs.Empty);
    }

    #region Overrides
    /// <summary>
    /// Indicates where on the control mouseclicks are taken into consideration.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnResize(EventArgs e)
    {
      // Closing never changes Size, so the parent's layout does not move. Instead the Region is
      // cut down to the label bounds, so only the header is drawn and takes clicks.
      try
      {
        //update the area where mouseclicks are taken into consideration.
        if (_Opened)
        {
          if (this.Region != null)
          {
            this.Region.Dispose();
            this.Region = null;
          }
        }
        else
        {
          // Any previous Region is disposed before the new one is assigned.
          if (this.Region != null)
          {
            this.Region.Dispose();
            this.Region = null;
          }
          // The label's Left, Top, Width and Height are in this control's client coordinates,
          // which is what Region expects.
          Rectangle myClippingRectangle = new Rectangle(hLabel1.Left, hLabel1.Top, hLabel1.Width, hLabel1.Height);
          this.Region = new Region(myClippingRectangle);
        }
      }
      catch { }
      base.OnResize(e);
    }
    #endregion

    #region Method
    /// <summary>
    /// raises the OpenedChanged event.
    /// </summary>
    public void OnOpenedChanged()
    {
      // No handlers attached means nothing is raised.
      if (OpenedChanged != null)
      {
        OpenedChanged.Invoke(this, EventArgs.Empty);
      }
    }
    #endregion

    #region Properties
    /// <summary>
    /// The image to be displayed when the hComboContainer is to be opened. This Image is only used if ImageMode == Manual.
    /// </summary>
    public Image OpenedImage
    {
      get
      {
        return _OpenedImage;
      }
      set
      {
        _OpenedImage = value;
      }
    }

    /// <summary>
    /// The image to be displayed when the hComboContainer is to be closed. This Image is only used if ImageMode == Manual.
    /// </summary>
    public Image ClosedImage
    {
      get
      {
        return _ClosedImage;
      }
      set
      {
        _ClosedImage = value;
      }
    }

    /// <summary>
    /// Index of the image to be displayed when the hComboContainer is to be opened. The ImageList indicated by ImageList is used. This Image is only used if ImageMode == Manual.
    /// </summary>
    [TypeConverter(typeof(ImageIndexConverter))]
    public int OpenedImageIndex
    {
      get
      {
        return _OpenedImageIndex;
      }
      set
      {
        _OpenedImageIndex = value;
      }
    }
    
    /// <summary>
    /// Index of the image to be displayed when the hComboContainer is to be closed. The ImageList indicated by ImageList is used. This Image is only used if ImageMode == Manual.
    /// </summary>
    [TypeConverter(typeof(ImageIndexConverter))]
    public int ClosedImageIndex
    {
      get
      {
        return _ClosedImageIndex;
      }
      set
      {
        _ClosedImageIndex = value;
      }
    }

    /// <summary>
    /// Indicates whether the open/close image is set automatically or is set manually via the OpenedImage or OpenedImageIndex properties (for the OpenImage) and the ClosedImage and ClosedImageIndex properties (for the closed image).
    /// </summary>
    public E_ImageMode ImageMode
    {
      get
      {
        return _ImageMode;
      }
      set
      {
        _ImageMode = value;
      }
    }

    /// <summary>
    /// Indicates whether a single click or a double click on the label opens and closes the container.
    /// </summary>
    public E_AutomaticOpenMode AutomaticOpenMode
    {
      get
      {
        return _AutomaticOpenMode;
      }
      set
      {
        _AutomaticOpenMode = value;
      }
    }

    /// <summary>
    /// Indicates whether the collapsible panel is open or closed.
    /// </summary>
    public bool Opened
    {
      get
      {
        return _Opened;
      }
      set
      {
        // OpenedChanged and the Region update run only on a real change. The image update below
        // runs on every assignment, so setting Opened to its current value refreshes the image
        // without raising the event.
        if (_Opened != value)
        {
          _Opened = value;
          // Handlers see the new Opened value while the Region still reflects the old state,
          // because OnResize runs after the event.
          OnOpenedChanged();
          OnResize(EventArgs.Empty);
        }

        try
        {
          // At design time AllowDrop follows Opened, so controls can be dropped only onto an open
          // container.
          if (this.DesignMode)
          {
            this.AllowDrop = _Opened;
          }

          // Image settings are applied only here. Changing ImageMode or the Opened/Closed images
          // or indices takes effect on the next Opened assignment. In Manual mode the label keeps
          // whatever Image or ImageIndex was set directly.
          switch (_ImageMode)
          {
            case E_ImageMode.Automatic:
              {
                int myImageIndex = -1;
                Image myImage = null;
                if (_Opened)
                {
                  // The index is used only if the label has an ImageList and the index is within
                  // it. With 3 images, index 3 falls back to the Image field.
                  if ((_OpenedImageIndex >= 0) && (hLabel1.ImageList != null) && (_OpenedImageIndex < hLabel1.ImageList.Images.Count))
                  {
                    myImageIndex = _OpenedImageIndex;
                  }
                  if (myImageIndex < 0)
                  {
                    myImage = _OpenedImage;
                  }
                }
                else
                {
                  if ((_ClosedImageIndex >= 0) && (hLabel1.ImageList != null) && (_ClosedImageIndex < hLabel1.ImageList.Images.Count))
                  {
                    myImageIndex = _ClosedImageIndex;
                  }
                  if (myImageIndex < 0)
                  {
                    myImage = _ClosedImage;
                  }
                }
                // A valid index takes priority over the Image field.
                if (myImageIndex >= 0)
                {
                  hLabel1.ImageIndex = myImageIndex;
                }
                else
                {
                  hLabel1.Image = myImage;
                }
              }
              break;
            case E_ImageMode.Manual:
              //no change
              break;
          }
        }
        catch { }
      }
    }

    /// <summary>
    /// Sets or gets the cursor that is displayed when the mouse pointer passes over the label.
    /// </summary>
    public System.Windows.Forms.Cursor LabelCursor
    {
      get
      {
        return hLabel1.Cursor;
      }
      set
      {
        hLabel1.Cursor = value;
      }
    }

    /// <summary>
    /// The alignment of the hLabel control's text. The text can be aligned to the top-left, top-center, etc.
    /// </summary>
    public ContentAlignment TextAlign
    {
      get
      {
        return hLabel1.TextAlign;
      }
      set
      {
        hLabel1.TextAlign = value;
      }
    }

    /// <summary>
    /// Indicates where the label is to be displayed.
    /// </summary>
    public E_LabelLocation LabelLocation
    {
      get
      {
        return _LabelLocation;
      }
      set
      {
        _LabelLocation = value;
        switch (value)
        {
          case E_LabelLocation.Bottom:
            hLabel1.Dock = DockStyle.Bottom;
            break;
          case E_LabelLocation.Left:
            hLabel1.Dock = DockStyle.Left;
            break;
          case E_LabelLocation.Right:
            hLabel1.Dock = DockStyle.Right;
            break;
          case E_LabelLocation.Top:
            hLabel1.Dock = DockStyle.Top;
            break;
        }
        // Reapplying LabelHeight puts the size on the right axis for the new dock side. Moving
        // from Top to Left with LabelHeight 30 sets the label's Width to 30.
        this.LabelHeight = _LabelHeight;
        // The label moved, so the closed-state Region must be rebuilt.
        OnResize(EventArgs.Empty);
      }
    }

    /// <summary>
    /// Sets or gets the ImageList object with the image of the button.
    /// </summary>
    public ImageList ImageList
    {
      get
      {
        return hLabel1.ImageList;
      }
      set
      {
        hLabel1.ImageList = value;
      }
    }

    /// <summary>
    /// Sets or gets the image on a hLabel control.
    /// </summary>
    public Image Image
    {
      get
      {
        return hLabel1.Image;
      }
      set
      {
        hLabel1.Image = value;
      }
    }

    /// <summary>
    /// Sets or gets the alignment of the image within the bounds of the control.
    /// The image can be aligned to the top-right, middle-center, etc.
    /// </summary>
    public ContentAlignment ImageAlign
    {
      get
      {
        return hLabel1.ImageAlign;
      }
      set
      {
        hLabel1.ImageAlign = value;
      }
    }

    /// <summary>
    /// Sets or gets the image index of the image in the control's associated
    /// ImageList object to be displayed on the control.
    /// </summary>
    [TypeConverter(typeof(ImageIndexConverter))]
    public int ImageIndex
    {
      get
      {
        return hLabel1.ImageIndex;
      }
      set
      {
        hLabel1.ImageIndex = value;
      }
    }

    /// <summary>
    /// Sets or gets the text displayed on the label
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override string Text
    {
      get
      {
        // The container's Text is the header label's text, so it is stored and serialized through
        // the label.
        return hLabel1.Text;
      }
      set
      {
        hLabel1.Text = value;
      }
    }

    /// <summary>
    /// Sets or gets which hControlManager object is managing the hControl.
    /// </summary>
    public hControlManager Manager
    {
      get
      {
        return hLabel1.Manager;
      }
      set
      {
        hLabel1.Manager = value;
      }
    }
    
    /// <summary>
    /// Sets or gets the foreground color of the control.
    /// </summary>
    public override Color ForeColor
    {
      get
      {
        return base.ForeColor;
      }
      set
      {
        // The colour is pushed to the label and the container so header and body match. The getter
        // returns only the container's value.
        hLabel1.ForeColor = value;
        base.ForeColor = value;
      }
    }

    /// <summary>
    /// Sets or gets the background color of the control.
    /// </summary>
    public override Color BackColor
    {
      get
      {
        return base.BackColor;
      }
      set
      {
        hLabel1.BackColor = value;
        base.BackColor = value;
      }
    }

    /// <summary>
    /// The height of the label on the top or the bottom or the width of the label on the left or the right.
    /// </summary>
    public int LabelHeight
    {
      get
      {
        return _LabelHeight;
      }
      set
      {
        _LabelHeight = value;
        // Only the dimension not fixed by docking is set. Height applies for Top and Bottom, Width
        // for Left and Right.
        switch (_LabelLocation)
        {
          case E_LabelLocation.Top:
          case E_LabelLocation.Bottom:
            hLabel1.Height = value;
            break;
          case E_LabelLocation.Left:
          case E_LabelLocation.Right:
            hLabel1.Width = value;
            break;
        }
      }
    }
    #endregion
  }
}
